/*
 * Queries tb_ChainUp records, filtered by an optional time range, an optional barcode and a flag
 * whose states the comments describe as whether the part has come off the chain. It returns one
 * page as JSON or all rows as string lists for Excel. Both methods share the same SQL
 * construction, and the page is cut in memory after every match is loaded. Errors are logged
 * through LogErrBLL rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using MESClassLibrary.Model;
using Newtonsoft.Json.Converters;
using System.Reflection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.Painting
{
    /// <summary>
    /// 上悬挂链记录查询
    /// </summary>
    public class ChaimUpRecordBll
    {
       BasicBLL<tb_ChainUp> db = new BasicBLL<tb_ChainUp>();

        /// <summary>
        /// 根据查询条件查询记录
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string startTime, string endTime,int flag, string barCode)
        {
            try
            {
                string json = "[]";
                int totalCount = 0;
                List<tb_ChainUp> list = new List<tb_ChainUp>();

                // Selects flag as well as the columns read for tb_ChainDown; 1=1 lets each filter
                // append with "and".
                string strsql = " SELECT ID,barcode,carType,color,flag,createTime,productName from tb_ChainUp where 1=1";
                List<SqlParameter> parameters = new List<SqlParameter>();

                if (!string.IsNullOrEmpty(startTime))//开始时间
                {
                    // Applied only when startTime is set; a null endTime becomes an empty string
                    // parameter.
                    strsql = strsql + " and createTime between @startTime and @endTime";
                    parameters.Add(new SqlParameter("@startTime", startTime));
                    parameters.Add(new SqlParameter("@endTime", endTime ?? ""));
                }
                // flag 2 adds no condition, and neither does any value other than 0 or 1. The
                // values 0 and 1 are written into the SQL as literals rather than parameters.
                if (flag == 2)
                {
                    //全部
                }
                else if (flag == 0)
                {
                    //未下悬挂链
                    strsql = strsql + " and flag=0";
                }
                else if (flag == 1)
                {
                    //已下悬挂链
                    strsql = strsql + " and flag=1";
                }
                if (!string.IsNullOrEmpty(barCode))//条码
                {
                    // Substring match on barcode, with the value passed as a parameter.
                    strsql = strsql + " and barcode like '%' + @barCode + '%'";
                    parameters.Add(new SqlParameter("@barCode", barCode));
                }

                // ExecuteDataset returns a DataSet; only its first table is read.
                DataTable dt = MESClassLibrary.DAL.SqlHelper.ExecuteDataset(MESClassLibrary.DAL.SqlHelper.GetConnSting(), CommandType.Text, strsql, parameters.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Tool.ConvertTo turns the table into tb_ChainUp objects.
                    list = Tool.ConvertTo<tb_ChainUp>(dt).ToList();
                }
                // No matching rows leave json as "[]".
                if (list.Count > 0)
                {
                    totalCount = list.Count;
                    // Paging is 1-based: page "2" with pagesize "10" skips 10 rows and takes up to
                    // 10, and total still reports every match.
                    int num = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list = list.Skip(num).Take(Convert.ToInt32(pagesize)).ToList();
                    JsonDataModel<tb_ChainUp> model = new JsonDataModel<tb_ChainUp>();
                    model.total = totalCount.ToString();
                    model.rows = list;
                    //format为日期格式转换
                    IsoDateTimeConverter iso = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
                    json = JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented, iso);
                }
                return json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // An empty string marks a logged failure, distinct from the empty-result "[]".
                return "";
            }
        }


        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="flag"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public List<List<string>> SearchForExcel(string page, string pagesize, string startTime, string endTime,int flag, string barCode)
        {
            try
            {
                List<List<string>> list = new List<List<string>>();
                List<tb_ChainUp> recordList = new List<tb_ChainUp>();
                string strsql = " SELECT ID,barcode,carType,color,flag,createTime,productName from tb_ChainUp where 1=1";
                List<SqlParameter> parameters = new List<SqlParameter>();

                if (!string.IsNullOrEmpty(startTime))//开始时间
                {
                    strsql = strsql + " and createTime between @startTime and @endTime";
                    parameters.Add(new SqlParameter("@startTime", startTime));
                    parameters.Add(new SqlParameter("@endTime", endTime ?? ""));
                }
                // Same flag filter as SearchInfoAll: 0 or 1 restrict the rows, and anything else
                // returns both states.
                if (flag == 2)
                {
                    //全部
                }
                else if (flag == 0)
                {
                    //未下悬挂链
                    strsql = strsql + " and flag=0";
                }
                else if (flag == 1)
                {
                    //已下悬挂链
                    strsql = strsql + " and flag=1";
                }
                if (!string.IsNullOrEmpty(barCode))//条码
                {
                    strsql = strsql + " and barcode like '%' + @barCode + '%'";
                    parameters.Add(new SqlParameter("@barCode", barCode));
                }

                DataTable dt = MESClassLibrary.DAL.SqlHelper.ExecuteDataset(MESClassLibrary.DAL.SqlHelper.GetConnSting(), CommandType.Text, strsql, parameters.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    recordList = Tool.ConvertTo<tb_ChainUp>(dt).ToList();
                }


                // Header and data rows are added only when records exist. No matches return an
                // empty list, and an exception returns null.
                if (recordList != null && recordList.Count() > 0)
                {
                    List<string> title = new List<string>();
                    title.Add("条码");
                    title.Add("产品名称");
                    title.Add("颜色");
                    title.Add("是否下悬挂链");
                    title.Add("上悬挂链时间");
                    list.Add(title);
                    // Each row follows the header order: barcode, product name, colour, flag text,
                    // time. Null text fields become empty cells.
                    foreach (tb_ChainUp rl in recordList)
                    {
                        List<string> row = new List<string>();
                        row.Add(rl.barcode == null ? "" : rl.barcode.ToString());
                        row.Add(rl.productName == null ? "" : rl.productName.ToString());
                        row.Add(rl.color == null ? "" : rl.color.ToString());

                        // A flag cell is added only for 0 or 1. A null flag or any other value
                        // adds no cell, so that row has four cells instead of five.
                        if (rl.flag != null)
                        {
                            switch (rl.flag)
                            {
                                case 0:
                                    row.Add("未下悬挂链");
                                    break;
                                case 1:
                                    row.Add("已下悬挂链");
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Uses createTime's default culture formatting, unlike the fixed
                        // yyyy-MM-dd HH:mm:ss pattern of the JSON output.
                        row.Add((rl.createTime == null) ? "" : rl.createTime.ToString());
                        list.Add(row);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}

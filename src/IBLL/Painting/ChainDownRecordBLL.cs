/*
 * Queries tb_ChainDown records with optional time-range and barcode filters. It returns them
 * either as one page of JSON for a grid or as rows of strings for an Excel export. Both methods
 * build the same parameterised SQL, load every matching row and convert the table with
 * Tool.ConvertTo, and any paging happens in memory afterwards. Failures are logged through
 * LogErrBLL and reported by the return value, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.EFModel;
using Newtonsoft.Json;
using MESClassLibrary.Model;
using Newtonsoft.Json.Converters;
using System.Reflection;

namespace MESClassLibrary.BLL.Painting
{
    /// <summary>
    /// 下悬挂链入库相关的属性
    /// </summary>
    public class ChaimDownRecordBll
    {
        BasicBLL<tb_ChainDown> db = new BasicBLL<tb_ChainDown>();

        /// <summary>
        /// 根据查询条件查询记录
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string startTime, string endTime, string barCode)
        {
            try
            {
                string json = "[]";
                int totalCount = 0;
                List<tb_ChainDown> list = new List<tb_ChainDown>();
                // The constant 1=1 lets every optional filter append with a leading "and".
                string strsql = " SELECT ID,barcode,carType,color,createTime,productName from tb_ChainDown where 1=1";
                List<SqlParameter> parameters = new List<SqlParameter>();

                if (!string.IsNullOrEmpty(startTime))//开始时间
                {
                    // The range applies only when startTime is given. A null endTime is sent as an
                    // empty string, and BETWEEN includes both ends.
                    strsql = strsql + " and createTime between @startTime and @endTime";
                    parameters.Add(new SqlParameter("@startTime", startTime));
                    parameters.Add(new SqlParameter("@endTime", endTime ?? ""));
                }             
                if (!string.IsNullOrEmpty(barCode))//条码
                {
                    // Matches the barcode as a substring anywhere in the column, while the value
                    // itself stays a parameter.
                    strsql = strsql + " and barcode like '%' + @barCode + '%'";
                    parameters.Add(new SqlParameter("@barCode", barCode));
                }
               
                DataTable dt = MESClassLibrary.DAL.SqlHelper.ExecuteDataset(MESClassLibrary.DAL.SqlHelper.GetConnSting(), CommandType.Text, strsql, parameters.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    list = Tool.ConvertTo<tb_ChainDown>(dt).ToList();
                }
                
                // With no rows the method returns "[]" rather than an object with total 0.
                if (list != null && list.Count > 0)
                {
                    // total counts all matching rows before paging, so the grid can show page
                    // counts.
                    totalCount = list.Count;
                    // Pages are 1-based: page "3" with pagesize "20" skips 40 rows and takes the
                    // next 20. A non-numeric page throws and is caught below.
                    int num = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list=list.Skip(num).Take(Convert.ToInt32(pagesize)).ToList();
                    JsonDataModel<tb_ChainDown> model = new JsonDataModel<tb_ChainDown>();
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
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                // An empty string, unlike "[]", signals that the query failed and was logged.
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
        /// <param name="barCode"></param>
        /// <returns></returns>
        public List<List<string>> SearchForExcel(string page, string pagesize, string startTime, string endTime, string barCode)
        {
            try
            {
                List<List<string>> list = new List<List<string>>();
                List<tb_ChainDown> recordList = new List<tb_ChainDown>();
                string strsql = " SELECT ID,barcode,carType,color,createTime,productName from tb_ChainDown where 1=1";
                List<SqlParameter> parameters = new List<SqlParameter>();

                if (!string.IsNullOrEmpty(startTime))//开始时间
                {
                    strsql = strsql + " and createTime between @startTime and @endTime";
                    parameters.Add(new SqlParameter("@startTime", startTime));
                    parameters.Add(new SqlParameter("@endTime", endTime ?? ""));
                }
                if (!string.IsNullOrEmpty(barCode))//条码
                {
                    strsql = strsql + " and barcode like '%' + @barCode + '%'";
                    parameters.Add(new SqlParameter("@barCode", barCode));
                }

                DataTable dt = MESClassLibrary.DAL.SqlHelper.ExecuteDataset(MESClassLibrary.DAL.SqlHelper.GetConnSting(), CommandType.Text, strsql, parameters.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    recordList = Tool.ConvertTo<tb_ChainDown>(dt).ToList();
                }
               

                // The header row is added only when records exist, so no matches give an empty
                // list and a failure gives null.
                if (recordList != null && recordList.Count() > 0)
                {
                    List<string> title = new List<string>();
                    title.Add("条码");
                    title.Add("产品名称");
                    title.Add("颜色");
                    title.Add("下悬挂链时间");
                    list.Add(title);
                    // Each row lists barcode, product name, colour and time in header order; null
                    // fields become empty cells.
                    foreach (tb_ChainDown rl in recordList)
                    {
                        List<string> row = new List<string>();
                        row.Add(rl.barcode == null ? "" : rl.barcode.ToString());
                        row.Add(rl.productName == null ? "" : rl.productName.ToString());
                        row.Add(rl.color == null ? "" : rl.color.ToString());

                        // createTime is formatted with the current culture's default, not the
                        // fixed pattern used for JSON.
                        row.Add((rl.createTime == null) ? "" : rl.createTime.ToString());
                        list.Add(row);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}

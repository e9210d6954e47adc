/*
 * Builds paged JSON over the v_Code view. One method lists barcode records filtered by station,
 * barcode text and time span; the other lists OneBarCode values printed more than once. Each
 * appends optional filters to a base query, loads every matching row through SqlHelper, maps rows
 * to BarCodeModel with Tool.ConvertTo, pages the list in memory and serialises a JsonDataModel
 * holding total and rows. With no rows both return "[]". On an exception both log through
 * LogErrBLL, then return null or an empty string respectively.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.Injection
{
    public class BarCodeRecordDAL
    {

        #region 分页数据

        /// <summary>
        /// 分页数据
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string stationID, string barcode, string startTime, string endTime)
        {
            try
            {
                string jsonStr = "[]";
                int total = 0;
                List<BarCodeModel> items = new List<BarCodeModel>();
                List<SqlParameter> parms = new List<SqlParameter>();
                // The "where 1=1" lets each optional filter below start with "and", whether or not
                // earlier filters were added.
                string sql = @"SELECT dbo.tb_Station.StationNo, dbo.v_Code.StationID, dbo.v_Code.OneBarCode,dbo.v_Code.BarCode, dbo.v_Code.PrintType, dbo.v_Code.CreateTime
                                FROM  dbo.v_Code LEFT OUTER JOIN
                                dbo.tb_Station ON dbo.v_Code.StationID = dbo.tb_Station.StationID
                                where 1=1
                                ";
                // Each filter adds its SQL and its parameter in the same branch, so placeholders
                // and parameters always match. A null or empty argument skips its filter.
                if (!string.IsNullOrEmpty(stationID))
                {
                    sql += " and dbo.v_Code.StationID=@StationID";
                    parms.Add(new SqlParameter("@StationID", SqlDbType.VarChar) { Value = stationID });
                }
                if (!string.IsNullOrEmpty(barcode))
                {
                    // Substring match on OneBarCode. Any % or _ in the input acts as a LIKE
                    // wildcard.
                    sql += " and dbo.v_Code.OneBarCode like '%' + @BarCode + '%'";
                    parms.Add(new SqlParameter("@BarCode", SqlDbType.VarChar) { Value = barcode });
                }
                if (!string.IsNullOrEmpty(startTime))
                {
                    // Only startTime switches the time span on; an end time given alone is
                    // ignored. A null endTime is sent as an empty string.
                    sql += " and (dbo.v_Code.CreateTime between @StartTime and @EndTime)";
                    parms.Add(new SqlParameter("@StartTime", SqlDbType.VarChar) { Value = startTime });
                    parms.Add(new SqlParameter("@EndTime", SqlDbType.VarChar) { Value = endTime ?? "" });
                }
                sql += " ORDER BY CreateTime ";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parms.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Every matching row is loaded and converted before paging. Total is therefore
                    // the full count, and the cost grows with the whole result.
                    items = Tool.ConvertTo<BarCodeModel>(dt).ToList();
                }
                if (items.Count > 0)
                {
                    total = items.Count;
                    #region 分页
                    // Converts a one-based page into a zero-based offset. For example, page 3 with
                    // pagesize 20 skips 40 rows and takes rows 41 to 60. A non-numeric page or
                    // size throws and ends in the catch.
                    int pageIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    items = items.Skip(pageIndex).Take(Convert.ToInt32(pagesize)).ToList();
                    #endregion
                    JsonDataModel<BarCodeModel> json = new JsonDataModel<BarCodeModel>();
                    json.total = total.ToString();
                    json.rows = items;
                    // Dates in the JSON are written as yyyy-MM-dd HH:mm:ss.
                    var timeConvert = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
                    jsonStr = JsonConvert.SerializeObject(json, Newtonsoft.Json.Formatting.Indented, timeConvert);
                }
                return jsonStr;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询重码数据
        /// </summary>
        public string SearchInfoByRepeat(string page, string pagesize, string startTime, string endTime)
        {
            try
            {
                string jsonStr = "[]";
                int total = 0;
                List<BarCodeModel> items = new List<BarCodeModel>();
                List<SqlParameter> parms = new List<SqlParameter>();
                // Only rows with PrintType 0 and IsDel 0 count. Grouping by OneBarCode with COUNT
                // > 1 keeps codes seen more than once, each listed once; for example, A, A, B
                // yields only A.
                string sql = @"SELECT  OneBarCode FROM dbo.v_Code
                                WHERE PrintType=0 AND IsDel=0 ";
                if (!string.IsNullOrEmpty(startTime))
                {
                    sql += " and (CreateTime between @StartTime and @EndTime)";
                    parms.Add(new SqlParameter("@StartTime", SqlDbType.VarChar) { Value = startTime });
                    parms.Add(new SqlParameter("@EndTime", SqlDbType.VarChar) { Value = endTime ?? "" });
                }
                sql += @" GROUP BY OneBarCode
                            HAVING COUNT(OneBarCode) >1";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parms.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    items = Tool.ConvertTo<BarCodeModel>(dt).ToList();
                }
                if (items.Count > 0)
                {
                    // Here total counts distinct repeated codes, not printed rows.
                    total = items.Count;
                    #region 分页
                    int pageIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    items = items.Skip(pageIndex).Take(Convert.ToInt32(pagesize)).ToList();
                    #endregion
                    JsonDataModel<BarCodeModel> json = new JsonDataModel<BarCodeModel>();
                    json.total = total.ToString();
                    json.rows = items;
                    var timeConvert = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
                    jsonStr = JSONTools.ScriptSerialize(json);
                }
                return jsonStr;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Unlike SearchInfoAll, failure here returns an empty string rather than null.
                return "";
            }
        }
        #endregion
    }
}

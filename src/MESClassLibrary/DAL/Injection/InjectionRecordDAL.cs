/*
 * Reads injection-moulding production and downtime figures for reports from tb_Product_Injection,
 * tb_Injection_DownRecord and their station, reason and material tables. All three queries go
 * through Query, which binds the start and end text as @StartTime and @EndTime and returns the
 * first result table. SearchByTime converts its bounds to datetime. The other two compare against
 * yyyyMMdd text, so their dates must be given in that form.
 */
using MESClassLibrary.BLL.Log;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.Injection
{
    /// <summary>
    /// 成型生产记录
    /// </summary>
    public class InjectionRecordDAL
    {
        private static DataTable Query(string sql, string startTime, string endTime)
        {
            try
            {
                SqlParameter[] parameters =
                {
                    new SqlParameter("@StartTime", SqlDbType.VarChar) { Value = startTime },
                    new SqlParameter("@EndTime", SqlDbType.VarChar) { Value = endTime }
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                // A failure is written to the error log and turned into a null return, so callers
                // must check for null before reading Rows.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 两个日期之间（含结束日整天）各产品每班的良品、不良品数（tb_Product_Injection），
        /// 列名为各报表读取的名称：日期 RecordDate/Start_Printing_Time/stime、ProductTime（yyyy-MM-dd），
        /// 良品 Quantity/Qualified/Quantity_OK/Qty_OK/Parts_Count_OK/total_ok，不良 Unqualified/Quantity_NO/Qty_NO/Parts_Count_NO/total_no/BadQuantity
        /// </summary>
        public DataTable SearchByTime(string startTime, string endTime)
        {
            // The same date and count columns are repeated under several aliases so that each
            // report can read its own column name, and ISNULL turns missing counts into 0. The end
            // bound is one day past the end date and is exclusive: for an end date D, rows before
            // midnight after D are kept, so all of D is included even when ProductDate carries a
            // time.
            return Query(@"SELECT p.StockNo, p.StockNo AS stock_No, p.PartNo, p.ClassName,
                    CONVERT(datetime, p.ProductDate) AS RecordDate, CONVERT(datetime, p.ProductDate) AS Start_Printing_Time, CONVERT(datetime, p.ProductDate) AS stime,
                    CONVERT(varchar(10), CONVERT(datetime, p.ProductDate), 120) AS ProductTime,
                    ISNULL(p.ProductCount, 0) AS Qualified, ISNULL(p.ProductCount, 0) AS Quantity_OK, ISNULL(p.ProductCount, 0) AS Qty_OK,
                    ISNULL(p.ProductCount, 0) AS Parts_Count_OK, ISNULL(p.ProductCount, 0) AS total_ok,
                    ISNULL(p.BadCount, 0) AS Unqualified, ISNULL(p.BadCount, 0) AS Quantity_NO, ISNULL(p.BadCount, 0) AS Qty_NO,
                    ISNULL(p.BadCount, 0) AS Parts_Count_NO, ISNULL(p.BadCount, 0) AS total_no, ISNULL(p.BadCount, 0) AS BadQuantity,
                    ISNULL(p.ProductCount, 0) AS Quantity
                FROM tb_Product_Injection p
                WHERE CONVERT(datetime, p.ProductDate) >= CONVERT(datetime, @StartTime) AND CONVERT(datetime, p.ProductDate) < DATEADD(day, 1, CONVERT(datetime, @EndTime))
                ORDER BY p.ProductDate", startTime, endTime);
        }

        /// <summary>
        /// 成型生产记录明细（日期 yyyyMMdd），每机台每物料一行，报表按列序号读取：
        /// 1 机台 2 机台号(mac_Code) 4 零件号 5 周期 6 开机调试时间 7 良品 8 不良品 25 模腔数 27 开模次数 34 异常停机分钟 35 成品数 36 异常停机次数，其余列无数据
        /// </summary>
        public DataTable SearchProductInjectionRecord(string startTime, string endTime)
        {
            // Rows are grouped per station and stock number, so one machine running two materials
            // gives two rows. The downtime subquery is summed per station over the whole range and
            // joined by StationID alone, so every row of a station repeats the same DownMinutes
            // and DownCount. Shots is good plus bad with Cavity fixed at 1, so 95 good and 5 bad
            // give 100 shots. The NULL C-columns only fill positions, so reads by column index
            // land on the right fields.
            return Query(@"SELECT p.StockNo, s.StationNo AS StationName, s.StationNo AS mac_Code, NULL AS Color, MAX(p.PartNo) AS PartNo,
                    MAX(pl.CycleTime) AS CycleTime, MAX(pl.OpenDebugTime) AS OpenTime, SUM(ISNULL(p.ProductCount, 0)) AS OkCount, SUM(ISNULL(p.BadCount, 0)) AS BadCount,
                    NULL AS C9, NULL AS C10, NULL AS C11, NULL AS C12, NULL AS C13, NULL AS C14, NULL AS C15, NULL AS C16, NULL AS C17, NULL AS C18, NULL AS C19,
                    NULL AS C20, NULL AS C21, NULL AS C22, NULL AS C23, NULL AS C24, 1 AS Cavity, NULL AS C26, SUM(ISNULL(p.ProductCount, 0) + ISNULL(p.BadCount, 0)) AS Shots,
                    NULL AS C28, NULL AS C29, NULL AS C30, NULL AS C31, NULL AS C32, NULL AS C33,
                    MAX(d.DownMinutes) AS DownMinutes, SUM(ISNULL(p.ProductCount, 0)) AS Finished, ISNULL(MAX(d.DownCount), 0) AS DownCount
                FROM tb_Product_Injection p LEFT JOIN tb_Station s ON p.StationID = s.StationID
                    LEFT JOIN (SELECT StationID, SUM(DATEDIFF(minute, StartTime, EndTime)) AS DownMinutes, COUNT(*) AS DownCount FROM tb_Injection_DownRecord
                        WHERE CONVERT(varchar(8), StartTime, 112) BETWEEN @StartTime AND @EndTime GROUP BY StationID) d ON p.StationID = d.StationID
                    LEFT JOIN (SELECT StockNo, MAX(CycleTime) AS CycleTime, MAX(OpenDebugTime) AS OpenDebugTime FROM tb_Plastic GROUP BY StockNo) pl ON p.StockNo = pl.StockNo
                WHERE CONVERT(varchar(8), CONVERT(datetime, p.ProductDate), 112) BETWEEN @StartTime AND @EndTime
                GROUP BY p.StationID, s.StationNo, p.StockNo ORDER BY s.StationNo", startTime, endTime);
        }

        /// <summary>
        /// 停机原因（机台号 mac_Code、原因名称 RJ_DownReason，记录存原因 ID），日期 yyyyMMdd
        /// </summary>
        public DataTable SearchProductInjectionRecordBadReason(string startTime, string endTime)
        {
            // Left joins keep a downtime record even when its station or reason ID has no match;
            // in that case mac_Code or RJ_DownReason is null. The range compares the yyyyMMdd text
            // of StartTime, so both end days are included whole.
            return Query(@"SELECT d.ID AS PlanID, d.DownReason AS BadReason, s.StationNo AS mac_Code, r.Reason AS RJ_DownReason
                FROM tb_Injection_DownRecord d LEFT JOIN tb_Station s ON d.StationID = s.StationID LEFT JOIN tb_Inhection_DownReason r ON d.DownReason = r.ID
                WHERE CONVERT(varchar(8), d.StartTime, 112) BETWEEN @StartTime AND @EndTime", startTime, endTime);
        }
    }
}

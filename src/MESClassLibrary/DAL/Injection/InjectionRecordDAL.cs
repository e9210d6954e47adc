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
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 两个日期之间（含结束日整天）的生产记录，ProductTime 为 yyyy-MM-dd
        /// </summary>
        public DataTable SearchByTime(string startTime, string endTime)
        {
            return Query(@"SELECT r.*, CONVERT(varchar(10), r.RecordDate, 120) AS ProductTime FROM tb_Injection_Record r
                WHERE r.RecordDate >= @StartTime AND r.RecordDate < DATEADD(day, 1, CONVERT(datetime, @EndTime)) ORDER BY r.RecordDate", startTime, endTime);
        }

        /// <summary>
        /// 成型生产记录明细（日期 yyyyMMdd）
        /// </summary>
        public DataTable SearchProductInjectionRecord(string startTime, string endTime)
        {
            return Query(@"SELECT r.*, s.StationNo FROM tb_Injection_Record r LEFT JOIN tb_Station s ON r.StationID = s.StationID
                WHERE CONVERT(varchar(8), r.RecordDate, 112) BETWEEN @StartTime AND @EndTime ORDER BY r.RecordDate", startTime, endTime);
        }

        /// <summary>
        /// 停机原因（机台号 mac_Code、原因 RJ_DownReason），日期 yyyyMMdd
        /// </summary>
        public DataTable SearchProductInjectionRecordBadReason(string startTime, string endTime)
        {
            return Query(@"SELECT d.ID AS PlanID, d.DownReason AS BadReason, s.StationNo AS mac_Code, d.DownReason AS RJ_DownReason
                FROM tb_Injection_DownRecord d LEFT JOIN tb_Station s ON d.StationID = s.StationID
                WHERE CONVERT(varchar(8), d.StartTime, 112) BETWEEN @StartTime AND @EndTime", startTime, endTime);
        }
    }
}

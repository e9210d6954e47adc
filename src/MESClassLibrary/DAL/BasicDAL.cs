/*
 * Asks SQL Server for the current shift name, so the result follows the database clock. The CASE
 * compares GETDATE() as hh:mm:ss text, so times from 08:00:00 up to 19:59:59 are the day shift and
 * every other time is the night shift.
 */
using System;
using System.Data;

namespace MESClassLibrary.DAL
{
    /// <summary>
    /// 公共数据访问
    /// </summary>
    public class BasicDAL
    {
        /// <summary>
        /// 按服务器时间取班次：08:00-20:00 白班，其余夜班
        /// </summary>
        /// <returns>白 / 夜</returns>
        public string WorkClass()
        {
            string sql = "SELECT CASE WHEN CONVERT(varchar(8), GETDATE(), 108) >= '08:00:00' AND CONVERT(varchar(8), GETDATE(), 108) < '20:00:00' THEN N'白' ELSE N'夜' END";
            return SqlHelper.ExecuteScalar(SqlHelper.GetConnSting(), CommandType.Text, sql).ToString();
        }
    }
}

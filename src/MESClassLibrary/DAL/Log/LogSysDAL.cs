/*
 * Reads and writes rows of the LogSys table through SqlHelper on the SqlConnString connection. It
 * follows the same pattern as the error log: the time query lets exceptions through, and Add_Info
 * turns any failure into false so that a system-log write cannot stop the caller.
 */
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.Log
{
    /// <summary>
    /// 系统日志数据访问（表 LogSys）
    /// </summary>
    public class LogSysDAL
    {
        public static string TableName = "LogSys";

        /// <summary>
        /// 根据时间查询系统日志
        /// </summary>
        public DataTable Search_InfoByTime(DateTime stime, DateTime etime)
        {
            // Both bounds are inclusive, compared against CreateTime, and rows are returned newest
            // first.
            string sql = "SELECT ID,SysContent,CreateTime,SysSource FROM " + TableName + " WHERE CreateTime>=@stime AND CreateTime<=@etime ORDER BY CreateTime DESC";
            SqlParameter[] param =
            {
                new SqlParameter("@stime", SqlDbType.DateTime) { Value = stime },
                new SqlParameter("@etime", SqlDbType.DateTime) { Value = etime }
            };
            return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param).Tables[0];
        }

        /// <summary>
        /// 添加系统日志
        /// </summary>
        public bool Add_Info(LogSysModel md)
        {
            try
            {
                // CreateTime is set by getdate() on the server, so entries from stations with
                // different clocks sort by one clock. Null SysContent or SysSource is stored as
                // NULL.
                string sql = "INSERT INTO " + TableName + " (ID,SysContent,CreateTime,SysSource) VALUES (@ID,@SysContent,getdate(),@SysSource)";
                SqlParameter[] param =
                {
                    new SqlParameter("@ID", SqlDbType.VarChar) { Value = md.ID },
                    new SqlParameter("@SysContent", SqlDbType.NVarChar) { Value = (object)md.SysContent ?? DBNull.Value },
                    new SqlParameter("@SysSource", SqlDbType.NVarChar) { Value = (object)md.SysSource ?? DBNull.Value }
                };
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

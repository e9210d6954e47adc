/*
 * Reads and writes rows of the LogErr table through SqlHelper on the SqlConnString connection.
 * Search_InfoByTime throws on database errors. Add_Info catches every exception and returns false,
 * so a failed error-log write never raises a new error that would itself need logging.
 */
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.Log
{
    /// <summary>
    /// 错误日志数据访问（表 LogErr）
    /// </summary>
    public class LogErrDAL
    {
        public static string TableName = "LogErr";

        /// <summary>
        /// 根据时间查询错误日志
        /// </summary>
        public DataTable Search_InfoByTime(DateTime stime, DateTime etime)
        {
            // Both time bounds are inclusive and rows come newest first. The table name comes from
            // the public static TableName field, so changing that field redirects both methods.
            string sql = "SELECT ID,ErrContent,ErrTime,ErrSource FROM " + TableName + " WHERE ErrTime>=@stime AND ErrTime<=@etime ORDER BY ErrTime DESC";
            SqlParameter[] param =
            {
                new SqlParameter("@stime", SqlDbType.DateTime) { Value = stime },
                new SqlParameter("@etime", SqlDbType.DateTime) { Value = etime }
            };
            return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param).Tables[0];
        }

        /// <summary>
        /// 添加错误日志（失败时不再写错误日志）
        /// </summary>
        public bool Add_Info(LogErrModel md)
        {
            try
            {
                // ErrTime comes from getdate() on the database server, not from the caller's
                // clock. A null content or source is sent as DBNull, and true means the insert
                // affected at least one row.
                string sql = "INSERT INTO " + TableName + " (ID,ErrContent,ErrTime,ErrSource) VALUES (@ID,@ErrContent,getdate(),@ErrSource)";
                SqlParameter[] param =
                {
                    new SqlParameter("@ID", SqlDbType.VarChar) { Value = md.ID },
                    new SqlParameter("@ErrContent", SqlDbType.NVarChar) { Value = (object)md.ErrContent ?? DBNull.Value },
                    new SqlParameter("@ErrSource", SqlDbType.NVarChar) { Value = (object)md.ErrSource ?? DBNull.Value }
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

/*
 * Writes one row per call to tb_DelData_Log, recording a table name, key id, user and time taken
 * from a tb_DelData_Log entity.
 */
using MESClassLibrary.EFModel;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.Log
{
    public class LogDelDAL
    {
        public static string TableName = "tb_DelData_Log";

        /// <summary>
        /// 获得表名
        /// </summary>
        /// <returns></returns>
        public string GetTableName()
        {
            // Returns the shared static field, so it reflects any change made to TableName.
            return TableName;
        }


        /// <summary>
        /// Static, so it needs no instance; all five values come straight from the entity,
        /// CreateTime included, rather than from the database.
        /// </summary>
        public static bool Add_Info(tb_DelData_Log mod)
        {
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                sql = "INSERT INTO " + TableName + " (ID,TableName,KeyId,UserID,CreateTime";
                sql += ") VALUES (";
                sql += "@ID,";
                sql += "@TableName,";
                sql += "@KeyId,";
                sql += "@UserID,";
                sql += "@CreateTime)";

                paras = new SqlParameter[]
                {
                    new SqlParameter("@ID",SqlDbType.VarChar) {Value=mod.ID },
                    new SqlParameter("@TableName",SqlDbType.VarChar) {Value=mod.TableName },
                    new SqlParameter("@KeyId",SqlDbType.VarChar) {Value=mod.KeyId },
                    new SqlParameter("@UserID",SqlDbType.VarChar) {Value=mod.UserID },
                    new SqlParameter("@CreateTime",SqlDbType.DateTime) {Value=mod.CreateTime },
                };

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);
                return true;
            }
            catch (Exception)
            {
                // Any exception is swallowed without logging and shows up only as a false result.
                return false;
            }


        }
    }
}

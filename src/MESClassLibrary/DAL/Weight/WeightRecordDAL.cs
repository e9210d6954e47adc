/*
 * Reads from and writes to the tb_weightRecord table through SqlHelper on the default connection.
 * One method fetches a device's latest row, and another inserts a row made of GID, ID and
 * DeviceNo. Errors are logged through LogErrBLL and reported as null or false.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.DAL.Weight
{
    public class WeightRecordDAL
    {
        /// <summary>
        /// Public static and writable, and read each time a statement is built, so changing it
        /// redirects both methods.
        /// </summary>
        public static string TableName = "tb_weightRecord";
        /// <summary>
        /// 查询机台ID最大
        /// </summary>
        /// <param name="Device"></param>
        /// <returns></returns>
        public DataTable SearchMaxIDByDevice(string Device)
        {
            try
            {
                // Picks the device's row with the latest CreateTime, not the largest ID. If two
                // rows share the same latest CreateTime, which one comes back is not defined.
                string strSql = @"select  top 1 * from " + WeightRecordDAL.TableName + @" where DeviceNo=@DeviceNo order by CreateTime desc";

                // Passes a single parameter directly, and its type is inferred from the value. A
                // null Device becomes DBNull, which never equals DeviceNo, so the result is an
                // empty table.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, new SqlParameter("@DeviceNo", (object)Device ?? DBNull.Value)).Tables[0];

            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(MESClassLibrary.Model.WeightRecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] parameters = null;

                // Only GID, ID and DeviceNo are written. CreateTime, which SearchMaxIDByDevice
                // sorts on, must come from the table itself.
                strSql = "INSERT INTO " + WeightRecordDAL.TableName + " (GID,ID,DeviceNo";
                strSql += ") VALUES (";
                strSql += "@GID,";
                strSql += "@ID,";
                strSql += "@DeviceNo)";

                // The SQL type for ID is int while GID is sent as varchar. The array order matches
                // the index assignments below.
                parameters = new SqlParameter[]{
					new SqlParameter("@GID", SqlDbType.VarChar),
					new SqlParameter("@ID", SqlDbType.Int),
                    new SqlParameter("@DeviceNo",SqlDbType.VarChar)
                };

                parameters[0].Value = md.GID;
                parameters[1].Value = md.ID;
                parameters[2].Value = md.DeviceNo;

                // The row count is ignored. True means only that no exception was raised, for
                // example from a key conflict.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}

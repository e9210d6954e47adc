/*
 * Maintains the scratch table tmp_barCode. ClearBarCode empties it, AddInfo adds one bar code, and
 * InsertBulkCopy passes a whole DataTable to SqlHelper.InsertBatch. The first two use the default
 * connection and report true or false. The bulk method uses a connection string given by the
 * caller and reports 0 or -1. Errors are logged via LogErrBLL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
namespace MESClassLibrary.DAL.painting
{
    public class TmpBarCodeDal
    {
        #region 执行
        /// <summary>
        /// 清空表
        /// </summary>
        /// <returns>成功true 失败false</returns>
        public bool ClearBarCode()
        {
            bool result = false;
            try
            {
                // TRUNCATE removes every row at once, including rows added by earlier AddInfo or
                // bulk calls.
                string strSql = "truncate table tmp_barCode";
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql);
                return true;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return result;
            }

        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <returns>成功true 失败false</returns>
        public bool AddInfo(string barCode)
        {
            bool result = false;
            try
            {
                // One row per call; a null bar code is stored as NULL.
                string strSql = "insert into tmp_barCode(barCode) VALUES(@barCode)";
                SqlParameter[] sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@barCode", SqlDbType.VarChar);
                sqllist[0].Value = (object)barCode ?? DBNull.Value;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist);
                return true;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return result;
            }

        }
        /// <summary>
        /// Which table receives the rows is decided inside SqlHelper.InsertBatch, from the
        /// DataTable it is given.
        /// </summary>
        public int InsertBulkCopy(string connectionString, DataTable dt)
        {
            int result = 0;
            try
            {
                SqlHelper.InsertBatch(connectionString, dt);
            }
            catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // -1 signals failure, and 0 is returned when InsertBatch completes without
                // throwing.
                result = -1;
            }
            
            return result;
        }
        #endregion

    }
}

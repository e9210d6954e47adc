/*
 * Looks up operator rows in ManageOperator by name and station, either alone or together with a
 * password, through SqlHelper. Both methods bind their inputs as VarChar parameters and return the
 * first result table. On any exception they log it via LogErrBLL.AddInfo and return null.
 */
using MESClassLibrary.BLL.Log;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class OperatorDAL
    {
        /// <summary>
        /// This name is concatenated into both queries below, so assigning a new value changes the
        /// table they read.
        /// </summary>
        public static string TableName = "ManageOperator";

        /// <summary>
        /// 根据用户名查询用户密码
        /// </summary>
        /// <param name="OperatorName"></param>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public DataTable SearchInfoByName(string OperatorName, string StationID)
        {
            try
            {
                // The StationID argument is compared with the StationNo column, so a name
                // registered only at another station returns no rows.
                string sql = "SELECT * FROM " + TableName + " WHERE OperatorName = @OperatorName AND StationNo = @StationID";
                SqlParameter[] parameter = {
                new SqlParameter("@OperatorName", SqlDbType.VarChar ),
                new SqlParameter("@StationID", SqlDbType.VarChar ) };
                parameter[0].Value = OperatorName;
                parameter[1].Value = StationID;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据用户名查询用户密码
        /// </summary>
        /// <param name="OperatorName"></param>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public DataTable SearchInfoByNameAndPsw(string OperatorName,string StationID, string OperatorPsw)
        {
            try
            {
                // All three conditions must hold, so any returned row means name, station and
                // password all matched; the password is compared by plain SQL equality.
                string sql = "SELECT * FROM " + TableName + " WHERE OperatorName = @OperatorName AND StationNo = @StationID  AND OperatorPsw = @OperatorPsw";
                SqlParameter[] parameter ={ 
                                     new SqlParameter("@OperatorName", SqlDbType.VarChar ),
                                    new SqlParameter("@StationID",SqlDbType.VarChar),
                                     new SqlParameter("@OperatorPsw",SqlDbType.VarChar)
                                 };
                parameter[0].Value = OperatorName;
                parameter[1].Value = StationID;
                parameter[2].Value = OperatorPsw;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql,parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Reads two configuration sources with fixed SQL through SqlHelper: all package sizes, and the
 * tb_Config rows named InjectionChangeSizePass. Each method returns the first result table, or
 * logs the exception and returns null, so callers must check for null before reading rows.
 */
using MESClassLibrary.BLL.Log;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class BasicDAL1
    {
        /// <summary>
        /// 获取所有包装箱大小
        /// </summary>
        /// <returns></returns>
        public DataTable GetPackageSize()
        {
            try
            {
                string sql = "SELECT  * from tb_A_PackageSize ";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// The query does not limit how many rows come back, and zero matches give an empty table
        /// rather than null.
        /// </summary>
        public DataTable GetInjectionChangedSizePass()
        {
            try
            {
                string sql = "SELECT  * from tb_Config where name='InjectionChangeSizePass' ";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

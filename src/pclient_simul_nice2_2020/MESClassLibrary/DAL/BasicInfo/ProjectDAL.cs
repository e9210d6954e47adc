/*
 * Reads the Project column of every row in tb_Project and returns it as a DataTable, or logs the
 * exception and returns null if the query throws.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using System.Reflection;
namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 项目表DAL层
    /// </summary>
    public class ProjectDAL
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfo()
        {
            try
            {
                string sql = "select Project from tb_Project";
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null);

                // The select yields one table, and the rows come back in whatever order the server
                // gives, since there is no ORDER BY.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #region 无参构造函数

        public ProjectDAL()
        {
        }

        #endregion

    }
}

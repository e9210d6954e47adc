/*
 * Fetches defect rows from Md_Defect for one production line using a parameterized SqlHelper
 * query. Failures are logged to LogErrBLL and returned as null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 缺陷
    /// </summary>
    public class DefectDAL
    {
        /// <summary>
        /// 根据产线查询数据
        /// </summary>
        public DataTable SearchInfoAll(string LineID)
        {
            try
            {
                // Only rows whose LineID equals the argument are returned; an unknown line gives
                // an empty table, not null.
                string mySql = "select * from Md_Defect where LineID=@LineID";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@LineID",SqlDbType.VarChar)
                    };

                parameters[0].Value = LineID;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

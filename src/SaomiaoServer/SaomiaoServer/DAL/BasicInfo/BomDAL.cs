/*
 * Looks up material rows in Md_BOM by part number through a parameterized SqlHelper query. Any
 * exception is logged to LogErrBLL, and null is returned instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 物料表
    /// </summary>
    public class BomDAL
    {
        /// <summary>
        /// 查询物料
        /// </summary>
        public DataTable SearchBom(string PartNo)
        {
            try
            {
                string mySql = "select * from Md_BOM where PartNo=@PartNo";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@PartNo",SqlDbType.VarChar)
                    };

                parameters[0].Value = PartNo;

                // An unknown part number yields an empty table, which callers must tell apart from
                // the null returned on failure.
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

/*
 * Reads the Md_Color table through SqlHelper, returning either all rows or only those matching one
 * color name passed as a parameter. Each method logs any exception to LogErrBLL with the current
 * method and returns null. A null result therefore means failure, while an empty table means no
 * match.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 颜色表
    /// </summary>
    public class ColorDAL
    {
        /// <summary>
        /// 查询所有颜色
        /// </summary>
        public DataTable SearchInfoAll()
        {
            try
            {
                // Has no filter or parameters; the whole table is returned with every column.
                string mySql = "select * from Md_Color";

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, (SqlParameter[])null).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据颜色名称查询数据
        /// </summary>
        /// <param name="color">颜色名称</param>
        public DataTable SearchByName(string color)
        {
            try
            {
                // An exact match on the Color column, following the database's string comparison
                // rules; no match gives an empty table.
                string mySql = "select * from Md_Color where Color=@Color";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@Color",SqlDbType.VarChar)
                    };

                parameters[0].Value = color;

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

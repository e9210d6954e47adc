/*
 * Looks up Andon button type rows by button name in tb_AndonButtonType through a parameterized
 * query and returns the whole row set to the caller.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.Model;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.Andon
{
    public class AndonButtonTypeDAL
    {         
        /// <summary>
        /// 根据名字查询相关信息
        /// </summary>
        /// <param name="buttonName"></param>
        /// <returns></returns>
        public DataTable SearchInfoByName(string buttonName)
        {
            try
            {
                // ButtonName is matched exactly; zero, one or several rows may match, and all of
                // them are returned.
                string strSql = "select * from tb_AndonButtonType where ButtonName=@ButtonName";               

                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@ButtonName", SqlDbType.VarChar);
                parameters[0].Value = buttonName;               

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql,
                                   parameters).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                // A failed query is logged and returned as null, so callers must tell null (error)
                // apart from an empty table (no match).
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        
        }

        

    }
}

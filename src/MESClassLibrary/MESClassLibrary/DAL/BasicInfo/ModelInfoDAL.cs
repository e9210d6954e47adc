/*
 * Looks up tb_ModelInfo rows by exact ModelNo and returns them as a DataTable. After logging any
 * exception through LogErrBLL, it returns null instead.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class ModelInfoDAL
    {
        /// <summary>
        /// 通过型号得到数据
        /// </summary>
        public DataTable SearchInfo(string ModelNo)
        {
            try
            {
                string sql = "select * from tb_ModelInfo where ModelNo=@ModelNo";
                SqlParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@ModelNo", SqlDbType.VarChar);
                // ModelNo is passed as is. A null leaves the parameter without a value, so the
                // command fails and the catch returns null.
                parm[0].Value = ModelNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parm).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

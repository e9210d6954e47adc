/*
 * Returns the whole tb_PaintReason table ordered by ID, through SqlHelper on the default
 * connection. On failure it logs via LogErrBLL and returns null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
namespace MESClassLibrary.DAL.painting
{
    public class PaintReasonDAL
    {
        #region 查询
        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable SearchInfo()
        {
            try
            {
                // There is no filter and no parameters, so every reason row is loaded each call.
                string strSql = "select * from tb_PaintReason order by ID";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
    }
}

/*
 * Stores and looks up punch records in tb_PunchRecord. AddInfo writes an ID and a bar code, and
 * SearchInfo reads back the rows for one bar code. Both run parameterized SQL through SqlHelper on
 * the connection from SqlHelper.GetConnSting. An exception never leaves either method: it is
 * logged through LogErrBLL with the current method and turned into false or null.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchRecordDAL
    {
        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="md">实体类</param>
        /// <returns>成功:true 失败:false</returns>
        public bool AddInfo(PunchRecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] sqllist = null;
                // The statement is built in pieces, so the column list and the VALUES list must
                // stay in the same order, and each placeholder needs a matching entry in sqllist.
                strSql = " insert into tb_PunchRecord(ID,BarCode";
                strSql += ") VALUES (";
                strSql += "@ID,";
                strSql += "@BarCode)";
                sqllist = new SqlParameter[2];
                sqllist[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sqllist[0].Value = md.ID;
                sqllist[1] = new SqlParameter("@BarCode", SqlDbType.VarChar);
                sqllist[1].Value = md.BarCode;
                // True only means ExecuteNonQuery did not throw; the affected row count is not
                // checked.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist);
                return true;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询-根据条码号
        /// </summary>
        /// <param name="barCode">条码号</param>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable SearchInfo(string barCode)
        {
            try
            {
                // Exact match on BarCode. A bar code inserted twice yields two rows, and no match
                // yields an empty table rather than null.
                string strSql = "SELECT  * from tb_PunchRecord where BarCode=@BarCode ";
                SqlParameter[] sqllist = null;
                sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@BarCode", SqlDbType.VarChar);
                sqllist[0].Value = barCode;
                // Only the first table of the returned DataSet is handed back.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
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

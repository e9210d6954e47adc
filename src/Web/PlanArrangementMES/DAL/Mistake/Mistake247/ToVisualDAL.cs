/*
 * Keeps a per-device table of bar codes for the vision step, with the table name chosen by the
 * caller. AddInfo inserts a bar code, SearchInfoByPartNo finds its rows with ToVisual=0, and
 * IsVisual checks whether any row has ToVisual=1. Only PartNo is bound as a parameter; the table
 * name is placed straight into the SQL text. Exceptions are logged via LogErrBLL.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
namespace MESClassLibrary.DAL.Mistake247
{
    public class ToVisualDAL
    {
         #region 执行
        /// <summary>
        /// 添加视觉条码信息
        /// </summary>
        /// <param name="PartNo">条码信息</param>
        /// <param name="tableName">表名</param>
        /// <returns>成功true 失败false</returns>
        public bool AddInfo(string PartNo, string tableName)
        {
            try
            {
                // Only PartNo is supplied; every other column in the row gets whatever the table
                // defines for it.
                string strSql = " insert into " + tableName + " (PartNo) values(@PartNo)";
                SqlParameter[] sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                // A null PartNo is stored as a database NULL.
                sqllist[0].Value = (object)PartNo ?? DBNull.Value;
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
        /// 根据条码查询视觉1是否通信信息
        /// </summary>
        /// <param name="PartNo">条码信息</param>
        /// <param name="tableName">表名</param>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable SearchInfoByPartNo(string PartNo,string tableName)
        {
            try
            {
                // Only the ID column is returned, and only for rows still at ToVisual=0. An empty
                // table means no such row.
                string strSql = "select ID from "+tableName+" where PartNo=@PartNo and ToVisual=0";
                SqlParameter[] sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[0].Value = (object)PartNo ?? DBNull.Value;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 判断设备上是否存在求处理条码
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>不存在待处理条码true 存在或失败false</returns>
        public bool IsVisual(string tableName)
        {
            try
            {
                bool result = false;
                // Any row at ToVisual=1 counts as pending, whatever its bar code.
                string strSql = "select ID from " + tableName + " where  ToVisual=1";
                DataTable dt= SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql).Tables[0];

                // For example, three pending rows give false, and zero rows give true.
                if(dt!=null&&dt.Rows.Count>0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }

                return result;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // A failed query also gives false, so the caller cannot tell an error from pending
                // work.
                return false;
            }
        }
        #endregion
    }
}

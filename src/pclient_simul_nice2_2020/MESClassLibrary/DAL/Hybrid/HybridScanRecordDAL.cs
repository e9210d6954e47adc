/*
 * Stores and looks up scanned bar codes in tb_HybridScanRecord. searchInfo returns every row that
 * holds a given bar code, and AddInfo writes a new pair of ID and bar code. On any exception, both
 * log the error through LogErrBLL and return null or false.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using System.Reflection;

namespace MESClassLibrary.DAL.Hybrid
{
    /// <summary>
    /// 切换板扫描记录表DAL层
    /// </summary>
    public class HybridScanRecordDAL
    {
        #region "查询"

        /// <summary>
        /// 查询扫描记录
        /// 2019.7.3
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable searchInfo(string barCode)
        {
            try
            {
                string sql = "SELECT * from tb_HybridScanRecord where BarCode =@BarCode";
                SqlParameter[] param = new SqlParameter[] {
                           new SqlParameter("@BarCode",SqlDbType.VarChar)
                };
                // A null barCode is sent as SQL NULL. Because an equality test against NULL is
                // never true, the result is then an empty table, not an error.
                param[0].Value = (object)barCode ?? DBNull.Value;
           
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                // Rows come back in no set order, since the select has no ORDER BY.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        #endregion

        /// <summary>
        /// 添加扫描记录
        /// 2019.7.3
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(HybridScanRecordModel md)
        {
            try
            {
                // No duplicate check is made here. Adding the same BarCode twice gives two rows
                // unless the table itself refuses it, so a caller that needs uniqueness must call
                // searchInfo first.
                string sql = "insert into tb_HybridScanRecord(ID,BarCode) values(@ID,@BarCode)";             
               
                SqlParameter[] param = new SqlParameter[] {
                           new SqlParameter("@ID",SqlDbType.VarChar),
                           new SqlParameter("@BarCode",SqlDbType.VarChar)
                };

                param[0].Value = md.ID;
                param[1].Value = md.BarCode;
              

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public HybridScanRecordDAL()
        {
        }

    }
}

/*
 * Reads the tb_Mistake_243 table by device number and part number. IsMath and SearchByNo filter on
 * DeviceNo and PartNo1, and SearchPartName filters on PartNo2. Each method returns the first
 * result table, which is empty when nothing matches. On an exception each one logs through
 * LogErrBLL and returns null, so callers must tell null apart from an empty table.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
namespace MESClassLibrary.DAL.Mistake243
{
    /// <summary>
    /// 智检243
    /// </summary>
    public class Mistake243DAL
    {
        #region 查询
        /// <summary>
        /// 判断动力总成物料号是否匹配
        /// </summary>
        /// <param name="DeviceNo">设备编号</param>
        /// <param name="PartNo">物料号</param>
        /// <returns>成功返回数据集 失败返回null</returns>
        public DataTable IsMath(string DeviceNo, string PartNo)
        {
            try
            {
                // Both conditions must hold, and a match is decided by the caller from the row
                // count. For example, DeviceNo "D1" with a PartNo stored only under device "D2"
                // gives zero rows.
                string strSql = "SELECT * from  tb_Mistake_243 where DeviceNo=@DeviceNo and PartNo1=@PartNo";
                SqlParameter[] sqllist = new SqlParameter[2];
                sqllist[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                sqllist[0].Value = DeviceNo;
                sqllist[1] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[1].Value = PartNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据物料号
        /// </summary>
        /// <param name="PartNo">物料号</param>
        /// <param name="deviceNo">设备编号</param>
        /// <returns>成功返回数据集 失败返回null</returns>
        public DataTable SearchByNo(string PartNo,string deviceNo)
        {
            try
            {
                // This is the same filter as IsMath on DeviceNo and PartNo1, with the two
                // arguments taken in the opposite order.
                string strSql = "SELECT * from  tb_Mistake_243 where PartNo1=@PartNo and DeviceNo=@deviceNo";
                SqlParameter[] sqllist = new SqlParameter[2];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[0].Value = PartNo;
                sqllist[1] = new SqlParameter("@deviceNo", SqlDbType.VarChar);
                sqllist[1].Value = deviceNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据物料号查询零件信息
        /// </summary>
        /// <param name="PartNo">物料号</param>
        /// <returns>成功返回数据集 失败返回null</returns>
        public DataTable SearchPartName(string PartNo)
        {
            try
            {
                // This matches PartNo2, not PartNo1, so the same part number can find different
                // rows here than in the two methods above.
                string strSql = "SELECT * from  tb_Mistake_243 where [PartNo2]=@PartNo ";
                SqlParameter[] sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[0].Value = PartNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                // Null here means the query failed. A part with no row comes back as an empty
                // table instead.
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion      

    }
}

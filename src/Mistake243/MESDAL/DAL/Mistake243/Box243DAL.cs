/*
 * Manages box labels in tb_Box_243. AddInfo inserts a box row, SearchBox picks the oldest
 * unflagged box for a part, and SearchBoxIsExsit finds boxes by box number. UpdateInfo stamps
 * PrintTime on unprinted rows of a part. Every query is parameterized, except that the table name
 * comes from the static TableName field. Errors are logged via LogErrBLL and surface as false or
 * null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
namespace MESClassLibrary.DAL.Mistake243
{
    public class Box243DAL
    {
        /// <summary>
        /// This is public, static and mutable, and every method here concatenates it into its SQL,
        /// so reassigning it redirects all of them.
        /// </summary>
        public static string TableName = "tb_Box_243";

        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="md">box实体类</param>
        /// <returns>成功:true 失败:false</returns>
        public bool AddInfo(BoxModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] sqllist = null;
                // Ten columns, ten placeholders and ten sqllist entries must stay in the same
                // order.
                strSql = "INSERT INTO " + TableName + " (ID,BoxNo,PartNo,PartName,BatchNo,BoxCount,Des,Flag,Validity,ValidityDate";
                strSql += ") VALUES (";
                strSql += "@ID,";
                strSql += "@BoxNo,";
                strSql += "@PartNo,";
                strSql += "@PartName,";
                strSql += "@BatchNo,";
                strSql += "@BoxCount,";
                strSql += "@Des,";
                strSql += "@Flag,";
                strSql += "@Validity,";
                strSql += "@ValidityDate)";
                sqllist = new SqlParameter[10];
                sqllist[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sqllist[0].Value = md.ID;
                sqllist[1] = new SqlParameter("@BoxNo", SqlDbType.VarChar);
                sqllist[1].Value = md.BoxNo;
                sqllist[2] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[2].Value = md.PartNo;
                sqllist[3] = new SqlParameter("@PartName", SqlDbType.VarChar);
                sqllist[3].Value = md.PartName;
                sqllist[4] = new SqlParameter("@BatchNo", SqlDbType.VarChar);
                sqllist[4].Value = md.BatchNo;
                // BoxCount and Flag are sent as Int. All other values go as VarChar, ValidityDate
                // included.
                sqllist[5] = new SqlParameter("@BoxCount", SqlDbType.Int);
                sqllist[5].Value = md.BoxCount;
                sqllist[6] = new SqlParameter("@Des", SqlDbType.VarChar);
                sqllist[6].Value = md.Des;
                sqllist[7] = new SqlParameter("@Flag", SqlDbType.Int);
                sqllist[7].Value = md.Flag;
                sqllist[8] = new SqlParameter("@Validity", SqlDbType.VarChar);
                sqllist[8].Value = md.Validity;
                sqllist[9] = new SqlParameter("@ValidityDate", SqlDbType.VarChar);
                sqllist[9].Value = md.ValidityDate;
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

        #region 修改
        /// <summary>
        /// 修改打印时间
        /// </summary>
        /// <param name="md">实体类</param>
        /// <returns>成功:true 失败:false</returns>
        public bool UpdateInfo(BoxModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] sqllist = null;
                // Every row of this part number with PrintTime NULL gets the server time, not just
                // one box. Unlike the assembly table, an empty-string PrintTime is not treated as
                // unprinted here.
                strSql = "update " + TableName+"  set PrintTime=(select getdate()) where PartNo=@PartNo and PrintTime is null"  ;
                sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[0].Value = md.PartNo;
                // True is returned even when no row was updated.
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

        #region 查询数据
        /// <summary>
        /// 根据物料号查询box表是否有未打印信息
        /// </summary>
        /// <param name="partno">物料号</param>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable SearchBox(string partno)
        {
            try
            {
                // CreateTime is sorted ascending, so the oldest unflagged box comes first, which
                // is the opposite of the assembly lookup. A part with no Flag=0 box gives an empty
                // table.
                string strSql = "SELECT top 1 * from " + TableName + " where PartNo=@PartNo and Flag=0 order by CreateTime";
                SqlParameter[] sqllist = null;
                sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[0].Value = partno;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据标签号查询box表信息
        /// </summary>
        /// <param name="box">箱号</param>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable SearchBoxIsExsit(string box)
        {
            try
            {
                // All rows with this box number are returned, and a caller can test existence by
                // the row count being greater than zero.
                string strSql = "SELECT  * from " + TableName + " where BoxNo=@BoxNo";
                SqlParameter[] sqllist = null;
                sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@BoxNo", SqlDbType.VarChar);
                sqllist[0].Value = box;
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

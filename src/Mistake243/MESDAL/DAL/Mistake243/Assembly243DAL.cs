/*
 * Records assembly labels in tb_Assembly_243, finds the newest unflagged one for a part-number
 * prefix, and stamps its print time. AddInfo inserts a full row. searchPartNo does a prefix lookup
 * restricted to Flag=0. UpdateInfo sets PrintTime on rows whose first 11 characters match and that
 * have no print time yet. All methods use parameterized SQL through SqlHelper, and they log
 * failures via LogErrBLL instead of throwing.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
namespace MESClassLibrary.DAL.Mistake243
{
    public class Assembly243DAL
    {
        /// <summary>
        /// This is a public static, mutable field, and AddInfo and UpdateInfo build their SQL from
        /// it. searchPartNo has the table name written out directly, so changing this field does
        /// not affect that lookup.
        /// </summary>
        public static string TableName = "tb_Assembly_243";

        /// <summary>
        /// 根据完整条码查询信息
        /// </summary>
        /// <param name="partNo">条码</param>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable searchPartNo(string partNo)
        {
            try
            {
                // Prefix match: "ABC" matches "ABC123". With Flag=0 and a descending CreateTime
                // sort, only the most recent matching row is returned.
                string strSql = "SELECT top 1 * from tb_Assembly_243 where PartNo like @PartNo+'%' and Flag=0 order by CreateTime desc";
                SqlParameter[] sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                // A null argument becomes "". The pattern is then just '%', which matches every
                // unflagged row, so the newest one overall comes back.
                sqllist[0].Value = partNo ?? "";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        public bool AddInfo(Assembly243Model md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] sqllist = null;
                // The column list, the VALUES placeholders and the twelve sqllist entries all
                // share one order and have to be changed together.
                strSql = "INSERT INTO " + TableName + " (ID,PartNo,PartName,BatchNo,Color,ColorNo,PartType,TapeBatchNo,Validity,ValidityDate,Des,Flag";
                strSql += ") VALUES (";
                strSql += "@ID,";
                strSql += "@PartNo,";
                strSql += "@PartName,";
                strSql += "@BatchNo,";
                strSql += "@Color,";
                strSql += "@ColorNo,";
                strSql += "@PartType,";
                strSql += "@TapeBatchNo,";
                strSql += "@Validity,";
                strSql += "@ValidityDate,";
                strSql += "@Des,";
                strSql += "@Flag)";
                sqllist = new SqlParameter[12];
                sqllist[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sqllist[0].Value = md.ID;
                sqllist[1] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                sqllist[1].Value = md.PartNo;
                sqllist[2] = new SqlParameter("@PartName", SqlDbType.VarChar);
                sqllist[2].Value = md.PartName;
                sqllist[3] = new SqlParameter("@BatchNo", SqlDbType.VarChar);
                sqllist[3].Value = md.BatchNo;
                sqllist[4] = new SqlParameter("@Color", SqlDbType.VarChar);
                sqllist[4].Value = md.Color;
                sqllist[5] = new SqlParameter("@ColorNo", SqlDbType.VarChar);
                sqllist[5].Value = md.ColorNo;
                sqllist[6] = new SqlParameter("@PartType", SqlDbType.VarChar);
                sqllist[6].Value = md.PartType;
                sqllist[7] = new SqlParameter("@TapeBatchNo", SqlDbType.VarChar);
                sqllist[7].Value = md.TapeBatchNo;
                sqllist[8] = new SqlParameter("@Validity", SqlDbType.VarChar);
                sqllist[8].Value = md.Validity;
                sqllist[9] = new SqlParameter("@ValidityDate", SqlDbType.VarChar);
                sqllist[9].Value = md.ValidityDate;
                sqllist[10] = new SqlParameter("@Des", SqlDbType.VarChar);
                sqllist[10].Value = md.Des;
                // Flag is the only Int parameter here; every other field, ValidityDate included,
                // is sent as text.
                sqllist[11] = new SqlParameter("@Flag", SqlDbType.Int);
                sqllist[11].Value = md.Flag;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist);
                return true;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改打印时间
        /// </summary>
        /// <param name="md">assembly实体类</param>
        /// <returns>成功:true 失败:false</returns>
        public bool UpdateInfo(Assembly243Model md)
        {
            string strSql = "";
            SqlParameter[] sqllist = null;
            try
            {
                // Rows already printed keep their first PrintTime. Both NULL and an empty string
                // count as "not yet printed", and the time comes from the database server's
                // getdate().
                strSql = "update " + TableName + " set PrintTime=(select getdate()) where substring (PartNo,1,11)= @PartNo and (PrintTime is null or PrintTime='')";
                sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                // Only the first 11 characters are compared. A part number shorter than 11 makes
                // Substring throw, and that case is logged and returns false. A null model or a
                // null PartNo ends the same way.
                sqllist[0].Value = md.PartNo.Substring(0,11);
                // No matching unprinted row is not an error: the update touches zero rows and
                // still returns true.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist);
                return true;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}

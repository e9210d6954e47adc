/*
 * Reads and writes rows of the TbAssemblyPart table through SqlHelper, using parameterized text
 * commands on the connection string from SqlHelper.GetConnSting(). Each method builds its SQL,
 * binds each value as a VarChar parameter and runs it. On any exception it logs the full exception
 * text and the current method through LogErrBLL.AddInfo instead of throwing. Write methods return
 * true or false, and the query returns a DataTable or null. The only shared state is the static
 * TableName, which the insert and update statements put into their SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace MESClassLibrary.DAL.Mistake247
{
    public class AssemblyDAL
    {
        #region 构造函数
        public AssemblyDAL()
        {
        }
        #endregion

        #region 字段
        /// <summary>
        /// This is public and mutable, so changing it moves AddInfo, UpdateInfo and both print-flag
        /// updates to another table; SearchCount writes its table name directly and is not
        /// affected.
        /// </summary>
        public static string TableName = "TbAssemblyPart";
        #endregion

        #region 属性

        #endregion

        #region 方法

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so MethodInfo.GetCurrentMethod in
        /// the catch block reports this method rather than a caller it was inlined into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddInfo(AssemblyModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;

                // The column list and the @-placeholders after it must stay in the same order and
                // count, because the eleven columns pair up with the eleven parameters built
                // below.
                sql = "insert into " + TableName + "(";
                sql += "ID,";
                sql += "PartNo,";
                sql += "PartName,";
                sql += "BatchNo,";
                sql += "Color,";
                sql += "ColorNo,";
                sql += "PartType,";
                sql += "TapeBatchNo,";
                sql += "Validity,";
                sql += "ValidityDate,";
                sql += "Des";
                sql += ") values(";
                sql += "@ID,";
                sql += "@PartNo,";
                sql += "@PartName,";
                sql += "@BatchNo,";
                sql += "@Color,";
                sql += "@ColorNo,";
                sql += "@PartType,";
                sql += "@TapeBatchNo,";
                sql += "@Validity,";
                sql += "@ValidityDate,";
                sql += "@Des)";

                // Every value is typed VarChar, including Validity and ValidityDate, so each is
                // sent as a string. A model property that is null leaves its parameter without a
                // value, which makes ADO.NET reject the command, and the catch below then returns
                // false.
                parameters = new SqlParameter[11];
                parameters[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                parameters[0].Value = md.ID;
                parameters[1] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                parameters[1].Value = md.PartNo;
                parameters[2] = new SqlParameter("@PartName", SqlDbType.VarChar);
                parameters[2].Value = md.PartName;
                parameters[3] = new SqlParameter("@BatchNo", SqlDbType.VarChar);
                parameters[3].Value = md.BatchNo;
                parameters[4] = new SqlParameter("@Color", SqlDbType.VarChar);
                parameters[4].Value = md.Color;
                parameters[5] = new SqlParameter("@ColorNo", SqlDbType.VarChar);
                parameters[5].Value = md.ColorNo;
                parameters[6] = new SqlParameter("@PartType", SqlDbType.VarChar);
                parameters[6].Value = md.PartType;
                parameters[7] = new SqlParameter("@TapeBatchNo", SqlDbType.VarChar);
                parameters[7].Value = md.TapeBatchNo;
                parameters[8] = new SqlParameter("@Validity", SqlDbType.VarChar);
                parameters[8].Value = md.Validity;
                parameters[9] = new SqlParameter("@ValidityDate", SqlDbType.VarChar);
                parameters[9].Value = md.ValidityDate;
                parameters[10] = new SqlParameter("@Des", SqlDbType.VarChar);
                parameters[10].Value = md.Des;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);

                // True only means no exception was thrown; whatever ExecuteNonQuery returns is
                // ignored.
                return true;

            }
            catch (Exception ex)
            {
                // The exception's ToString keeps the stack trace in the log, and the error is not
                // rethrown, so callers see only false.
                MethodBase mb = MethodInfo.GetCurrentMethod();
                LogErrBLL.AddInfo(ex.ToString(), mb);
                return false;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateInfo(AssemblyModel md)
        {
            string sql = "";
            SqlParameter[] parameters = null;
            try
            {
                // Rows are matched on PartNo, so every row with that part number gets the new
                // PartName and BatchNo. When no row matches, nothing changes and the method still
                // returns true.
                sql = "Update  " + TableName + " set PartName=@PartName,BatchNo=@BatchNo where PartNo=@PartNo";
                parameters = new SqlParameter[3];
                parameters[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                parameters[0].Value = md.PartNo;
                parameters[1] = new SqlParameter("@PartName", SqlDbType.VarChar);
                parameters[1].Value = md.PartName;
                parameters[2] = new SqlParameter("@BatchNo", SqlDbType.VarChar);
                parameters[2].Value = md.BatchNo;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MethodBase mb = MethodInfo.GetCurrentMethod();
                LogErrBLL.AddInfo(ex.ToString(), mb);
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchCount(string PartNo)
        {
            try
            {
                // Despite the method name, this returns the matching rows themselves rather than a
                // number, so a caller reads Rows.Count to get a count.
                string sql = "SELECT * FROM tbAssemblyPart WHERE partNo=@PartNo";
                SqlParameter[] parameters = null;
                parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                parameters[0].Value = PartNo;
                // Only the first table of the returned DataSet is used, which is the result of the
                // single SELECT; null comes back only from the catch block.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];

            }
            catch (Exception ex)
            {
                MethodBase mb = MethodInfo.GetCurrentMethod();
                LogErrBLL.AddInfo(ex.ToString(), mb);
                return null;
            }
        }

        /// <summary>
        /// 打印完之后修改为打印状态
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdatePrintFlag(AssemblyModel md)
        {
            string sql = "";
            SqlParameter[] parameters = null;
            try
            {
                // Only md.PartNo is read from the model, and PrintFlag becomes 1 on every row with
                // that part number.
                sql = "Update  " + TableName + " set PrintFlag=1 where PartNo=@PartNo";
                parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                parameters[0].Value = md.PartNo;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MethodBase mb = MethodInfo.GetCurrentMethod();
                LogErrBLL.AddInfo(ex.ToString(), mb);
                return false;
            }
        }
        /// <summary>
        /// Runs the same update as UpdatePrintFlag but takes the part number as a plain string
        /// instead of a model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdatePrintFlag1(string partno)
        {
            string sql = "";
            SqlParameter[] parameters = null;
            try
            {
                sql = "Update  " + TableName + " set PrintFlag=1 where PartNo=@PartNo";
                parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                parameters[0].Value =partno;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MethodBase mb = MethodInfo.GetCurrentMethod();
                LogErrBLL.AddInfo(ex.ToString(), mb);
                return false;
            }
        }

        #endregion

    }
}

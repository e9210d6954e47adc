/*
 * Stores and looks up box records in tb_Injection_BoxRecord through SqlHelper, using parameterized
 * SQL. AddInfo writes one row from an InjectionBoxModel. SeachInfoByBox finds the newest unflagged
 * box whose BoxNo holds a given part and batch in its first two dot-separated segments. SearchBox
 * fetches rows by exact BoxNo. Every method catches exceptions, logs them through LogErrBLL and
 * returns false or null instead of throwing.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.Injection
{
    public class InjectionBoxDAL
    {
        /// <summary>
        /// Every query in this class reads this shared static field, so changing it retargets all
        /// three methods.
        /// </summary>
        public static string TableName = "tb_Injection_BoxRecord";
        public bool AddInfo(InjectionBoxModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                // CreateTime is not in the column list, so its value is left to the database;
                // SeachInfoByBox orders by that column.
                sql = "INSERT INTO " + TableName + " (ID,BoxNo,BoxCount,IsFlag,BoxType";
                sql += ") VALUES (";
                sql += "@ID,";
                sql += "@BoxNo,";
                sql += "@BoxCount,";
                sql += "@IsFlag,";
                sql += "@BoxType)";

                paras = new SqlParameter[]
                {
                    new SqlParameter("@ID",SqlDbType.VarChar) {Value=md.ID },
                    new SqlParameter("@BoxNo",SqlDbType.VarChar) {Value=md.BoxNo },
                    new SqlParameter("@BoxCount",SqlDbType.Int) {Value=md.BoxCount },
                    new SqlParameter("@IsFlag",SqlDbType.Int) {Value=md.IsFlag },
                    new SqlParameter("@BoxType",SqlDbType.Int) {Value=md.BoxType },
                };

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        public DataTable SeachInfoByBox(string partNo, string batchNo)
        {
            try
            {
                // A SUBSTRING starting at 0 yields the text before the first dot, and the nested
                // ones yield the text between the first and second dots. For BoxNo P100.B20.7,
                // CHARINDEX gives 5, so the part is P100; the rest is B20.7, whose dot is at 4, so
                // the batch is B20. Only IsFlag=0 rows count, and the newest by CreateTime wins.
                string sql = "select top 1 * from " + TableName + " where substring(BoxNo,0,CHARINDEX('.',BoxNo))=@partNo and SUBSTRING(SUBSTRING(BoxNo,CHARINDEX('.',BoxNo)+1,LEN(BoxNo)),0,CHARINDEX('.',SUBSTRING(BoxNo,CHARINDEX('.',BoxNo)+1,LEN(BoxNo))))=@batchNo and IsFlag=0 order by [CreateTime] desc";
                var para = new SqlParameter[]
                {
                    new SqlParameter("@partNo",SqlDbType.VarChar) {Value=partNo },
                    new SqlParameter("@batchNo",SqlDbType.VarChar) {Value=batchNo }
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchBox(string BoxNo)
        {
            try
            {
                string sql = "select * from " + TableName + " where BoxNo=@BoxNo";
                var para = new SqlParameter[]
                {
                    new SqlParameter("@BoxNo",SqlDbType.VarChar) {Value=BoxNo }
                };
                // Matches BoxNo exactly and returns every matching row; an empty table means no
                // such box, and null means the query failed.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

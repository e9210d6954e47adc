/*
 * Reads and writes rows of tb_Injectionn_Interface, where a WmsRead value of 1 marks a row as
 * read. Inserts and deletes either run on a caller's LocalDBService, and so join any transaction
 * it has open, or go straight through SqlHelper on the default connection string. Values are put
 * into SQL text after Quote doubles their single quotes. The lookup queries instead pass one
 * VarChar parameter built by TextParameters. The delete helpers first look for rows with WmsRead =
 * 1 and refuse to delete once any match. A code that contains '.' is matched against BarCode, and
 * any other code against OneBarCode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;


namespace MESClassLibrary.DAL.Injection
{
    public class WmsDAL
    {
        /// <summary>
        /// Inserts one row per DataTable row, all in one transaction. It returns null on success,
        /// or the exception message after a rollback. Each row must have BoxNo, OneBarCode, BarCode
        /// and PartName columns.
        /// </summary>
        public string SaveInterface(DataTable barCodeTable, string badReason, string station)
        {            
            LocalDBService localDB = new LocalDBService(SqlHelper.GetConnSting());
            try
            {
                localDB.BeginTrans();

                foreach (DataRow dr in barCodeTable.Rows)
                {
                    try
                    {
                        // In this overload Remark is always empty and QaRst is always '0', and
                        // PartName is stored in Describe.
                        string sql = " insert into  tb_Injectionn_Interface(PackageCode,OneBarCode,BarCode,Remark,QaRst,Describe,BadReason,Station)"
                        + string.Format(" values ('{0}','{1}','{2}','','0','{3}','{4}','{5}')", Quote(dr["BoxNo"]), Quote(dr["OneBarCode"]), Quote(dr["BarCode"]), Quote(dr["PartName"]), Quote(badReason), Quote(station));
                        localDB.Exec_NonQuery(sql);
                    }
                    catch (Exception ex)
                    {
                        // A duplicate-key error (a message containing 重复键) skips only that row and
                        // keeps the rest. Any other error is rethrown to the outer catch, which
                        // rolls back every row inserted so far.
                        if (ex.Message.Contains("重复键"))
                        {
                            continue;
                        }
                        throw;
                    }
                }
                localDB.Commit();
                 
            }
            catch (Exception ex)
            {
                if (localDB != null)
                {
                    localDB.Rollback();
                }
                // The caller gets the error text instead of an exception.
                return ex.Message;
            }
            finally
            {
                if (localDB != null)
                {
                    // The connection is closed after both commit and rollback.
                    localDB.EndTrans();
                }
            }
            return null;
        }


        /// <summary>
        /// Inserts a single row on the caller's LocalDBService, storing bcm.IsBad in QaRst and Des1
        /// in Describe. It returns true only if a row was affected. Exceptions reach the caller,
        /// who owns any transaction.
        /// </summary>
        public bool SaveInterface(LocalDBService local, BarCodeModel bcm, string badReason, string station)
        {
            string sql = " insert into  tb_Injectionn_Interface(PackageCode,OneBarCode,BarCode,Remark,QaRst,Describe,BadReason,Station)"
                + string.Format(" values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')", Quote(bcm.BoxNo), Quote(bcm.OneBarCode), Quote(bcm.BarCode), Quote(bcm.Remark), Quote(bcm.IsBad), Quote(bcm.Des1), Quote(badReason), Quote(station));
            return local.Exec_NonQuery(sql);
        }

        public bool DeleteInterface(LocalDBService local, string oneBarCode)
        { 
            try
            {
                string str = "OneBarCode";
                // For example, "A.1" is looked up and deleted by BarCode, while "A1" uses
                // OneBarCode.
                if (oneBarCode.Contains("."))
                {
                    str = "BarCode";
                }
                string readSql = "select * from tb_Injectionn_Interface where " + str+"='"+ Quote(oneBarCode) + "' and WmsRead = 1";
                // Reads through local, so the check sees rows written earlier in the same open
                // transaction.
                DataTable dt = local.Exec_DataSet(readSql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // If any matching row has WmsRead = 1, nothing is deleted and false is
                    // returned.
                    return false;
                }

                // Deletes every matching row. None of them can have WmsRead = 1, because the check
                // above passed.
                string sql = "delete from tb_Injectionn_Interface where " + str + "='" + Quote(oneBarCode) + "'";
                local.Exec_NonQuery(sql);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // A logged error also returns false, so callers cannot tell it apart from a
                // refusal.
                return false;
            }
        }

        /// <summary>
        /// This is the same insert as the DataTable overload, with Remark left empty. It returns
        /// true unless Exec_NonQuery throws, and exceptions propagate to the caller.
        /// </summary>
        public bool AddRecord(LocalDBService localDB, string boxNo, string oneBarCode, string barCode,string isBad, string desc, string badReason, string station)
        {
            string sql = "insert into  tb_Injectionn_Interface(PackageCode,OneBarCode,BarCode,Remark,QaRst,Describe,BadReason,Station) values ('"
                + Quote(boxNo)
                + "','"
                + Quote(oneBarCode)
                + "','"
                + Quote(barCode)
                + "','','"
                + Quote(isBad)
                + "','"
                + Quote(desc)
                + "','"
                + Quote(badReason)
                + "','"
                + Quote(station)
                + "')";
            localDB.Exec_NonQuery(sql);
            return true;

        }

        /// <summary>
        /// Deletes only rows that match on all three codes. It returns true even when no row
        /// matched.
        /// </summary>
        public bool DeleteRecord(LocalDBService localDB, string boxNo, string oneBarCode, string barCode) {

            string sql = "delete from tb_Injectionn_Interface where PackageCode='"
                + Quote(boxNo)
                + "' and OneBarCode='"
                + Quote(oneBarCode)
                + "' and BarCode='"
                + Quote(barCode) + "'";
            localDB.Exec_NonQuery(sql);
            return true;
        }


        //通过箱号查询是否已经发送给wms
        public bool IsSendPackageCode(string pacakgCode)
        {
            try
            {
                string sql = " select * from tb_Injectionn_Interface where PackageCode=@PackageCode";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, TextParameters("@PackageCode", pacakgCode)).Tables[0];
                return dt.Rows.Count > 0;

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // On any error the box is reported as already sent.
                return true;
            }
        }

        //通过箱号查询是否wms已经读取
        public bool IsReadBoxInWms(string pacakgCode)
        {
            try
            {
                string sql = " select * from tb_Injectionn_Interface where PackageCode=@PackageCode and WmsRead =1";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, TextParameters("@PackageCode", pacakgCode)).Tables[0];
                return dt.Rows.Count > 0;

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // On any error the box is reported as already read.
                return true;
            }
        }

        //判断单个条码是否已经被读取
        public bool IsReadBarCodeInWms(string barCode)
        {
            try
            {
                string sql = string.Empty;
                // The same '.' rule as in DeleteInterface chooses the BarCode or OneBarCode
                // column.
                if (barCode.Contains("."))
                {
                    sql = " select * from tb_Injectionn_Interface where BarCode=@BarCode and WmsRead =1";

                }
                else
                {
                    sql = " select * from tb_Injectionn_Interface where OneBarCode=@BarCode and WmsRead =1";
                }
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, TextParameters("@BarCode", barCode)).Tables[0];
                return dt.Rows.Count > 0;

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // On any error the code is reported as already read.
                return true;
            }
        }

        /// <summary>
        /// Refuses if any row of the box is read; otherwise it deletes only the box's unread rows.
        /// The check and the delete each run on their own connection through SqlHelper.
        /// </summary>
        public bool DelRecordByBox(string boxNo) {

            try
            {
                string readSql = " select * from tb_Injectionn_Interface where PackageCode=@PackageCode and WmsRead =1";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, readSql, TextParameters("@PackageCode", boxNo)).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    return false;
                }

                string sql = "delete from tb_Injectionn_Interface where PackageCode=@PackageCode and WmsRead =0";

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, TextParameters("@PackageCode", boxNo));
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// Exceptions are not caught here. They reach the caller, who owns localDB.
        /// </summary>
        public bool DelRecordByBox(LocalDBService localDB, string boxNo)
        {         
                string readSql = " select * from tb_Injectionn_Interface where PackageCode=@PackageCode and WmsRead =1";
                // The check runs through SqlHelper on the default connection string, while the
                // delete below runs on localDB.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, readSql, TextParameters("@PackageCode", boxNo)).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    return false;
                }

                string sql = "delete from tb_Injectionn_Interface where PackageCode='" + Quote(boxNo) + "' and WmsRead =0";

                localDB.Exec_NonQuery(sql);
                return true;           
        }

        /// <summary>
        /// Builds a one-element VarChar parameter array. A null value becomes an empty string, so
        /// the query compares against ''.
        /// </summary>
        private static SqlParameter[] TextParameters(string name, string value)
        {
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter(name, SqlDbType.VarChar);
            parameters[0].Value = value ?? string.Empty;
            return parameters;
        }

        internal static string Quote(object value)
        {
            // A null becomes empty. Doubling quotes keeps a value such as a'b as the single
            // literal 'a''b'.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}

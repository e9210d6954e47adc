/*
 * Stores and looks up defective-injection records in the Md_BadInjection table through SqlHelper,
 * using parameterized statements. AddInfo writes one record, and SearchByCode reads records back
 * by either of the two barcode columns. Both methods catch any exception and send it to LogErrBLL
 * with the current method. They then report the failure as false or null instead of throwing, so
 * callers must check the return value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 不良注液表
    /// </summary>
    public class BadInjectionDAL
    {
        /// <summary>
        /// 不良注液表
        /// </summary>
        public static string TableName = "Md_BadInjection";

        /// <summary>
        /// Maps the five model properties one-to-one, in order, to the insert columns. True means
        /// only that the statement ran without an exception, not that a particular row count was
        /// affected.
        /// </summary>
        public bool AddInfo(MESClassLibrary.Model.BadInjectionModel md)
        {
            try
            {
                string mySql = "";
                SqlParameter[] parameters = null;
                mySql = "insert into  " + TableName + "(";
                mySql += "ID,";
                mySql += "OneBarCode,";
                mySql += "BarCode,";
                mySql += "BadPosition,";
                mySql += "BadReason";
                mySql += ")";
                mySql += "values(";
                mySql += "@ID,";
                mySql += "@OneBarCode,";
                mySql += "@BarCode,";
                mySql += "@BadPosition,";
                mySql += "@BadReason";
                mySql += ")";

                parameters = new SqlParameter[] { 
                        new SqlParameter("@ID",SqlDbType.VarChar),
                        new SqlParameter("@OneBarCode",SqlDbType.VarChar),
                        new SqlParameter("@BarCode",SqlDbType.VarChar),
                        new SqlParameter("@BadPosition",SqlDbType.VarChar),
                        new SqlParameter("@BadReason",SqlDbType.VarChar)
                    };

                // These parameter indexes must stay in step with the array above. Reordering one
                // without the other writes values into the wrong columns.
                parameters[0].Value = md.ID;
                parameters[1].Value = md.OneBarCode;
                parameters[2].Value = md.BarCode;
                parameters[3].Value = md.BadPosition;
                parameters[4].Value = md.BadReason;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters);

                return true;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchByCode(string code)
        {
            try
            {
                string mySql = "";
                // A code containing an upper-case "M" anywhere is matched against BarCode, and any
                // other code against OneBarCode. For example, "M123" searches BarCode and "123"
                // searches OneBarCode. A null code throws here, which is logged and yields null.
                if (code.Contains("M"))
                {
                    mySql = "select * from " + TableName + " where BarCode=@BarCode";
                }
                else
                {
                    mySql = "select * from " + TableName + " where OneBarCode=@BarCode";
                }
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@BarCode",SqlDbType.VarChar)
                    };

                parameters[0].Value = code;

                // No matching rows gives an empty table, while null means the query failed.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Reads and maintains product type records in bas_ProductType. Records are keyed by ProductTypeID
 * and can also be looked up by ProductTypeNo. Lookups return a DataTable of whole rows, which is
 * empty when nothing matches, and writes return a bool. Every method catches any exception, logs
 * its text and the current method through LogErrBLL, and reports the failure as null or false.
 * UpdateInfo and DeleteInfo report true only when at least one row was affected. AddInfo reports
 * true whenever the insert runs without an exception.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 产品类型数据访问数据库类
    /// </summary>
    public class ProductTypeDAL
    {
        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "bas_ProductType";

        /// <summary>
        /// 返回表名
        /// </summary>
        /// <returns></returns>
        public string GetTableName()
        {
            // Instance access to the static table name. Because the field is public and static,
            // changing it redirects every method of every instance.
            return TableName;
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfo()
        {
            try
            {
                // Has no filter or ordering, so all rows come back in the order SQL Server
                // chooses.
                string sql = "select * from " + TableName;

                // No parameters are passed, since the query text has no placeholders.
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null);
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询某条列表
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoByID(string ProductTypeID)
        {
            try
            {
                // ProductTypeID is the key used by UpdateInfo and DeleteInfo, so this normally
                // yields zero rows or one row.
                string sql = "select * from " + TableName + " where ProductTypeID=@ProductTypeID";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ProductTypeID",SqlDbType.VarChar) 
                 };
                parameters[0].Value = ProductTypeID;

                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询产品代号
        /// </summary>
        /// <returns></returns>
        public DataTable SearchByProductTypeNo(string ProductTypeNo)
        {
            try
            {
                // Nothing in this class keeps ProductTypeNo unique, so this lookup can return more
                // than one row.
                string sql = "select * from " + TableName + " where ProductTypeNo=@ProductTypeNo";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ProductTypeNo",SqlDbType.VarChar) 
                 };
                parameters[0].Value = ProductTypeNo;

                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加产品类型
        /// </summary>
        /// <param name="mod"></param>
        public bool AddInfo(ProductTypeModel mod)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;

                sql = "insert into " + TableName + "(";
                sql = sql + "ProductTypeID,";
                sql = sql + "ProductTypeNo,";
                sql = sql + "ProductTypeName,";
                sql = sql + "Des";
                sql = sql + ")values(";
                sql = sql + "@ProductTypeID,";
                sql = sql + "@ProductTypeNo,";
                sql = sql + "@ProductTypeName,";
                sql = sql + "@Des";
                sql = sql + ")";
                // Parameter positions in this array must match the indexes used in the assignments
                // below.
                parameters = new SqlParameter[]{
                    new SqlParameter("@ProductTypeID",SqlDbType.VarChar),
                    new SqlParameter("@ProductTypeNo",SqlDbType.VarChar), 
                    new SqlParameter("@ProductTypeName",SqlDbType.VarChar),
                    new SqlParameter("@Des",SqlDbType.VarChar)
                 };
                parameters[0].Value = mod.ProductTypeID;
                parameters[1].Value = mod.ProductTypeNo;
                parameters[2].Value = mod.ProductTypeName;
                // Des is bound as given, so a null description reaches the command unchanged as a
                // null parameter value.
                parameters[3].Value = mod.Des;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return true;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改产品类型
        /// </summary>
        /// <returns></returns>
        public bool UpdateInfo(ProductTypeModel md)
        {
            try
            {
                string sql = "update " + TableName;
                // All three descriptive columns are overwritten together, so the caller must fill
                // every field, even those it does not intend to change.
                sql = sql + " set ProductTypeNo=@ProductTypeNo,ProductTypeName=@ProductTypeName,Des=@Des";
                sql = sql + " where ProductTypeID=@ProductTypeID";

                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ProductTypeNo",SqlDbType.VarChar),
                    new SqlParameter("@ProductTypeName",SqlDbType.VarChar),
                    new SqlParameter("@Des",SqlDbType.VarChar),
                    new SqlParameter("@ProductTypeID",SqlDbType.VarChar) 
                 };
                parameters[0].Value = md.ProductTypeNo;
                parameters[1].Value = md.ProductTypeName;
                parameters[2].Value = md.Des;
                parameters[3].Value = md.ProductTypeID;

                // True only when the ID matched a row. An unknown ID gives false without any log
                // entry, while a database error gives false with a log entry.
                if (SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters) > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除产品类型
        /// </summary>
        /// <returns></returns>
        public bool DeleteInfo(string ProductTypeID)
        {
            try
            {
                // Removes the row outright by its key.
                string sql = "delete from " + TableName + " where ProductTypeID=@ProductTypeID";

                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ProductTypeID",SqlDbType.VarChar)
                 };
                parameters[0].Value = ProductTypeID;

                // As in UpdateInfo, deleting an ID that does not exist returns false without
                // logging.
                if (SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                // Any failure raised by the delete, including one from the database, ends here as
                // false after logging.
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}

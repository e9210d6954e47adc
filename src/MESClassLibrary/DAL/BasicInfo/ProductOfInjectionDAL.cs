/*
 * Keeps per-station injection production tallies in Bas_ProductOfInjection. A row is inserted for
 * a station, plan, date, class name, stock number and part number, and later updates find that
 * same row by matching those columns to raise or overwrite its good and bad counts.
 * SearchCountByInfo reads back the rows that match five of those columns, which lets a caller
 * check whether a tally row already exists. Every method builds parameterized SQL and runs it
 * through SqlHelper on the connection string from SqlHelper.GetConnSting. On any exception a
 * method logs the full exception text and the current method through LogErrBLL, then returns false
 * or null instead of throwing.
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
    /// 注塑工站生产信息访问数据库类
    /// </summary>
    public class ProductOfInjectionDAL
    {
        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "Bas_ProductOfInjection";

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md">实体类</param>
        /// <returns></returns>
        public bool AddInfo(ProductOfInjectionModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;
                // The column list and the values list must stay in the same order, because SQL
                // Server pairs them by position: StationID before PlanID here.
                sql = "insert into " + TableName + "(";
                sql = sql + "ID,";
                sql = sql + "StationID,";
                sql = sql + "PlanID,";
                sql = sql + "ProductDate,";
                sql = sql + "ClassName,";
                sql = sql + "StockNo,";
                sql = sql + "PartNo,";
                sql = sql + "ProductCount,";
                sql = sql + "BadCount";
                sql = sql + ")values(";
                sql = sql + "@ID,";
                sql = sql + "@StationID,";
                sql = sql + "@PlanID,";
                sql = sql + "@ProductDate,";
                sql = sql + "@ClassName,";
                sql = sql + "@StockNo,";
                sql = sql + "@PartNo,";
                sql = sql + "@ProductCount,";
                sql = sql + "@BadCount";
                sql = sql + ")";

                // Values are bound by parameter name, so this array need not follow the column
                // order. The indexes used below must still match the positions in this array:
                // index 1 is @PlanID and index 2 is @StationID.
                parameters = new SqlParameter[]{
                    new SqlParameter("@ID",SqlDbType.VarChar), 
                    new SqlParameter("@PlanID",SqlDbType.VarChar),
                    new SqlParameter("@StationID",SqlDbType.VarChar),
                    new SqlParameter("@ProductDate",SqlDbType.VarChar),
                    new SqlParameter("@ClassName",SqlDbType.VarChar),
                    new SqlParameter("@StockNo",SqlDbType.VarChar),
                    new SqlParameter("@PartNo",SqlDbType.VarChar),
                    new SqlParameter("@ProductCount",SqlDbType.Int),
                    new SqlParameter("@BadCount",SqlDbType.Int), 
                 };
                // ProductDate is sent as VarChar, so the row stores whatever string form the model
                // carries. The later WHERE clauses match ProductDate only when the date string is
                // written exactly the same way.
                parameters[0].Value = md.ID;
                parameters[1].Value = md.PlanID;
                parameters[2].Value = md.StationID;
                parameters[3].Value = md.ProductDate;
                parameters[4].Value = md.ClassName;
                parameters[5].Value = md.StockNo;
                parameters[6].Value = md.PartNo;
                parameters[7].Value = md.ProductCount;
                parameters[8].Value = md.BadCount;

                // The affected-row count is not checked, so true means only that the statement ran
                // without an exception.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return true;
            }
            catch (Exception e)
            {
                // The exception is swallowed after logging, so the caller learns of a failure only
                // from the false result.
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询符合信息的总数
        /// </summary>
        /// <returns></returns>
        public DataTable SearchCountByInfo(string station, string date, string classname, string StockNo, string PartNo)
        {
            try
            {
                // Returns whole rows rather than a SQL COUNT. The number of matches is the
                // Rows.Count of the returned table, which is 0 when nothing matches.
                string sql = "select * from " + TableName;
                // PlanID and BadCount are not part of this filter, so rows from different plans
                // for the same station, date, class, stock and part all come back together.
                sql = sql + " where ([StationID]=@StationID) and ([ProductDate]=@ProductDate) and ([ClassName]=@ClassName) and ([StockNo]=@StockNo) and ([PartNo]=@PartNo)";
                SqlParameter[] parameters = new SqlParameter[]{
                     new SqlParameter("@StationID",SqlDbType.VarChar), 
                     new SqlParameter("@ProductDate",SqlDbType.VarChar),
                     new SqlParameter("@ClassName",SqlDbType.VarChar),
                     new SqlParameter("@StockNo",SqlDbType.VarChar),
                     new SqlParameter("@PartNo",SqlDbType.VarChar) 
                 };
                parameters[0].Value = station;
                parameters[1].Value = date;
                parameters[2].Value = classname;
                parameters[3].Value = StockNo;
                parameters[4].Value = PartNo;

                // The single SELECT fills exactly one table, so Tables[0] is the result.
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                // Callers must tell this null (query failed) apart from an empty table (no match).
                return null;
            }


        }

        /// <summary>
        /// 修改生产总数
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(ProductOfInjectionModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;

                sql = "update " + TableName;
                // Adds to the stored count instead of replacing it. For example, a stored 120 with
                // md.ProductCount = 5 becomes 125. Running the call twice adds the amount twice.
                sql = sql + " set ProductCount =ProductCount+@ProductCount";
                // The row must match all seven columns, including the current BadCount and PlanID.
                // If no row matches, nothing changes and the method still returns true.
                sql = sql + " where ([StationID]=@StationID) and (ProductDate=@ProductDate) and ([ClassName]=@ClassName) and ([StockNo]=@StockNo) and ([BadCount]=@BadCount) and  ([PartNo]=@PartNo) and ([PlanID]=@PlanID)";
                parameters = new SqlParameter[]{
                    new SqlParameter("@ProductCount",SqlDbType.Int),
                    new SqlParameter("@StationID",SqlDbType.VarChar),
                    new SqlParameter("@ProductDate",SqlDbType.VarChar),
                    new SqlParameter("@ClassName",SqlDbType.VarChar),
                    new SqlParameter("@StockNo",SqlDbType.VarChar),
                    new SqlParameter("@BadCount",SqlDbType.Int),
                    new SqlParameter("@PartNo",SqlDbType.VarChar),
                    new SqlParameter("@PlanID",SqlDbType.VarChar),
                     
                 };
                parameters[0].Value = md.ProductCount;
                parameters[1].Value = md.StationID;
                parameters[2].Value = md.ProductDate;
                parameters[3].Value = md.ClassName;
                parameters[4].Value = md.StockNo;
                parameters[5].Value = md.BadCount;
                parameters[6].Value = md.PartNo;
                parameters[7].Value = md.PlanID;

                // As in AddInfo, the number of affected rows is ignored.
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
        /// 修改不良总数
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdteBadInfo(ProductOfInjectionModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;
                // Only an exact empty string takes the broader else branch. A null StockNo is not
                // equal to "" and so takes this branch, which filters on StockNo.
                if (md.StockNo != "")
                {
                    sql = "update " + TableName;
                    // Adds to the stored bad count. For example, a stored 3 with md.BadCount = 2
                    // becomes 5.
                    sql = sql + " set BadCount =BadCount+@BadCount";
                    sql = sql + " where ([StationID]=@StationID) and (ProductDate=@ProductDate) and ([ClassName]=@ClassName) and ([StockNo]=@StockNo) and ([PartNo]=@PartNo)";
                }
                else
                {
                    sql = "update " + TableName;
                    sql = sql + " set BadCount =BadCount+@BadCount";
                    // Without a stock number, every row for that station, date, class and part
                    // receives the increment, whatever its StockNo or PlanID.
                    sql = sql + " where ([StationID]=@StationID) and  (ProductDate=@ProductDate) and ([ClassName]=@ClassName) and  ([PartNo]=@PartNo)";
                }
                // @StockNo is supplied in both branches. In the else branch the SQL text simply
                // does not reference it.
                parameters = new SqlParameter[]{
                     new SqlParameter("@StationID",SqlDbType.VarChar),
                    new SqlParameter("@ProductDate",SqlDbType.VarChar),
                    new SqlParameter("@ClassName",SqlDbType.VarChar),
                    new SqlParameter("@StockNo",SqlDbType.VarChar),
                    new SqlParameter("@BadCount",SqlDbType.Int), 
                    new SqlParameter("@PartNo",SqlDbType.VarChar),
                 };
                parameters[0].Value = md.StationID;
                parameters[1].Value = md.ProductDate;
                parameters[2].Value = md.ClassName;
                parameters[3].Value = md.StockNo;
                parameters[4].Value = md.BadCount;
                parameters[5].Value = md.PartNo;

                // Returns true even when the filter matched no rows.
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
        /// 修改生产总数
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool updateProductCount(ProductOfInjectionModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;
                // The branch choice is the same as in UpdteBadInfo: a non-empty StockNo narrows
                // the match, and "" widens it to every stock number.
                if (md.StockNo != "")
                {
                    sql = "update " + TableName;
                    // Overwrites the stored count, unlike UpdateInfo, which adds to it. For
                    // example, a stored 120 with md.ProductCount = 5 becomes 5.
                    sql = sql + " set ProductCount =@ProductCount";
                    sql = sql + " where ([StationID]=@StationID) and (ProductDate=@ProductDate) and ([ClassName]=@ClassName) and ([StockNo]=@StockNo) and  ([PartNo]=@PartNo)";
                }
                else
                {
                    sql = "update " + TableName;
                    sql = sql + " set ProductCount =@ProductCount";
                    sql = sql + " where ([StationID]=@StationID) and  (ProductDate=@ProductDate) and ([ClassName]=@ClassName) and  ([PartNo]=@PartNo)";
                }
                parameters = new SqlParameter[]{
                    new SqlParameter("@StationID",SqlDbType.VarChar),
                    new SqlParameter("@ProductDate",SqlDbType.VarChar),
                    new SqlParameter("@ClassName",SqlDbType.VarChar),
                    new SqlParameter("@StockNo",SqlDbType.VarChar),
                    new SqlParameter("@ProductCount",SqlDbType.Int),
                    new SqlParameter("@PartNo",SqlDbType.VarChar),
                 };
                parameters[0].Value = md.StationID;
                parameters[1].Value = md.ProductDate;
                parameters[2].Value = md.ClassName;
                parameters[3].Value = md.StockNo;
                parameters[4].Value = md.ProductCount;
                parameters[5].Value = md.PartNo;

                // Every matching row receives the same value, and the result is true even when no
                // row matched.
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
    }
}

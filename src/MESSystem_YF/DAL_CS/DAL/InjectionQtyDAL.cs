/*
 * Keeps per-plan, per-part injection production counts in tb_Product_Injection. AddInfo inserts a
 * row, SearchInfo reads rows matching plan, part, production date and class name, and the two
 * update methods change the counters. The updates key on PlanID and PartNo only, so they touch
 * every row of that plan and part whatever its ProductDate or ClassName. Failures are logged
 * through LogErrBLL and reported as false or null.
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
    public class InjectionQtyDAL
    {
        public static string TableName = "tb_Product_Injection";
        public bool AddInfo(InjectionQtyModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                // All nine columns come from the model; ProductDate is sent as VarChar, so it is
                // stored in whatever string form the model holds.
                sql = "INSERT INTO " + TableName + " (ID,PlanID,StationID,ProductDate,ClassName,StockNo,PartNo,ProductCount,MarketCount";
                sql += ") VALUES (";
                sql += "@ID,";
                sql += "@PlanID,";
                sql += "@StationID,";
                sql += "@ProductDate,";
                sql += "@ClassName,";
                sql += "@StockNo,";
                sql += "@PartNo,";
                sql += "@ProductCount,";
                sql += "@MarketCount)";

                paras = new SqlParameter[]
                {
                    new SqlParameter("@ID",SqlDbType.VarChar) {Value=md.ID },
                    new SqlParameter("@PlanID",SqlDbType.VarChar) {Value=md.PlanID },
                    new SqlParameter("@StationID",SqlDbType.VarChar) {Value=md.StationID },
                    new SqlParameter("@ProductDate",SqlDbType.VarChar) {Value=md.ProductDate },
                    new SqlParameter("@ClassName",SqlDbType.VarChar) {Value=md.ClassName },
                    new SqlParameter("@StockNo",SqlDbType.VarChar) {Value=md.StockNo },
                    new SqlParameter("@PartNo",SqlDbType.VarChar) {Value=md.PartNo },
                    new SqlParameter("@ProductCount",SqlDbType.Int) {Value=md.ProductCount },
                    new SqlParameter("@MarketCount",SqlDbType.Int) {Value=md.MarketCount },
                };

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text and this method are logged, then false tells the caller
                // the row was not written.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateQty(InjectionQtyModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                // Each call counts one more produced piece and adds md.MarketCount to the running
                // total: ProductCount 5 and MarketCount 2 with md.MarketCount 1 become 6 and 3.
                sql = "update " + TableName + " set ProductCount=ProductCount+1,MarketCount=MarketCount+@MarketCount where PlanID=@PlanID and PartNo=@PartNo";
                paras = new SqlParameter[]
                {
                    new SqlParameter("@PlanID",SqlDbType.VarChar) {Value=md.PlanID },
                    new SqlParameter("@PartNo",SqlDbType.VarChar) {Value=md.PartNo },
                    new SqlParameter("@MarketCount",SqlDbType.Int) {Value=md.MarketCount }
                };

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);
                // True only means no exception was thrown; zero matched rows still return true,
                // since the affected count is not read.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateMarketQty(InjectionQtyModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                // Overwrites MarketCount instead of adding to it: with 3 stored and md.MarketCount
                // 4 the result is 4, while ProductCount stays as it is.
                sql = "update " + TableName + " set MarketCount=@MarketCount where PlanID=@PlanID and PartNo=@PartNo";
                paras = new SqlParameter[]
                {
                    new SqlParameter("@MarketCount",SqlDbType.Int) {Value=md.MarketCount },
                    new SqlParameter("@PlanID",SqlDbType.VarChar) {Value=md.PlanID },
                    new SqlParameter("@PartNo",SqlDbType.VarChar) {Value=md.PartNo }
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

        public DataTable SearchInfo(InjectionQtyModel md)
        {
            try
            {
                // Unlike the updates, this lookup also filters on ProductDate and ClassName, all
                // compared as strings; the result may hold several rows, or none.
                string sql = "select  * from " + TableName + " where PlanID=@PlanID and PartNo=@PartNo and ProductDate=@ProductDate and ClassName=@ClassName";
                SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@PlanID",SqlDbType.VarChar) {Value=md.PlanID },
                    new SqlParameter("@PartNo",SqlDbType.VarChar) {Value=md.PartNo },
                    new SqlParameter("@ProductDate",SqlDbType.VarChar) {Value=md.ProductDate },
                    new SqlParameter("@ClassName",SqlDbType.VarChar) {Value=md.ClassName }
                };
                // Returns the first result table; null comes back only when the query threw and
                // was logged.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, paras).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

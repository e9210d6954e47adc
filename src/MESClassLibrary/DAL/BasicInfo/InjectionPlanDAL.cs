/*
 * Reads and updates injection plan rows in SQL Server through SqlHelper. The two station lookups
 * read pending rows from ZX_zhuzhePlan in BillNo order. UpdateFinish sets State to 1 for a
 * station's rows in zhuzhePlan_20170524. Three report queries group that same table by StockNo and
 * join item, product and car data. SearchByTime and SearchByTimeCount build the same filtered CTE,
 * so one returns a page of rows and the other the number of matching work orders. Every method
 * catches any exception, logs it through LogErrBLL.AddInfo, and returns null, false or 0 instead
 * of throwing.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class InjectionPlanDAL
    {
        /// <summary>
        /// A public mutable static; the queries below write the table name into their SQL text, so
        /// assigning a new value here does not change them.
        /// </summary>
        public static string TableName = "zhuzhePlan_20170524";
        // 搜索当前工位的排产信息
        /// <summary>
        /// 搜索当前工位的排产信息
        /// </summary>
        /// <param name="StationID">工位</param>
        /// <returns></returns>
        public DataTable SearchPlanByStation(string StationID)
        {
            try
            {
                // Only rows whose State is the text '0' come back, sorted by BillNo, and StationID
                // must match exactly.
                string sql = "SELECT * FROM ZX_zhuzhePlan WHERE StationID = @StationID AND State = '0' ORDER BY BillNo";
                SqlParameter[] parameter = {
                new SqlParameter("@StationID", SqlDbType.VarChar ) };
                parameter[0].Value = StationID;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                // The full exception text is logged together with the method's reflection info, so
                // a null return always means a caught error and callers must check for it.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        // 过站范围搜索当前工位的排产信息
        /// <summary>
        /// 过站范围搜索当前工位的排产信息
        /// </summary>
        /// <param name="StationID">工位</param>
        /// <returns></returns>
        public DataTable NextSearchPlanByStation(string StationID)
        {
            try
            {
                // Same filter and order as SearchPlanByStation, but TOP 10 keeps the first ten
                // rows by BillNo; a station with 25 pending rows yields rows 1 to 10.
                string sql = "SELECT Top 10 * FROM ZX_zhuzhePlan WHERE StationID = @StationID AND State = '0' ORDER BY BillNo";
                SqlParameter[] parameter = {
                new SqlParameter("@StationID", SqlDbType.VarChar ) };
                parameter[0].Value = StationID;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Only md.StationID is read from the model, so every row of that station is set to State
        /// 1, whatever its current State.
        /// </summary>
        public bool UpdateFinish(InjectionPlanModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameter = null;

                sql = "Update zhuzhePlan_20170524 SET State = 1 WHERE StationID = @StationID";
                parameter = new SqlParameter[] { new SqlParameter("@StationID", SqlDbType.VarChar) };
                parameter[0].Value = md.StationID;
                // The affected-row count is discarded, so true is returned even when no row
                // matched.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter);

                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        // 分页查询
        /// <summary>
        ///  分页查询
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的行数</param>
        /// <param name="stationID">工位</param>
        /// <param name="stockNo">工单</param>
        /// <returns></returns>
        public DataTable SearchByPage(int pageIndex, int pageSize, string stationID, string stockNo)
        {
            try
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                // The CTE E collects the distinct StockNo values that pass the filters; the outer
                // query then regroups all rows of those work orders, not only the filtered ones.
                string sql = @"WITH E AS";
                // Keeps rows with CountTime strictly between 0 and 6000 and State other than 2;
                // the optional filters below are appended inside this same WHERE before GROUP BY
                // closes the CTE.
                sql += @"(SELECT StockNo FROM zhuzhePlan_20170524 WHERE ((CountTime>0 AND CountTime<6000) AND State<>2)";
                // A null or empty argument adds no condition, and its parameter is added only when
                // its placeholder is appended to the text.
                if (!string.IsNullOrEmpty(stationID))
                {
                    sql += @" AND StationID = @StationID";
                    parameters.Add(new SqlParameter("@StationID", SqlDbType.VarChar) { Value = stationID });
                }
                if (!string.IsNullOrEmpty(stockNo))
                {
                    sql += @" AND StockNo = @StockNo";
                    parameters.Add(new SqlParameter("@StockNo", SqlDbType.VarChar) { Value = stockNo });
                }
                // Subquery e counts rows per StockNo, type, part and revision as count1, with
                // countTime equal to count1 times minutesPerCar. StdTime joins ItemTime and count1
                // * ItemTime into text: ItemTime 5 and count1 4 give 5 minutes per operation and
                // 20 minutes in total. The item view is limited to StationNo '3', the product join
                // drops unmatched types, and the left car join leaves CarType NULL when no car row
                // matches.
                sql += @" GROUP BY StockNo) SELECT e.StockNo,mi.ManageName,mp.ProductNameNo,mp.Coordinate,mi.ItemName, '单次操作' + CAST(mi.ItemTime AS varchar) + '分钟，合计' + CAST(e.count1 * mi.ItemTime AS varchar) + '分钟' as StdTime, mc.CarType FROM (SELECT StockNo,ProductTypeNo,PartNo,PartRev,COUNT(StockNo) * minutesPerCar AS countTime, COUNT(StockNo) AS count1 FROM zhuzhePlan_20170524 WHERE StockNo IN (SELECT StockNo FROM E) GROUP BY StockNo,ProductTypeNo,PartNo,PartRev,minutesPerCar)e JOIN vwManageProductTypeNoToItemForProject mi ON mi.ProductTypeNo = e.ProductTypeNo AND mi.StationNo='3' JOIN ManageProduct mp ON mp.ProductTypeNo = e.ProductTypeNo LEFT JOIN ManageCar mc ON mc.PartNo = e.PartNo and mc.PartRev = e.PartRev ORDER BY e.StockNo";
                // OFFSET needs the ORDER BY above; pageIndex is 1-based, so pageIndex 3 with
                // pageSize 20 skips 40 rows and fetches rows 41 to 60.
                sql += @" OFFSET " + ((pageIndex - 1) * pageSize) + " ROWS";
                sql += @" FETCH NEXT " + pageSize + " ROWS ONLY";

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters.ToArray()).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        //根据前端传来的时间段查询数据
        /// <summary>
        ///  根据前端传来的时间段查询数据
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的行数</param>
        /// <param name="stationID">工位</param>
        /// <param name="stockNo">工单</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataTable SearchByTime(int pageIndex, int pageSize, string stationID, string stockNo,string StartTime,string EndTime)
        {
            try
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                // Unlike SearchByPage, E filters on an inclusive CountTime range passed as text
                // parameters instead of the fixed bounds 0 to 6000.
                string sql = @"WITH E AS(SELECT StockNo FROM zhuzhePlan_20170524 WHERE State<>2 AND CountTime>=@StartTime AND CountTime<=@EndTime";
                // A null bound is sent as an empty string, not DBNull.
                parameters.Add(new SqlParameter("@StartTime", SqlDbType.VarChar) { Value = StartTime ?? "" });
                parameters.Add(new SqlParameter("@EndTime", SqlDbType.VarChar) { Value = EndTime ?? "" });
                if (!string.IsNullOrEmpty(stationID))
                {
                    sql += @" AND StationID = @StationID";
                    parameters.Add(new SqlParameter("@StationID", SqlDbType.VarChar) { Value = stationID });
                }
                if (!string.IsNullOrEmpty(stockNo))
                {
                    sql += @" AND StockNo = @StockNo";
                    parameters.Add(new SqlParameter("@StockNo", SqlDbType.VarChar) { Value = stockNo });
                }
                // Same report as SearchByPage, but StationID is both selected and grouped, so a
                // StockNo recorded at two stations gives a row for each station.
                sql += @" GROUP BY StockNo) SELECT e.StockNo,e.StationID,mi.ManageName,mp.ProductNameNo,mp.Coordinate,mi.ItemName, '单次操作' + CAST(mi.ItemTime AS varchar) + '分钟，合计' + CAST(e.count1 * mi.ItemTime AS varchar) + '分钟' as StdTime, mc.CarType FROM (SELECT StockNo,StationID,ProductTypeNo,PartNo,PartRev,COUNT(StockNo) * minutesPerCar AS countTime, COUNT(StockNo) AS count1 FROM zhuzhePlan_20170524 WHERE StockNo IN (SELECT StockNo FROM E) GROUP BY StockNo,StationID,ProductTypeNo,PartNo,PartRev,minutesPerCar)e JOIN vwManageProductTypeNoToItemForProject mi ON mi.ProductTypeNo = e.ProductTypeNo AND mi.StationNo='3' JOIN ManageProduct mp ON mp.ProductTypeNo = e.ProductTypeNo LEFT JOIN ManageCar mc ON mc.PartNo = e.PartNo and mc.PartRev = e.PartRev ORDER BY e.StockNo";
                // Same 1-based paging: pageIndex 1 with pageSize 10 gives OFFSET 0 and rows 1 to
                // 10.
                sql += @" OFFSET " + ((pageIndex - 1) * pageSize) + " ROWS";
                sql += @" FETCH NEXT " + pageSize + " ROWS ONLY";

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters.ToArray()).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据时间段统计页数
        /// </summary>
        /// <param name="stationID"></param>
        /// <param name="stockNo"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public int SearchByTimeCount(string stationID, string stockNo, string StartTime, string EndTime)
        {
            try
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                // This CTE text and its parameters match SearchByTime's, so the count describes
                // the same set of work orders that the pages draw from.
                string sql = @"WITH E AS(SELECT StockNo FROM zhuzhePlan_20170524 WHERE State<>2 AND CountTime>=@StartTime AND CountTime<=@EndTime";
                parameters.Add(new SqlParameter("@StartTime", SqlDbType.VarChar) { Value = StartTime ?? "" });
                parameters.Add(new SqlParameter("@EndTime", SqlDbType.VarChar) { Value = EndTime ?? "" });
                if (!string.IsNullOrEmpty(stationID))
                {
                    sql += @" AND StationID = @StationID";
                    parameters.Add(new SqlParameter("@StationID", SqlDbType.VarChar) { Value = stationID });
                }
                if (!string.IsNullOrEmpty(stockNo))
                {
                    sql += @" AND StockNo = @StockNo";
                    parameters.Add(new SqlParameter("@StockNo", SqlDbType.VarChar) { Value = stockNo });
                }
                // COUNT(*) over E returns the number of distinct work orders that pass the
                // filters, for example 3 when three StockNo values match, not a number of pages.
                sql += @" GROUP BY StockNo) SELECT COUNT(*) FROM E";

                return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters.ToArray()));
            }
            catch (Exception ex)
            {
                // On failure 0 is returned, the same value as when nothing matches.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return 0;
            }
        }
    }
}

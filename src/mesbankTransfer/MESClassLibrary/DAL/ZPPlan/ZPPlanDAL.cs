/*
 * Reads and updates assembly production plans in tb_ZPPlan and the view v_ZPPlan. It pages plans,
 * finds the current, previous or next unfinished plan at a station, and looks plans up by ID or
 * order number. It also increments the produced and bad counts. Every method sends parameterized
 * SQL through SqlHelper, logs any exception through LogErrBLL.AddInfo, and then returns null or
 * false. Throughout the file, "unfinished" means IsFinish is not 3.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.ZPPlan
{
    /// <summary>
    /// Each method opens its own query, and no state is kept between calls.
    /// </summary>
    public class ZPPlanDAL
    {
        /// <summary>
        /// 装配计划分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable PageInfo(int pageIndex, int pageSize,string startTime,string endTime,string partNo)
        {
            try
            {
                // curRowNum is the number of rows to skip. For example, pageIndex 2 and pageSize
                // 20 give an offset of 20, so rows 21 to 40 are fetched. A pageIndex of 0 gives a
                // negative offset, which SQL Server rejects, and the catch then returns null.
                var curRowNum =( pageIndex-1)* pageSize;
                // All three filters are required. The times are sent as varchar strings, and SQL
                // Server converts them when comparing them with CreateTime.
                string sqlStr = @"select * FROM[dbo].[tb_ZPPlan] 
                    where CreateTime >= @StartTime and CreateTime <= @EndTime and PartNo = @PartNo
                    order by CreateTime desc";
                // OFFSET/FETCH only works after an ORDER BY, so this clause must stay appended
                // after the "order by CreateTime desc" above.
                sqlStr += " offset " + curRowNum + " rows " +
                    " fetch next " + pageSize + " rows only";
                SqlParameter[] sqlParms = new SqlParameter[]
                    {
                    new SqlParameter("@StartTime",SqlDbType.VarChar){Value=startTime},
                    new SqlParameter("@EndTime",SqlDbType.VarChar){Value=endTime},
                    new SqlParameter("@PartNo",SqlDbType.VarChar){Value=partNo}
                    };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 获取工站加工计划
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        public DataTable GetProductingPlan(string station)
        {
            try
            {
                // Ascending CreateTime with TOP 1 picks the oldest unfinished plan at the station,
                // so plans are worked through in creation order.
                string sqlStr = @"SELECT TOP 1 * FROM v_ZPPlan 
                                WHERE [StationNo]=@station and IsFinish<>3
                                ORDER BY [CreateTime] ";
                SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter{ ParameterName="@station",SqlDbType=SqlDbType.VarChar,Value=station},
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, parms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据工站和订单号获取生产计划
        /// </summary>
        /// <param name="station"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable GetProductingPlan1(string station,string orderNo)
        {
            try
            {
                // Unlike GetProductingPlan there is no TOP here, so every unfinished plan at the
                // station with this order number is returned. The product name is joined in by
                // PartNo.
                string sqlStr = @"SELECT  dbo.tb_Station.StationNo,dbo.tb_ZPPlan.ID, dbo.tb_ZPPlan.OrderNo, dbo.tb_ZPPlan.PartNo, dbo.tb_Product.ProductName, 
                            dbo.tb_ZPPlan.OrderCount, dbo.tb_ZPPlan.ProductCount, dbo.tb_ZPPlan.IsFinish, dbo.tb_ZPPlan.BadCount,dbo.tb_ZPPlan.CreateTime
                            FROM dbo.tb_ZPPlan LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_ZPPlan.PartNo = dbo.tb_Product.PartNo LEFT OUTER JOIN
                            dbo.tb_Station ON dbo.tb_ZPPlan.StationID = dbo.tb_Station.StationID 
                            where dbo.tb_Station.StationNo =@station and dbo.tb_ZPPlan.IsFinish<>3 
                            AND  dbo.tb_ZPPlan.OrderNo=@orderNo";
                SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter{ ParameterName="@station",SqlDbType=SqlDbType.VarChar,Value=station},
                    new SqlParameter{ ParameterName="@orderNo",SqlDbType=SqlDbType.VarChar,Value=orderNo},
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr,parms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 获取工站加工计划
        /// </summary>
        /// <param name="station"></param>
        /// <param name="flag"></param>
        /// <param name="planTime"></param>
        /// <returns></returns>
        public DataTable GetPlan(string station, int flag,string planTime)
        {
            try
            {
                string sqlStr = "";
                // flag 1 finds the previous plan. It takes the newest unfinished plan created more
                // than one second before planTime. The one-second margin keeps the plan at
                // planTime itself out of the result.
                if (flag==1)
                {
                    sqlStr = @"SELECT TOP 1 * FROM v_ZPPlan 
                            WHERE [StationNo]=@station AND IsFinish <>3  
                            AND CreateTime < DATEADD(SECOND,-1, @planTime)
                            ORDER BY [CreateTime] desc";
                }
                // flag 2 finds the next plan. It takes the oldest unfinished plan created more
                // than one second after planTime.
                if (flag == 2)
                {
                    sqlStr = @"SELECT TOP 1 * FROM v_ZPPlan 
                            WHERE [StationNo]=@station AND IsFinish <>3  
                            AND CreateTime > DATEADD(SECOND,1, @planTime)
                            ORDER BY [CreateTime]";
                }
                // Any flag other than 1 or 2 leaves sqlStr empty. Running an empty command throws,
                // and the catch below logs it and returns null.
                SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter{ ParameterName="@station",SqlDbType=SqlDbType.VarChar,Value=station},
                     new SqlParameter{ ParameterName="@planTime",SqlDbType=SqlDbType.VarChar,Value=planTime},
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, parms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 修改完成数量
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool updateQty(ZPPlanModel md)
        {
            try
            {
                // The increment runs inside SQL, so two callers counting at the same time do not
                // overwrite each other's value.
                String sqlStr = "update tb_ZPPlan set ProductCount=ProductCount+1 where ID=@ID";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@ID", SqlDbType.VarChar) { Value = md.ID }
                };
                int result=SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms);
                // true is returned whenever the statement runs. An ID that matches no row changes
                // nothing but still returns true.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改不合格数量
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool updateBad(ZPPlanModel md)
        {
            try
            {
                // A single statement moves one unit from ProductCount to BadCount, so both columns
                // change together. Any given ID is reduced by one produced and raised by one bad.
                String sqlStr = "update tb_ZPPlan set ProductCount=ProductCount-1,BadCount=BadCount+1 where ID=@ID";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@ID", SqlDbType.VarChar) { Value = md.ID }
                };
                int result = SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 根据计划号查找计划的料号
        /// </summary>
        /// <param name="planID"></param>
        /// <returns></returns>
        public DataTable SearchPlanInfo(string planID)
        {
            try
            {
                // Returns the plan's part number and the product name joined in by PartNo. The
                // product name is NULL when no product has that part number.
                string sqlStr = @"SELECT dbo.tb_ZPPlan.PartNo, dbo.tb_Product.ProductName
                                FROM dbo.tb_ZPPlan LEFT OUTER JOIN
                                dbo.tb_Product ON dbo.tb_ZPPlan.PartNo = dbo.tb_Product.PartNo 
                                where ID=@planID";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@planID", SqlDbType.VarChar) { Value = planID ?? "" }
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 按订单号前缀查找最近的一个计划
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public DataTable SearchOrderNo(string orderno)
        {
            try
            {
                // orderno + "%" makes this a prefix match. For example, "ZP2" matches "ZP2001". A
                // null orderno turns into "%", which matches any non-null order number, so the
                // newest plan overall is returned.
                string sqlStr = @"select top 1 * from dbo.tb_ZPPlan where OrderNo like @orderno
                                ORDER BY CreateTime DESC";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@orderno", SqlDbType.VarChar) { Value = orderno + "%" }
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

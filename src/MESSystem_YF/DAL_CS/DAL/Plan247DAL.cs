/*
 * Reads and advances 247 work-order plans in tb_Plan_247, where each row is a part line of an
 * order with an ordered and a completed count. The reads left-join tb_Mistake_247, matching the
 * plan PartNo to PartNo2, to pick up PartName2 and PartNo1. SearhByOrderNo, DetailOrderNo and
 * SearhCountByOrderNo list an order's lines, IsHavePlan and SearchOrderNoByPart1 pick the oldest
 * unfinished line for a PartNo1, and UpdateCount adds one completed piece. Errors are logged
 * through LogErrBLL and turned into null or false.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.Mistake247
{
    /// <summary>
    ///247工单计划
    /// </summary>
    public class Plan247DAL
    {
        public static string TableName = "tb_Plan_247";
        /// <summary>
        /// 通过工单号获得对应的清单
        /// </summary>
        /// <param name="OrderNo">工单号</param>
        /// <returns></returns>
        public DataTable SearhByOrderNo(string OrderNo)
        {
            try
            {
                // Lines come back in CreateTime order; a plan part with no tb_Mistake_247 match
                // keeps its row with a null PartName2, and a part mapped twice appears twice.
                string sql = @"SELECT dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.PartNo, dbo.tb_Mistake_247.PartName2, 
                            dbo.tb_Plan_247.OrderCount,dbo.tb_Plan_247.IsFinish,dbo.tb_Plan_247.CompleteCount
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where dbo.tb_Plan_247.OrderNo=@OrderNo
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                // OrderNo is sent as VarChar, so the match is a string comparison.
                SqlParameter[] para =
                    {
                        new SqlParameter("@OrderNo",SqlDbType.VarChar) {Value=OrderNo }
                    };


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                // Null here separates a failed query from an order that simply has no lines, which
                // returns an empty table.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 通过工单号获得该工单对应的详情
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public DataTable DetailOrderNo(string OrderNo)
        {
            try
            {
                // Uses the same join and order as SearhByOrderNo but returns Item and OrderCount,
                // without IsFinish or CompleteCount.
                string sql = @"SELECT dbo.tb_Plan_247.Item, dbo.tb_Plan_247.PartNo, dbo.tb_Mistake_247.PartName2, 
                            dbo.tb_Plan_247.OrderCount
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where dbo.tb_Plan_247.OrderNo=@OrderNo
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                SqlParameter[] para =
                    {
                        new SqlParameter("@OrderNo",SqlDbType.VarChar) {Value=OrderNo }
                    };


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 检索是否存在该839型号
        /// </summary>
        /// <param name="partNo1"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable IsHavePlan(string partNo1,string orderNo)
        {
            try
            {
                // Because PartNo1 is tested in the WHERE clause, plan lines without a
                // tb_Mistake_247 match drop out, so the left join acts as an inner join here. Only
                // IsFinish=0 lines qualify, and TOP 1 with ascending CreateTime picks the oldest:
                // of two open lines created at 08:00 and 09:00 for the same PartNo1, the 08:00
                // line is returned.
                string sql = @"SELECT top 1 dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.Item, dbo.tb_Plan_247.PartNo, 
                            dbo.tb_Plan_247.OrderCount, dbo.tb_Plan_247.CompleteCount, dbo.tb_Mistake_247.PartNo1
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where PartNo1=@PartNo1 and OrderNo =@orderNo and IsFinish =0
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                SqlParameter[] para =
                    {
                        new SqlParameter("@PartNo1",SqlDbType.VarChar) {Value=partNo1 },
                        new SqlParameter ("@orderNo",SqlDbType.VarChar) {Value=orderNo }

                    };


                // An empty table means no open line of this order maps to the PartNo1; null means
                // the query failed.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 在没有扫描工单的情况下检索是否有该839型号
        /// </summary>
        /// <param name="partNo1"></param>
        /// <returns></returns>
        public DataTable SearchOrderNoByPart1(string partNo1)
        {
            try
            {
                // Same lookup as IsHavePlan without the order filter, so the oldest unfinished
                // line across all orders wins, and its OrderNo tells the caller which order it
                // belongs to.
                string sql = @"SELECT top 1 dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.Item, dbo.tb_Plan_247.PartNo, 
                            dbo.tb_Plan_247.OrderCount, dbo.tb_Plan_247.CompleteCount, dbo.tb_Mistake_247.PartNo1
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where PartNo1=@PartNo1 and IsFinish =0
                            ORDER BY dbo.tb_Plan_247.CreateTime ";
                SqlParameter[] para =
                    {
                        new SqlParameter("@PartNo1",SqlDbType.VarChar) {Value=partNo1 }
                    };


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
            /// <summary>
            /// 通过工单号及839型号获得对应的清单
            /// </summary>
            /// <param name="OrderNo"></param>
            /// <param name="partNo"></param>
            /// <returns></returns>
            public DataTable SearhCountByOrderNo(string OrderNo, string partNo)
        {
            try
            {
                // Filters on the plan's own PartNo, the value matched against PartNo2, not on
                // PartNo1; IsFinish is returned but not filtered, so finished lines are included.
                string sql = @"SELECT dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.PartNo, dbo.tb_Mistake_247.PartName2, 
                            dbo.tb_Plan_247.OrderCount,dbo.tb_Plan_247.IsFinish
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where dbo.tb_Plan_247.OrderNo=@OrderNo and dbo.tb_Plan_247.PartNo=@PartNo 
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                SqlParameter[] para =
                    {
                        new SqlParameter("@OrderNo",SqlDbType.VarChar) {Value=OrderNo },
                        new SqlParameter("@PartNo",SqlDbType.VarChar) {Value=partNo }
                    };


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 修改已完成数量
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool UpdateCount(string partNo,string orderNo)
        {
            try
            {
                // Adds exactly one per call without comparing CompleteCount to OrderCount or
                // checking IsFinish; every line of the order with that PartNo is incremented.
                string sql = "update tb_Plan_247 set [CompleteCount]=[CompleteCount]+1 where OrderNo=@OrderNo and PartNo =@PartNo";
                SqlParameter[] para = null;
                para = new SqlParameter[]
                         {
                             new SqlParameter("@OrderNo",SqlDbType.VarChar) {Value=orderNo },
                             new SqlParameter("@PartNo",SqlDbType.VarChar) {Value=partNo },
                         };


                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                // Returns true whenever no exception occurs, even if no row matched the order and
                // part.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with this method's identity before false is returned.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

/*
 * Reads and advances order plan lines in tb_Plan_243, joined to tb_Mistake_243 where a plan's
 * PartNo equals the mapping's PartNo2. SearhByOrderNo lists an order's lines with their part
 * names, IsHavePlan finds the oldest unfinished line for a part given by its PartNo1, and
 * UpdateCount adds one to a line's CompleteCount. A caller can take PartNo from the row IsHavePlan
 * returns and pass it to UpdateCount. Each method logs exceptions through LogErrBLL and returns
 * null or false instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using System.Reflection;
namespace MESClassLibrary.DAL.Mistake243
{
    /// <summary>
    /// 243计划表DAL层
    /// </summary>
    public class Plan243DAL
    {
        /// <summary>
        /// 根据订单号查询243计划表信息
        /// 2018.11.13
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public DataTable SearhByOrderNo(string OrderNo)
        {
            try
            {
                // The LEFT OUTER JOIN keeps plan lines that have no mapping row, and those lines
                // come back with PartName2 as NULL. Finished lines are included, because IsFinish
                // is returned, not filtered. CreateTime orders the lines oldest first.
                string sql = @"SELECT dbo.tb_Plan_243.OrderNo, dbo.tb_Plan_243.PartNo, dbo.tb_Mistake_243.PartName2, 
                            dbo.tb_Plan_243.OrderCount,dbo.tb_Plan_243.IsFinish,dbo.tb_Plan_243.CompleteCount
                            FROM dbo.tb_Plan_243 LEFT OUTER JOIN
                            dbo.tb_Mistake_243 ON dbo.tb_Plan_243.PartNo = dbo.tb_Mistake_243.PartNo2
                            where dbo.tb_Plan_243.OrderNo=@OrderNo
                            ORDER BY dbo.tb_Plan_243.CreateTime";
                SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@OrderNo",SqlDbType.VarChar)                
                };
                param[0].Value = OrderNo;

                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 判断订单中是否有PartNo
        /// 2016-6-7
        /// </summary>
        /// <param name="partNo1"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable IsHavePlan(string partNo1, string orderNo)
        {
            try
            {
                // The WHERE tests PartNo1, which comes from tb_Mistake_243, so plan lines with no
                // mapping row are dropped here. Among the matching unfinished lines, top 1 with
                // ORDER BY CreateTime picks the oldest, so the result has zero or one row. An
                // empty table means the order has no open line for that part.
                string sql = @"SELECT top 1 dbo.tb_Plan_243.OrderNo, dbo.tb_Plan_243.Item, dbo.tb_Plan_243.PartNo, 
                            dbo.tb_Plan_243.OrderCount, dbo.tb_Plan_243.CompleteCount, dbo.tb_Mistake_243.PartNo1
                            FROM dbo.tb_Plan_243 LEFT OUTER JOIN
                            dbo.tb_Mistake_243 ON dbo.tb_Plan_243.PartNo = dbo.tb_Mistake_243.PartNo2
                            where PartNo1=@PartNo1 and OrderNo =@orderNo and IsFinish =0
                            ORDER BY dbo.tb_Plan_243.CreateTime";
                SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@PartNo1",SqlDbType.VarChar),
                    new SqlParameter("@orderNo",SqlDbType.VarChar)
                };
                param[0].Value = partNo1;
                param[1].Value = orderNo;
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 更新完成量
        /// 2016-6-7 
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool UpdateCount(string partNo, string orderNo)
        {
            try
            {

                // The server does the increment in one statement, so CompleteCount 3 becomes 4
                // with no prior read. The match uses the plan's PartNo, not PartNo1, and changes
                // every row of that order with that PartNo. IsFinish is not changed here.
                string sql = "update tb_Plan_243 set [CompleteCount]=[CompleteCount]+1 where OrderNo=@OrderNo and PartNo =@PartNo";
                SqlParameter[] param = null;

                param = new SqlParameter[] { new SqlParameter("@OrderNo", SqlDbType.VarChar) , new SqlParameter("@PartNo", SqlDbType.VarChar)};
                param[0].Value = orderNo;
                param[1].Value = partNo;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public Plan243DAL()
        {
        }

        #region 字段
        public static string TableName = "tb_Plan_247";
        #endregion 字段

    }
}

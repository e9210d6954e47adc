/*
 * Reads the plan lines of one order from tb_Plan_243. It attaches PartName2 from tb_Mistake_243 by
 * matching the plan's PartNo to PartNo2. SearhByOrderNo adds quantities and completion state, and
 * DetailOrderNo adds the item number instead. Both sort by plan CreateTime and return null after
 * logging any error.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
namespace MESClassLibrary.DAL.Plan243
{
    public class Plan243DAL
    {
        #region 查询
        /// <summary>
        /// 根据订单号查询243计划
        /// </summary>
        /// <param name="OrderNo">订单号</param>
        /// <returns>成功数据集 失败返回null</returns>
        public DataTable SearhByOrderNo(string OrderNo)
        {
            try
            {
                // The LEFT OUTER JOIN keeps plan lines with no tb_Mistake_243 match, and PartName2
                // is NULL for them. If two tb_Mistake_243 rows share a PartNo2, that plan line
                // appears twice.
                string strSql = "SELECT dbo.tb_Plan_243.OrderNo, dbo.tb_Plan_243.PartNo, dbo.tb_Mistake_243.PartName2, \r\n                            dbo.tb_Plan_243.OrderCount,dbo.tb_Plan_243.IsFinish,dbo.tb_Plan_243.CompleteCount\r\n                            FROM dbo.tb_Plan_243 LEFT OUTER JOIN\r\n                            dbo.tb_Mistake_243 ON dbo.tb_Plan_243.PartNo = dbo.tb_Mistake_243.PartNo2\r\n                            where dbo.tb_Plan_243.OrderNo=@OrderNo\r\n                            ORDER BY dbo.tb_Plan_243.CreateTime";
                SqlParameter[] sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@OrderNo", SqlDbType.VarChar);
                sqllist[0].Value = OrderNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据订单号查询明细
        /// </summary>
        /// <param name="OrderNo">订单号</param>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable DetailOrderNo(string OrderNo)
        {
            try
            {
                // This uses the same join and order as above, but selects Item and OrderCount
                // without IsFinish or CompleteCount.
                string strSql = "SELECT dbo.tb_Plan_243.Item, dbo.tb_Plan_243.PartNo, dbo.tb_Mistake_243.PartName2, \r\n                            dbo.tb_Plan_243.OrderCount\r\n                            FROM dbo.tb_Plan_243 LEFT OUTER JOIN\r\n                            dbo.tb_Mistake_243 ON dbo.tb_Plan_243.PartNo = dbo.tb_Mistake_243.PartNo2\r\n                            where dbo.tb_Plan_243.OrderNo=@OrderNo\r\n                            ORDER BY dbo.tb_Plan_243.CreateTime";
                SqlParameter[] sqllist = new SqlParameter[1];
                sqllist[0] = new SqlParameter("@OrderNo", SqlDbType.VarChar);
                sqllist[0].Value = OrderNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
    }
}

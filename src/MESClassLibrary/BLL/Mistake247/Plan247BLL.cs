/*
 * Business-layer pass-through for order plans: each method creates a fresh Plan247DAL, forwards
 * its arguments unchanged and returns the result. The queries look up plans and plan details by
 * order number, check whether a part/order pair has a plan, and read a count for an order and
 * part. A final method updates that count. Errors thrown by the forwarded call are logged to the
 * database through LogErrBLL and turned into null for tables or false for the update, so callers
 * must check for these before using the result.
 */
using System;
using MESClassLibrary.EFModel;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using System.Data;
using System.Data.SqlClient;
namespace MESClassLibrary.BLL.Mistake247
{
    /// <summary>
    /// 247过站计划
    /// </summary>
   public class Plan247BLL
    {
       /// <summary>
       /// 根据订单号 查询所有計劃
       /// </summary>
        /// <param name="OrderNo">订单号</param>
        /// <returns></returns>
        public DataTable SearhByOrderNo(string OrderNo)
        {
            // The DAL is built outside the try block, so an error in its constructor reaches the
            // caller instead of being logged.
            MESClassLibrary.DAL.Mistake247.Plan247DAL db = new DAL.Mistake247.Plan247DAL();
          


            try
            {
               return db.SearhByOrderNo(OrderNo);


            }
            catch (Exception ex)
            {
                // 错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // null here means the query threw; callers should test for it before reading rows.
                return null;
            }
        }
        /// <summary>
        /// 根据订单号查询计划详细
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public DataTable DetailOrderNo(string OrderNo)
        {
            MESClassLibrary.DAL.Mistake247.Plan247DAL db = new DAL.Mistake247.Plan247DAL();
           
            try
            {
                return db.DetailOrderNo(OrderNo);

            }
            catch (Exception ex)
            {
                // 错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
         /// <summary>
        /// 根据订单号与料号获取是否可以进行扣除
        /// </summary>
        /// <param name="partNo1"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable IsHavePlan(string partNo1,string orderNo)
        {
            // Same pattern as the other methods: part number, then order number, are passed
            // through unchanged.
            MESClassLibrary.DAL.Mistake247.Plan247DAL db = new DAL.Mistake247.Plan247DAL();
            try
            {
                return db.IsHavePlan(partNo1, orderNo);

            }
            catch (Exception ex)
            {
                // 错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        
        /// <summary>
        /// Takes the order number first and the part number second, the reverse of UpdateCount, and
        /// passes them on in that order.
        /// </summary>
        public DataTable SearhCountByOrderNo(string OrderNo,string partNo)
        {
            MESClassLibrary.DAL.Mistake247.Plan247DAL db = new DAL.Mistake247.Plan247DAL();

            try
            {

                return db.SearhCountByOrderNo(OrderNo, partNo);
            }
            catch (Exception ex)
            {
                // 错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// Argument order is part number, then order number, forwarded as given to the DAL.
        /// </summary>
        public bool UpdateCount(string partNo,string orderNo)
        {
            MESClassLibrary.DAL.Mistake247.Plan247DAL db = new DAL.Mistake247.Plan247DAL();
            try
            {

                return db.UpdateCount(partNo, orderNo);

            }
            catch (Exception ex)
            {
                // 错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // false covers both a thrown error and a false result reported by the DAL.
                return false;
            }
        }
    }
}

/*
 * Forwards plan queries and a count update, keyed by order number and part number, to Plan243DAL.
 * Each call makes a new DAL object. Exceptions are logged through LogErrBLL and become null for
 * the queries or false for the update.
 */
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Mistake243
{
    public class Plan243BLL
    {
        #region 根据订单号查询计划信息
        /// <summary>
        ///  根据订单号查询计划信息
        /// </summary>
        /// <param name="OrderNo">订单号</param>
        /// <returns></returns>
        public DataTable SearhByOrderNo(string OrderNo)
        {
            MESClassLibrary.DAL.Mistake243.Plan243DAL da = new DAL.Mistake243.Plan243DAL();
            try
            {
                return da.SearhByOrderNo(OrderNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据部件和订单号查询该物料是否存在
        /// <summary>
        ///  根据部件和订单号查询该物料是否存在
        /// </summary>
        /// <param name="partNo1">部件号</param>
        /// <param name="orderNo">订单号</param>
        /// <returns></returns>
        public DataTable IsHavePlan(string partNo1, string orderNo)
        {
            MESClassLibrary.DAL.Mistake243.Plan243DAL da = new DAL.Mistake243.Plan243DAL();
            try
            {
                // The caller decides from the returned table whether a plan exists; null means the
                // query failed, not that the plan is missing.
                return da.IsHavePlan(partNo1, orderNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据部件、订单号更改计划数量
        /// <summary>
        ///  根据部件、订单号更改计划数量
        /// </summary>
        /// <param name="partNo">部件号</param>
        /// <param name="orderNo">订单号</param>
        /// <returns></returns>
        public bool UpdateCount(string partNo, string orderNo)
        {
            MESClassLibrary.DAL.Mistake243.Plan243DAL da = new DAL.Mistake243.Plan243DAL();
            try
            {
                // Only part number and order number reach the DAL, so how the count changes is set
                // there and not by any value passed from here.
                return da.UpdateCount(partNo, orderNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // false covers a caught exception as well as a DAL-reported failure.
                return false;
            }
        }
        #endregion
    }
    
}

/*
 * Business layer for injection quantities. It adds quantity records, changes the counts, including
 * scrap and good-part totals, and reads machine quantities as a table, each time by handing the
 * model to one shared data-access object. Every call logs any exception with the calling method
 * and returns false or null, so no failure reaches the caller as an exception.
 */
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    ///  注塑数量
    /// </summary>
    public class InjectionQtyBLL
    {
        /// <summary>
        /// Created with this class and reused by all four methods.
        /// </summary>
        InjectionQtyDAL da = new InjectionQtyDAL();

        /// <summary>
        /// 添加注塑数量
        /// </summary>
        public bool AddInfo(InjectionQtyModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false ;
            }
        }
        /// <summary>
        /// 修改注塑数量
        /// </summary>
        public bool UpdateQty(InjectionQtyModel md)
        {
            try
            {
                return da.UpdateQty(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 记录报废和合格品数量
        /// </summary>
        public bool UpdateMarketQty(InjectionQtyModel md)
        {
            try
            {
                return da.UpdateMarketQty(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询机台数量情况
        /// </summary>
        public DataTable SearchInfo(InjectionQtyModel md)
        {
            try
            {
                return da.SearchInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}

/*
 * Forwards plan reads and writes (list, add, update, delete and quantity change) to one
 * HybridPlanDAL instance held for the object's lifetime. No business rule is applied at this
 * layer. Each method only catches exceptions, logs them together with the calling method through
 * LogErrBLL, and turns them into null for the query or false for the writes.
 */
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Hybrid
{
    public class HybridPlanBLL
    {
        /// <summary>
        /// Shared by all five methods, so one HybridPlanBLL object uses a single DAL object for
        /// every call.
        /// </summary>
        MESClassLibrary.DAL.Hybrid.HybridPlanDAL da = new DAL.Hybrid.HybridPlanDAL();
        #region 搜索所有信息
        /// <summary>
        /// 搜索所有信息
        /// </summary>
        /// <returns></returns>
        public DataTable SearchAllPlan()
        {
            try
            {
                return da.SearchAllPlan();
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // null marks a failed query; a returned table, even an empty one, means the DAL
                // call completed.
                return null;
            }
        }
        #endregion

        #region 添加信息
        /// <summary>
        ///  添加信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool AddInfo(HybridPlanModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 更新信息
        /// <summary>
        ///  更新信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool UpdateInfo(HybridPlanModel md)
        {
            try
            {
                return da.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 删除信息
        /// <summary>
        ///  删除信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool DelInfo(HybridPlanModel md)
        {
            try
            {
                return da.DelInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 根据型号、批次号和工位更改计划数量
        /// <summary>
        ///  根据型号和批次更改计划数量
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateQty(HybridPlanModel md)
        {
            try
            {
                // Which rows change is decided inside HybridPlanDAL.UpdateQty from the fields set
                // on md; this layer only relays its result, or false on an exception.
                return da.UpdateQty(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion
    }
}

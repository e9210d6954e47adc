/*
 * Passes plan reads and writes through to `PunchPlanDAL`. Each call is wrapped so that an
 * exception is logged and becomes null for queries or false for writes.
 */
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchPlanBLL
    {
        /// <summary>
        /// One DAL object is shared by every method of this instance.
        /// </summary>
        PunchPlanDAL da = new PunchPlanDAL();
        public DataTable SearchPlan(string deviceNo)
        {
            try
            {
                // The DAL returns at most one row: the device's oldest unfinished plan.
                return da.SearchPlan(deviceNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 打孔所有计划
        /// </summary>
        /// <returns></returns>
        public DataTable SearchAllPlan()
        {
            // This catch matters here because the DAL's `SearchAllPlan` has no handler of its own,
            // so its SQL errors reach this method and get logged.
            try
            {
                return da.SearchAllPlan();
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(PunchPlanModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(PunchPlanModel md)
        {
            try
            {
                return da.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateDty(PunchPlanModel md)
        {
            try
            {
                // Each call adds one to the plan's CompleteCount; calling it twice for one piece
                // counts that piece twice.
                return da.UpdateDty(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(PunchPlanModel md)
        {
            try
            {
                // Deletes by md.ID only; the other fields of md are not used.
                return da.DelInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

/*
 * Passes plan operations keyed by device number or plan ID through to one `PunchPlanMFADAL`. The
 * methods come in pairs: InsertPlan/InsertPlan_F, SearchMFAPlan/SearchNGCCPlan and
 * UpFinish/UpFinish_F. Each pair calls its own DAL method. Exceptions are logged and returned as
 * false for writes or null for queries.
 */
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.DAL.PunchAndWeld;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchPlanMFABLL
    {
        /// <summary>
        /// One DAL object is shared by all six methods.
        /// </summary>
        PunchPlanMFADAL da = new PunchPlanMFADAL();
        public bool InsertPlan(string DeviceNo)
        {
            try
            {
                // A true or false result comes straight from the DAL; false can also mean an
                // exception that was logged here.
                return da.InsertPlan(DeviceNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchMFAPlan(string DeviceNo)
        {
            try
            {
                return da.SearchMFAPlan(DeviceNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        public bool UpFinish(int ID)
        {
            try
            {
                // Marks a plan by its integer ID through the DAL; failures come back as false.
                return da.UpFinish(ID);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }
        public bool InsertPlan_F(string DeviceNo)
        {
            try
            {
                return da.InsertPlan_F(DeviceNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public DataTable SearchNGCCPlan(string DeviceNo)
        {
            try
            {
                // The BLL method name differs from the DAL method it calls (`NGCC`).
                return da.NGCC(DeviceNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        public bool UpFinish_F(int ID)
        {
            try
            {
                // Works like UpFinish but calls the `_F` variant of the DAL.
                return da.UpFinish_F(ID);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

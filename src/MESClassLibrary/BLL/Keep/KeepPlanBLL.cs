/*
 * Manages maintenance plan records through a generic BasicBLL and returns results in the caller's
 * formats. Adding or updating a plan is rejected when another plan already has the same device,
 * level and day. Searching filters plans by date range, device and level, pages them, fills in
 * level and device names, and returns JSON with a total count and the rows. Every method catches
 * exceptions, logs them through LogErrBLL, and returns false or null instead of throwing.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Reflection;
using System.Web;

namespace MESClassLibrary.BLL.Keep
{
    public class KeepPlanBLL
    {

        /// <summary>
        /// The ef context is used only by SearchInfoAll. The other methods go through db.
        /// </summary>
        WELVENEXEntities ef = new WELVENEXEntities();
        BasicBLL<tb_KeepPlan> db = new BasicBLL<tb_KeepPlan>();
        /// <summary>
        /// 新增保养计划
        /// </summary>
        public bool AddInfo(tb_KeepPlan md)
        {
            try
            {
                // All plans are loaded and then filtered in memory. A plan counts as a duplicate
                // when its device, level and KeepDay all match the new one.
                List<tb_KeepPlan> SearchList = db.SearchAllInfo().Where(p => p.KeepLevelID == md.KeepLevelID && p.DeviceID == md.DeviceID && p.KeepDay == md.KeepDay).ToList();
                if (SearchList != null && SearchList.Count > 0)
                {
                    return false;
                }

                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改保养计划
        /// </summary>
        public bool UpdateInfo(tb_KeepPlan md)
        {
            try
            {
                // The record's own ID is excluded, so saving a plan without changing its key
                // fields still passes the check.
                List<tb_KeepPlan> SearchList = db.SearchAllInfo().Where(p => p.KeepLevelID == md.KeepLevelID && p.DeviceID == md.DeviceID && p.KeepDay == md.KeepDay  &&  p.ID != md.ID).ToList();
                if (SearchList.Count > 0)
                {
                    return false;
                }
                // Only these listed columns are written. Any other changed field on md is not
                // saved.
                return db.UpdateInfo(md, new string[] { "DeviceID", "KeepLevelID", "KeepDay", "Des", "UpdateTime" });
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除保养计划
        /// </summary>
        public bool DeleteInfo(tb_KeepPlan md)
        {
            try
            {
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询所有保养计划
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string DeviceID, string KeepLevelID, string StartTime, string EndTime)
        {
            try
            {
                string strJsonData = "[]";
                int Total = 0;
                // An unparseable date throws here. The exception is caught below, so the method
                // returns null. Both date bounds are inclusive.
                DateTime stime = Convert.ToDateTime(StartTime);
                DateTime etime = Convert.ToDateTime(EndTime);
                List<tb_KeepPlan> info_List = ef.tb_KeepPlan
                        .Where(p => p.KeepDay >= stime && p.KeepDay <=etime
                                    )
                            .OrderByDescending(p => p.KeepDay).ToList();
                // An empty filter means no filtering. These filters run in memory on the already
                // date-filtered list.
                if (!string.IsNullOrEmpty(DeviceID))
                {
                    info_List = info_List.Where(p => (p.DeviceID!=null)&&(p.DeviceID.Equals(DeviceID))
                                ).ToList();
                }
                    if (!string.IsNullOrEmpty(KeepLevelID))
                {
                    info_List = info_List.Where(p => (p.KeepLevelID!=null)&&(p.KeepLevelID.Equals(KeepLevelID))
                                ).ToList();
                }

                // Total is counted before paging, so the client receives the full match count and
                // not the page size.
                Total = info_List.Count;
                // For example, page "3" with pagesize "20" skips 40 rows and takes 20. A page past
                // the end gives empty rows but keeps the full Total.
                int ToRow = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                info_List = info_List.Skip(ToRow).Take(Convert.ToInt32(pagesize)).ToList();
                List<KeepPlanModel> mdList = new List<KeepPlanModel>();
                BasicBLL<tb_KeepLevel> keepLevelBLL = new BasicBLL<tb_KeepLevel>();
                BasicBLL<tb_Device> deviceBLL = new BasicBLL<tb_Device>();
                // Both lookup tables are loaded once per call, so the loop below matches rows in
                // memory instead of querying once per plan.
                List<tb_KeepLevel> keepList = keepLevelBLL.SearchAllInfo().ToList();
                List<tb_Device> deviceList = deviceBLL.SearchAllInfo().ToList();
                foreach (var item in info_List)
                {


                    KeepPlanModel md = Tool.Mapper<KeepPlanModel, tb_KeepPlan>(item);

                    // If no level or device matches, the name is left unset rather than causing an
                    // error.
                    tb_KeepLevel Srchkeep = keepList.FirstOrDefault(p=>p.ID==item.KeepLevelID);
                    if (Srchkeep!=null)
                    {

                        md.KeepLevelName = Srchkeep.KeepLevel;
                    }
                    tb_Device Srchdevice = deviceList.FirstOrDefault(p=>p.DeviceID==item.DeviceID);
                   if(Srchdevice!=null)
                    {
                        md.DeviceName = Srchdevice.DeviceName;
                    }
                    mdList.Add(md);
                }


                strJsonData = JSONTools.ScriptSerialize(new JsonDataModel<KeepPlanModel>() { total = Total.ToString(), rows = mdList });
                return strJsonData;

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// Any failure returns null, the same result as a not-found ID, so callers cannot tell the
        /// two cases apart.
        /// </summary>
        public tb_KeepPlan SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

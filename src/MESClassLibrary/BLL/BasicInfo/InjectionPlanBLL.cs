/*
 * Business logic for injection plan records. It wraps a generic BasicBLL for adding, updating,
 * deleting and looking up plans, and an InjectionPlanDAL for paged, time-ranged and station-based
 * queries and for marking plans finished. Most methods catch exceptions, log them through
 * LogErrBLL with the current method, and return false or null instead of throwing. The two paged
 * searches filter and sort plans, then map each one into an InjectionPlanModel. Each model gets
 * the product part number and name and the station number, and the page is serialized as JSON with
 * total and rows. GetEndTime and GetStartTime derive scheduling times from cycle times and
 * existing plans.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class InjectionPlanBLL
    {
        WELVENEXEntities bd = new WELVENEXEntities();
        /// <summary>
        /// Shared by the add, update, delete and lookup methods. GetEndTime declares its own local
        /// bll for a different table, which hides this field inside that method.
        /// </summary>
        private BasicBLL<tb_InjectionPlan> bll;
        private InjectionPlanDAL dal;

        public InjectionPlanBLL()
        {
            bll = new BasicBLL<tb_InjectionPlan>();
            dal = new InjectionPlanDAL();
        }

        public bool AddInfo(tb_InjectionPlan md)
        {
            try
            {
                return bll.AddInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateInfo(tb_InjectionPlan md)
        {
            try
            {
                // Column names handed to bll.UpdateInfo together with md. UpdateInfo2 passes only
                // PartNo, PlanCount and ProductName, so pick the method whose column set matches
                // the edit being saved.
                string[] upColName =
                {
                    "StationID",
                    "PartNo",
                    "PlanCount",
                    "FinishCount",
                    "IsFinish",
                    "ProductName",
                    "BeginTime",
                    "EndTime"
                };
                return bll.UpdateInfo(md, upColName);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        public bool DeleteInfo(tb_InjectionPlan md)
        {
            try
            {
                return bll.DelInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        public String SearchInfoAll(string page, string pagesize,string stationID, string stockNo)
        {
            try
            {
                // Default answer when no plan matches, so a successful call always returns valid
                // JSON. Only an exception yields null.
                string result = "{\"total\":0,\"rows\":[]}";
                int total = 0;
                // Keeps every plan whose IsFinish is not 1. For example, IsFinish null or 0 is
                // kept and 1 is dropped, so only unfinished plans are listed.
                List<tb_InjectionPlan> list = bll.SearchAllInfo().Where(p => !(p.IsFinish == 1 && (p.IsFinish != null))).ToList();
                if (!string.IsNullOrEmpty(stationID))
                {
                    list = list.Where(p => p.StationID.Equals(stationID)).ToList();
                }
                if (!String.IsNullOrEmpty(stockNo))
                {
                    // Substring match, so a stockNo of "12" also selects a plan with stock number
                    // "A123".
                    list = list.Where(p => p.StockNo.Contains(stockNo)).ToList();
                }
                //绑定
                list = list.OrderBy(c => c.BeginTime).ToList();
                List<InjectionPlanModel> listM = new List<InjectionPlanModel>();
                if (list.Count > 0)
                {
                    // Counted before paging, so the caller receives the full number of matches,
                    // not just the size of the returned page.
                    total = list.Count;
                    // Pages are 1-based: page "3" with pagesize "10" gives start 20 and returns
                    // rows 21 to 30. Non-numeric text makes Convert.ToInt32 throw, which ends in
                    // the catch and a null result.
                    int start = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list = list.Skip(start).Take(Convert.ToInt32(pagesize)).ToList();
                    // Product and station tables are each loaded once per call, before the loop,
                    // rather than once per plan row.
                    BasicBLL<tb_Product> productBll=new BasicBLL<tb_Product>();
                    var productList = productBll.SearchAllInfo();
                    BasicBLL<tb_Station> stationBll = new BasicBLL<tb_Station>();
                    var stationList = stationBll.SearchAllInfo();
                    foreach (var item in list)
                    {
                        InjectionPlanModel mdModel = Tool.Mapper<InjectionPlanModel, tb_InjectionPlan>(item);
                        // When a product with the same StockNo exists, its PartNo and ProductName
                        // replace those on the mapped model. Otherwise whatever Mapper copied from
                        // the plan stays.
                        tb_Product tempProduct = productList.FirstOrDefault(p => p.StockNo == item.StockNo);
                        if (tempProduct != null)
                        {
                            mdModel.PartNo = tempProduct.PartNo;
                            mdModel.ProductName = tempProduct.ProductName;
                        }
                        // Station number is looked up by StationID. If no station matches,
                        // StationNo is left as Mapper produced it.
                        tb_Station tempStation = stationList.FirstOrDefault(p => p.StationID == item.StationID);
                        if (tempStation != null)
                        {
                            mdModel.StationNo = tempStation.StationNo;
                        }
                        listM.Add(mdModel);
                    }
                    result = JSONTools.ScriptSerialize(new JsonDataModel<InjectionPlanModel>() { total = total.ToString(), rows = listM });
                }
                return result;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 所有已下达未完成计划分页查询SearchByTime()
        /// </summary>
        /// <param name="page" >起始页</param>
        /// <param name="pagesize" >每一页面行数</param>
        /// <param name="stationID" >工位Id</param>
        /// <param name="stockNo" >产品编号</param>
        /// <returns></returns>
        public String SearchInfoAll2(string page, string pagesize, string stationID, string stockNo, string StartTime, string EndTime)
        {
            try
            {
                string result = "{\"total\":0,\"rows\":[]}";
                int total = 0;
                // Total comes from a separate DAL count using the same filters. The DataTable
                // below holds only the requested page, so the two must agree for the pager to be
                // correct.
                total = dal.SearchByTimeCount(stationID, stockNo, StartTime, EndTime);
                DataTable dt = dal.SearchByTime(Convert.ToInt32(page), Convert.ToInt32(pagesize), stationID, stockNo, StartTime, EndTime);
                // Converts the page's DataTable rows into plan entities so the same mapping code
                // as SearchInfoAll can be used.
                List<tb_InjectionPlan> list = Tool.ConvertTo<tb_InjectionPlan>(dt).ToList();
                // Station and stock filters are applied again, but only to the page the DAL
                // already returned, so they can shrink the rows without changing total.
                if (!string.IsNullOrEmpty(stationID))
                    {
                        list = list.Where(p => p.StationID.Equals(stationID)).ToList();
                    }
                    if (!String.IsNullOrEmpty(stockNo))
                    {
                        list = list.Where(p => p.StockNo.Contains(stockNo)).ToList();
                    }
                    //绑定
                    list = list.OrderBy(c => c.BeginTime).ToList();
                    List<InjectionPlanModel> listM = new List<InjectionPlanModel>();
                    if (list.Count > 0)
                    {
                        int start = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                        BasicBLL<tb_Product> productBll = new BasicBLL<tb_Product>();
                        var productList = productBll.SearchAllInfo();
                        BasicBLL<tb_Station> stationBll = new BasicBLL<tb_Station>();
                        var stationList = stationBll.SearchAllInfo();
                        // Same enrichment as SearchInfoAll: product part number and name by
                        // StockNo, and station number by StationID.
                        foreach (var item in list)
                        {
                            InjectionPlanModel mdModel = Tool.Mapper<InjectionPlanModel, tb_InjectionPlan>(item);
                            tb_Product tempProduct = productList.FirstOrDefault(p => p.StockNo == item.StockNo);
                            if (tempProduct != null)
                            {
                                mdModel.PartNo = tempProduct.PartNo;
                                mdModel.ProductName = tempProduct.ProductName;
                            }
                            tb_Station tempStation = stationList.FirstOrDefault(p => p.StationID == item.StationID);
                            if (tempStation != null)
                            {
                                mdModel.StationNo = tempStation.StationNo;
                            }
                            listM.Add(mdModel);
                        }
                        result = JSONTools.ScriptSerialize(new JsonDataModel<InjectionPlanModel>() { total = total.ToString(), rows = listM });
                    }
                return result;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Saves only part number, plan count and product name from md. Station, times and finish
        /// state are not in the column list.
        /// </summary>
        public bool UpdateInfo2(tb_InjectionPlan md)
        {
            try
            {
                string[] upColName =
                {
                    "PartNo",
                    "PlanCount",
                    "ProductName",
                };
                return bll.UpdateInfo(md, upColName);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        public List<tb_InjectionPlan> SearchAll()
        {
            try
            {
                // On failure this returns null without logging, unlike the other lookups.
                var list = bll.SearchAllInfo().ToList();
                return list;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public tb_InjectionPlan SearchInfoByID(string id)
        {
            try
            {
                return bll.SearchInfoByID(id);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        public string GetEndTime(tb_InjectionPlan md)
        {
            try
            {
                BasicBLL<tb_Plastic> bll = new BasicBLL<tb_Plastic>();
                var listAll = bll.SearchAllInfo();
                // Looks for plastic records for the same stock number and station that have
                // IsBackup equal to 1, and keeps only their CycleTime values.
                var list =
                    listAll.Where(
                        c => c.StockNo == md.StockNo && c.StationID == md.StationID && c.IsBackup == 1)
                        .Select(p => p.CycleTime);
                // The check is false both when no record matches and when the first match has a
                // null CycleTime. In either case the else branch returns BeginTime.
                if (list.FirstOrDefault() != null)
                {
                    // Run time in seconds is CycleTime times PlanCount. For example, 45 × 200 =
                    // 9000 s, so a BeginTime of 08:00:00 gives an end of 10:30:00. A null
                    // PlanCount converts to 0, leaving the end equal to the begin time.
                    double countTime = Convert.ToDouble(list.FirstOrDefault().Value) * (Convert.ToDouble(md.PlanCount));
                    DateTime beginTime = Convert.ToDateTime(md.BeginTime);
                    beginTime = beginTime.AddSeconds(countTime);
                    // Written as "yyyy-MM-dd HH:mm:ss". GetStartTime relies on EndTime strings
                    // sorting in time order.
                    return beginTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // Without a usable cycle time, the plan's end time equals its begin time as
                    // given.
                    return md.BeginTime;
                }
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchInfoByName(string StationID)
        {
            try
            {
                // Direct pass-through to the DAL; only exception logging is added here.
                return dal.SearchPlanByStation(StationID);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据工位查看后续计划
        /// </summary>
        /// <param name="StationID">工位Id</param>
        /// <returns></returns>
        public DataTable NextSearchInfoByName(string StationID)
        {
            try
            {
                // Returns the station's subsequent plans from the DAL, or null after logging a
                // failure.
                return dal.NextSearchPlanByStation(StationID);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public bool UpdateFinish(InjectionPlanModel md)
        {
            // A new DAL instance is created for each call and hides the field of the same name.
            InjectionPlanDAL dal=new InjectionPlanDAL();
            try
            {
                return dal.UpdateFinish(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        public string GetStartTime(string StationID)
        {
            // This method has no try/catch, so lookup failures reach the caller instead of being
            // logged.
            var itemList = bll.SearchInfoByKey("StationID", StationID);
            // EndTime is a string, so ordering is textual. It matches time order only while every
            // value uses the same zero-padded format that GetEndTime writes.
            var item = itemList.OrderByDescending(p => p.EndTime).FirstOrDefault();
            if (item != null)
            {
                return item.EndTime;
            }
            else
            {
                // An empty string signals that the station has no plans yet, so callers must
                // handle "" as well as a time.
                return "";
            }
        }
    }
}

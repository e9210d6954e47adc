/*
 * Manages assembly plan records in tb_ZPPlan. Creating a plan stamps it with a day-based OrderNo
 * and a running Item number. Updates refuse completed plans and protect counts already produced.
 * Queries filter by creation time or part number and add product names for display. Entity reads
 * and writes go through the shared BasicBLL field, while station, quantity and lookup queries
 * returning DataTables go to a new ZPPlanDAL on each call. Every public method except
 * SearchByCreateTime and SearchDB catches exceptions, logs them through LogErrBLL and returns
 * false or null instead of throwing.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Entity;
using System.Data.SqlClient;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using System.Reflection;
using System.Linq.Expressions;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ZPPlan;
namespace MESClassLibrary.BLL.BasicInfo
{
    public class ZPPlanBLL
    {
        /// <summary>
        /// Single BasicBLL instance used by this object for all entity reads and writes of
        /// tb_ZPPlan; the DataTable queries further down do not use it.
        /// </summary>
        BasicBLL<tb_ZPPlan> db = new BasicBLL<tb_ZPPlan>();

        /// <summary>
        /// 新增
        /// </summary>
        public bool AddInfo(tb_ZPPlan md)
        {
            try
            {
                // The time is read once so that CreateTime and OrderNo agree; reading it twice
                // around midnight could give a CreateTime from one day and an OrderNo from the
                // next.
                var now = DateTime.Now;

                md.ID = Guid.NewGuid().ToString();
                md.CreateTime = now;
                // OrderNo is the creation day in eight-digit yyyyMMdd form, so all plans created
                // on the same day share one OrderNo and are told apart by Item.
                md.OrderNo = now.ToString("yyyyMMdd");
                // New plans start with status 0 and zero produced and bad counts; any values the
                // caller put in these fields, in ID or in CreateTime are overwritten.
                md.IsFinish = 0;
                md.ProductCount = 0;
                md.BadCount = 0;
                // Item must be computed after OrderNo is set, because GetItem numbers plans within
                // that OrderNo.
                md.Item = GetItem(md.OrderNo);

                var ret = db.AddInfo(md);

                return ret;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 取得序号
        /// </summary>
        /// <param name="orderNo">生产时间</param>
        /// <returns></returns>
        private int GetItem(string orderNo)
        {
            // Takes the last plan returned for this OrderNo, with results keyed on CreateTime, and
            // adds one. For example, if the day's latest plan has Item 4, the new plan gets 5; the
            // first plan of a day gets 1.
            var ret = db.Search(q => q.OrderNo == orderNo, q => q.CreateTime).LastOrDefault();
            return ret == null ? 1 : ret.Item.Value + 1;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public bool UpdateInfo(tb_ZPPlan md, ref string msg)
        {
            try
            {
                // Changes are copied onto the stored row rather than saving md, so other fields in
                // md are ignored. An unknown ID makes old null, which ends in the catch with the
                // exception text in msg.
                var old = db.SearchInfoByID(md.ID);
                // A plan with IsFinish 3 cannot be edited; the message returned says the plan is
                // already complete.
                if (old.IsFinish == 3)
                {
                    msg = "该计划已经完成";
                    return false;
                }

                // Refuses an order count below the quantity already produced, treating a null
                // ProductCount as 0. For example, ProductCount 30 with a new OrderCount of 20 is
                // refused, while 30 with 30 passes.
                if ((old.ProductCount ?? 0).CompareTo(md.OrderCount) > 0)
                {
                    msg = "计划数量不能小于完成数量";
                    return false;
                }

                // PartNo and OrderDate can only change while nothing has been produced; once
                // ProductCount is above 0 they keep their stored values and only OrderCount is
                // updated.
                if ((old.ProductCount ?? 0) == 0)
                {
                    old.PartNo = md.PartNo;
                    old.OrderDate = md.OrderDate;
                }

                old.OrderCount = md.OrderCount;

                return db.UpdateInfo(old);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Unlike the other methods, this failure path also returns the full exception text
                // to the caller through msg.
                msg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool DeleteInfo(tb_ZPPlan md)
        {
            try
            {
                // Passes md straight to BasicBLL without checking IsFinish or the produced count.
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public string SearchInfoAll(int page, int pagesize, string startTime, string endTime, string partNo)
        {
            try
            {
                // Stays "[]" when nothing matches, so callers get an empty JSON array instead of
                // an object with total and rows; null means an exception was logged.
                var json = "[]";
                var total = 0; 

                var item = SearchDB(startTime, endTime, partNo);

                if (item.Any())
                {
                    var list = new List<ZPPlanModel>();
                    // total is counted before paging, so it reports all matching plans, not only
                    // those on this page.
                    total = item.Count();

                    // page is 1-based: page 3 with pagesize 20 skips 40 plans and takes the next
                    // 20.
                    int first = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    item = item.Skip(first).Take(Convert.ToInt32(pagesize));

                    var proBll = new ProductBLL();
                    // All products are loaded once and matched to each plan in memory; a plan
                    // whose PartNo has no product gets an empty ProductName.
                    var proList = proBll.SearchAll();

                    foreach (var v in item)
                    {
                        var pro = proList.Where(q => q.PartNo == v.PartNo).FirstOrDefault();
                        var md = Tool.Mapper<ZPPlanModel, tb_ZPPlan>(v);
                        md.ProductName = pro == null ? "" : pro.ProductName;

                        list.Add(md);
                    }

                    var modelJson = new JsonDataModel<ZPPlanModel>() { total = total.ToString(), rows = list };
                    json = SerializerHelper.ToSerializer(modelJson);
                }

                return json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Returns every matching plan without paging, each with its product name, and an empty
        /// list when nothing matches. It has no try/catch, so query errors reach the caller.
        /// </summary>
        public List<ZPPlanModel> SearchByCreateTime(string startTime, string endTime, string partNo)
        {
            var list = SearchDB(startTime, endTime, partNo);

            var List = new List<ZPPlanModel>();
            if (list.Any())
            {
                var proBll = new ProductBLL();
                var proList = proBll.SearchAll();
                var stationBLL = new StationBLL();
                var stationList = stationBLL.SearchAll();

                foreach (var v in list)
                {
                    var pro = proList.Where(q =>  q.PartNo == v.PartNo).FirstOrDefault(); 
                    var tmp = Tool.Mapper<ZPPlanModel, tb_ZPPlan>(v);
                    tmp.ProductName = pro == null ? "" : pro.ProductName;

                    List.Add(tmp);
                }
            }

            return List;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public IEnumerable<tb_ZPPlan> SearchDB(string startTime, string endTime, string partNo)
        {
            // Start and end times that are empty or cannot be parsed become open bounds, so blank
            // inputs search over all creation times.
            DateTime st, et;
            if (!DateTime.TryParse(startTime, out st))
                st = DateTime.MinValue;
            if (!DateTime.TryParse(endTime, out et))
                et = DateTime.MaxValue;

            IEnumerable<tb_ZPPlan> item;
            // With a part number, the time range is ignored and any plan whose PartNo contains
            // that text is returned. Without one, plans are filtered to CreateTime between st and
            // et inclusive. Both branches leave out plans with IsFinish 3.
            if (string.IsNullOrEmpty(partNo))
            {
                item = db.Search(q => q.CreateTime >= st && q.CreateTime <= et && q.IsFinish != 3, q => q.CreateTime);
            }
            else
            {
                item = db.Search(q => q.PartNo != null && q.PartNo.Contains(partNo) && q.IsFinish != 3, q => q.CreateTime);
            }

            return item;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public List<tb_ZPPlan> SearchAll()
        {
            try
            {
                var List = db.SearchAllInfo();

                return List;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询单独一笔
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_ZPPlan SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 获取当前工位正在生产的订单
        /// </summary>
        public DataTable GetProductingPlan(string station)
        {
            try
            {
                // Each DataTable query creates its own ZPPlanDAL; null signals a logged exception
                // and callers must tell it apart from an empty table.
                ZPPlanDAL da = new ZPPlanDAL();
                return da.GetProductingPlan(station);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 获取当前工位正在生产的订单
        /// </summary>
        public DataTable GetProductingPlan1(string station,string orderNo)
        {
            try
            {
                ZPPlanDAL da = new ZPPlanDAL();
                return da.GetProductingPlan1(station,orderNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public DataTable GetPlan(string station, int flag, string planTime)
        {
            try
            {
                ZPPlanDAL da = new ZPPlanDAL();
                return da.GetPlan(station, flag, planTime);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 更新数量
        /// </summary>
        public bool updateQty(ZPPlanModel md)
        {
            try
            {
                ZPPlanDAL da = new ZPPlanDAL();
                // Returns false both when ZPPlanDAL reports failure and when it throws.
                return da.updateQty(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 更新数量
        /// </summary>
        public bool updateBad(ZPPlanModel md)
        {
            try
            {
                ZPPlanDAL da = new ZPPlanDAL();
                return da.updateBad(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchPlanInfo(string planID)
        {
            try
            {
                ZPPlanDAL da = new ZPPlanDAL();
                return da.SearchPlanInfo(planID);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchOrderNo(string orderno)
        {
            try
            {
                ZPPlanDAL da = new ZPPlanDAL();
                return da.SearchOrderNo(orderno);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

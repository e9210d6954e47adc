/*
 * Manages order-plan rows and their mistake-lookup rows. It adds rows with a same-day duplicate
 * check, updates and deletes them, returns paged JSON for a grid, and issues the next order and
 * item numbers. It also builds combobox data. Reads go through the shared context ef and writes
 * through db. Every method catches its exceptions and turns them into a plain return value: false,
 * null, "" or "[]". Only some of them log the error.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.Plan247
{
    public class Plan247BLL
    {
        /// <summary>
        /// This context lives as long as the Plan247BLL instance, and every query in the class
        /// reads through it.
        /// </summary>
        WELVENEXEntities ef = new WELVENEXEntities();
        /// <summary>
        /// Inserts, updates and deletes go through this helper rather than through ef directly.
        /// </summary>
        BasicBLL<tb_Plan_247> db = new BasicBLL<tb_Plan_247>();
 /// <summary>
 /// 訂單新增
 /// </summary>
 /// <param name="md"></param>
 /// <returns></returns>
        public bool AddInfo(tb_Plan_247 md)
        {
            try
            {
               // The first eight characters are the yyyyMMdd day stamp that SearchOrderNo puts at
               // the start of each order number. A part number that already appears in any order
               // of the same day is therefore refused. If md.OrderNo is shorter than eight
               // characters, Substring throws and the catch returns false.
               List<tb_Plan_247> ListP=  ef.tb_Plan_247.Where(p => p.OrderNo != null && p.OrderNo.Contains(md.OrderNo.Substring(0,8)) && p.PartNo.Equals(md.PartNo)).ToList();
               // A duplicate returns false, which is the same result as a logged failure.
               if (ListP != null && ListP.Count>0) return false;
               return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Plan_247 md)
        {
            try
            {
                // The update passes "OrderCount" to db along with the model.
                return db.UpdateInfo(md,"OrderCount");
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool DeleteInfo(tb_Plan_247 md)
        {
            try
            {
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
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string OrderNo)
        {
            try
            {
                string str = "[]";
                int total = 0;
                // Widening the dates to 00:00:00 and 23:59:59 makes both end days inclusive. An
                // unparsable date throws, and the method then returns null.
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // The date filter runs in the database. The order-number filter below then runs in
                // memory on this loaded list.
                List<tb_Plan_247> listP = ef.tb_Plan_247.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderBy(p => p.CreateTime).ToList();
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    listP = listP.Where(p => p.OrderNo != null && p.OrderNo.Contains(OrderNo)).OrderBy(p => p.CreateTime).ToList();
                }
                // When nothing matches, the caller gets the bare "[]" instead of a total/rows
                // object.
                if (listP.Count > 0)
                {
                    // The total is taken before paging, so the grid sees the full match count and
                    // not just the page size.
                    total = listP.Count;
                    // Pages start at 1. For example, page 3 with pagesize 20 skips 40 rows and
                    // takes the next 20.
                    int skipNum = (Convert.ToInt32(page) - 1) * (Convert.ToInt32(pagesize));
                    listP = listP.Skip(skipNum).Take(Convert.ToInt32(pagesize)).ToList();
                    List<tb_Plan_247Model> mlist = new List<tb_Plan_247Model>();
                    // All mistake rows are loaded once, then matched in memory for each row on the
                    // page.
                    List<tb_Mistake_247> mis = ef.tb_Mistake_247.ToList();
                    foreach (var item in listP)
                    {
                        tb_Plan_247Model mark = Tool.Mapper<tb_Plan_247Model, tb_Plan_247>(item);
                        // A plan row's PartNo is matched against the mistake row's PartNo2, and
                        // the first match supplies the PartName shown. Rows with no match keep the
                        // PartName that the mapper copied.
                        tb_Mistake_247 m = mis.FirstOrDefault(p => p.PartNo2 == item.PartNo);
                        if (m != null) { mark.PartName = m.PartName2; }
                        mlist.Add(mark);
                    }
                    str = JSONTools.ScriptSerialize(new JsonDataModel<tb_Plan_247Model>
                    {
                        total = total.ToString(),
                        rows = mlist
                    });
                }
                return str;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 得到最大的OrderNo
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string SearchOrderNo(string StartTime)
        {
            try
            {
                string OrderNo = "";
                // Reduces the date to the yyyyMMdd stamp that prefixes that day's order numbers.
                string chuOrderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // Takes the order number that sorts highest among those containing the day stamp.
                var tb_Plan_247 = ef.tb_Plan_247.Where(p => p.OrderNo != null && p.OrderNo.Contains(chuOrderNo)).OrderByDescending(p => p.OrderNo).FirstOrDefault();
                if (tb_Plan_247 != null)
                {
                    // The whole order number is parsed as a number and incremented, so a stamp
                    // ending in 0007 yields the same stamp ending in 0008. A non-numeric order
                    // number throws, and the method returns "".
                    OrderNo = (Convert.ToInt64(tb_Plan_247.OrderNo) + 1).ToString();
                }
                else
                {
                    // The first order of a day gets the four-digit suffix 0001.
                    OrderNo = chuOrderNo+"0001";
                }
                return OrderNo;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
        /// <summary>
        ///  錯裝故障代碼聲明
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string str = "[]";
                // Returns every mistake row unfiltered. On error it returns "" without logging.
                List<tb_Mistake_247> ml = ef.tb_Mistake_247.ToList();
                str = JSONTools.ScriptSerialize(ml);
                return str;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        ///  歸類信息根據錯裝品號
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetMistake(string id)
        {
            try
            {
                string str = "[]";
                // Looks the mistake row up by ID and serializes the first match.
                tb_Mistake_247 ml = ef.tb_Mistake_247.Where(p=>p.ID.Equals(id)).FirstOrDefault();
                str = JSONTools.ScriptSerialize(ml);
                return str;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// 查询Combobox訂單號
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string QueryForComboboxOrderNo(string StartTime)
        {
            try
            {
                string str = "[]";
                List<SelectModel> mlist = new List<SelectModel>();
                string chuOrderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // Grouping by OrderNo and keeping each key yields each distinct order number of
                // that day exactly once.
                var tb_Plan_247 = ef.tb_Plan_247.Where(p => p.OrderNo != null && p.OrderNo.Contains(chuOrderNo)).GroupBy(p => p.OrderNo).Select(p => p.Key).ToList();
                foreach (var item in tb_Plan_247)
                {
                    SelectModel mark = new SelectModel();
                    // The order number serves as both the displayed text and the submitted value.
                    mark.textField = item;
                    mark.valueField = item;
                    mlist.Add(mark);
                }
                str = JSONTools.ScriptSerialize(mlist);
                return str;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
/// <summary>
/// 查詢訂單內項目
/// </summary>
/// <param name="OrderNo"></param>
/// <returns></returns>
        public string QueryForItem(string OrderNo)
        {
            try
            {
                // Finds the highest item number already used in the order.
                var tb_Plan_247 = ef.tb_Plan_247.Where(p => p.OrderNo.Equals(OrderNo)).OrderByDescending(p => p.Item).FirstOrDefault();
                // With items 1 to 3 present, this returns "4". An order with no rows leaves the
                // lookup null, so the property access throws and the catch returns "".
                return (tb_Plan_247.Item + 1).ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// 查詢訂單內唯一值
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public bool QueryByOrderNo(string OrderNo,string PartNo)
        {
            try
            {
                // This matches with Contains, as AddInfo does, so a shorter OrderNo such as a day
                // stamp checks every order that contains it. It returns true if any of them holds
                // the part.
                var tb_Plan_247 = ef.tb_Plan_247.Where(p => p.OrderNo != null && p.OrderNo.Contains(OrderNo) && p.PartNo.Equals(PartNo));
                if (tb_Plan_247.Count() > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
         /// <summary>
        /// 查詢訂單內唯一值
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public bool QueryByOrderNoAndItem(string OrderNo,int Item)
        {
            try
            {
                // This checks for an exact order number plus item number, and returns true when
                // that item number is already taken. An error also returns false, which is the
                // same as "not taken".
                var tb_Plan_247 = ef.tb_Plan_247.Where(p => p.OrderNo.Equals(OrderNo) && p.Item==Item);
                if (tb_Plan_247.Count() > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}

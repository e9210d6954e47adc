/*
 * Serves the tb_Plan_243 production plans. It numbers new plan orders and their items, returns
 * plan rows as paged JSON or Excel-style rows with part names filled in, and guards inserts and
 * deletes. Reads go through the shared WELVENEXEntities context ef, while writes go through the
 * generic BasicBLL helper db. Part names come from tb_Mistake_243, whose PartNo2 is matched to a
 * plan's PartNo. Most methods catch every exception and return "", null or false, and several of
 * them do not log it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
using System.Data;
using System.Reflection;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Plan243;

namespace MESClassLibrary.BLL.Plan243
{
   public class Plan243BLL
    {
        /// <summary>
        /// One context serves every query made by this instance.
        /// </summary>
        WELVENEXEntities ef = new WELVENEXEntities();
        BasicBLL<tb_Plan_243> db = new BasicBLL<tb_Plan_243>();

        /// <summary>
        /// 查询出计划单号的最大值
        /// </summary>
        public string SearchOrderNo(string StartTime)
        {
            try
            {
                string sf = "";
                // The order prefix is the start date written as yyyyMMdd. Any input
                // Convert.ToDateTime cannot parse ends in the catch and returns "".
                string OrderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // Contains matches the prefix anywhere in OrderNo. The descending sort is a string
                // sort, so the first row is the lexically largest match.
                tb_Plan_243 df = ef.tb_Plan_243.Where(p => p.OrderNo.Contains(OrderNo)).OrderByDescending(p => p.OrderNo).FirstOrDefault();
                if (df != null)
                {
                    // The next number is the largest existing one plus one. For example, a stored
                    // number ending 0041 gives the same prefix ending 0042. A non-numeric OrderNo
                    // throws here and the method returns "".
                    long d = Convert.ToInt64(df.OrderNo) + 1;
                    sf = d.ToString();
                }
                else
                {
                    // This is the first order of that day: the prefix followed by a four-digit
                    // sequence of 0001.
                    sf = OrderNo + "0001";
                }
                return sf;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return "";
            }
        }


        public string GetComboboxData()
        {
            try
            {
                // The initial "[]" is always replaced by the serializer result.
                string d = "[]";
                List<tb_Mistake_243> d2 = ef.tb_Mistake_243.ToList();
                d = JSONTools.ScriptSerialize(d2);
                return d;
            }
            catch (Exception e)
            {
                // A failure is not logged and comes back as "", not "[]".
                return "";
            }
        }

        /// <summary>
        /// 根据编号查询出该错误类型的信息
        /// </summary>
        public string GetMistake(string id) {
            try {
                string d = "[]";
                // Takes the first tb_Mistake_243 row whose ID equals id. If none exists, d2 is
                // null and that null is what gets serialized.
                tb_Mistake_243 d2 = ef.tb_Mistake_243.Where(p => p.ID.Equals(id)).FirstOrDefault();
                d = JSONTools.ScriptSerialize(d2);
                return d;
            }
            catch (Exception e) {
                return null;
            }
        }

       /// <summary>
       /// combobox的是形式展示计划单号
       /// </summary>
        public string QueryForComboboxOrderNo(string StartTime) {
            try
            {
                string sf = "[]";
                List<SelectModel> df = new List<SelectModel>();
                string OrderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // The GroupBy key gives each order number once, matched by Contains on the date
                // prefix.
                var dg = ef.tb_Plan_243.Where(p => p.OrderNo.Contains(OrderNo)).GroupBy(p => p.OrderNo).Select(p => p.Key).ToList();
                foreach (var dr in dg) {
                    SelectModel dt = new SelectModel();
                    // The same order number serves as both the displayed text and the value.
                    dt.textField = dr;
                    dt.valueField = dr;
                    df.Add(dt);
                }
                sf= JSONTools.ScriptSerialize(df);
                return sf;
            }
            catch (Exception e) {
                return "";
            }
        }


        public string QueryForItem(string OrderNo) {
            try
            {
                // Picks the row with the highest Item for this exact order number.
                var qwe=ef.tb_Plan_243.Where(p => p.OrderNo.Equals(OrderNo)).OrderByDescending(p=>p.Item).FirstOrDefault();
                // When the order has no rows, qwe is null and this line throws. The caller then
                // receives "".
                int? zxc = qwe.Item;
                // Produces the next item number, for example highest Item 3 gives "4". If Item is
                // null, dfg is an empty int? and its ToString yields "".
                var dfg = zxc == null ? new int?() : zxc.GetValueOrDefault() + 1;
                return dfg.ToString();
            }
            catch (Exception e)
            {
                return "";
            }
        }



        /// <summary>
        /// 查询出数据
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string OrderNo)
        {
            try
            {
                string sf = "[]";
                int df = 0;
                // The times are appended so the range covers both dates in full, from the start of
                // StartTime to the last second of EndTime.
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // Only the date filter runs in the database. The optional OrderNo filter below
                // works on the list already loaded.
                List<tb_Plan_243> dg = ef.tb_Plan_243.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderBy(p => p.CreateTime).ToList();
                if (!String.IsNullOrEmpty(OrderNo))
                {
                    dg = dg.Where(p => p.OrderNo.Contains(OrderNo)).OrderBy(p => p.CreateTime).ToList();
                }
                if (dg.Count > 0)
                {
                    // The total counts every matching row before paging, so the grid can show the
                    // full count.
                    df = dg.Count;
                    // The row offset of the requested page: page 3 with pagesize 20 skips 40 rows
                    // and takes the next 20. A page of 0 gives a negative offset, which Skip
                    // treats as no skip.
                    int dr = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    dg = dg.Skip(dr).Take(Convert.ToInt32(pagesize)).ToList();
                    List<tb_Plan_243Model> dt = new List<tb_Plan_243Model>();
                    // The part-name table is loaded once and reused for every row of the page.
                    var rr = ef.tb_Mistake_243.ToList();
                    foreach (var item in dg)
                    {
                        tb_Plan_243Model qwe = Tool.Mapper<tb_Plan_243Model, tb_Plan_243>(item);
                        var qwewe = rr.Where(p => p.PartNo2 == item.PartNo).FirstOrDefault();
                        if (qwewe != null)
                        {
                            // Only rows whose PartNo matches a PartNo2 get a PartName. The others
                            // keep whatever the mapper copied.
                            qwe.PartName = qwewe.PartName2;
                        }
                        dt.Add(qwe);
                    }
                    JsonDataModel<tb_Plan_243Model> model = new JsonDataModel<tb_Plan_243Model>();
                    model.total = df.ToString();
                    model.rows = dt;
                    sf = JSONTools.ScriptSerialize(model);
                }
                // With no matching rows the result is the bare "[]", not a model with a total of
                // 0.
                return sf;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public bool AddInfo(tb_Plan_243 md)
        {
            try
            {
                // Any existing row with the same OrderNo blocks the insert. This method therefore
                // only creates the first row of a new order.
                List<tb_Plan_243> dr= ef.tb_Plan_243.Where(p => p.OrderNo == md.OrderNo).ToList();
                if (dr!=null && dr.Count>0)
                {
                    return false;
                }
                else
                {
                    return db.AddInfo(md);
                }
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }



        /// <summary>
        /// 添加数据
        /// </summary>
        public bool UpdateAddInfo(tb_Plan_243 md)
        {
            try
            {
                // The duplicate check here uses both OrderNo and PartNo, so further parts can be
                // added under an existing order, but the same part cannot be added twice.
                List<tb_Plan_243> dr = ef.tb_Plan_243.Where(p => p.OrderNo == md.OrderNo && p.PartNo==md.PartNo).ToList();
                if (dr != null && dr.Count > 0)
                {
                    return false;
                }
                else
                {
                    return db.AddInfo(md);
                }
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool UpdateInfo(tb_Plan_243 md)
        {
            try
            {
                // Only the name OrderCount is handed to the generic update. How that list limits
                // the update is decided inside BasicBLL.UpdateInfo.
                return db.UpdateInfo(md, new string[] { "OrderCount" });
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 查询出数据
        /// </summary>
        public List<List<string>> SearchForExcel(string StartTime, string EndTime, string OrderNo)
        {
            try
            {
                List<List<string>> d = new List<List<string>>();
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // The first row holds twelve column titles. Each data row below fills the columns
                // in the same order.
                var i=new List<string>();
                i.Add("生产计划单号");
                i.Add("序号");
                i.Add("零件号");
                i.Add("零件名称");
                i.Add("数量");
                i.Add("领用数量");
                i.Add("完成数量");
                i.Add("返修数量");
                i.Add("成品报废");
                i.Add("半成品报废");
                i.Add("备注");
                i.Add("创建时间");
                d.Add(i);
                // The date range and the OrderNo filter work the same way as in SearchInfoAll, but
                // without paging.
                List<tb_Plan_243> dg = ef.tb_Plan_243.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderBy(p => p.CreateTime).ToList();
                if (!String.IsNullOrEmpty(OrderNo))
                {
                    dg = dg.Where(p => p.OrderNo.Contains(OrderNo)).OrderBy(p => p.CreateTime).ToList();
                }
                if (dg.Count > 0)
                {
                    List<tb_Plan_243Model> dt = new List<tb_Plan_243Model>();
                    var rr = ef.tb_Mistake_243.ToList();
                    foreach (var item in dg)
                    {
                        tb_Plan_243Model qwe = Tool.Mapper<tb_Plan_243Model, tb_Plan_243>(item);
                        var qwewe = rr.Where(p => p.PartNo2 == item.PartNo).FirstOrDefault();
                        if (qwewe != null)
                        {
                            qwe.PartName = qwewe.PartName2;
                        }
                        dt.Add(qwe);
                    }
                    for (int i1 = 0; i1 < dt.Count; i1++)
                    {
                        var ss = new List<string>();
                        ss.Add(dt[i1].OrderNo);
                        // Null numeric and time values become empty cells. OrderNo, PartNo and Des
                        // are added as they are.
                        ss.Add(dt[i1].Item == null ? "" : dt[i1].Item.ToString());
                        ss.Add(dt[i1].PartNo);
                        ss.Add(dt[i1].PartName==null?"":dt[i1].PartName.ToString());
                        ss.Add(dt[i1].OrderCount == null ? "" : dt[i1].OrderCount.ToString());
                        ss.Add(dt[i1].LyCount == null ? "" : dt[i1].LyCount.ToString());
                        ss.Add(dt[i1].CompleteCount == null ? "" : dt[i1].CompleteCount.ToString());
                        ss.Add(dt[i1].RepairCount == null ? "" : dt[i1].RepairCount.ToString());
                        ss.Add(dt[i1].ScrapCount1 == null ? "" : dt[i1].ScrapCount1.ToString());
                        ss.Add(dt[i1].ScrapCount2 == null ? "" : dt[i1].ScrapCount2.ToString());
                        ss.Add(dt[i1].Des);
                        // CreateTime is formatted by ToString with the current culture's default
                        // format.
                        ss.Add(dt[i1].CreateTime == null ? "" : dt[i1].CreateTime.ToString());
                        d.Add(ss);
                    }
                }
                // When nothing matches, the list still holds the header row.
                return d;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

       
       

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool DeleteInfo(tb_Plan_243 md)
        {
            try
            {
                // The stored row is checked, not md. Once any quantity has been reported complete
                // for that ID, the delete is refused.
                if (ef.tb_Plan_243.Where(p => p.ID == md.ID && p.CompleteCount>0).Count() > 0)
                {
                    return false;
                }
                else
                {
                    return db.DelInfo(md);
                }
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }


       /// <summary>
       /// 根据计划单号查询是否存在
       /// </summary>
        public bool QueryByOrderNo(string OrderNo, string PartNo) {
            try
            {
                // OrderNo is matched with Contains, so a partial order number can find rows, while
                // PartNo must match exactly. Exceptions are not logged and answer false.
                IQueryable<tb_Plan_243> sf = ef.tb_Plan_243.Where(p => p.OrderNo.Contains(OrderNo) && p.PartNo.Equals(PartNo));
                if (sf.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }

       public bool QueryByOrderNoAndItem(string OrderNo, int Item) {
           try
           {
               // Both OrderNo and Item must match exactly. Failures answer false without logging.
               IQueryable<tb_Plan_243> sf = ef.tb_Plan_243.Where(p => p.OrderNo.Equals(OrderNo) && p.Item==Item);
               if (sf.Count() > 0)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception e)
           {
               return false;
           }
        }

       /// <summary>
       /// 显示计划单的详情展示
       /// </summary>
       public System.Data.DataTable SearhByOrderNo(string OrderNo)
       {
           // A new DAL instance is created on every call. Its constructor runs outside the try
           // block.
           Plan243DAL da = new Plan243DAL();
           try
           {
               return da.SearhByOrderNo(OrderNo);
           }
           catch (Exception e)
           {
               LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
               return null;
           }
       }


       /// <summary>
       /// 计划单查询详情的区域
       /// </summary>
       public System.Data.DataTable DetailOrderNo(string OrderNo)
       {
           // A new DAL instance is created on every call. Its constructor runs outside the try
           // block, so an exception there reaches the caller.
           Plan243DAL da = new Plan243DAL();
           try
           {
               return da.DetailOrderNo(OrderNo);
           }
           catch (Exception e)
           {
               LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
               return null;
           }
       }

    }
}

/*
 * Business logic for punch production plan rows in tb_Plan_Punch: date-filtered listings as paged
 * JSON or Excel rows, guarded insert, update and delete, and generation of the next order number.
 * Reads go through the shared EF context, writes go through the generic BasicBLL helper, and
 * UpdateInfo reads the current row with a raw SqlHelper query before writing. Most methods catch
 * every exception and return a sentinel (null, false or ""), some logging through LogErrBLL and
 * some silently, so callers must check the return value. Order numbers have the form prefix +
 * yyyyMMdd + a four-digit sequence, and the generators increment the sequence of the latest
 * matching row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    /// <summary>
    /// 冲压生产计划单业务逻辑类
    /// </summary>
    public class PlanPunchBLL
    {
        /// <summary>
        /// One context serves every read in this class for as long as the instance lives.
        /// </summary>
        private WELVENEXEntities ef = new WELVENEXEntities();//MESDB数据库实体类
        /// <summary>
        /// Performs the actual insert, update and delete of plan rows.
        /// </summary>
        private BasicBLL<tb_Plan_Punch> db = new BasicBLL<tb_Plan_Punch>();//基础数据业务类

        /// <summary>
        /// 查询所有信息
        /// </summary>
        /// <param name="page">第几页</param>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="OrderNo">计划单号</param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string OrderNo)
        {
            try
            {
                string jsonStr = "[]";
                int totalcout = 0;
                // The time suffixes widen date-only strings to whole days, so passing the same day
                // as start and end covers 00:00:00 through 23:59:59 of that day; an unparsable
                // date throws and the method returns null.
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // Only the date range is filtered in the database; ToList materializes the rows,
                // so the order number filter and paging below run in memory.
                List<tb_Plan_Punch> ls = ef.tb_Plan_Punch.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderBy(p => p.CreateTime).ToList();
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    // OrderNo is a substring match, so a partial number such as a date fragment
                    // matches every order containing it.
                    ls = ls.Where(p => p.OrderNo.Contains(OrderNo)).OrderBy(p => p.CreateTime).ToList();
                }
                // With no matches the result stays the literal "[]" rather than a {total, rows}
                // object, so callers receive two different JSON shapes.
                if (ls.Count > 0)
                {
                    totalcout = ls.Count;
                    // page is 1-based: page "3" with pagesize "10" gives start 20 and returns rows
                    // 21 to 30, while total still counts every filtered row before paging.
                    int start = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    ls = ls.Skip<tb_Plan_Punch>(start).Take<tb_Plan_Punch>(Convert.ToInt32(pagesize)).ToList();
                    List<tb_Plan_PunchModel> list = new List<tb_Plan_PunchModel>();
                    // The whole product table is loaded once and names are looked up in memory; a
                    // plan row whose PartNo has no product keeps PartName unset.
                    List<tb_Product> productlist = ef.tb_Product.ToList();
                    foreach (tb_Plan_Punch item in ls)
                    {
                        tb_Plan_PunchModel tb_Plan_PunchModel = Tool.Mapper<tb_Plan_PunchModel, tb_Plan_Punch>(item);
                        tb_Product dr = productlist.FirstOrDefault(p => p.PartNo == item.PartNo);
                        if (dr != null)
                        {
                            tb_Plan_PunchModel.PartName = dr.ProductName;
                        }
                        list.Add(tb_Plan_PunchModel);
                    }
                    JsonDataModel<tb_Plan_PunchModel> jsondata = new JsonDataModel<tb_Plan_PunchModel>();
                    jsondata.total = totalcout.ToString();
                    jsondata.rows = list;
                    jsonStr = JSONTools.ScriptSerialize(jsondata);
                }
                return jsonStr;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }

        }

        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="md">冲压生产计划单</param>
        /// <returns></returns>
        public bool AddInfo(tb_Plan_Punch md)
        {
            try
            {
                // A duplicate means the same OrderNo, Item and PartNo together; the method returns
                // false for it, the same value an exception produces.
                List<tb_Plan_Punch> ls = ef.tb_Plan_Punch.Where(p => p.OrderNo == md.OrderNo && p.Item == md.Item && p.PartNo == md.PartNo).ToList();
                if (ls.Count > 0)
                {
                    return false;
                }
                else
                {
                    return db.AddInfo(md);
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }
        /// <summary>
        /// 添加（导入用）
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateAddInfo(tb_Plan_Punch md)
        {
            try
            {
                // The import path uses a stricter key that ignores Item, so a second line for the
                // same part in the same order is rejected even with a different Item.
                List<tb_Plan_Punch> ls = ef.tb_Plan_Punch.Where(p => p.OrderNo == md.OrderNo && p.PartNo == md.PartNo).ToList();
                if (ls != null && ls.Count > 0)
                {
                    return false;
                }
                else
                {
                    return db.AddInfo(md);
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="md">冲压生产计划单</param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Plan_Punch md)
        {
            try
            {
                // The field list passed to db.UpdateInfo names only OrderCount.
                string[] str = { "OrderCount" };
                string str1 = "select * from tb_Plan_Punch where OrderNo=@OrderNo and PartNo=@PartNo";
                // Null keys are sent as empty strings rather than DBNull.
                System.Data.SqlClient.SqlParameter[] param =
                {
                    new System.Data.SqlClient.SqlParameter("@OrderNo", md.OrderNo ?? ""),
                    new System.Data.SqlClient.SqlParameter("@PartNo", md.PartNo ?? "")
                };
                using (System.Data.SqlClient.SqlDataReader rs = DAL.SqlHelper.ExecuteReader(DAL.SqlHelper.GetConnSting(), System.Data.CommandType.Text, str1, param))
                {
                    // Only the first matching row is checked, and when no row matches the update
                    // is refused.
                    if (rs.Read())
                    {
                        int? count = md.OrderCount;
                        int lycount = rs["CompleteCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["CompleteCount"]);
                        // OrderCount may not drop below the completed quantity: with CompleteCount
                        // 30, a new OrderCount of 25 returns false and 30 is written. A null
                        // OrderCount skips this check, and a NULL CompleteCount counts as 0.
                        if (count < lycount && count != null)
                        {
                            return false;
                        }
                        else
                        {
                            return db.UpdateInfo(md, str);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        //查询计划单号
        public string SearchOrderNo(string StartTime, string Banci)
        {
            try
            {
                string str = "";
                // Only the date part of StartTime is used, formatted as yyyyMMdd.
                string orderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // The search prefix is the first character of Banci plus the date, so an empty
                // Banci makes Substring throw and the method returns "". Sorting OrderNo
                // descending as text finds the highest sequence because every match shares the
                // prefix and has a fixed four-digit tail.
                tb_Plan_Punch dr =
                    ef.tb_Plan_Punch.Where(p => p.OrderNo.Contains(Banci.Substring(0, 1) + orderNo)).OrderByDescending(p => p.OrderNo).FirstOrDefault();
                if (dr != null)
                {
                    // The last four characters are the sequence: a latest number ending in 0041
                    // yields the same prefix ending in 0042. PadLeft only pads, so 9999 becomes
                    // 10000 and the number grows by one character.
                    string str1 = dr.OrderNo.Substring(0, dr.OrderNo.Length - 4);
                    int i = Convert.ToInt32(dr.OrderNo.Substring(dr.OrderNo.Length - 4, 4)) + 1;
                    str = str1 + i.ToString().PadLeft(4, '0');
                }
                else
                {
                    // When no order exists yet, the prefix is "A" if Banci contains an A anywhere
                    // and "B" otherwise, which can differ from the first-character prefix used in
                    // the search above.
                    if (Banci.Contains("A"))
                    {
                        str = "A" + orderNo + "0001";
                    }
                    else
                    {
                        str = "B" + orderNo + "0001";
                    }
                }
                return str;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }

        }

        //查询零件号
        public string GetComboboxData()
        {
            try
            {
                string str = "[]";
                // Only products of these two type IDs are offered, and the full entities are
                // serialized; errors return "" without logging.
                List<tb_Product> list =
                   ef.tb_Product.Where(p => p.ProductTypeID == "3a8545ee-5979-4780-a5ca-6c5e75685ae2" || p.ProductTypeID == "69ec20f1-dab5-4caf-b81e-1c65b38b9e34").ToList();
                str = JSONTools.ScriptSerialize(list);
                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }

        //查询发错数量
        public string GetMistake(string id)
        {
            try
            {
                string jsonStr = "[]";
                // This returns the first product whose PartNo equals id as JSON; exceptions return
                // null without logging.
                tb_Product dr = ef.tb_Product.Where(p => p.PartNo.Equals(id)).FirstOrDefault();
                jsonStr = JSONTools.ScriptSerialize(dr);
                return jsonStr;
            }
            catch (Exception)
            {
                return null;
            }

        }

        //查询计划单号（combobox）
        public string QueryForComboboxOrderNo(string StartTime)
        {
            try
            {
                string str = "[]";
                List<SelectModel> sl = new List<SelectModel>();
                string orderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // Grouping by OrderNo yields each order number containing the date once, and each
                // number serves as both text and value of its option.
                List<string> list =
                    ef.tb_Plan_Punch.Where(p => p.OrderNo.Contains(orderNo)).GroupBy(p => p.OrderNo).Select(p => p.Key).ToList();
                foreach (string dr in list)
                {
                    SelectModel sm = new SelectModel();
                    sm.textField = dr;
                    sm.valueField = dr;
                    sl.Add(sm);
                }
                str = JSONTools.ScriptSerialize(sl);
                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }

        //查询序号
        public string QueryForItem(string OrderNo)
        {
            try
            {
                // This finds the highest Item for the exact OrderNo and returns it plus one, e.g.
                // max Item 5 gives "6". A null Item formats as "", and an order with no rows makes
                // dr null, which throws and also returns "".
                tb_Plan_Punch dr = ef.tb_Plan_Punch.Where(p => p.OrderNo.Equals(OrderNo)).OrderByDescending(p => p.Item).FirstOrDefault();
                int? i = dr.Item;
                return (i == null ? null : (int?)(i + 1)).ToString();
            }
            catch (Exception)
            {
                return "";
            }

        }

        //删除
        public bool DeleteInfo(tb_Plan_Punch md)
        {
            try
            {
                // Deletion is refused once the row has any completed quantity; a NULL
                // CompleteCount does not block it.
                int j = ef.tb_Plan_Punch.Where(p => p.ID == md.ID && p.CompleteCount > 0).Count();
                if (j > 0)
                {
                    return false;
                }
                else
                {
                    return db.DelInfo(md);
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        //导出到Excel
        public List<List<string>> SearchForExcel(string StartTime, string EndTime, string OrderNo)
        {
            try
            {
                List<List<string>> list = new List<List<string>>();
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // The header row comes first, and each data row follows the same column order.
                List<string> title = new List<string> { "生产计划单号", "序号", "零件号", "零件名称", "数量",
                "领用数量","完成数量","不良数量","备注","创建时间"};
                list.Add(title);
                // Filtering matches SearchInfoAll but without paging; with no matches the result
                // holds only the header row.
                List<tb_Plan_Punch> ls = ef.tb_Plan_Punch.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderBy(p => p.CreateTime).ToList();
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    ls = ls.Where(p => p.OrderNo.Contains(OrderNo)).OrderBy(p => p.CreateTime).ToList();
                }
                if (ls.Count > 0)
                {
                    List<tb_Plan_PunchModel> pu = new List<tb_Plan_PunchModel>();
                    List<tb_Product> productlist = ef.tb_Product.ToList();
                    foreach (tb_Plan_Punch item in ls)
                    {
                        tb_Plan_PunchModel tb_Plan_PunchModel = Tool.Mapper<tb_Plan_PunchModel, tb_Plan_Punch>(item);
                        tb_Product dr = productlist.FirstOrDefault(p => p.PartNo == item.PartNo);
                        if (dr != null)
                        {
                            tb_Plan_PunchModel.PartName = dr.ProductName;
                        }
                        pu.Add(tb_Plan_PunchModel);
                    }
                    int i = 0;
                    for (; i < pu.Count; i++)
                    {
                        List<string> info = new List<string>();
                        info.Add(pu[i].OrderNo);
                        // Null numeric and date fields become empty cells, while Des is added as
                        // it is.
                        info.Add((pu[i].Item == null ? "" : pu[i].Item.ToString()));
                        info.Add(pu[i].PartNo);
                        info.Add(pu[i].PartName == null ? "" : pu[i].PartName.ToString());
                        info.Add((pu[i].OrderCount == null ? "" : pu[i].OrderCount.ToString()));
                        info.Add((pu[i].LyCount == null ? "" : pu[i].LyCount.ToString()));
                        info.Add((pu[i].CompleteCount == null ? "" : pu[i].CompleteCount.ToString()));
                        info.Add((pu[i].BadCount == null ? "" : pu[i].BadCount.ToString()));
                        info.Add(pu[i].Des);
                        info.Add(pu[i].CreateTime == null ? "" : pu[i].CreateTime.ToString());
                        list.Add(info);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }


        }

        //根据计划单号和零件号查询是否存在（冲压领料用）
        public bool QueryByOrderNo(string OrderNo, string PartNo)
        {
            try
            {
                // OrderNo is matched as a substring but PartNo must match exactly.
                var ls = ef.tb_Plan_Punch.Where(p => p.OrderNo.Contains(OrderNo) && p.PartNo.Equals(PartNo));
                if (ls.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        //根据计划单号和序号查询是否存在（点焊领取半成品用）
        public bool QueryByOrderNoAndItem(string OrderNo, int Item)
        {
            try
            {
                // Both the order number and the item must match exactly.
                var ls = ef.tb_Plan_Punch.Where(p => p.OrderNo.Equals(OrderNo) && p.Item == Item);
                if (ls.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike SearchOrderNo, banci is used verbatim as the prefix and the latest row is chosen
        /// by CreateTime rather than by OrderNo.
        /// </summary>
        public string GetOrderNo(string banci, string date)
        {
            try
            {
                string order = banci + date;
                tb_Plan_Punch dr = ef.tb_Plan_Punch.Where(p => p.OrderNo.Contains(order)).OrderByDescending(p => p.CreateTime).FirstOrDefault();
                if (dr != null)
                {
                    // The last four characters of the newest row's number are incremented and
                    // padded, e.g. a tail of 0007 yields order + "0008".
                    return order + ((Convert.ToInt32(dr.OrderNo.Substring(dr.OrderNo.Length - 4, 4)))+ 1).ToString().PadLeft(4, '0');
                }
                else
                {
                    return order + "0001";
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // On any error the fallback is sequence 0001, whatever numbers already exist.
                return banci + date + "0001";
            }
            
        }

    }
}

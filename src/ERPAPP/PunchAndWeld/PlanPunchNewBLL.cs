/*
 * Reads and maintains punch production plan rows in tb_Plan_Punch_214 through one Entity Framework
 * context held per instance and a generic BasicBLL helper for writes. The two search methods
 * filter by a whole-day creation-date range and an optional order-number substring. They fill each
 * row with a product name and station number and description looked up from tb_Product and
 * tb_Station, then return a paged JSON grid or a string table for export. Add, update and delete
 * check for duplicates or recorded completions before handing the record to BasicBLL. Helper
 * methods derive the next item number and the next order number, which is a shift letter, a
 * yyyyMMdd date and a four-digit sequence.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    /// <summary>
    /// 生产用料计划BLL
    /// </summary>
    public class PlanPunchNewBLL
    {
        /// <summary>
        /// ef对象
        /// </summary>
        WELVENEXEntities ef = new WELVENEXEntities();
        /// <summary>
        /// 数据BLL
        /// </summary>
        BasicBLL<tb_Plan_Punch_214> db = new BasicBLL<tb_Plan_Punch_214>(); 
        /// <summary>
        /// 初始化加载
        /// </summary>
        /// <returns>json</returns>
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string OrderNo)
        {
            try
            {
                string jsonStr = "[]";
                int totalCount = 0;
                // Appending 00:00:00 and 23:59:59 makes the range cover whole days, so equal start
                // and end dates still match every row created on that day.
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // The date filter runs in the database; the optional order-number filter at the
                // next step runs in memory on the list already loaded.
                var queryData = ef.tb_Plan_Punch_214.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderBy(p => p.CreateTime).ToList();
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    queryData = queryData.Where(p => p.OrderNo.Contains(OrderNo)).OrderBy(p => p.CreateTime).ToList();
                }
                // With no matching rows the method returns the bare "[]" rather than an object
                // with total and rows.
                if (queryData.Count > 0)
                {
                    // The total is taken before paging so the grid can show the full match count
                    // while receiving one page.
                    totalCount = queryData.Count;
                    // Worked example: page 3 with pagesize 20 gives startpage 40, so rows 41 to 60
                    // are returned; a negative skip from page 0 is treated by Skip as zero.
                    int startpage = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    queryData = queryData.Skip(startpage).Take(Convert.ToInt32(pagesize)).ToList();
                    List<tb_Plan_PunchNewModel> enums = new List<tb_Plan_PunchNewModel>();
                    // Both lookup tables are loaded once and searched in memory for every row,
                    // instead of one query per row.
                    var queryPd = ef.tb_Product.ToList();
                    var queryStation = ef.tb_Station.ToList();
                    foreach (var item in queryData)
                    {
                        tb_Plan_PunchNewModel md = Tool.Mapper<tb_Plan_PunchNewModel, tb_Plan_Punch_214>(item);
                        // If several products share a PartNo the first is used; with no match
                        // PartName keeps whatever the mapper copied.
                        var pd = queryPd.FirstOrDefault(p => p.PartNo == item.PartNo);
                        if (pd != null)
                        {
                            md.PartName = pd.ProductName;
                        }
                        var station = queryStation.FirstOrDefault(p => p.StationID == item.StationId);
                        if (station != null)
                        {
                            md.StationNo = station.StationNo;
                            md.StationDes = station.Des;
                        }
                        enums.Add(md);
                    }
                    JsonDataModel<tb_Plan_PunchNewModel> jd = new JsonDataModel<tb_Plan_PunchNewModel>();
                    jd.total = totalCount.ToString();
                    jd.rows = enums;
                    jsonStr = JSONTools.ScriptSerialize(jd);
                }
                return jsonStr;
            }
            catch (Exception ex)
            {
                // Failures are logged and yield null, which callers can tell apart from the "[]"
                // of an empty result.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(tb_Plan_Punch_214 md)
        {
            try
            {
                // A duplicate here means the same OrderNo, Item and PartNo; a duplicate and an
                // exception both return false.
                var queryData = ef.tb_Plan_Punch_214.Where(p => p.OrderNo == md.OrderNo && p.Item == md.Item && p.PartNo == md.PartNo).ToList();
                if (queryData.Count > 0)
                {
                    return false;
                }
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public bool UpdateInfo(tb_Plan_Punch_214 md)
        {
            // This one-entry field list goes to BasicBLL.UpdateInfo together with the record.
            string[] keysFilt = new string[1];
            keysFilt[0] = "OrderCount";
            // The stored row is found by OrderNo and PartNo only, and only the first row the
            // reader returns is checked.
            string sql = "select * from tb_Plan_Punch_214 where OrderNo=@OrderNo and PartNo=@PartNo";
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@OrderNo", (object)md.OrderNo ?? ""),
                new SqlParameter("@PartNo", (object)md.PartNo ?? "")
            };
            // No try/catch surrounds this method, so connection or update exceptions reach the
            // caller instead of being logged.
            using (var rd = DAL.SqlHelper.ExecuteReader(DAL.SqlHelper.GetConnSting(), System.Data.CommandType.Text, sql, param))
            {
                if (rd.Read())
                {
                    int? orderCount = md.OrderCount;
                    // A missing CompleteCount counts as 0, so any planned quantity passes the
                    // check for such a row.
                    int completeCount = rd["CompleteCount"] == DBNull.Value ? 0 : Convert.ToInt32(rd["CompleteCount"]);
                    // The planned quantity may not drop below what is already completed:
                    // OrderCount 5 against CompleteCount 8 returns false, while a null OrderCount
                    // skips the check.
                    if (orderCount < completeCount && orderCount != null)
                    {
                        return false;
                    }
                    return db.UpdateInfo(md, keysFilt);
                }
                else
                {
                    // No stored row with this OrderNo and PartNo means nothing is updated.
                    return false;
                }
            }
            
        }

        /// <summary>
        /// 按日期查询计划单号
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string QueryForComboboxOrderNo(string StartTime)
        {
            try
            {
                string jsonStr = "[]";
                List<SelectModel> ls = new List<SelectModel>();
                // Order numbers embed the date as yyyyMMdd, so this substring matches orders of
                // every shift on that day.
                string orderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // Grouping by OrderNo yields each order number once, and each one serves as both
                // text and value of a combobox entry.
                List<string> queryData = ef.tb_Plan_Punch_214.Where(p => p.OrderNo.Contains(orderNo)).GroupBy(p => p.OrderNo).Select(p => p.Key).ToList();
                foreach (var dr in queryData)
                {
                    SelectModel cb = new SelectModel();
                    cb.textField = dr;
                    cb.valueField = dr;
                    ls.Add(cb);
                }
                jsonStr = JSONTools.ScriptSerialize(ls);
                return jsonStr;
            }
            catch (Exception ex)
            {
                // Failures here return an empty string and are not logged.
                return "";
            }
        }
        /// <summary>
        /// 查询项次
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public string QueryForItem(string OrderNo)
        {
            try
            {
                // The next item number is the highest existing Item plus one, so a maximum of 3
                // gives "4"; an order with no rows makes query null, and the resulting exception
                // returns "".
                var query = ef.tb_Plan_Punch_214.Where(p=>p.OrderNo.Equals(OrderNo)).OrderByDescending(p=>p.Item).FirstOrDefault();
                return (query.Item + 1).ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public bool UpdateAddInfo(tb_Plan_Punch_214 md)
        {
            try
            {
                // Unlike AddInfo, the duplicate check ignores Item, so a second row with the same
                // OrderNo and PartNo is refused whatever its item number.
                var queryData = ef.tb_Plan_Punch_214.Where(p => p.OrderNo == md.OrderNo && p.PartNo == md.PartNo).ToList();
                if (queryData.Count > 0)
                {
                    return false;
                }
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查询计划单号
        /// </summary>
        /// <returns></returns>
        public string SearchOrderNo(string StartTime,string Banci)
        {
            try
            {
                string jsonStr = "";
                string orderNo = Convert.ToDateTime(StartTime).ToString("yyyyMMdd");
                // The prefix is the first character of Banci plus the date; descending order picks
                // the highest existing number with that prefix.
                var query = ef.tb_Plan_Punch_214.Where(p => p.OrderNo.Contains(Banci.Substring(0, 1)+orderNo)).OrderByDescending(p=>p.OrderNo).FirstOrDefault();
                if (query != null)
                {
                    // The last four characters are the sequence: a number ending in 0007 becomes
                    // the same prefix followed by 0008. Past 9999 the result has five digits,
                    // because PadLeft only pads and never trims.
                    string temp = query.OrderNo.Substring(0, query.OrderNo.Length - 4);
                    int n = Convert.ToInt32(query.OrderNo.Substring(query.OrderNo.Length - 4, 4)) + 1;
                    jsonStr = temp + n.ToString().PadLeft(4, '0');
                }
                else
                {
                    // The first number of the day is sequence 0001. The letter is A if Banci
                    // contains "A" anywhere and B otherwise, while the search above used only
                    // Banci's first character.
                    if (Banci.Contains("A"))
                    {
                        jsonStr = "A" + orderNo + "0001";
                    }
                    else
                    {
                        jsonStr = "B" + orderNo + "0001";
                    }
                }
                return jsonStr;
            }
            catch (Exception ex)
            {
                // An empty Banci makes Substring throw, which lands here and returns "".
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
        /// <summary>
        /// 该方法用于删除操作
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Plan_Punch_214 md)
        {
            try
            {
                // The guard reads the stored row by ID, so a stored CompleteCount above zero
                // blocks the delete whatever md carries.
                if (ef.tb_Plan_Punch_214.Where(p => p.ID == md.ID && p.CompleteCount>0).Count() > 0)
                {
                    return false;
                }
                bool bl = db.DelInfo(md);
                return bl;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 判断订单是否存在
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool IsExist(string orderNo,int item)
        {
            // False is returned both when no row matches and when the query fails; the failure is
            // only logged.
            bool bl = false;
            try
            {
                int count = ef.tb_Plan_Punch_214.Where(p => p.OrderNo == orderNo && p.Item == item).Count();
                if (count > 0)
                {
                    bl = true;
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
            }
            return bl;
        }
        /// <summary>
        /// 查询并导出
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public List<List<string>> SearchForExcel(string StartTime, string EndTime, string OrderNo)
        {
            try
            {
                List<List<string>> enums = new List<List<string>>();
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // The header row comes first, and its twelve titles follow the order in which each
                // data row is filled below.
                List<string> titles = new List<string>();
                titles.Add("生产计划单号");
                titles.Add("序号");
                titles.Add("工位号");
                titles.Add("工位名称");
                titles.Add("零件号");
                titles.Add("零件名称");
                titles.Add("数量");
                titles.Add("领用数量");
                titles.Add("完成数量");
                titles.Add("不良数量");
                titles.Add("备注");
                titles.Add("创建时间");
                enums.Add(titles);
                // Same filtering as SearchInfoAll but without paging, so every matching row is
                // exported.
                var queryData = ef.tb_Plan_Punch_214.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderBy(p => p.CreateTime).ToList();
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    queryData = queryData.Where(p => p.OrderNo.Contains(OrderNo)).OrderBy(p => p.CreateTime).ToList();
                }
                if (queryData.Count > 0)
                {
                    List<tb_Plan_PunchNewModel> menums = new List<tb_Plan_PunchNewModel>();
                    var queryPd = ef.tb_Product.ToList();
                    var queryStation = ef.tb_Station.ToList();
                    foreach (var item in queryData)
                    {
                        tb_Plan_PunchNewModel md = Tool.Mapper<tb_Plan_PunchNewModel, tb_Plan_Punch_214>(item);
                        var pd = queryPd.FirstOrDefault(p => p.PartNo == item.PartNo);
                        if (pd != null)
                        {
                            md.PartName = pd.ProductName;
                        }
                        var station = queryStation.FirstOrDefault(p => p.StationID == item.StationId);
                        if (station != null)
                        {
                            md.StationNo = station.StationNo;
                            md.StationDes = station.Des;
                        }
                        menums.Add(md);
                    }
                    for (int i = 0; i < menums.Count; i++)
                    {
                        // Nullable numbers and optional names become empty strings, while OrderNo,
                        // StationNo, PartNo and Des are added as they are.
                        List<string> temp = new List<string>();
                        temp.Add(menums[i].OrderNo);
                        temp.Add(menums[i].Item == null ? "" : menums[i].Item.ToString());
                        temp.Add(menums[i].StationNo);
                        temp.Add(menums[i].StationDes == null ? "" : menums[i].StationDes);
                        temp.Add(menums[i].PartNo);
                        temp.Add(menums[i].PartName == null ? "" : menums[i].PartName);
                        temp.Add(menums[i].OrderCount == null ? "" : menums[i].OrderCount.ToString());
                        temp.Add(menums[i].LyCount == null ? "" : menums[i].LyCount.ToString());
                        temp.Add(menums[i].CompleteCount == null ? "" : menums[i].CompleteCount.ToString());
                        temp.Add(menums[i].BadCount == null ? "" : menums[i].BadCount.ToString());
                        temp.Add(menums[i].Des);
                        temp.Add(menums[i].CreateTime == null ? "" : menums[i].CreateTime.ToString());
                        enums.Add(temp);
                    }
                }
                // With no matches the result holds only the header row; an exception gives null
                // instead.
                return enums;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Reads, adds and updates injection downtime records, and turns them into the JSON strings and
 * string tables that the pages and Excel exports use. Paged listing and the dropdown data go
 * through the entity context, single-record writes go through the DAL or the generic BasicBLL, and
 * every statistics or report method gets a DataTable from downDAL. The daily statistics put each
 * record into a day shift (08:00–20:00) or a night shift (20:00–08:00 next day), and the monthly
 * statistics put it into a calendar month. Each value is the average of column 7 divided by 60, or
 * a count of records. Most methods catch exceptions, log them through LogErrBLL and return false,
 * null or an empty string. SearchChangeRecord has no catch and lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Text;
using System.Data.Odbc;
using MESClassLibrary.DAL.Injection;
using System.Data;
using System.Web.Script.Serialization;
using System.Threading;
using System.Globalization;
using System.Reflection;
using MESClassLibrary.DAL;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    /// 说明：停机记录业务逻辑
    /// 时间：2016-2-26    
    /// </summary>
    public class InjectionDownRecordBLL
    {
        /// <summary>
        /// Entity context created once per instance. SearchInfoAll, the two dropdown methods and
        /// the final SaveChanges in UpdateData all use it, so changes tracked here last as long as
        /// this object.
        /// </summary>
        WELVENEXEntities db;
        /// <summary>
        /// Generic helper for tb_Injection_DownRecord. The entity overload of UpdateInfo and the
        /// row inserts in UpdateData use it.
        /// </summary>
        BasicBLL<tb_Injection_DownRecord> basicBLL;
        /// <summary>
        /// Shared DAL used by all the statistics and report queries. AddInfo and
        /// UpdateInfo(InjectionDownRecordModel) create their own DAL instance instead.
        /// </summary>
        InjectionDownRecordDAL downDAL;

        /// <summary>
        /// 构造函数
        /// </summary>
        public InjectionDownRecordBLL() {
            // Each new BLL gets its own context and helpers, so two BLL instances do not share
            // tracked entities.
            db = new WELVENEXEntities();
            basicBLL = new BasicBLL<tb_Injection_DownRecord>();
            downDAL = new InjectionDownRecordDAL();
        }

        /// <summary>
        /// 新增信息
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(InjectionDownRecordModel md)
        {
            // A new DAL is built for this one call. The DAL's own result passes straight through,
            // and an exception is logged and becomes false, so the caller gets false in both
            // failure cases.
            InjectionDownRecordDAL MODALL = new InjectionDownRecordDAL();
            try
            {
                return MODALL.AddInfo(md);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateInfo(InjectionDownRecordModel md)
        {
            // Same pattern as AddInfo: the model goes to the DAL, and any exception is logged and
            // turned into false.
            InjectionDownRecordDAL MODALL = new InjectionDownRecordDAL();
            try
            {
                return MODALL.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询生产停机记录
        /// </summary>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string StationID)
        {
            // Returned unchanged when no record matches, so an empty search gives total 0 and no
            // rows instead of null.
            string json = "{\"total\":0,\"rows\":[]}";
            try
            {
                // An unparseable StartTime or EndTime throws here, and the catch below returns
                // null.
                DateTime stime = Convert.ToDateTime(StartTime);
                DateTime etime = Convert.ToDateTime(EndTime);
                int total = 0;
                // A record is kept only when it lies wholly inside the range. One that starts
                // before stime or ends after etime is left out even if it overlaps. ToList runs
                // the query, so the later filters work in memory.
                List<tb_Injection_DownRecord> list = db.tb_Injection_DownRecord
                     .Where(p => p.StartTime >= stime && p.EndTime <= etime).ToList<tb_Injection_DownRecord>();
                if (!string.IsNullOrEmpty(StationID))
                {
                    // The station filter runs in memory with ordinal string Equals. A record whose
                    // StationID is null throws here, and the method then returns null.
                    list = list.Where(p => p.StationID.Equals(StationID)).ToList<tb_Injection_DownRecord>();
                }
                List<Injection_DownRecordModel> resultList = new List<Injection_DownRecordModel>();
                if (list.Count > 0)
                {
                    // The station, reason and type tables are each loaded in full once per call,
                    // and only when matching records exist. Each record then looks up its own
                    // entries in these lists.
                    BasicBLL<tb_Station> stationBLL = new BasicBLL<tb_Station>();
                    List<tb_Station> stationList = stationBLL.SearchAllInfo();
                    BasicBLL<tb_Inhection_DownReason> reasonBLL = new BasicBLL<tb_Inhection_DownReason>();
                    List<tb_Inhection_DownReason> reasonList = reasonBLL.SearchAllInfo();
                    BasicBLL<tb_Injection_DownType> typeBLL = new BasicBLL<tb_Injection_DownType>();
                    List<tb_Injection_DownType> typeList = typeBLL.SearchAllInfo();
                    foreach (var item in list)
                    {
                        // Tool.Mapper copies the entity into the display model. The name fields
                        // are set only when a lookup finds a match and otherwise keep whatever the
                        // mapper left.
                        Injection_DownRecordModel md = Tool.Mapper<Injection_DownRecordModel, tb_Injection_DownRecord>(item);
                        var station = stationList.FirstOrDefault(p => p.StationID == item.StationID);
                        if (station != null)
                        {
                            md.StationNo = station.StationNo;
                        }
                        var reasonModel = reasonList.FirstOrDefault(p => p.ID == item.DownReason);
                        if (reasonModel != null)
                        {
                            md.DownReasonName = reasonModel.Reason;
                        }
                        var typeModel = typeList.FirstOrDefault(p => p.ID == item.DownType);
                        if (typeModel != null)
                        {
                            md.DownTypeName = typeModel.DownTypeName;
                        }
                        resultList.Add(md);
                    }
                    // total counts every matching record before paging, so the grid can show the
                    // full count while rows holds one page.
                    total = resultList.Count;
                    // Zero-based offset of the requested page. For example, page "3" with pagesize
                    // "20" gives (3-1)*20 = 40, so records 41–60 are returned. Non-numeric page
                    // values throw and the method returns null.
                    int num = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    resultList = resultList.Skip(num).Take(Convert.ToInt32(pagesize)).ToList<Injection_DownRecordModel>();
                    // The page is serialized as an object with total as a string and rows as the
                    // mapped models.
                    json = JSONTools.ScriptSerialize(new JsonDataModel<Injection_DownRecordModel>()
                    {
                        total = total.ToString(),
                        rows = resultList
                    });
                }
                return json;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Null here is different from the empty-result JSON above, so callers can tell a
                // failure from no data.
                return null;
            }
        }

        /// <summary>
        /// 修改生产停机记录
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Injection_DownRecord md)
        {
            try
            {
                // Property names handed to basicBLL.UpdateInfo together with the entity. Remark2
                // is not among them.
                string[] pArray = 
                {
                    "ID","StationID","StartTime","Des","EndTime","DownType","DownReason","Remark1",
                };
                return basicBLL.UpdateInfo(md, pArray);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 获取生产停机类型
        /// </summary>
        /// <returns></returns>
        public string GetComboboxDataByDownType()
        {
            try
            {
                string json = "{}";
                // Every downtime type row is serialized as a JSON array for a combobox. The "{}"
                // initial value is overwritten whenever the query succeeds.
                var list = db.tb_Injection_DownType.ToList();
                json = JSONTools.ScriptSerialize<List<tb_Injection_DownType>>(list);
                return json;
            }
            catch (Exception)
            {
                // Failure here is not logged and returns an empty string, unlike the other
                // methods.
                return "";
            }
        }

        /// <summary>
        /// 获取生产停机原因
        /// </summary>
        /// <returns></returns>
        public string GetComboboxDataByDownReason()
        {
            try
            {
                string json = "{}";
                // Same approach as the type list: every reason row is serialized as a JSON array.
                var list = db.tb_Inhection_DownReason.ToList();
                json = JSONTools.ScriptSerialize<List<tb_Inhection_DownReason>>(list);
                return json;
            }
            catch (Exception)
            {
                // As with the type list, an error gives an empty string and nothing is logged.
                return "";
            }
        }

        /// <summary>
        /// 更改生产停机记录
        /// </summary>
        /// <param name="list"></param>
        /// <param name="DownRecordID"></param>
        /// <returns></returns>
        public bool UpdateData(List<DownRecordVO> list, string DownRecordID)
        {
            try
            {
                // Each item becomes a new record with its own GUID. For example, a list of two
                // items inserts two rows, all through basicBLL.AddInfo, before the record named by
                // DownRecordID is touched.
                foreach (var item in list)
                {
                    tb_Injection_DownRecord md = new tb_Injection_DownRecord();
                    md.ID = Guid.NewGuid().ToString();
                    md.StationID = item.StationID;
                    // Each item's time strings are parsed here. A bad value throws, which stops
                    // the loop, so items already inserted stay inserted and the method returns
                    // false.
                    md.StartTime = Convert.ToDateTime(item.StartTime);
                    md.EndTime = Convert.ToDateTime(item.EndTime);
                    md.DownType = item.DownType;
                    md.DownReason = item.DownReason;
                    md.Des = "";
                    md.Remark1 = item.Remark1;
                    // New records are marked with Remark2 "1", while the record they come from is
                    // marked "2" below. Queries that read Remark2 can tell the two kinds apart
                    // this way.
                    md.Remark2 = "1";
                    basicBLL.AddInfo(md);
                }
                // The source record is loaded through this class's context and saved with its
                // SaveChanges. If no record has that ID, the property set throws and the catch
                // returns false after the inserts have already run.
                var recordmodel = db.tb_Injection_DownRecord.FirstOrDefault(p => p.ID == DownRecordID);
                recordmodel.Remark2 = "2";
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询日统计生产停机
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string SearchDay(string StartTime)
        {
            try
            {
                // The day and month of StartTime pick the month to report. The time of day is
                // ignored.
                DateTime stime = Convert.ToDateTime(StartTime);
                // Number of days in StartTime's month from the current UI culture's calendar. This
                // sets both the query range and how many chart points are produced.
                int daysum = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(stime.Year, stime.Month);
                StringBuilder json = new StringBuilder(100);
                // The query runs from day 1 of the month up to day 1 of the next month, built as
                // the last day plus one day. For a 30-day month it covers the 1st to the 1st of
                // the following month.
                DataTable table = downDAL.SearchByTime(Convert.ToDateTime(stime.Year + "-" + stime.Month+ "-" + "1").ToString("yyyy-MM-dd"), Convert.ToDateTime(stime.Year + "-" + stime.Month+ "-" + daysum.ToString() + " 0:00:00").AddDays(1).ToString("yyyy-MM-dd"));
                // With no table or no rows, the builder stays empty and the method returns an
                // empty string instead of a chart with zeros.
                if (table != null&&table.Rows.Count>0)
                {
                    List<string> daylist = new List<string>();
                    List<double> daytime = new List<double>();
                    List<double> nighttime = new List<double>();
                    // One point per day of the month. Day labels are the numbers 1 through daysum
                    // as strings.
                    for (int i = 0; i < daysum; i++)
                    {
                        daylist.Add((i + 1).ToString());
                        DateTime dtime = Convert.ToDateTime(stime.Year + "-" + stime.Month + "-" + (i + 1));
                        // Day shift for this day: rows whose column 5 is at or after 08:00 and
                        // whose column 6 is at or before 20:00 on the same date. A row starting at
                        // 19:00 and ending at 21:00 fails this test and the night test too, so it
                        // is not counted for any shift.
                        var time = table.AsEnumerable().Where(myRow => myRow.Field<DateTime>(5) >= Convert.ToDateTime(dtime.ToString("yyyy-MM-dd") + " " + "8:00:00") && myRow.Field<DateTime>(6) <= Convert.ToDateTime(dtime.ToString("yyyy-MM-dd") + " " + "20:00:00"));
                        if (time.Count() > 0)
                        {
                            // Column 7 is summed as integers. A null or non-numeric value there
                            // throws, and the method returns null.
                            int timesum =time.Sum(c=>Convert.ToInt32(c.ItemArray[7]));
                            // Average of column 7 over the shift's rows, divided by 60 and rounded
                            // to two decimals. For example, rows with 90 and 30 give (120 / 2) /
                            // 60 = 1.00.
                            daytime.Add(Math.Round((double)timesum / time.Count() / 60,2));
                        }
                        else
                        {
                            daytime.Add(0);
                        }
                        // Night shift for this day: from 20:00 on this date until 08:00 on the
                        // next date. A row starting at 05:00 and ending at 07:00 therefore counts
                        // toward the previous day's night.
                        var timeNight = table.AsEnumerable().Where(myRowNight => myRowNight.Field<DateTime>(5) >= Convert.ToDateTime(dtime.ToString("yyyy-MM-dd") + " " + "20:00:00") && myRowNight.Field<DateTime>(6) <= Convert.ToDateTime(dtime.AddDays(1).ToString("yyyy-MM-dd") + " " + "8:00:00"));
                        if (timeNight.Count() > 0)
                        {
                            int timeNightSum = timeNight.Sum(c => Convert.ToInt32(c.ItemArray[7]));
                            nighttime.Add(Math.Round((double)timeNightSum / timeNight.Count() / 60, 2));
                        }
                        else
                        {
                            nighttime.Add(0);
                        }
                    }
                    // Output is an array of three objects, labels, darray and narray. Their arrays
                    // run in parallel, one entry per day, and every value is written as a quoted
                    // string.
                    json.Append("[");
                    json.Append("{");
                    json.Append("\"labels\":");
                    json.Append("[");
                    foreach (var item in daylist)
                    {
                        json.Append("\"" + item + "\",");
                    }
                    json.Append("]");
                    json.Append("}");
                    json.Append(",");
                    json.Append("{");
                    json.Append("\"darray\":");
                    json.Append("[");
                    foreach (var item in daytime)
                    {
                        // Doubles are written with the current culture's ToString, so the decimal
                        // separator follows the thread culture.
                        json.Append("\"" + item + "\",");
                    }
                    json.Append("]");
                    json.Append("}");
                    json.Append(",");
                    json.Append("{");
                    json.Append("\"narray\":");
                    json.Append("[");
                    foreach (var item in nighttime)
                    {
                        json.Append("\"" + item + "\",");
                    }
                    json.Append("]");
                    json.Append("}");
                    json.Append("]");
                }
                return json.ToString();
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询日统计生产停机用于导出excel
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public List<List<String>> SearchDayForExcel(string StartTime)
        {
            try
            {
                // Stays empty when the month has no data, so the export receives an empty list
                // rather than null.
                List<List<string>> sumList = new List<List<string>>();
                DateTime stime = Convert.ToDateTime(StartTime);
                // Same month-length logic and query range as SearchDay, so both give identical
                // numbers for the same StartTime.
                int daysum = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(stime.Year, stime.Month);
                StringBuilder json = new StringBuilder(100);
                DataTable table = downDAL.SearchByTime(Convert.ToDateTime(stime.Year + "-" + stime.Month + "-" + "1").ToString("yyyy-MM-dd"), Convert.ToDateTime(stime.Year + "-" + stime.Month + "-" + daysum.ToString() + " 0:00:00").AddDays(1).ToString("yyyy-MM-dd"));
                if (table != null && table.Rows.Count > 0)
                {
                    List<string> daylist = new List<string>();
                    List<double> daytime = new List<double>();
                    List<double> nighttime = new List<double>();
                    for (int i = 0; i < daysum; i++)
                    {
                        daylist.Add((i + 1).ToString());
                        DateTime dtime = Convert.ToDateTime(stime.Year + "-" + stime.Month + "-" + (i + 1));
                        // Same day-shift window as SearchDay: 08:00 to 20:00 on the same date,
                        // both ends inclusive.
                        var time = table.AsEnumerable().Where(myRow => myRow.Field<DateTime>(5) >= Convert.ToDateTime(dtime.ToString("yyyy-MM-dd") + " " + "8:00:00") && myRow.Field<DateTime>(6) <= Convert.ToDateTime(dtime.ToString("yyyy-MM-dd") + " " + "20:00:00"));
                        if (time.Count() > 0)
                        {
                            int timesum = time.Sum(c => Convert.ToInt32(c.ItemArray[7]));
                            daytime.Add(Math.Round((double)timesum / time.Count() / 60, 2));
                        }
                        else
                        {
                            daytime.Add(0);
                        }
                        // Same night-shift window as SearchDay, ending at 08:00 on the following
                        // date.
                        var timeNight = table.AsEnumerable().Where(myRowNight => myRowNight.Field<DateTime>(5) >= Convert.ToDateTime(dtime.ToString("yyyy-MM-dd") + " " + "20:00:00") && myRowNight.Field<DateTime>(6) <= Convert.ToDateTime(dtime.AddDays(1).ToString("yyyy-MM-dd") + " " + "8:00:00"));
                        if (timeNight.Count() > 0)
                        {
                            int timeNightSum = timeNight.Sum(c => Convert.ToInt32(c.ItemArray[7]));
                            nighttime.Add(Math.Round((double)timeNightSum / timeNight.Count() / 60, 2));
                        }
                        else
                        {
                            nighttime.Add(0);
                        }
                    }
                    // Three rows for the sheet. The first cell of each row is its label (date, day
                    // shift, night shift), followed by one cell per day.
                    List<string> qr1 = new List<string>();
                    qr1.Add("日期");
                    qr1.AddRange(daylist);
                    sumList.Add(qr1);
                    List<string> qr2 = new List<string>();
                    qr2.Add("白班");
                    foreach (var item in daytime)
                    {
                        double ee = (double)item;
                        qr2.Add(ee.ToString());
                    }
                    sumList.Add(qr2);
                    List<string> qr3 = new List<string>();
                    qr3.Add("晚班");
                    foreach (var item in nighttime)
                    {
                        double ee = (double)item;
                        qr3.Add(ee.ToString());
                    }
                    sumList.Add(qr3);
                }
                // Null is returned only on an exception. No data gives an empty list.
                return sumList;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询月统计生产停机
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string SearchMonth(string StartTime)
        {
            try
            {
                DateTime stime = Convert.ToDateTime(StartTime);
                StringBuilder json = new StringBuilder(100);
                // The whole year of StartTime, from the start of 1 January to the last second of
                // 31 December, is fetched once and split into months in memory.
                DataTable table = downDAL.SearchByTime(stime.Year + "-1-1", stime.Year + "-12-31 23:59:59");
                if (table != null && table.Rows.Count > 0)
                {
                    DateTime time = Convert.ToDateTime(stime.Year + "-1-1");
                    List<string> monthlist = new List<string>();
                    List<double> monthtime = new List<double>();
                    // Always twelve months, labelled "1月" to "12月", so months without data still
                    // appear as 0.
                    for (int i = 0; i < 12; i++)
                    {
                        monthlist.Add((i + 1) + "月");
                        int days = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(time.Year, i + 1);
                        // Rows count toward a month when column 5 is on or after the 1st and
                        // column 6 is before the 1st of the next month. A record that starts in
                        // one month and ends in the next belongs to neither.
                        var time2 = table.AsEnumerable().Where(myRow => myRow.Field<DateTime>(5) >= Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + "1") && myRow.Field<DateTime>(6) < Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + days).AddDays(1));
                        if (time2.Count() > 0)
                        {
                            int timesum = time2.Sum(c => Convert.ToInt32(c.ItemArray[7]));
                            // Same averaging as the daily statistics: sum of column 7 divided by
                            // the row count and by 60. For example, three rows totalling 540 give
                            // 540 / 3 / 60 = 3.00.
                            monthtime.Add(Math.Round((double)timesum / time2.Count() / 60, 2));
                        }
                        else
                        {
                            monthtime.Add(0);
                        }
                    }
                    // Output is an array of two objects, labels and marray, with twelve parallel
                    // entries each.
                    json.Append("[");
                    json.Append("{");
                    json.Append("\"labels\":");
                    json.Append("[");
                    foreach (var item in monthlist)
                    {
                        json.Append("\"" + item + "\",");
                    }
                    json.Append("]");
                    json.Append("}");
                    json.Append(",");
                    json.Append("{");
                    json.Append("\"marray\":");
                    json.Append("[");
                    foreach (var item in monthtime)
                    {
                        json.Append("\"" + item + "\",");
                    }
                    json.Append("]");
                    json.Append("}");
                    json.Append("]");
                }
                return json.ToString();
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询月统计生产停机用于导出excel
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public List<List<String>> SearchMonthForExcel(string StartTime)
        {
            try
            {
                List<List<string>> sumList = new List<List<string>>();
                DateTime stime = Convert.ToDateTime(StartTime);
                StringBuilder json = new StringBuilder(100);
                // Same year-wide query and monthly split as SearchMonth, so the exported values
                // match the chart.
                DataTable table = downDAL.SearchByTime(stime.Year + "-1-1", stime.Year + "-12-31 23:59:59");
                if (table != null && table.Rows.Count > 0)
                {
                    DateTime time = Convert.ToDateTime(stime.Year + "-1-1");
                    List<string> monthlist = new List<string>();
                    List<double> monthtime = new List<double>();
                    for (int i = 0; i < 12; i++)
                    {
                        monthlist.Add((i + 1) + "月");
                        int days = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(time.Year, i + 1);
                        var time2 = table.AsEnumerable().Where(myRow => myRow.Field<DateTime>(5) >= Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + "1") && myRow.Field<DateTime>(6) < Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + days).AddDays(1));
                        if (time2.Count() > 0)
                        {
                            int timesum = time2.Sum(c => Convert.ToInt32(c.ItemArray[7]));
                            monthtime.Add(Math.Round((double)timesum / time2.Count() / 60, 2));
                        }
                        else
                        {
                            monthtime.Add(0);
                        }
                    }
                    // Two sheet rows: month labels headed "月份", and monthly averages headed
                    // "停机时长".
                    List<string> qr1 = new List<string>();
                    qr1.Add("月份");
                    qr1.AddRange(monthlist);
                    sumList.Add(qr1);
                    List<string> qr2 = new List<string>();
                    qr2.Add("停机时长");
                    foreach (var item in monthtime)
                    {
                        double ee = (double)item;
                        qr2.Add(ee.ToString());
                    }
                    sumList.Add(qr2);
                }
                return sumList;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询月统计生产停机次数
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string SearchMonthTimes(string StartTime)
        {
            try
            {
                DateTime stime = Convert.ToDateTime(StartTime);
                StringBuilder json = new StringBuilder(100);
                // Same year query as SearchMonth, but each month gets a record count instead of an
                // average.
                DataTable table = downDAL.SearchByTime(stime.Year + "-1-1", stime.Year + "-12-31 23:59:59");
                if (table != null && table.Rows.Count > 0)
                {
                    DateTime time = Convert.ToDateTime(stime.Year + "-1-1");
                    List<string> monthlist = new List<string>();
                    List<double> monthtime = new List<double>();
                    for (int i = 0; i < 12; i++)
                    {
                        monthlist.Add((i + 1) + "月");
                        int days = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(time.Year, i + 1);
                        // Uses the month test from SearchMonth, so records that cross a month
                        // boundary are also left out of the counts here.
                        var time2 = table.AsEnumerable().Where(myRow => myRow.Field<DateTime>(5) >= Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + "1") && myRow.Field<DateTime>(6) < Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + days).AddDays(1));
                        // The count is stored as a double because the same list type is reused.
                        // For example, 4 records is written as "4".
                        monthtime.Add(time2.Count());
                    }
                    json.Append("[");
                    json.Append("{");
                    json.Append("\"labels\":");
                    json.Append("[");
                    foreach (var item in monthlist)
                    {
                        json.Append("\"" + item + "\",");
                    }
                    json.Append("]");
                    json.Append("}");
                    json.Append(",");
                    json.Append("{");
                    json.Append("\"marray\":");
                    json.Append("[");
                    foreach (var item in monthtime)
                    {
                        json.Append("\"" + item + "\",");
                    }
                    json.Append("]");
                    json.Append("}");
                    json.Append("]");
                }
                return json.ToString();
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询月统计生产停机次数用于导出excel
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public List<List<String>> SearchMonthTimesForExcel(string StartTime)
        {
            try
            {
                List<List<string>> sumList = new List<List<string>>();
                DateTime stime = Convert.ToDateTime(StartTime);
                StringBuilder json = new StringBuilder(100);
                DataTable table = downDAL.SearchByTime(stime.Year + "-1-1", stime.Year + "-12-31 23:59:59");
                if (table != null && table.Rows.Count > 0)
                {
                    // Same monthly counting as SearchMonthTimes, laid out as sheet rows.
                    DateTime time = Convert.ToDateTime(stime.Year + "-1-1");
                    List<string> monthlist = new List<string>();
                    List<double> monthtime = new List<double>();
                    for (int i = 0; i < 12; i++)
                    {
                        monthlist.Add((i + 1) + "月");
                        int days = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(time.Year, i + 1);
                        var time2 = table.AsEnumerable().Where(myRow => myRow.Field<DateTime>(5) >= Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + "1") && myRow.Field<DateTime>(6) < Convert.ToDateTime(time.Year + "-" + (i + 1) + "-" + days).AddDays(1));
                        monthtime.Add(time2.Count());
                    }
                    List<string> qr1 = new List<string>();
                    qr1.Add("月份");
                    qr1.AddRange(monthlist);
                    sumList.Add(qr1);
                    List<string> qr2 = new List<string>();
                    // Second row, headed "停机次数", holds the twelve monthly counts in label order.
                    qr2.Add("停机次数");
                    foreach (var item in monthtime)
                    {
                        double ee = (double)item;
                        qr2.Add(ee.ToString());
                    }
                    sumList.Add(qr2);

                }
                return sumList;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询更改记录
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="ModelId"></param>
        /// <returns></returns>
        public string SearchChangeRecord(string StartTime, string EndTime, string ModelId)
        {
            // Unlike the other methods there is no try/catch, so a failed query or a null table
            // raises its exception in the caller.
            StringBuilder json = new StringBuilder(100);
            DataTable table = downDAL.SearchChangeRecord(StartTime, EndTime, ModelId);
            json.Append("[");
            json.Append("{");
            json.Append("\"colums\":");
            json.Append("[");
            // Column definitions for the grid. Each field name must match a key written in the
            // rows below, or that column shows empty.
            json.Append("{\"field\":\"MODELNO\",\"title\":\"模具编号\",\"width\":100,\"align\":\"center\"},");
            json.Append("{\"field\":\"STARTTIME\",\"title\":\"开始时间\",\"width\":100,\"align\":\"center\"},");
            json.Append("{\"field\":\"STATIONID\",\"title\":\"机台编号\",\"width\":100,\"align\":\"center\"},");
            json.Append("{\"field\":\"DOWNTIME\",\"title\":\"更改模时长(小时)\",\"width\":100,\"align\":\"center\"},");
            json.Append("{\"field\":\"USERNAME\",\"title\":\"更改模人\",\"width\":100,\"align\":\"center\"},");
            json.Append("{\"field\":\"MOULD\",\"title\":\"原始模具编号\",\"width\":100,\"align\":\"center\"},");
            json.Append("{\"field\":\"DaoMonth\",\"title\":\"费用化月份\",\"width\":100,\"align\":\"center\"},");
            json.Append("{\"field\":\"DaoDaySum\",\"title\":\"费用化天数\",\"width\":100,\"align\":\"center\"}");

            json.Append("]");
            json.Append(",");
            json.Append("\"rows\":");
            json.Append("[");
            // One object per DataTable row. Values are joined straight into quoted strings, so
            // numbers and dates reach the page as text.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                json.Append("{");
                json.Append("\"MODELNO\":\"" + table.Rows[i]["MODELNO"]+ "\",");
                // StartTime is parsed again for every row. A null value there makes
                // Convert.ToDateTime return its default rather than throw.
                json.Append("\"STARTTIME\":\"" + Convert.ToDateTime(table.Rows[i]["StartTime"]).ToString("yyyy-MM-dd HH:mm:ss") + "\",");
                json.Append("\"STATIONID\":\"" + table.Rows[i]["NumberName"] + "\",");
                // DownTime divided by 60 and rounded to two decimals for the hours column. For
                // example, 150 gives 2.5.
                json.Append("\"DOWNTIME\":\"" + (Math.Round(Convert.ToDouble(table.Rows[i]["DownTime"])/60,2)) + "\",");
                json.Append("\"USERNAME\":\"" + table.Rows[i]["EmployeeName"] + "\",");
                json.Append("\"MOULD\":\"" + table.Rows[i]["Nomould"] + "\",");
                // Only the month number of StartTime is written, for example "7", with no suffix.
                // The Excel version adds "月".
                json.Append("\"DaoMonth\":\"" + Convert.ToDateTime(table.Rows[i]["StartTime"]).Month + "\",");
                // The expensed-days column is read from the row's Remark2.
                json.Append("\"DaoDaySum\":\"" + table.Rows[i]["Remark2"] + "\"");
                json.Append("}");
                json.Append(",");
            }
            json.Append("]");
            json.Append("}");
            json.Append("]");
            return json.ToString();
        }


        /// <summary>
        /// 查询更改记录用于导出excel
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="ModelId"></param>
        /// <returns></returns>
        public List<List<String>> SearchChangeRecordForExcel(string StartTime, string EndTime, string ModelId)
        {
            try
            {
                List<List<string>> sumList = new List<List<string>>();
                // Uses the same DAL query as SearchChangeRecord. Here a null table throws inside
                // the try and the method returns null.
                DataTable table = downDAL.SearchChangeRecord(StartTime, EndTime, ModelId);
                // Header row in the same column order as the JSON columns above, so each data row
                // lines up with it.
                List<string> qr1 = new List<string>();
                qr1.Add("模具编号");
                qr1.Add("开始时间");
                qr1.Add("机台编号");
                qr1.Add("更改模时长(小时)");
                qr1.Add("更改模人");
                qr1.Add("原始模具编号");
                qr1.Add("费用化月份");
                qr1.Add("费用化天数");
                sumList.Add(qr1);
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    List<string> qr = new List<string>();
                    qr.Add(table.Rows[i]["MODELNO"].ToString());
                    qr.Add(Convert.ToDateTime(table.Rows[i]["StartTime"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    qr.Add(table.Rows[i]["NumberName"].ToString());
                    // Same hours conversion as the JSON version: DownTime / 60 rounded to two
                    // decimals.
                    qr.Add((Math.Round(Convert.ToDouble(table.Rows[i]["DownTime"]) / 60, 2)).ToString());
                    qr.Add(table.Rows[i]["EmployeeName"].ToString());
                    qr.Add(table.Rows[i]["Nomould"].ToString());
                    // The month gets a "月" suffix here, so the export shows "7月" where the JSON
                    // shows "7".
                    qr.Add(Convert.ToDateTime(table.Rows[i]["StartTime"]).Month+"月");
                    qr.Add(table.Rows[i]["Remark2"].ToString());
                    sumList.Add(qr);
                }
                return sumList;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询维修记录
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public string SearchRepairRecord(string StartTime, string EndTime)
        {
            try
            {
                // StartTime is parsed only here. An unparseable value throws before the query
                // runs, and the method returns null.
                DateTime stime = Convert.ToDateTime(StartTime);
                StringBuilder json = new StringBuilder(100);
                DataTable table = downDAL.SearchRepaorByTime(StartTime, EndTime);
                // The column definitions are always written, even when the table is empty, so the
                // grid still gets its headers with an empty rows array.
                json.Append("[");
                json.Append("{");
                json.Append("\"colums\":");
                json.Append("[");
                json.Append("{\"field\":\"ID\",\"title\":\"编号\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"DataStarTime\",\"title\":\"开始时间\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"DateEndTime\",\"title\":\"结束时间\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"Unit\",\"title\":\"部门\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"NumberName\",\"title\":\"机台\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"ModuleName\",\"title\":\"模具编号\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"DownTime\",\"title\":\"维修时长(分钟)\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"DownReason\",\"title\":\"故障原因\",\"width\":100,\"align\":\"center\"},");
                json.Append("{\"field\":\"RepairPnser\",\"title\":\"维修人\",\"width\":100,\"align\":\"center\"}");
                json.Append("]");
                json.Append(",");
                json.Append("\"rows\":");
                json.Append("[");
                if (table != null && table.Rows.Count > 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        json.Append("{");
                        // ID is the 1-based position in the result, not a value read from the
                        // table.
                        json.Append("\"ID\":\"" + (i + 1) + "\",");
                        json.Append("\"DataStarTime\":\"" + Convert.ToDateTime(table.Rows[i]["DataStarTime"]).ToString("yyyy-MM-dd HH:mm:ss") + "\",");
                        // The DateEndTime field holds GetShiftName's result for the row's start
                        // time, so it carries the shift name rather than an end time.
                        json.Append("\"DateEndTime\":\"" + GetShiftName(table.Rows[i]["DataStarTime"].ToString()) + "\",");
                        json.Append("\"Unit\":\"" + table.Rows[i]["Unit"] + "\",");
                        json.Append("\"NumberName\":\"" + table.Rows[i]["NumberName"] + "\",");
                        json.Append("\"ModuleName\":\"" + table.Rows[i]["ModuleName"] + "\",");
                        // DownTime is written as stored, with no division by 60, to match the
                        // minutes header above.
                        json.Append("\"DownTime\":\"" + table.Rows[i]["DownTime"] + "\",");
                        json.Append("\"DownReason\":\"" + table.Rows[i]["DownReason"] + "\",");
                        json.Append("\"RepairPnser\":\"" + table.Rows[i]["RepairPnser"] + "\"");
                        json.Append("}");
                        json.Append(",");
                    }
                }
                json.Append("]");
                json.Append("}");
                json.Append("]");
                return json.ToString();
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询维修记录用于导出excel
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public List<List<String>> SearchRepairRecordForExcel(string StartTime, string EndTime)
        {
            try
            {
                List<List<string>> sumList = new List<List<string>>();
                // Same query as SearchRepairRecord. A null table makes the row loop throw, and the
                // method returns null.
                DataTable table = downDAL.SearchRepaorByTime(StartTime, EndTime);
                List<string> qr1 = new List<string>();
                qr1.Add("编号");
                qr1.Add("开始时间");
                qr1.Add("结束时间");
                qr1.Add("部门");
                qr1.Add("机台");
                qr1.Add("模具编号");
                qr1.Add("维修时长(分钟)");
                qr1.Add("故障原因");
                qr1.Add("维修人");
                sumList.Add(qr1);
                // Each sheet row has the same nine cells, in the same order, as the JSON version:
                // position, start time, shift name and then the stored columns.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    List<string> qr = new List<string>();
                    qr.Add((i + 1).ToString());
                    qr.Add(Convert.ToDateTime(table.Rows[i]["DataStarTime"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    qr.Add(GetShiftName(table.Rows[i]["DataStarTime"].ToString()));
                    qr.Add(table.Rows[i]["Unit"].ToString());
                    qr.Add(table.Rows[i]["NumberName"].ToString());
                    qr.Add(table.Rows[i]["ModuleName"].ToString());
                    qr.Add(table.Rows[i]["DownTime"].ToString());
                    qr.Add(table.Rows[i]["DownReason"].ToString());
                    qr.Add(table.Rows[i]["RepairPnser"].ToString());
                    sumList.Add(qr);
                }
                return sumList;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        //判断时间属性
        private string GetShiftName(string datatime)
        {
            try
            {
                // Date part of the string, taken as everything before the first space. The string
                // comes from the value's ToString, so its format follows the current culture.
                // Without a space, IndexOf returns -1, Substring throws, and the catch returns "".
                string weekdatatime = datatime.Substring(0, datatime.IndexOf(" "));
                // Day shift only when the time is strictly after 08:00 and strictly before 20:00
                // on the same date. A time of 14:30 gives 白班, while exactly 08:00:00, exactly
                // 20:00:00 or 07:59 give 晚班.
                if (DateTime.Compare(Convert.ToDateTime(datatime), Convert.ToDateTime(weekdatatime + " " + "08:00:00")) > 0
                && DateTime.Compare(Convert.ToDateTime(weekdatatime + " " + "20:00:00 "), Convert.ToDateTime(datatime)) > 0)
                {
                    return "白班";
                }
                else
                {
                    return "晚班";
                }
            }
            catch (Exception)
            {
                // Any parsing failure gives an empty string, which the callers write into the cell
                // unchanged.
                return "";
            }
        }
    }
}

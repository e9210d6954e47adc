/*
 * Builds a twelve-month material usage table for one year as rows of strings. It takes the year
 * from StartTime and fetches that year's production rows through timeDAL. For each month it turns
 * good and rejected part counts into weight, using the per-part weights in tb_Plastic, and adds
 * that month's waste weight from tb_Injection_Record. From these totals it computes a usage rate.
 * The result is a header row followed by four labelled rows; it is an empty list when the year has
 * no production rows, and null after logging if anything throws.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using MESClassLibrary.DAL.Log;
using MESClassLibrary.BLL.Log;
using System.Reflection;
using MESClassLibrary.DAL.Injection;
namespace MESClassLibrary.BLL.Injection
{
    public partial class InjectionRecordBLL
    {
        /// <summary>
        /// 搜索材料可用量/月 
        /// </summary>
        /// <param name="StartTime">年</param>
        /// <returns></returns>
        public List<List<string>> SearchMaterialAvailabilityMonthForExcel(string StartTime)
        {
            try
            {
                List<List<string>> list = new List<List<string>>();
                // Only plastics that have a weight are used. The query is deferred, so it runs
                // again for each stock lookup in the monthly loop.
                IQueryable<tb_Plastic> query = DBEnties.tb_Plastic.Where(p => p.Weight != null);
                DateTime sTime = Convert.ToDateTime(StartTime);

                // If this returns null or no rows, the method returns an empty list with no header
                // row.
                DataTable dt = timeDAL.SearchByTime(sTime.Year + "-01-01", sTime.Year + "-12-31");
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<string> header = new List<string>();

                    List<double> total_ok_data = new List<double>();//良品总量
                    List<double> total_no_data = new List<double>();//不良品总量
                    List<double> actual_data = new List<double>();//实际产量（良品总量+不良品总量+废丝总量）
                    List<double> rate_data = new List<double>();//材料使用率

                    for (int i = 0; i < 12; i++)
                    {
                        // This is always January 1 of the year; only its Year is used, to get the
                        // days in each month.
                        DateTime stime = Convert.ToDateTime(sTime.Year + "-01-01"); //当前月份
                        header.Add((i + 1) + "月");
                        // Uses the current UI culture's calendar; with the Gregorian calendar,
                        // February 2024 gives 29.
                        int days = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(stime.Year, i + 1);//当月的天数 28,29,30,31
                        string nsTime = Convert.ToDateTime(sTime.Year + "-" + (i + 1) + "-" + "01").ToString("yyyy-MM-dd");//当月的开始时间
                        string neTime = Convert.ToDateTime(sTime.Year + "-" + (i + 1) + "-" + days).ToString("yyyy-MM-dd");//当月的结束时间

                        // The range is half-open: for March it keeps rows where stime is at or
                        // after 03-01 and before 04-01. A DBNull count makes Convert.ToInt32
                        // throw, which the catch below handles.
                        var ddd = dt.AsEnumerable().Where(p => Convert.ToDateTime(p["stime"]) >= Convert.ToDateTime(nsTime) && Convert.ToDateTime(p["stime"]) < Convert.ToDateTime(neTime).AddDays(1))
                        .GroupBy(p => new { StockNo = p["stock_No"] }).Select(p => new
                        {
                            StockNo = p.Key.StockNo.ToString(),
                            total_ok = p.Sum(c => Convert.ToInt32(c["Parts_Count_OK"])),//当前物料良品总数
                            total_no = p.Sum(c => Convert.ToInt32(c["Parts_Count_NO"]))//当前物料不良品总数    

                        });
                        double total_ok = 0;
                        double total_no = 0;
                        foreach (var item in ddd)
                        {
                            // Stock numbers with no weighted plastic add nothing to the month's
                            // totals.
                            var material = query.FirstOrDefault(c => c.StockNo.Equals(item.StockNo));
                            if (material != null)
                            {
                                total_ok += (material.Weight * item.total_ok).Value;
                                total_no += (material.Weight * item.total_no).Value;
                            }

                        }
                        total_ok_data.Add(Math.Round(total_ok / 1000, 2));
                        total_no_data.Add(Math.Round(total_no / 1000, 2));

                        DateTime nsDate = Convert.ToDateTime(nsTime);
                        // This range is inclusive up to 23:59:59 of the last day, unlike the
                        // half-open range used for the production rows.
                        DateTime neDate = Convert.ToDateTime(neTime + " 23:59:59");

                        // The cast to double? makes a month with no records sum to null instead of
                        // throwing; null becomes 0 below.
                        var result = DBEnties.tb_Injection_Record.Where(c => c.RecordDate >= nsDate && c.RecordDate <= neDate)
                                               .Sum(c => (double?)c.Waste_Weight);
                        double dValue = 0;
                        if (result == null)
                        {
                            dValue = 0;
                        }
                        else
                        {
                            dValue = (double)result;
                        }

                        // Adds the raw, unrounded weights, before the division by 1000.
                        double total = total_ok + total_no + dValue;

                        actual_data.Add(Math.Round(total / 1000, 2));
                        if (total > 0)
                        {
                            // Uses the unrounded totals, e.g. good 800, rejected 150 and waste 50
                            // give 80; a zero total avoids dividing by zero.
                            rate_data.Add(Math.Round(total_ok / (total) * 100, 2));
                        }
                        else
                        {
                            rate_data.Add(0);
                        }

                    }
                    // The blank first cell lines the month labels up with the data columns of the
                    // rows below.
                    List<string> list_0 = new List<string>();
                    list_0.Add("");
                    list_0.AddRange(header);
                    list.Add(list_0);

                    List<string> list_prop = new List<string>();
                    list_prop.Add("同比");
                    // Fills one "-" per month, so this row is as wide as the others.
                    foreach (double rate in rate_data)
                    {
                        list_prop.Add("-");
                    }
                    list.Add(list_prop);
                    List<string> list_new = new List<string>();
                    list_new.Add("新料使用量");
                    foreach (double total_ok in total_ok_data)
                    {
                        list_new.Add(total_ok.ToString());
                    }
                    list.Add(list_new);
                    List<string> list_net_used = new List<string>();
                    list_net_used.Add("物料净消耗量");
                    foreach (double actual in actual_data)
                    {
                        list_net_used.Add(actual.ToString());
                    }
                    list.Add(list_net_used);
                    List<string> list_material = new List<string>();
                    list_material.Add("材料使用率");
                    foreach (double rate in rate_data)
                    {
                        list_material.Add(rate + "%");
                    }
                    list.Add(list_material);
                }
                return list;
            }
            catch (Exception ex)
            {
                // Returning null lets callers tell a failure apart from a year with no data, which
                // returns an empty list.
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

    }
}

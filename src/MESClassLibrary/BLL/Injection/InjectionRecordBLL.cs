/*
 * Builds month-long daily production figures for charts: the quality rate and a fixed 98 target
 * line, plus, for the line chart, weights. For each day it groups that day's rows from the month
 * query by StockNo, sums OK and NO quantities, and weights them by the stock's unit weight from
 * tb_Plastic. It then adds that day's Waste_Weight from tb_Injection_Record to form the day's
 * total. The line-chart method writes the series as a hand-built JSON string. The bar-chart method
 * fills an EcharBarModel. Both log any exception and return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
namespace MESClassLibrary.BLL.Injection
{
   public partial class InjectionRecordBLL
    {
        /// <summary>
        /// 查询物料可用天数(折线图)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SearchMaterialAvailabilityDay(string StartTime)
        {
            try
            {
                // Only plastics with a weight are kept, so the later `.Value` on weight products
                // cannot meet a null weight. The query is not run here; it is run once per stock
                // per day in the loop below.
                var dbData = DBEnties.tb_Plastic.Where(a => a.Weight != null);
                DateTime date = Convert.ToDateTime(StartTime);
                // The day count comes from the current UI culture's calendar. Under the Gregorian
                // calendar, February 2024 gives 29, so 29 daily points are produced.
                int daysInMonth = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(date.Year, date.Month);//根据年月获取月天数
                StringBuilder res = new StringBuilder(100);
                // Fetches every row from the first of the month through the date built from the
                // last day number. Days are then picked out of this one table in memory rather
                // than queried one at a time.
                DataTable dt = timeDAL.SearchByTime(System.Convert.ToDateTime(date.Year + "-" + date.Month + "-1 00:00").ToString("yyyy-MM-dd HH:mm"), System.Convert.ToDateTime(date.Year + "-" + date.Month + "-" + daysInMonth).ToString("yyyy-MM-dd HH:mm"));
                // With no rows, nothing is appended and the method returns an empty string, not
                // null.
                if (dt != null&&dt.Rows.Count>0)
                {
                    List<string> days = new List<string>();
                    List<double> listQ = new List<double>();
                    List<double> listN = new List<double>();
                    List<double> listBL = new List<double>();
                    List<double> listBLY = new List<double>();
                    for (int i = 0; i < daysInMonth; i++)
                    {
                        days.Add((i + 1) + "日");//天数返回

                        string nowTime = System.Convert.ToDateTime(date.Year + "-" + date.Month + "-" + (i + 1)).ToString("yyyy-MM-dd HH:mm");
                        // Rows match by comparing the first ten characters ("yyyy-MM-dd") of both
                        // formatted dates. A row whose RecordDate is null throws on `.Value`,
                        // which ends in the catch and returns null.
                        var raw = dt.AsEnumerable().Where(r => r.Field<DateTime?>("RecordDate").Value.ToString("yyyy-MM-dd HH:mm").Substring(0, 10) == nowTime.Substring(0, 10)).GroupBy(r => new
                        {
                            StockNo = r.Field<string>("StockNo")
                        }).Select(g =>
                                new
                                {
                                    StockNo = g.Key.StockNo,
                                    total_ok = g.Sum(r => r.Field<int>("Quantity_OK")),
                                    total_no = g.Sum(r => r.Field<int>("Quantity_NO")),
                                });
                        double sumS = 0;
                        double sumC = 0;
                        foreach (var item in raw)
                        {
                            // Makes one database lookup per stock group. A stock with no weighted
                            // tb_Plastic entry adds nothing to either sum.
                            var getWeight = dbData.FirstOrDefault(a => a.StockNo.Equals(item.StockNo));
                            if (getWeight != null)
                            {
                                // Example: weight 250 and 40 OK pieces give 10000. That appears in
                                // the day's series as 10000 / 1000 = 10.
                                sumS = sumS + (getWeight.Weight * (item.total_ok)).Value;
                                sumC = sumC + (getWeight.Weight * (item.total_no)).Value;
                            }
                        }
                        listQ.Add(Math.Round(sumS / 1000, 2));
                        listN.Add(Math.Round(sumC / 1000, 2));

                        DateTime nsTime = System.Convert.ToDateTime(nowTime.Substring(0, 10) + " 00:00");
                        DateTime neTime = System.Convert.ToDateTime(nowTime.Substring(0, 10) + " 23:59");
                        var wTime = from p in DBEnties.tb_Injection_Record where (p.RecordDate >= nsTime && p.RecordDate <= neTime) select p;
                        // Summing a nullable column over no matching records gives null. That case
                        // is turned into zero below.
                        var waste = (from p in wTime select p.Waste_Weight).Sum();
                        double wasteW = 0;
                        if (waste == null)
                        {
                            wasteW = 0;
                        }
                        else 
                        {
                            wasteW =(double) waste;
                        }
                        // The day's total is good weight plus bad weight plus waste. Example: 9000
                        // + 500 + 500 = 10000, which gives 10 in DataSSY and 90 as the rate.
                        double all = sumS + sumC + wasteW;
                        listBLY.Add(Math.Round(all / 1000, 2));
                        // A day with no output and no waste gets a rate of 0 instead of dividing
                        // by zero.
                        if (all > 0)
                        {
                            listBL.Add(Math.Round(((sumS / all) * 100), 2));
                        }
                        else
                        {
                            listBL.Add(0);
                        }
                        
                    }
                    // The output is one JSON array holding a single object. It has categories (day
                    // labels), DataQ, DataS (good weight), DataSSY (total weight) and DataC (the
                    // quality percentage). DataS, DataSSY and DataC numbers are written as quoted
                    // strings.
                    res.Append("[");
                    res.Append("{");
                    res.Append("\"categories\":");
                    res.Append("[");
                    foreach (var item in days)
                    {
                        res.Append("\"" + item + "\",");
                    }
                    res.Append("]");
                    res.Append(",");
                    res.Append("\"DataQ\":");
                    res.Append("[");
                    // DataQ is the target line: one literal 98 for each day's rate, so it always
                    // has as many points as DataC.
                    foreach (var item in listBL)
                    {
                        res.Append("98,");
                    }
                    res.Append("]");
                    res.Append(",");
                    res.Append("\"DataS\":");
                    res.Append("[");
                    foreach (var item in listQ)
                    {
                        res.Append("\"" + item + "\",");
                    }
                    res.Append("]");
                    res.Append(",");
                    res.Append("\"DataSSY\":");
                    res.Append("[");
                    foreach (var item in listBLY)
                    {
                        res.Append("\"" + item + "\",");
                    }
                    res.Append("]");
                    res.Append(",");
                    res.Append("\"DataC\":");
                    res.Append("[");
                    foreach (var item in listBL)
                    {
                        res.Append("\"" + item + "\",");
                    }
                    res.Append("]");
                    res.Append("}");
                    res.Append("]");
                }
                return res.ToString();
            }
            catch (Exception ex)
            {
                // Logs the full exception text with the current method before signalling failure
                // with null.
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询物料可用天数(柱状图)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EcharBarModel SearchMaterialAvailabilityDayBar(string StartTime)
        {
            try
            {
                // The model is returned even when there are no rows. Its series are then left as
                // the constructor sets them.
                EcharBarModel ms = new EcharBarModel();
                // Same weighted-plastic filter as the line chart, so multiplying by weight below
                // never reads a null weight.
                var dbData = DBEnties.tb_Plastic.Where(a => a.Weight != null);
                DateTime date = Convert.ToDateTime(StartTime);
                int daysInMonth = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(date.Year, date.Month);//根据年月获取月天数
                StringBuilder res = new StringBuilder(100);
                // Uses the same month range as the line chart, so both charts are built from the
                // same set of rows.
                DataTable dt = timeDAL.SearchByTime(System.Convert.ToDateTime(date.Year + "-" + date.Month + "-1 00:00").ToString("yyyy-MM-dd HH:mm"), System.Convert.ToDateTime(date.Year + "-" + date.Month + "-" + daysInMonth).ToString("yyyy-MM-dd HH:mm"));
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<string> days = new List<string>();
                    List<double> listQ = new List<double>();
                    List<double> listN = new List<double>();
                    List<double> listBL = new List<double>();
                    List<double> target = new List<double>();
                    for (int i = 0; i < daysInMonth; i++)
                    {
                        days.Add((i + 1) + "日");//天数返回

                        string nowTime = System.Convert.ToDateTime(date.Year + "-" + date.Month + "-" + (i + 1)).ToString("yyyy-MM-dd HH:mm");
                        // Day matching is the same ten-character date comparison as in the line
                        // chart. Per-stock OK and NO totals are summed over that day's rows.
                        var raw = dt.AsEnumerable().Where(r => r.Field<DateTime?>("RecordDate").Value.ToString("yyyy-MM-dd HH:mm").Substring(0, 10) == nowTime.Substring(0, 10)).GroupBy(r => new
                        {
                            StockNo = r.Field<string>("StockNo")
                        }).Select(g =>
                                new
                                {
                                    StockNo = g.Key.StockNo,
                                    total_ok = g.Sum(r => r.Field<int>("Quantity_OK")),
                                    total_no = g.Sum(r => r.Field<int>("Quantity_NO")),
                                });
                        double sumS = 0;
                        double sumC = 0;
                        foreach (var item in raw)
                        {
                            // Does a per-stock database lookup. Unmatched stock numbers are
                            // skipped, so their pieces count toward neither the good nor the bad
                            // weight.
                            var getWeight = dbData.FirstOrDefault(a => a.StockNo.Equals(item.StockNo));
                            if (getWeight != null)
                            {
                                sumS = sumS + (getWeight.Weight * (item.total_ok)).Value;
                                sumC = sumC + (getWeight.Weight * (item.total_no)).Value;
                            }
                        }
                        listQ.Add(Math.Round(sumS / 1000, 2));
                        listN.Add(Math.Round(sumC / 1000, 2));

                        DateTime nsTime = System.Convert.ToDateTime(nowTime.Substring(0, 10) + " 00:00");
                        DateTime neTime = System.Convert.ToDateTime(nowTime.Substring(0, 10) + " 23:59");
                        // The day window runs from 00:00 to 23:59, both inclusive, on the
                        // RecordDate of injection records.
                        var wTime = from p in DBEnties.tb_Injection_Record where (p.RecordDate >= nsTime && p.RecordDate <= neTime) select p;
                        var waste = (from p in wTime select p.Waste_Weight).Sum();
                        double wasteW = 0;
                        if (waste == null)
                        {
                            wasteW = 0;
                        }
                        else
                        {
                            wasteW = (double)waste;
                        }
                        // Only the rate is kept for the bar chart. Good weight is divided by good
                        // plus bad plus waste, times 100, and rounded to two places.
                        double all = sumS + sumC + wasteW;
                        if (all > 0)
                        {
                            listBL.Add(Math.Round(((sumS / all) * 100), 2));
                        }
                        else
                        {
                            listBL.Add(0);
                        }

                    }
                    // Builds a target series of 98 with one entry per day's rate, keeping it the
                    // same length as QualifiedData.
                    foreach (var item in listBL)
                    {
                        target.Add(98);
                    }
                    // Categories, QualifiedData and TargetData are assigned together. The three
                    // lists line up index by index, one entry per day of the month.
                    ms.categories = days;
                    ms.QualifiedData = listBL;
                    ms.TargetData = target;
                }
                return ms;
            }
            catch (Exception ex)
            {
                // Logs the failure the same way as the line chart and returns null instead of a
                // partly filled model.
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

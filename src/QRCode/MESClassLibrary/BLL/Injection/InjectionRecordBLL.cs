/*
 * Builds yearly and monthly pass-rate reports from the production records returned by
 * timeDAL.SearchByTime. Each method parses StartTime, loads the matching date range, and sums the
 * integer Qualified and Unqualified columns per day or per month by comparing the "yyyy-MM-dd"
 * string in ProductTime. The pass rate is qualified / (qualified + unqualified) × 100, rounded to
 * two decimals, or 0 when a period has no output. The same totals are returned in three shapes:
 * string rows for Excel export, a JSON-style chart string, or an EcharBarModel. Any exception is
 * logged through LogErrBLL.AddInfo, and the method then returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.BLL.Injection;

namespace MESClassLibrary.BLL.Injection
{
    public partial class InjectionRecordBLL
    {
        /// <summary>
        /// 按月份查询指定日期的合格率，折线图表（Excel）
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public List<List<string>> SearchQualifiedDayForExcel(string StartTime)
        {
            // Produces five rows with one column per day of the month that StartTime falls in: day
            // labels, qualified counts, unqualified counts, rates with a "%" suffix, and a
            // chart-type row. A missing or empty query result gives an empty list, while an error
            // gives null.
            try
            {
                List<List<string>> result = new List<List<string>>();
                // Only the year and month of StartTime are used, so any day within a month selects
                // the whole month. Convert.ToDateTime throws on text it cannot parse, and that
                // exception lands in the catch below.
                DateTime dateNow = Convert.ToDateTime(StartTime);
                //获取当前月的天数
                int days = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(dateNow.Year, dateNow.Month);
                StringBuilder strb = new StringBuilder(100);
                // The query covers day 1 through the last day of the month, both formatted
                // "yyyy-MM-dd". That is the same text form that ProductTime is matched against
                // later.
                DataTable dt = timeDAL.SearchByTime(Convert.ToDateTime(dateNow.Year + "-" + dateNow.Month + "-1").ToString("yyyy-MM-dd"),
                    Convert.ToDateTime(dateNow.Year + "-" + dateNow.Month + "-" + days.ToString()).ToString("yyyy-MM-dd"));
                // With no rows, none of the rows are added and the caller receives an empty list.
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<string> days_list = new List<string>();
                    List<double> columnQualifiedData = new List<double>();
                    List<double> columnUnQualifiedData = new List<double>();
                    List<double> columnQualifiedRateData = new List<double>();
                    // Every calendar day gets a column even when it has no records, so all rows
                    // have the same length, for example 30 data cells for a 30-day month.
                    for (int i = 0; i < days; i++)
                    {
                        days_list.Add((i + 1) + "日");
                        // The date is rebuilt as zero-padded "yyyy-MM-dd" because the grouping
                        // below uses exact string equality with ProductTime. A row stored in any
                        // other text form is never counted.
                        string nowTime = (Convert.ToDateTime(dateNow.Year + "-" + dateNow.Month + "-" + (i + 1))).ToString("yyyy-MM-dd");
                        //按日期分组
                        var everyDay = from r in dt.AsEnumerable()
                                       where r.Field<string>("ProductTime") == nowTime
                                       select r;
                        // The integer sums are held as doubles so that the later division gives a
                        // fraction instead of integer division. Field<int> throws on a DBNull
                        // value, and that throw ends in the catch.
                        double qualified = everyDay.Sum(r => r.Field<int>("Qualified"));
                        double Unqualified = everyDay.Sum(r => r.Field<int>("Unqualified"));
                        double totalqualified = qualified + Unqualified;
                        columnQualifiedData.Add(qualified);
                        columnUnQualifiedData.Add(Unqualified);
                        // This guard keeps days with no output at a 0 rate instead of NaN from
                        // 0/0.
                        if (totalqualified > 0)
                        {
                            // For example, 498 qualified and 2 unqualified give 498/500 = 0.996,
                            // which becomes 99.6. Math.Round defaults to rounding halves to even.
                            columnQualifiedRateData.Add(Math.Round((double)(qualified / totalqualified) * 100, 2));
                        }
                        else
                        {
                            columnQualifiedRateData.Add(0);
                        }
                    }
                    // The header row starts with an empty cell so that each day label lines up
                    // above the data, since every data row starts with its own label cell.
                    List<string> xdata = new List<string>();
                    xdata.Add("");
                    xdata.AddRange(days_list);
                    result.Add(xdata);
                    List<string> col_qualified = new List<string>();
                    col_qualified.Add("合格数");
                    foreach (double d in columnQualifiedData)
                    {
                        col_qualified.Add(d.ToString());
                    }
                    result.Add(col_qualified);
                    List<string> col_qualifiedrate = new List<string>();
                    // This row holds the unqualified counts.
                    col_qualifiedrate.Add("不合格数");
                    foreach (double d in columnUnQualifiedData)
                    {
                        col_qualifiedrate.Add(d.ToString());
                    }
                    result.Add(col_qualifiedrate);
                    List<string> col_yscation = new List<string>();
                    col_yscation.Add("合格率");
                    foreach (double d in columnQualifiedRateData)
                    {
                        // The number is formatted with the current culture's decimal separator
                        // before "%" is appended.
                        col_yscation.Add(d.ToString() + "%");
                    }
                    result.Add(col_yscation);
                    List<string> col_ztype= new List<string>();
                    // The rate list is iterated only to emit one "spline" per day, which keeps
                    // this row as long as the others.
                    col_ztype.Add("Ztype");
                    foreach (double d in columnQualifiedRateData)
                    {
                        col_ztype.Add("spline");
                    }
                    result.Add(col_ztype);

                }
                return result;
            }
            catch (Exception ex)
            {
                // The full exception text and the current method are logged, and null signals
                // failure to the caller.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 按月份查询指定日期的合格率，折线图表
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string SearchQualifiedMonth(string StartTime)
        {
            // Builds a chart data string for the year of StartTime. It contains a category block
            // of twelve month labels, then series for qualified counts, unqualified counts, the
            // rate drawn as a spline, and an unnamed series of per-month plot-border settings.
            try
            {
                StringBuilder strb = new StringBuilder(100);
                // Only the year is taken from StartTime, and the query spans January 1 to December
                // 31 of that year.
                DataTable dt = timeDAL.SearchByTime(Convert.ToDateTime(StartTime).Year + "-1-1",
                    Convert.ToDateTime(StartTime).Year + "-12-31");
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the year of refnow matters; it is passed to GetDaysInMonth so that, for
                    // instance, February gets 28 or 29 days.
                    DateTime refnow = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-1-1");//计算当月天数
                    List<string> category = new List<string>();
                    List<double> columnQualifiedData = new List<double>();
                    List<double> columnUnQualifiedData = new List<double>();
                    List<double> columnQualifiedRateData = new List<double>();
                    for (int i = 0; i < 12; i++)
                    {
                        category.Add((i + 1) + "月");
                        int days = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(refnow.Year, i + 1);
                        // The month start and end are zero-padded "yyyy-MM-dd" strings, so
                        // comparing them as text orders them the same way as the dates they stand
                        // for.
                        string nowTime = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-" + (i + 1) + "-1").ToString("yyyy-MM-dd");
                        string enddayTime = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-" + (i + 1) + "-" + days).ToString("yyyy-MM-dd");
                        //筛选数据范围
                        var hh = from r in dt.AsEnumerable()
                                 where r.Field<string>("ProductTime").CompareTo(nowTime) >= 0
                                 && r.Field<string>("ProductTime").CompareTo(enddayTime) <= 0
                                 select r;
                        // A row is counted when its ProductTime string lies between the month's
                        // first and last day, with both ends included.
                        double qualified = hh.Sum(r => r.Field<int>("Qualified"));
                        double Unqualified = hh.Sum(r => r.Field<int>("Unqualified"));
                        double total = qualified + Unqualified;
                        columnQualifiedData.Add(qualified);
                        columnUnQualifiedData.Add(Unqualified);
                        if (total > 0)
                        {
                            columnQualifiedRateData.Add(Math.Round((double)(qualified / total) * 100, 2));
                        }
                        else
                        {
                            columnQualifiedRateData.Add(0);
                        }
                    }
                    // The text is assembled by hand as a JSON-style array, one object per block.
                    // Each value is written as a quoted string, and every item is followed by a
                    // comma.
                    strb.Append("[");
                    strb.Append("{");
                    strb.Append("\"category\":[");
                    foreach (string c in category)
                    {
                        strb.Append("{\"value\": \"" + c + "\"},");
                    }
                    strb.Append("]},");
                    strb.Append("{");    //柱图-合格数
                    strb.Append("\"seriesname\": \"合格数\",\"renderas\": \"column\",\"data\":[");
                    foreach (double d in columnQualifiedData)
                    {
                        strb.Append("{\"value\": \"" + d + "\"},");
                    }
                    strb.Append("]},");
                    strb.Append("{");
                    strb.Append("\"seriesname\": \"不合格数\",\"renderas\": \"column\",\"data\":[");
                    foreach (double d in columnUnQualifiedData)
                    {
                        strb.Append("{\"value\": \"" + d + "\"},");
                    }
                    strb.Append("]},");
                    strb.Append("{");
                    // The rate series carries a "%" suffix on each value and is rendered as a
                    // spline over the two column series.
                    strb.Append("\"seriesname\": \"合格率\",\"renderas\": \"spline\",\"data\":[");
                    foreach (double d in columnQualifiedRateData)
                    {
                        strb.Append("{\"value\": \"" + d + "%\"},");
                    }
                    strb.Append("]},");
                    strb.Append("{");
                    // Twelve entries are emitted, one per month, by walking the rate list only for
                    // its length.
                    strb.Append("\"seriesname\": \"\",\"data\":[");
                    foreach (double d in columnQualifiedRateData)
                    {
                        strb.Append("{\"showplotborder\": \"0\"},");
                    }
                    strb.Append("]},");
                    strb.Append("]");
                }
                // When the query returns no rows, nothing was appended, so an empty string is
                // returned; null is returned only after an exception.
                return strb.ToString();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 按月份查询指定日期的合格率，柱状图
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public EcharBarModel SearchQualifiedMonthBar(string StartTime)
        {
            // Fills an EcharBarModel for the year of StartTime. It gets twelve month labels as
            // categories, the monthly rates in QualifiedData, and a target of 99.6 per month in
            // TargetData.
            try
            {
                // The model is created before the query, so an empty result still returns an
                // instance whose properties keep their default values.
                EcharBarModel result = new EcharBarModel();
                DataTable dt = timeDAL.SearchByTime(Convert.ToDateTime(StartTime).Year + "-1-1",
                    Convert.ToDateTime(StartTime).Year + "-12-31");
                if (dt != null && dt.Rows.Count > 0)
                {
                    DateTime refnow = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-1-1");//计算当月天数
                    List<string> category = new List<string>();    //x坐标
                    List<double> QualifiedData = new List<double>();    //合格数
                    List<double> UnQualifiedData = new List<double>();    //不合格数
                    List<double> QualifiedRateData = new List<double>();    //合格率
                    List<double> TargetData = new List<double>();   //目标值
                    for (int i = 0; i < 12; i++)
                    {
                        category.Add((i + 1) + "月");
                        int days = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(refnow.Year, i + 1);
                        string nowTime = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-" + (i + 1) + "-1").ToString("yyyy-MM-dd");
                        string enddayTime = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-" + (i + 1) + "-" + days).ToString("yyyy-MM-dd");
                        //筛选数据范围
                        var hh = from r in dt.AsEnumerable()
                                 where r.Field<string>("ProductTime").CompareTo(nowTime) >= 0
                                 && r.Field<string>("ProductTime").CompareTo(enddayTime) <= 0
                                 select r;
                        // Monthly totals are computed the same way as in SearchQualifiedMonth;
                        // here they feed only the rate.
                        double qualified = hh.Sum(r => r.Field<int>("Qualified"));
                        double Unqualified = hh.Sum(r => r.Field<int>("Unqualified"));
                        double total = qualified + Unqualified;
                        QualifiedData.Add(qualified);
                        UnQualifiedData.Add(Unqualified);
                        if (total > 0)
                        {
                            QualifiedRateData.Add(Math.Round((double)(qualified / total) * 100, 2));
                        }
                        else
                        {
                            QualifiedRateData.Add(0);
                        }
                    }
                    // Adds one target value per month, twelve in all, which draws a flat reference
                    // line at 99.6.
                    foreach (double d in QualifiedRateData)
                    {
                        TargetData.Add(99.6);
                    }
                    result.categories = category;
                    // QualifiedData receives the percentage rates, not the counts.
                    result.QualifiedData = QualifiedRateData;
                    result.TargetData = TargetData;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 按月份查询指定日期的合格率（Excel）
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public List<List<string>> SearchQualifiedMonthForExcel(string StartTime)
        {
            // Produces the same five-row layout as SearchQualifiedDayForExcel, but with twelve
            // month columns spanning the whole year of StartTime.
            try
            {
                List<List<string>> result = new List<List<string>>();
                StringBuilder strb = new StringBuilder(100);
                DataTable dt = timeDAL.SearchByTime(Convert.ToDateTime(StartTime).Year + "-1-1",
                    Convert.ToDateTime(StartTime).Year + "-12-31");
                // These lists are created before the empty check but filled only when rows exist.
                List<double> columnQualifiedData = new List<double>();
                List<double> columnUnQualifiedData = new List<double>();
                List<double> columnQualifiedRateData = new List<double>();
                if (dt != null && dt.Rows.Count > 0)
                {
                    DateTime refnow = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-1-1");//计算当月天数
                    List<string> days_list = new List<string>();
                    // Each pass sums the records of one month using an inclusive string range from
                    // its first to its last day.
                    for (int i = 0; i < 12; i++)
                    {
                        days_list.Add((i + 1) + "月");
                        int days = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(refnow.Year, i + 1);
                        string nowTime = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-" + (i + 1) + "-1").ToString("yyyy-MM-dd");
                        string enddayTime = Convert.ToDateTime(Convert.ToDateTime(StartTime).Year + "-" + (i + 1) + "-" + days).ToString("yyyy-MM-dd");
                        //筛选数据范围
                        var hh = from r in dt.AsEnumerable()
                                 where r.Field<string>("ProductTime").CompareTo(nowTime) >= 0
                                 && r.Field<string>("ProductTime").CompareTo(enddayTime) <= 0
                                 select r;
                        double qualified = hh.Sum(r => r.Field<int>("Qualified"));
                        double Unqualified = hh.Sum(r => r.Field<int>("Unqualified"));
                        double total = qualified + Unqualified;
                        columnQualifiedData.Add(qualified);
                        columnUnQualifiedData.Add(Unqualified);
                        if (total > 0)
                        {
                            columnQualifiedRateData.Add(Math.Round((double)(qualified / total) * 100, 2));
                        }
                        else
                        {
                            columnQualifiedRateData.Add(0);
                        }
                    }
                    // This yields a 13-cell header row: the empty corner cell followed by "1月"
                    // through "12月".
                    List<string> xdata = new List<string>();
                    xdata.Add("");
                    xdata.AddRange(days_list);
                    result.Add(xdata);
                    List<string> col_qualified = new List<string>();
                    col_qualified.Add("合格数");
                    foreach (double d in columnQualifiedData)
                    {
                        col_qualified.Add(d.ToString());
                    }
                    result.Add(col_qualified);
                    List<string> col_qualifiedrate = new List<string>();
                    col_qualifiedrate.Add("不合格数");
                    foreach (double d in columnUnQualifiedData)
                    {
                        col_qualifiedrate.Add(d.ToString());
                    }
                    result.Add(col_qualifiedrate);
                    List<string> col_yscation = new List<string>();
                    col_yscation.Add("合格率");
                    foreach (double d in columnQualifiedRateData)
                    {
                        col_yscation.Add(d.ToString() + "%");
                    }
                    result.Add(col_yscation);
                    List<string> col_ztype= new List<string>();
                    col_ztype.Add("Ztype");
                    foreach (double d in columnQualifiedRateData)
                    {
                        col_ztype.Add("spline");
                    }
                    result.Add(col_ztype);
                }
                // An empty query result returns an empty list here, not null.
                return result;
            }
            catch (Exception ex)
            {
                // The error is logged and null is returned, the same as in the other methods.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

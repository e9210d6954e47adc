/*
 * Summarises inspection rows into per-shift counts and rates, and into an HTML table of rework
 * rows broken down by reason. SearchItem works on rows a caller has already loaded. It counts
 * distinct (column 2, column 3) pairs per shift and result code, appends thirteen formatted values
 * to shift, and adds the counts into running totals in num. SearchPlatingScrap loads rows through
 * inspectResultDAL.SearchByResult and keeps the first row of each pair/column-11/shift group when
 * its result is "P". It then renders rows for each pair and each column-11 value, plus a total
 * row, with a count and percent column for every semicolon-separated column-9 reason. The two
 * methods share no state and neither calls the other.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Check;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace MESClassLibrary.BLL.Check
{
    public partial class InspectResultBLL
    {
        /// <summary>
        /// Day rows have a column-4 hour of 8 to 19, so 08:00 to 19:59; every other row is a night
        /// row. Night times are moved back 8 hours before the date is taken, so 21:00 and 03:00 the
        /// next morning share one date key with suffix -N. Column 4 must convert with
        /// Convert.ToDateTime, and any exception leaves this method, which has no try block. num
        /// must hold at least 13 entries.
        /// </summary>
        private void SearchItem(System.Data.EnumerableRowCollection<DataRow> dataList, ref List<string> shift, List<int> num)
        {
            ///早班数总数
            int count1 = dataList.Where(item => Convert.ToDateTime(item.ItemArray[4]).Hour >= 8 && Convert.ToDateTime(item.ItemArray[4]).Hour <= 19).
              GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).ToString("yyyy-MM-dd") + "-D" }).Select(item => (new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).Count();

            // shia and shib come from the same query. Intersecting a list with itself yields its
            // distinct elements, and anonymous types compare by value. So count2 is the number of
            // distinct pairs among day rows with the date dropped: one pair seen on two days gives
            // count1 = 2 but count2 = 1.
            List<object> shia = dataList.Where(item => Convert.ToDateTime(item.ItemArray[4]).Hour >= 8 && Convert.ToDateTime(item.ItemArray[4]).Hour <= 19).
                GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).ToString("yyyy-MM-dd") + "-D" }).Select(item => (object)(new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).ToList();

            List<object> shib = dataList.Where(item => Convert.ToDateTime(item.ItemArray[4]).Hour >= 8 && Convert.ToDateTime(item.ItemArray[4]).Hour <= 19).
                GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).ToString("yyyy-MM-dd") + "-D" }).Select(item => (object)(new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).ToList();

            var inTwo = shia.Intersect(shib);

            ///早班电镀数
            int count2 =inTwo.Count<object>();

            ///早班半检不良件
            int count3 = dataList.Where(item => Convert.ToDateTime(item.ItemArray[4]).Hour >= 8 && Convert.ToDateTime(item.ItemArray[4]).Hour <= 19 && item.ItemArray[12].ToString() == "P").
                GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).ToString("yyyy-MM-dd") + "-D" }).Select(item => (new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).Count();

            ///中班电镀数
            List<object> middleCutorderFilmA = dataList.Where(item => Convert.ToDateTime(item.ItemArray[4]).Hour < 8 || Convert.ToDateTime(item.ItemArray[4]).Hour > 19).
                GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).AddHours(-8).ToString("yyyy-MM-dd") + "-N" }).Select(item => (object)(new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).ToList();

            List<object> middleCutorderFilmB = dataList.Where(item => Convert.ToDateTime(item.ItemArray[4]).Hour < 8 || Convert.ToDateTime(item.ItemArray[4]).Hour > 19).
                GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).AddHours(-8).ToString("yyyy-MM-dd") + "-N" }).Select(item => (object)(new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).ToList();

            // Same self-intersection as on the day side: count7 counts distinct pairs among night
            // rows regardless of date, not date groups.
            IEnumerable<object> middleIntersect = middleCutorderFilmA.Intersect(middleCutorderFilmB);
            int count7 = middleIntersect.Count();

            ///早班OX
            int count4 = dataList.Where(item => Convert.ToDateTime(item.ItemArray[4]).Hour >= 8 && Convert.ToDateTime(item.ItemArray[4]).Hour <= 19 && item.ItemArray[12].ToString() == "O" && (item.ItemArray[9] == null || item.ItemArray[9].ToString() == "")).
                GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).ToString("yyyy-MM-dd") + "-D" }).Select(item => (new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).Count();

            // count4 above keeps day groups with result "O" whose column 9 is null or prints as
            // empty, which includes DBNull. The sum mixes day groups (count3, count4) with night
            // distinct pairs (count7).
            int count5 = count3 + count7 + count4;

            ///中班半检不良件
            int count8 = dataList.Where(item => (Convert.ToDateTime(item.ItemArray[4]).Hour < 8 || Convert.ToDateTime(item.ItemArray[4]).Hour > 19)
                && item.ItemArray[12].ToString() == "P").
                GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).AddHours(-8).ToString("yyyy-MM-dd") + "-N" }).Select(item => (new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).Count();

            ///中班OX
            int count9 = dataList.Where(item => (Convert.ToDateTime(item.ItemArray[4]).Hour < 8 || Convert.ToDateTime(item.ItemArray[4]).Hour > 19)
                && item.ItemArray[12].ToString() == "O" && (item.ItemArray[9] == null || item.ItemArray[9].ToString() == "")).
                 GroupBy(item => new { CUTORDERNAME = item.ItemArray[2].ToString(), FILMCODE = item.ItemArray[3].ToString(), temp = Convert.ToDateTime(item.ItemArray[4]).AddHours(-8).ToString("yyyy-MM-dd") + "-N" }).
                 Select(item => (new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).Count();

            // Rates are percentages rounded to two places. The counts are cast to double, so a
            // zero denominator yields NaN or Infinity rather than an exception. Example: count3 =
            // 3 and count1 = 40 give 7.5. Three rates divide by count1; scrapRate1 divides the
            // night pair count by the day pair count.
            double workRate1 = Math.Round(((double)count3 / (double)count1) * 100, 2);
            double scrapRate1 = Math.Round(((double)count7 / (double)count2) * 100, 2);
            double reScrab1 = Math.Round(((double)count5 / (double)count1) * 100, 2);
            double rePlating1 = Math.Round(((double)count8 / (double)count1) * 100, 2);

            // Example: count1 = 10, count5 = 4, count8 = 2 and count9 = 1 give 3. Because count5
            // and count8 include night figures, the result can be negative.
            int zaoFails = count1 - count5 - count8 - count9;

            // The order is fixed: positions 0 to 7 hold count1, count2, count3, count7, count5,
            // count4, count8 and count9. Positions 8 to 11 hold the four rates with a "%" suffix,
            // and position 12 holds zaoFails.
            shift.Add(count1.ToString());
            shift.Add(count2.ToString());
            shift.Add(count3.ToString());
            shift.Add(count7.ToString());
            shift.Add(count5.ToString());
            shift.Add(count4.ToString());
            shift.Add(count8.ToString());
            shift.Add(count9.ToString());
            shift.Add(workRate1.ToString() + "%");
            shift.Add(scrapRate1.ToString() + "%");
            shift.Add(reScrab1.ToString() + "%");
            shift.Add(rePlating1.ToString() + "%");
            shift.Add(zaoFails.ToString());
            // num uses the same positions as the entries just appended. Positions 8 to 11, the
            // rates, are not accumulated.
            num[0] += count1;
            num[1] += count2;
            num[2] += count3;
            num[3] += count7;
            num[4] += count5;
            num[5] += count4;
            num[6] += count8;
            num[7] += count9;
            num[12] += zaoFails;
        }

        ///查询半检报废数
        public string SearchPlatingScrap(string StartTime,string EndTime,string side)
        {

            // Any exception is logged and null is returned instead of markup, so callers must
            // handle a null result.
            try
            {
                StringBuilder str = new StringBuilder(100);
                // The opening tags are written before the query, so a null or empty result still
                // returns an empty table inside its div.
                str.Append(" <div style='width:90%; text-align:left;margin-left:50px;'> <table border='1' cellspacing='0' cellpadding='0'> ");

                DataTable dt = inspectResultDAL.SearchByResult(StartTime, EndTime, side);
                // changeItem groups rows by columns 2, 3 and 11 plus the date and shift letter,
                // takes each group's first row, and only then keeps it if column 12 is "P". A
                // group whose first row is not "P" is dropped even if later rows are. Night here
                // is hour below 8 or from 20 on, with no 8-hour shift, so 21:00 and 03:00 the next
                // morning fall into different groups.
                if (dt != null && dt.Rows.Count > 0)
                {
                    //查出规定时间报废的返工件（先按半检不良原因分组，取每组的第一条）
                    var changeItem = dt.AsEnumerable().GroupBy(item => new
                    {
                        CUTORDERNAME = item.ItemArray[2].ToString(),
                        FILMCODE = item.ItemArray[3].ToString(),
                        MESCHECKVC1 = item.ItemArray[11].ToString(),
                        temp = Convert.ToDateTime(item.ItemArray[4]).ToString("yyyy-MM-dd") + "-" + (Convert.ToDateTime(item.ItemArray[4]).Hour >= 8 && Convert.ToDateTime(item.ItemArray[4]).Hour < 20 ? "D" : "N")
                    }).Select(item => item.FirstOrDefault()).Where(item => item.ItemArray[12].ToString() == "P").ToList();

                    //记录镜片的不良原因
                    Dictionary<string, List<string>> filmDefect = new Dictionary<string, List<string>>();
                    // cfg holds one pair per pair/date/shift group, so the same pair can occur
                    // several times; the ContainsKey check below skips repeats.
                    var cfg = changeItem.GroupBy(item => new
                    {
                        CUTORDERNAME = item.ItemArray[2].ToString(),
                        FILMCODE = item.ItemArray[3].ToString(),
                        temp = Convert.ToDateTime(item.ItemArray[4]).ToString("yyyy-MM-dd") + "-" + (Convert.ToDateTime(item.ItemArray[4]).Hour >= 8 && Convert.ToDateTime(item.ItemArray[4]).Hour < 20 ? "D" : "N")
                    }).Select(item => (new { item.Key.CUTORDERNAME, item.Key.FILMCODE })).ToList();

                    foreach (var item in cfg)
                    {
                        // The key is the anonymous object's ToString text, such as "{ CUTORDERNAME
                        // = X, FILMCODE = Y }". That text is what the second column of each pair
                        // row shows.
                        if (filmDefect.ContainsKey(item.ToString()))
                        {
                            continue;
                        }
                        // The value lists the distinct column-11 values over all of the pair's
                        // rows, on any date. Equals works here because the lambda's anonymous type
                        // has the same property names, types and order as cfg's, so both share one
                        // type with value equality.
                        filmDefect.Add(item.ToString(), changeItem.Where(item1 => new { CUTORDERNAME = item1.ItemArray[2].ToString(), FILMCODE = item1.ItemArray[3].ToString() }.Equals(item))
                            .GroupBy(item1 => new { MESCHECKVC1 = item1.ItemArray[11].ToString() }).Select(item1 => item1.Key.MESCHECKVC1).ToList());
                    }

                    ////查找所有的不良原因
                    //记录检测记录的不良原因
                    List<string> defectReason = new List<string>();
                    // Collects distinct column-9 reasons in first-seen order; rows with null or
                    // whitespace in column 9 add nothing.
                    foreach (var item in changeItem)
                    {
                        //检测记录的不良原因为空，则过滤
                        if (item.ItemArray[9]==null||string.IsNullOrWhiteSpace(item.ItemArray[9].ToString()))
                        {
                            continue;
                        }
                        else
                        {
                           // Empty parts are discarded, so "a;;b;" yields just "a" and "b".
                           String[] reasons=item.ItemArray[9].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            if (reasons.Length>0)
                            {
                                foreach(var defect in reasons)
                                {
                                    //加到list中
                                    if (!defectReason.Contains(defect))
                                    {
                                        defectReason.Add(defect);
                                    }
                                }
                            }
                        }
                    }
                    //查询盖意不良原因
                    Dictionary<string, int> gaiYiKey = new Dictionary<string, int>();
                    // defectReason has no duplicates, so Add cannot hit an existing key. Matching
                    // is by substring on the raw column-9 text, not on the split parts.
                    foreach (var item in defectReason)
                    {
                        //查询不良原因的个数
                        gaiYiKey.Add(item, changeItem.Where(reasons => reasons.ItemArray[9] != null && !string.IsNullOrWhiteSpace(reasons.ItemArray[9].ToString()) && reasons.ItemArray[9].ToString().Contains(item)).Count());
                    }

                    //根据个数降序
                    var gaiYiResult = gaiYiKey.OrderByDescending(item => item.Value).ToList();

                    //生成表头
                    str.Append(" <tr>");
                    str.Append("<th>CFG</th><th>中间结果</th>");
                    str.Append("<th>数量</th>");

                    // Each reason's header cell spans two columns, one for the count and one for
                    // the percent cells written below. The reasons follow gaiYiResult's
                    // descending-count order.
                    foreach (var item in gaiYiResult)
                    {
                        str.Append("<td colspan='2'>" + item.Key + "</td>");
                    }

                    str.Append(" </tr>");

                    // Each pair gets a summary row, then one row per column-11 value it has.
                    foreach (var key in filmDefect)
                    {
                        str.Append(" <tr>");
                        str.Append(" <td>CFG</td> <td>" + key.Key + "</td> ");

                        // Rows are matched by comparing their pair's ToString text with the
                        // dictionary key, the same format used to build the key.
                        var filmItems = changeItem.Where(item1 => new { CUTORDERNAME = item1.ItemArray[2].ToString(), FILMCODE = item1.ItemArray[3].ToString() }.ToString() == key.Key && key.Value.Contains(item1.ItemArray[11].ToString())).ToList();
                        int filmCount = filmItems.Count;
                        str.Append("<td>" + filmCount + "</td>");

                        //表格结构  
                        foreach (var item in gaiYiResult)
                        {
                            //过滤每个镜片中有盖意不良的镜片
                            int defectCount = filmItems.Where(item1 => item1.ItemArray[9] != null && !string.IsNullOrWhiteSpace(item1.ItemArray[9].ToString()) && item1.ItemArray[9].ToString().Contains(item.Key)).Count();
                            // The rate is relative to the pair's row count: 2 of 8 rows gives 25.
                            double rate = Math.Round(((double)defectCount / (double)filmCount) * 100, 2);

                            str.Append("<td>" + defectCount + "</td><td>" + rate + "%</td> ");
                        }

                        str.Append(" </tr>");

                        foreach (var reason in key.Value)
                        {
                            str.Append(" <tr>");
                            str.Append("<td></td><td>" + reason + "</td>");

                            // reasonCount is at least 1, since each reason in key.Value was taken
                            // from this pair's rows.
                            int reasonCount = filmItems.Where(item1 => item1.ItemArray[11].ToString() == reason).Count();
                            str.Append("<td>" + reasonCount + "</td>");

                            foreach (var item in gaiYiResult)
                            {
                                int defectCount = filmItems.Where(item1 => item1.ItemArray[11].ToString() == reason && item1.ItemArray[9] != null && !string.IsNullOrWhiteSpace(item1.ItemArray[9].ToString()) && item1.ItemArray[9].ToString().Contains(item.Key)).Count();
                                // Example: 1 of 3 rows with this column-11 value gives 33.33.
                                double rate = Math.Round(((double)defectCount / (double)reasonCount) * 100, 2);

                                str.Append("<td>" + defectCount + "</td><td>" + rate + "%</td> ");
                            }

                            str.Append(" </tr>");
                        }
                    }

                    // The total row uses the counts from gaiYiKey over every changeItem row. If
                    // changeItem is empty, gaiYiResult is empty too, so no percentage is computed.
                    str.Append(" <tr>");
                    str.Append("<td>CFG</td><td>全部件</td>");
                    str.Append("<td>" + changeItem.Count + "</td>");

                    //表格结构  
                    foreach (var item in gaiYiResult)
                    {

                        str.Append("<td>" + item.Value + "</td><td>" + Math.Round(((double)item.Value / (double)changeItem.Count) * 100, 2) + "%</td> ");
                    }
                    str.Append(" </tr>");
                }

                // The closing tags are written on both paths, so the markup is balanced even when
                // no data was found.
                str.Append(" </table></div>");
                return str.ToString();

            }
            catch (Exception err)
            {
                // The full exception text is logged together with this method's identity.
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Builds defect statistics for failed inspection records between two times on a side, in two
 * output shapes: a row-per-list table and a single concatenated string. Both methods run the same
 * pipeline. They fetch rows through inspectResultDAL.SearchByResult, keep the first row per
 * column-5 value, and drop it unless its column 8 reads "未通过". They then group the survivors by
 * column 7 and count the ';'-separated descriptions in column 9. Errors are logged through
 * LogErrBLL and turn into a null return.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Check;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

namespace MESClassLibrary.BLL.Check
{
    public partial class InspectResultBLL
    {
        /// <summary>
        /// Returns a header row, then one summary row per column-7 value, each followed by one row
        /// per description seen under that value, and finally a grand-total row; every cell after
        /// the second column is "count (percent%)".
        /// </summary>
        public List<List<string>> SearchPlatingScrapForExcel(string StartTime, string EndTime, string side)
        {
            try
            {
                // Stays empty when the query returns null or no rows, so callers get an empty list
                // rather than null in that case.
                List<List<string>> ret = new List<List<string>>();
                DataTable dtInspectResult = inspectResultDAL.SearchByResult(StartTime, EndTime, side);
                if (dtInspectResult != null && dtInspectResult.Rows.Count > 0)
                {
                    //先合并InspectMode、InspectDetail相同，result不同的数据
                    List<DataRow> temp = dtInspectResult.AsEnumerable().GroupBy(p => p[5]).Select(p => p.First()).Where(p => p[8].ToString() == "未通过").ToList();

                    //然后选出客户各判定数
                    Dictionary<string, List<string>> lots = new Dictionary<string, List<string>>();
                    // Because the column-8 filter runs after First(), a column-5 group whose first
                    // row is not "未通过" drops out entirely, even if later rows in it failed.
                    var resultKinds = temp.GroupBy(p => p[7]).Select(p => p.Key).ToList();
                    foreach (var item in resultKinds)
                    {
                        // Maps each column-7 value to the distinct descriptions found in its rows,
                        // e.g. rows "x;y" and "x" under kind A give A → [x, y].
                        lots.Add(item.ToString(), temp.Where(p => p[7].ToString() == item.ToString() && p[9] != null).SelectMany(p => p[9].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)).Distinct().ToList());
                    }

                    //再将缺陷描述分解开---------------
                    List<string> strAllDescs = new List<string>();
                    foreach (DataRow dr in temp)
                    {
                        // A database NULL comes back as DBNull, whose ToString() is empty, so the
                        // whitespace check is what skips cells with no description.
                        if (dr.ItemArray[9] == null || string.IsNullOrWhiteSpace(dr.ItemArray[9].ToString()))
                        {
                            continue;
                        }
                        string[] arr = dr.ItemArray[9].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arr.Length > 0)
                        {
                            foreach (string item in arr)
                            {
                                // Keeps first-seen order, which decides the order of columns tied
                                // on count after sorting.
                                if (!strAllDescs.Contains(item))
                                {
                                    strAllDescs.Add(item);
                                }
                            }
                        }
                    }

                    //得出各个缺陷描述的个数，按照降序排序-------
                    Dictionary<string, int> descs = new Dictionary<string, int>();
                    foreach (var item in strAllDescs)
                    {
                        // Counts rows whose column-9 text contains the name as a substring, so one
                        // row adds at most one to each description however often it repeats.
                        descs.Add(item, temp.Where(p => p[9] != null && p[9].ToString().Contains(item)).Count());
                    }
                    // OrderByDescending is a stable sort, so descriptions with equal counts keep
                    // the order in which they were first met.
                    List<KeyValuePair<string, int>> orderedKeys = descs.OrderByDescending(p => p.Value).ToList();//按照个数降序排序

                    //添加表头
                    List<string> headers = new List<string>();
                    // The first cell is blank above the row labels, and the second heads the
                    // per-row totals.
                    headers.Add("");
                    headers.Add("总数");
                    foreach (KeyValuePair<string, int> item in orderedKeys)
                    {
                        headers.Add(item.Key);
                    }
                    ret.Add(headers);
                    //组装输出excel的记录
                    foreach (var item in lots)
                    {
                        List<string> lotCounts = new List<string>();
                        lotCounts.Add(item.Key);
                        // This is at least 1, because every key in lots came from a row in temp,
                        // so the percentages below never divide by zero.
                        int itemSum = temp.Where(p => p[7].ToString() == item.Key).Count();//与item参数相同的个数
                        lotCounts.Add(itemSum.ToString());
                        foreach (var desc in orderedKeys)
                        {
                            int sum = temp.Where(p => p[7].ToString() == item.Key && p[9] != null && p[9].ToString().Contains(desc.Key)).Count(); ;
                            // For example, kind A with 2 rows, where 1 row mentions y, gives "1
                            // (50%)".
                            double per = Math.Round((double)sum / itemSum * 100, 2);
                            lotCounts.Add(sum + " (" + per + "%)");
                        }
                        ret.Add(lotCounts);

                        //再将该item的缺陷描述分解开---------------
                        foreach (string desc in item.Value)
                        {
                            List<string> lotDescs = new List<string>();
                            lotDescs.Add(desc);
                            // This is at least 1, because desc was taken from a row of this kind,
                            // so the per-column percentages below have a nonzero base.
                            int sum = temp.Where(p => p[7].ToString() == item.Key && p[9] != null && p[9].ToString().Contains(desc)).Count();//与item、desc参数相同的个数
                            lotDescs.Add(sum.ToString());
                            foreach (var descItem in orderedKeys)
                            {
                                // Co-occurrence count. The column equal to desc itself always
                                // reads sum (100%), and the other columns show how often each
                                // description appears alongside desc within this kind.
                                int descNum = temp.Where(p => p[7].ToString() == item.Key && p[9] != null && p[9].ToString().Contains(desc) && p[9].ToString().Contains(descItem.Key)).Count(); ;
                                double per = Math.Round((double)descNum / sum * 100, 2);
                                lotDescs.Add(descNum + " (" + per + "%)");
                            }
                            ret.Add(lotDescs);
                        }
                    }
                    //添加总数占比行
                    List<string> totalPercentages = new List<string>();
                    totalPercentages.Add("判定总数");
                    totalPercentages.Add(temp.Count.ToString());
                    foreach (var item in orderedKeys)
                    {
                        // The base is every failed row. Because one row can carry several
                        // descriptions, the percentages across a total row can add up to more than
                        // 100.
                        double per = Math.Round((double)item.Value / temp.Count * 100, 2);
                        totalPercentages.Add(item.Value + " (" + per + "%)");
                    }
                    ret.Add(totalPercentages);
                }

                return ret;
            }
            catch (Exception ex)
            {
                // Logs the full exception with the current method, then returns null, which
                // callers must tell apart from the empty list of the no-data case.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Computes the same counts and percentages as SearchPlatingScrapForExcel but writes them,
        /// with the literal pieces shown, into one string instead of nested lists; it returns null
        /// on any exception.
        /// </summary>
        public string SearchPlatingPolish(string StartTime, string EndTime, string side)
        {
            try
            {
                // The capacity is only an initial size and the builder grows as needed.
                StringBuilder sb = new StringBuilder(100);
                sb.Append("");
                DataTable dtInspectResult = inspectResultDAL.SearchByResult(StartTime, EndTime, side);
                if (dtInspectResult != null && dtInspectResult.Rows.Count > 0)
                {
                    //先合并InspectMode、InspectDetail相同，result不同的数据
                    List<DataRow> temp = dtInspectResult.AsEnumerable().GroupBy(p => p[5]).Select(p => p.First()).Where(p => p[8].ToString() == "未通过").ToList();

                    //然后选出客户各判定数
                    Dictionary<string, List<string>> lots = new Dictionary<string, List<string>>();
                    // Grouping uses the raw column-7 object, and the dictionary keys are its
                    // string form, matching the ToString() comparisons used in the counts below.
                    var resultKinds = temp.GroupBy(p => p[7]).Select(p => p.Key).ToList();
                    foreach (var item in resultKinds)
                    {
                        lots.Add(item.ToString(), temp.Where(p => p[7].ToString() == item.ToString() && p[9] != null).SelectMany(p => p[9].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)).Distinct().ToList());
                    }

                    //再将缺陷描述分解开---------------
                    List<string> strAllDescs = new List<string>();
                    foreach (DataRow dr in temp)
                    {
                        // DBNull cells stringify to empty and are skipped here, just as in the
                        // list version.
                        if (dr.ItemArray[9] == null || string.IsNullOrWhiteSpace(dr.ItemArray[9].ToString()))
                        {
                            continue;
                        }
                        string[] arr = dr.ItemArray[9].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arr.Length > 0)
                        {
                            foreach (string item in arr)
                            {
                                if (!strAllDescs.Contains(item))
                                {
                                    strAllDescs.Add(item);
                                }
                            }
                        }
                    }

                    //得出各个缺陷描述的个数，按照降序排序-------
                    Dictionary<string, int> descs = new Dictionary<string, int>();
                    foreach (var item in strAllDescs)
                    {
                        // These are whole-period counts per description, which set the column
                        // order and the total row.
                        descs.Add(item, temp.Where(p => p[9] != null && p[9].ToString().Contains(item)).Count());
                    }
                    List<KeyValuePair<string, int>> orderedKeys = descs.OrderByDescending(p => p.Value).ToList();//按照个数降序排序

                    //添加表头
                    sb.Append("");
                    sb.Append("");
                    sb.Append("");
                    // Each description is written in descending count order, so the per-kind cells
                    // below line up with this sequence.
                    foreach (KeyValuePair<string, int> item in orderedKeys)
                    {
                        sb.Append("" + item.Key + "");
                    }
                    sb.Append("");

                    //组装各判定的记录
                    foreach (var item in lots)
                    {
                        sb.Append("");
                        sb.Append("" + item.Key + "");
                        // Never zero, since every key came from a row in temp.
                        int itemSum = temp.Where(p => p[7].ToString() == item.Key).Count();
                        sb.Append("" + itemSum + "");
                        foreach (var desc in orderedKeys)
                        {
                            // The same substring match as elsewhere: a row counts once if its
                            // column-9 text contains the description.
                            int sum = temp.Where(p => p[7].ToString() == item.Key && p[9] != null && p[9].ToString().Contains(desc.Key)).Count();
                            double per = Math.Round((double)sum / itemSum * 100, 2);
                            sb.Append("" + sum + " (" + per + "");
                        }
                        sb.Append("");

                        // Sub-rows follow the description order stored in lots for this kind,
                        // which is first-seen order, not the sorted header order.
                        foreach (string desc in item.Value)
                        {
                            sb.Append("");
                            sb.Append("" + desc + "");
                            int sum = temp.Where(p => p[7].ToString() == item.Key && p[9] != null && p[9].ToString().Contains(desc)).Count();
                            sb.Append("" + sum + "");
                            foreach (var descItem in orderedKeys)
                            {
                                // For each header description, counts this kind's rows whose text
                                // contains both desc and that description; the base sum is at
                                // least 1.
                                int descNum = temp.Where(p => p[7].ToString() == item.Key && p[9] != null && p[9].ToString().Contains(desc) && p[9].ToString().Contains(descItem.Key)).Count();
                                double per = Math.Round((double)descNum / sum * 100, 2);
                                sb.Append("" + descNum + " (" + per + "");
                            }
                            sb.Append("");
                        }
                    }

                    //添加总数占比行
                    sb.Append("");
                    sb.Append("");
                    // The total count of failed rows kept after the column-5 deduplication.
                    sb.Append("" + temp.Count + "");
                    foreach (var item in orderedKeys)
                    {
                        // temp.Count is nonzero here whenever orderedKeys has entries, because
                        // each description came from a row in temp.
                        double per = Math.Round((double)item.Value / temp.Count * 100, 2);
                        sb.Append("" + item.Value + " (" + per + "");
                    }
                    sb.Append("");
                }
                sb.Append("");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Returns null rather than the partly built string once any step throws.
                return null;
            }
        }
    }
}

/*
 * Builds a defect report for Excel as rows of string cells from the inspection rows that the DAL
 * returns for a time range and side. After filtering to NG rows, it collects the defect codes and
 * writes rows in order: a header row of codes sorted by frequency, then one summary row per
 * column-1 value, each followed by one row per column-5 value within it. It ends with a
 * grand-total row. The constructor must run first, because the search reads the DAL it creates.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.DAL.Check;
using System;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using System.Data;
using System.Collections.Generic;

namespace MESClassLibrary.BLL.Check
{
    /// <summary>
    /// 外检结果
    /// </summary>
    public partial class InspectResultBLL
    {
        /// <summary>
        /// 外检结果的BLL无参构造函数，初始化DAL类
        /// </summary>
        public InspectResultBLL()
        {
            // SearchPlatingPolishForExcel below uses only this DAL instance.
            this.inspectResultDAL = new InspectResultDAL();
            this.welvenexEntities = new WELVENEXEntities();
            this.basicBLL = new BasicBLL<tb_InspectResult>();
        }

        /// <summary>
        /// dataTable转成Excel查询电镀抛光的方法
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="side"></param>
        /// <returns></returns>
        public List<List<string>> SearchPlatingPolishForExcel(string StartTime, string EndTime, string side)
        {
            try
            {
                List<List<string>> ListforAll = new List<List<string>>();

                // Column positions used below: 1 is the group key, 5 is the sub-item, 9 is the
                // ';'-separated defect codes, 13 is the result flag and 15 is the dedup key.
                DataTable table = inspectResultDAL.SearchByResult(StartTime, EndTime, side);
                if (table != null && table.Rows.Count > 0)
                {
                    // One row is kept per column-15 value: the first in each group. The group is
                    // dropped unless that first row reads "NG" in column 13. Every count below
                    // uses this list.
                    List<DataRow> ListForDataRow = table.AsEnumerable().GroupBy(c => c[15]).Select(c => c.FirstOrDefault()).Where(c => "NG".Equals(c.ItemArray[13])).ToList();//2020年07月14日 增加需求的条件 //2020年7月16日 分组防止外观重复

                    Dictionary<string, List<string>> Suspected_reason = new Dictionary<string, List<string>>();//疑似不良
                    List<DataRow> ListForQC1 = ListForDataRow;
                    List<object> ListForALLSuspected = ListForQC1.GroupBy(c => c.ItemArray[1]).Select(c => c.Key).ToList();

                    foreach (var item in ListForALLSuspected)
                    {
                        // Maps each distinct column-1 value, as text, to its distinct column-5
                        // values. The map's order sets the order of the summary and sub rows.
                        Suspected_reason.Add(item.ToString(), ListForDataRow.Where(c => c.ItemArray[1].Equals(item)).GroupBy(c => c.ItemArray[5]).Select(c => c.Key.ToString()).ToList());
                    }

                    List<string> ListForSuspectedAll = new List<string>();
                    foreach (DataRow item in ListForDataRow)//储存所有缺陷代码的表
                    {
                        // A DBNull code cell converts to an empty string, so rows without codes
                        // are skipped here.
                        if (item.ItemArray[9] == null || string.IsNullOrWhiteSpace(item.ItemArray[9].ToString()))
                        { continue; }
                        // For example, "A1;B2;" yields A1 and B2, because empty entries are
                        // removed.
                        string[] reasons = item.ItemArray[9].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                        if (reasons.Length > 0)
                        {
                            foreach (var c in reasons)
                            {
                                // Keeps codes unique, in first-seen order, before they are
                                // counted.
                                if (!ListForSuspectedAll.Contains(c))
                                {
                                    ListForSuspectedAll.Add(c);
                                }
                            }
                        }
                    }
                    Dictionary<string, int> SuspectedDefect = new Dictionary<string, int>();//统计每种缺陷代码的发生次数
                    foreach (var data in ListForSuspectedAll)
                    {
                        // A row counts toward a code when its column-9 text contains that code as
                        // a substring.
                        SuspectedDefect.Add(data, ListForDataRow.Where(c => c.ItemArray[9].ToString().Contains(data) && "NG".Equals(c.ItemArray[13])).Count());
                    }

                    // Sorting by count, highest first, fixes the column order for the header and
                    // every later row.
                    List<KeyValuePair<string, int>> ListForSuspecteCount = SuspectedDefect.OrderByDescending(c => c.Value).ToList();
                    List<string> Title = new List<string>();
                    // The blank cell sits above the label column, and the next cell heads the
                    // total-defect column.
                    Title.Add("");
                    Title.Add("总不良");
                    foreach (KeyValuePair<string, int> keyValue in ListForSuspecteCount)
                    {
                        Title.Add(keyValue.Key);
                    }
                    ListforAll.Add(Title);


                    foreach (var a in Suspected_reason)
                    {
                        List<string> ListForQC = new List<string>();
                        ListForQC.Add(a.Key);
                        // The denominator for this row's percentages is the number of filtered
                        // rows with this column-1 value.
                        int countSuspected_Reason = ListForDataRow.Where(c => c.ItemArray[1].Equals(a.Key) && "NG".Equals(c.ItemArray[13])).Count();
                        ListForQC.Add(countSuspected_Reason.ToString());
                        foreach (var x in ListForSuspecteCount)
                        {
                            int countReason = ListForDataRow.Where(c => c.ItemArray[1].Equals(a.Key) && c.ItemArray[9].ToString().Contains(x.Key) && "NG".Equals(c.ItemArray[13])).Count();
                            // For example, 1 of 4 rows gives Math.Round(25.0, 2) and the cell
                            // "1(25%)".
                            double mount3 = Math.Round((double)countReason / countSuspected_Reason * 100, 2);
                            ListForQC.Add(countReason + "(" + mount3 + "%)");
                        }
                        ListforAll.Add(ListForQC);


                        #region 统计外观不良
                        if (a.Value != null)
                        {
                            foreach (var item in a.Value)
                            {
                                List<string> ListForCount1 = new List<string>();
                                ListForCount1.Add(item);
                                // This sub row's percentages are relative to aa1, the rows that
                                // match both this column-1 value and this column-5 value.
                                int aa1 = ListForDataRow.Where(c => c.ItemArray[1].Equals(a.Key) && c.ItemArray[5].Equals(item) && "NG".Equals(c.ItemArray[13])).Count();
                                ListForCount1.Add(aa1.ToString());
                                foreach (var x in ListForSuspecteCount)
                                {
                                    int countReason = ListForDataRow.Where(c => c.ItemArray[1].Equals(a.Key) && c.ItemArray[5].Equals(item) && c.ItemArray[9].ToString().Contains(x.Key) && "NG".Equals(c.ItemArray[13])).Count();

                                    double mount3 = Math.Round((double)countReason / aa1 * 100, 2);
                                    ListForCount1.Add(countReason + "(" + mount3 + "%)");

                                }
                                ListforAll.Add(ListForCount1);
                            }
                        }
                        #endregion    
                    }
                    List<string> ListForCountX = new List<string>();
                    ListForCountX.Add("总不良统计");
                    // The grand total is every filtered row. Each code's percentage is based on
                    // it; for example, 2 of 8 gives "2(25%)".
                    ListForCountX.Add(ListForDataRow.Count.ToString());
                    foreach (KeyValuePair<string, int> keyValue in ListForSuspecteCount)
                    {
                        double mount2 = Math.Round((double)keyValue.Value / ListForDataRow.Count * 100, 2);
                        ListForCountX.Add(keyValue.Value + "(" + mount2 + "%)");
                    }
                    ListforAll.Add(ListForCountX);

                }
                // When the DAL returns null or no rows, the result is an empty list rather than
                // null.
                return ListforAll;
            }
            catch (Exception ee)
            {
                // Errors are logged with the current method, and null is returned, so callers must
                // handle null as well as an empty list.
                LogErrBLL.AddInfo(ee.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }

        }
    }
}

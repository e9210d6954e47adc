/*
 * Builds a status summary for inspection scrap lookups, and commits scrap or release actions
 * grouped by barcode. SearchScrapData runs the given SQL through the DAL and matches each
 * comma-separated input either by case code or by barcode. It compares each barcode's collected
 * ids against the rows sharing that barcode in column 15, then appends one extra row whose first
 * column holds the status message. ScrapCommit and EliminateCommit take selected rows plus a
 * table, send each barcode group to the DAL under the user "Admin", delete the rows that
 * succeeded, and trim or clear that table.
 */
using MESClassLibrary.DAL.Check;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.Check
{
    /// <summary>
    /// 在制品整体检验业务逻辑
    /// </summary>
    public partial class InspectResultBLL
    {
        #region 检验报废
        /// <summary>
        /// 检验报废查询
        /// </summary> 
        public DataTable SearchScrapData(string sql, string searchSource, string paramVal)
        {
            // Copy gives a separate table, so adding the message row below leaves the DAL result
            // untouched.
            DataTable scrapData = SearchScrapDataDAL.SearchScrapData(sql).Copy();
            Dictionary<string, List<string>> codeInfo = new Dictionary<string, List<string>>();
            // An empty paramVal still yields one empty entry, and in case-code mode Contains("")
            // matches every row.
            List<string> paramList = paramVal.Split(',').ToList();   
            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            List<string> summaryList = new List<string>();

            // Any searchSource other than exactly "ByCaseCode" takes the barcode branch, because
            // the comparison is case-sensitive.
            if (searchSource.Equals("ByCaseCode"))
            {
                foreach (string param in paramList)
                {
                    // Case codes are matched by substring on column 9, so "12" also matches "123".
                    // The first match's column 4 becomes the grouping barcode for every row of
                    // that case code.
                    string barCode = scrapData.AsEnumerable().Where(p => p.ItemArray[9].ToString().Contains(param)).Select(q => q.ItemArray[4].ToString()).FirstOrDefault();
                    if (string.IsNullOrEmpty(barCode))
                    {
                        paramDic[param] = "在制品不存在";
                        continue;
                    }

                    // A case code matching only one row gets the same not-found message as one
                    // matching none.
                    if (scrapData.AsEnumerable().Count(p => p.ItemArray[9].ToString().Contains(param)) <= 1)
                    {
                        paramDic[param] = "在制品不存在";
                        continue;
                    }

                    if (!codeInfo.ContainsKey(barCode))
                    {
                        codeInfo.Add(barCode, new List<string>());
                    }
                    // Collects the column 0 ids of every matching row, so overlapping case codes
                    // can add the same id twice.
                    codeInfo[barCode].AddRange(scrapData.AsEnumerable().Where(p => p.ItemArray[9].ToString().Contains(param)).Select(q => q.ItemArray[0].ToString()));
                }
                int count = 0;
                foreach (KeyValuePair<string, List<string>> item in codeInfo)
                {
                    // Example: 4 rows with this barcode in column 15 against 3 collected ids gives
                    // the over-reported message. 3 rows against 4 ids gives the error message, and
                    // equal counts add 3 to count.
                    int countItem = scrapData.AsEnumerable().Where(p => p.ItemArray[15].ToString().Equals(item.Key)).Count();
                    if (countItem > item.Value.Count)
                    {
                        summaryList.Add("" + item.Key + "条码超报检");
                    }
                    else if (countItem < item.Value.Count)
                    {
                        summaryList.Add("" + item.Key + "系统错误");
                    }
                    else
                    {
                        count += item.Value.Count;
                    }
                }
                // NewRow only builds a row with the table's schema, so Rows.Count below still
                // excludes it until Rows.Add.
                DataRow dr = scrapData.NewRow();
                // Example: with 5 rows of which 3 balanced, the text is "3/5 … 其余返回". When every
                // row balances, the summary entries are also added to the numerator.
                if (count < scrapData.Rows.Count)
                {
                    dr[0] = count + "/" + scrapData.Rows.Count + " 个在制品报检成功，其余返回";
                }
                else
                {
                    dr[0] = (count + summaryList.Count) + "/" + scrapData.Rows.Count + " 个在制品报检成功";
                }
                foreach (KeyValuePair<string, string> item in paramDic)
                {
                    dr[0] += ",案例号" + item.Key + item.Value;
                }
                foreach (string item in summaryList)
                {
                    dr[0] += "," + item;
                }
                summaryList.Clear();
                paramDic.Clear();
                codeInfo.Clear();
                // The message row goes last, and the commit methods may later remove the last row
                // of the table they receive.
                scrapData.Rows.Add(dr);
                return scrapData;
            }
            else
            {
                foreach (string param in paramList)
                {
                    // Single quotes are doubled, so a barcode like A'B still forms a valid filter
                    // expression. The filter requires a column named barcode.
                    DataRow[] rows = scrapData.Select("barcode ='" + param.Replace("'", "''") + "'");
                    if (rows.Length == 0)
                    {
                        paramDic[param] = "在制品不存在";
                        continue;
                    }

                    if (!codeInfo.ContainsKey(param))
                    {
                        codeInfo.Add(param, new List<string>());
                    }
                    // Only the first matching row's id is recorded per input, so listing a barcode
                    // twice records it twice.
                    codeInfo[param].Add(rows[0].ItemArray[0].ToString());
                }

                int count = 0;
                foreach (KeyValuePair<string, List<string>> item in codeInfo)
                {
                    // Same count check as the case-code branch. Over-reports point to the [找回还回]
                    // operation, and under-reports ask for separate reporting.
                    int countItem = scrapData.AsEnumerable().Where(p => p.ItemArray[15].ToString().Equals(item.Key)).Count();
                    if (countItem > item.Value.Count)
                    {
                        summaryList.Add("" + item.Key + "条码超报检，请在[找回还回]里操作");
                    }
                    else if (countItem < item.Value.Count)
                    {
                        summaryList.Add("" + item.Key + "条码漏报检，请单独报检");
                    }
                    else
                    {
                        count += item.Value.Count;
                    }
                }
                DataRow dr = scrapData.NewRow();
                // Unlike the case-code branch, the numerator here always includes the summary
                // entries.
                dr[0] = (count + summaryList.Count) + "/" + scrapData.Rows.Count + " 个在制品报检成功";
                foreach (KeyValuePair<string, string> item in paramDic)
                {
                    dr[0] += ",条码" + item.Key + item.Value;
                }
                foreach (string item in summaryList)
                {
                    dr[0] += "," + item;
                }
                summaryList.Clear();
                paramDic.Clear();
                codeInfo.Clear();
                scrapData.Rows.Add(dr);
                return scrapData;
            }
        }

        /// <summary>
        /// 检验报废提交
        /// </summary>
        public int? ScrapCommit(DataRow[] scrapRows, DataTable oldData)
        {
            try
            {
                // Groups the selected rows by column 4. The (string) cast of column 0 throws for
                // non-string values, and the catch turns that into a null result.
                Dictionary<string, List<string>> codeInfo = new Dictionary<string, List<string>>();
                for (int i = 0; i < scrapRows.Length; i++)
                {
                    string barCode = scrapRows[i].ItemArray[4].ToString();
                    if (!codeInfo.ContainsKey(barCode))
                    {
                        codeInfo.Add(barCode, new List<string>());
                    }
                    codeInfo[barCode].Add((string)scrapRows[i].ItemArray[0]);
                }

                foreach (KeyValuePair<string, List<string>> item in codeInfo)
                {
                    // Each barcode group is committed separately under the fixed user "Admin", so
                    // earlier groups stay committed if a later one fails or throws.
                    if (ScrapCommitDAL.ScrapAllByBarCode(item.Value, item.Key, "Admin"))
                    {
                        // 报废成功就把传进来的数据丢弃
                        for (int i = scrapRows.Length - 1; i >= 0; i--)
                        {
                            // Walks backwards and skips Deleted or Detached rows, because reading
                            // ItemArray of a deleted row throws. Delete detaches rows that were
                            // only added and marks the others Deleted.
                            if (scrapRows[i].RowState != DataRowState.Deleted && scrapRows[i].RowState != DataRowState.Detached && scrapRows[i].ItemArray[4].ToString().Equals(item.Key))
                            {
                                scrapRows[i].Delete();
                            }
                        }
                    }
                }
                // 结算部分报检成功
                int result = 0;
                // 如果全部成功，清空传过来的datatable
                if (oldData.Select("barcode='此报废条码报检成功'").Length == 0)
                {
                    // Result becomes 1 only when no row carries the literal barcode text. In that
                    // case the last row, such as the message row SearchScrapData appends, is
                    // dropped.
                    result++;
                    if (oldData.Rows.Count == 1)
                    {
                        oldData.Rows.Clear();
                    }
                    else
                    {
                        // RemoveAt takes the row out of the collection whatever its state, unlike
                        // Delete.
                        oldData.Rows.RemoveAt(oldData.Rows.Count - 1);
                    }
                }
                // All is true on an empty array, so passing no rows also clears oldData.
                if (scrapRows.All(r => r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached))
                {
                    oldData.Rows.Clear();
                }


                // Returns 0 or 1, and null means an exception was logged.
                return result;
            }
            catch (Exception e)
            {

                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion








        #region 检验放行

        /// <summary>
        /// 检验放行提交
        /// </summary>
        public int? EliminateCommit(DataRow[] eliminateRows, DataTable oldData)
        {
            try
            {
                // Mirrors ScrapCommit step for step, but each barcode group goes through
                // EliminateAllByBarCode.
                Dictionary<string, List<string>> codeInfo = new Dictionary<string, List<string>>();
                for (int i = 0; i < eliminateRows.Length; i++)
                {
                    string barCode = eliminateRows[i].ItemArray[4].ToString();
                    if (!codeInfo.ContainsKey(barCode))
                    {
                        codeInfo.Add(barCode, new List<string>());
                    }
                    codeInfo[barCode].Add((string)eliminateRows[i].ItemArray[0]);
                }

                foreach (KeyValuePair<string, List<string>> item in codeInfo)
                {
                    if (ScrapCommitDAL.EliminateAllByBarCode(item.Value, item.Key, "Admin"))
                    {
                        // 放行成功就把传进来的数据丢弃
                        for (int i = eliminateRows.Length - 1; i >= 0; i--)
                        {
                            // Same backward walk and state checks as in ScrapCommit, so deleted
                            // rows are never read.
                            if (eliminateRows[i].RowState != DataRowState.Deleted && eliminateRows[i].RowState != DataRowState.Detached && eliminateRows[i].ItemArray[4].ToString().Equals(item.Key))
                            {
                                eliminateRows[i].Delete();
                            }
                        }
                    }
                }
                // 结算部分报检成功
                int result = 0;
                // 如果全部成功，清空传过来的datatable
                if (oldData.Select("barcode='此放行条码报检成功'").Length == 0)
                {
                    // The literal checked here differs from the one in ScrapCommit.
                    result++;
                    if (oldData.Rows.Count == 1)
                    {
                        oldData.Rows.Clear();
                    }
                    else
                    {
                        oldData.Rows.RemoveAt(oldData.Rows.Count - 1);
                    }
                }
                // An empty array also clears oldData here.
                if (eliminateRows.All(r => r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached))
                {
                    oldData.Rows.Clear();
                }
                return result;
            }
            catch (Exception e)
            {

                // Logged with the current method, and null tells the caller the commit threw
                // partway.
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

    }
}

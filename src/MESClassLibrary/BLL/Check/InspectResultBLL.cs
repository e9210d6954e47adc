/*
 * Turns inspection query rows into grouped result records, and assembles a qualified-rate trend as
 * text built by hand. SearchInfoAll groups rows by their "id" column and copies up to three rows
 * of inspection data into one InspectResultGroup per id. SearchQualifiedTrend walks day by day
 * from StartTime to EndTime, filters each day's rows and passes them to CheckListAppend. That call
 * shares one StringBuilder and one list of counters, and both carry over from day to day. Both
 * methods log any exception through LogErrBLL.AddInfo and return null, so a caller sees null on
 * failure but an empty list when SearchInfoAll finds no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Check;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Check
{
    /// <summary>
    /// 最终判定查询界面使用的BLL
    /// </summary>
    public partial class InspectResultBLL
    {
        /// <summary>
        /// 根据查询条件查询最终判定结果
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="position"></param>
        /// <param name="inspectResult"></param>
        /// <returns></returns>
        public List<InspectResultGroup> SearchInfoAll(string StartTime, string EndTime, string position, string inspectResult)
        {
            // Any failure in the query, a missing column or a date conversion lands in the catch
            // below, so the caller gets null instead of a partial list.
            try
            {
                List<InspectResultGroup> list = new List<InspectResultGroup>();
                // The four filters go to WQdc8pfInB.Search unchanged; a null table or one with
                // zero rows skips the loop and returns the empty list.
                DataTable inspectResultInfo = WQdc8pfInB.Search(StartTime, EndTime, position, inspectResult);
                if (inspectResultInfo != null && inspectResultInfo.Rows.Count > 0)
                {
                    IEnumerable<DataRow> rows = inspectResultInfo.Rows.Cast<DataRow>();
                    // Rows are grouped by the text of "id", and each group keeps the table's row
                    // order, so group positions 0, 1 and 2 fill result slots 1, 2 and 3; for
                    // example, three rows with id "17" become one group of three and one
                    // InspectResultGroup.
                    IEnumerable<IGrouping<string, DataRow>> query = rows.GroupBy(r => r["id"].ToString());

                    foreach (IGrouping<string, DataRow> barcodes in query)
                    {
                        // GroupBy only yields groups with at least one row, so this test passes
                        // for every group.
                        if (barcodes.Count() > 0)
                        {
                            InspectResultGroup irg = new InspectResultGroup();
                            // A group with three or more rows fills all three slots, and any rows
                            // past the third are dropped; barcode, side, position, station, class
                            // and product always come from the first row.
                            if (barcodes.Count() >= 3)//出货数据
                            {
                                irg.barcode = barcodes.ToArray()[0]["barcode"].ToString();
                                irg.side = barcodes.ToArray()[0]["side"].ToString();
                                irg.position = barcodes.ToArray()[0]["position"].ToString();

                                irg.stationNo = barcodes.ToArray()[0]["station_no"].ToString();
                                irg.workClass = barcodes.ToArray()[0]["work_class"].ToString();
                                irg.productInfo = barcodes.ToArray()[0]["product"].ToString();
                                irg.productOption = barcodes.ToArray()[0]["product_option"].ToString();

                                irg.inspectResult_1 = barcodes.ToArray()[0]["inspect_result"].ToString();
                                irg.damnPosition_1 = barcodes.ToArray()[0]["damn_position"].ToString();
                                irg.reason_1 = barcodes.ToArray()[0]["reason"].ToString();
                                // create_time goes through its string form and Convert.ToDateTime
                                // under the current culture before it is reformatted; a value that
                                // cannot be parsed throws, and the whole method returns null.
                                irg.createTime_1 = Convert.ToDateTime(barcodes.ToArray()[0]["create_time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                                irg.inspectResult_2 = barcodes.ToArray()[1]["inspect_result"].ToString();
                                irg.damnPosition_2 = barcodes.ToArray()[1]["damn_position"].ToString();
                                irg.reason_2 = barcodes.ToArray()[1]["reason"].ToString();
                                irg.createTime_2 = Convert.ToDateTime(barcodes.ToArray()[1]["create_time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                                irg.inspectResult_3 = barcodes.ToArray()[2]["inspect_result"].ToString();
                                irg.damnPosition_3 = barcodes.ToArray()[2]["damn_position"].ToString();
                                irg.reason_3 = barcodes.ToArray()[2]["reason"].ToString();
                                irg.createTime_3 = Convert.ToDateTime(barcodes.ToArray()[2]["create_time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                list.Add(irg);
                            }
                            // The count branches exclude each other, so each group adds exactly
                            // one item; with two rows the slot 3 fields keep whatever defaults
                            // InspectResultGroup gives them.
                            if (barcodes.Count() == 2)
                            {
                                irg.barcode = barcodes.ToArray()[0]["barcode"].ToString();
                                irg.side = barcodes.ToArray()[0]["side"].ToString();
                                irg.position = barcodes.ToArray()[0]["position"].ToString();

                                irg.stationNo = barcodes.ToArray()[0]["station_no"].ToString();
                                irg.workClass = barcodes.ToArray()[0]["work_class"].ToString();
                                irg.productInfo = barcodes.ToArray()[0]["product"].ToString();
                                irg.productOption = barcodes.ToArray()[0]["product_option"].ToString();

                                irg.inspectResult_1 = barcodes.ToArray()[0]["inspect_result"].ToString();
                                irg.damnPosition_1 = barcodes.ToArray()[0]["damn_position"].ToString();
                                irg.reason_1 = barcodes.ToArray()[0]["reason"].ToString();
                                irg.createTime_1 = Convert.ToDateTime(barcodes.ToArray()[0]["create_time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                                irg.inspectResult_2 = barcodes.ToArray()[1]["inspect_result"].ToString();
                                irg.damnPosition_2 = barcodes.ToArray()[1]["damn_position"].ToString();
                                irg.reason_2 = barcodes.ToArray()[1]["reason"].ToString();
                                irg.createTime_2 = Convert.ToDateTime(barcodes.ToArray()[1]["create_time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                list.Add(irg);
                            }
                            // With a single row only slot 1 is filled, and slots 2 and 3 keep
                            // their defaults.
                            if (barcodes.Count() == 1)
                            {
                                irg.barcode = barcodes.ToArray()[0]["barcode"].ToString();
                                irg.side = barcodes.ToArray()[0]["side"].ToString();
                                irg.position = barcodes.ToArray()[0]["position"].ToString();

                                irg.stationNo = barcodes.ToArray()[0]["station_no"].ToString();
                                irg.workClass = barcodes.ToArray()[0]["work_class"].ToString();
                                irg.productInfo = barcodes.ToArray()[0]["product"].ToString();
                                irg.productOption = barcodes.ToArray()[0]["product_option"].ToString();

                                irg.inspectResult_1 = barcodes.ToArray()[0]["inspect_result"].ToString();
                                irg.damnPosition_1 = barcodes.ToArray()[0]["damn_position"].ToString();
                                irg.reason_1 = barcodes.ToArray()[0]["reason"].ToString();
                                irg.createTime_1 = Convert.ToDateTime(barcodes.ToArray()[0]["create_time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                list.Add(irg);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // The full exception text is logged together with the current method, so the log
                // shows which search failed.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据查询条件查询合格率趋势结果
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="side"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        public string SearchQualifiedTrend(string StartTime, string EndTime, string side, string product)
        {
            try
            {
                // The opening text is written before the query runs, so it is part of the output
                // even when no rows come back; appending an empty string adds nothing.
                StringBuilder json = new StringBuilder(100);
                json.Append("\"result\":[");
                json.Append("{");
                json.Append("\"x\":");
                json.Append("[");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("");
                json.Append("}");

                // StartTime and EndTime are expected as date-only strings; the end bound becomes
                // midnight of the day after EndTime, so rows from the whole EndTime day fall
                // inside the range.
                DataTable inspectResult = WQdc8pfInB.SearchByPosition(StartTime + " 00:00:00", Convert.ToDateTime(EndTime + " 00:00:00").AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"), side, product);
                if (inspectResult != null && inspectResult.Rows.Count > 0)
                {
                    //记录每天的检验数量
                    List<int> qtyList = new List<int>();
                    // Thirteen counters, at indexes 0 to 12, start at zero; the same list goes to
                    // every CheckListAppend call, so its contents carry across all days.
                    for (int j = 0; j < 13; j++)
                    {
                        qtyList.Add(0);
                    }

                    //天数差
                    TimeSpan starTs = new TimeSpan(Convert.ToDateTime(StartTime).Ticks);
                    // Both dates are turned into spans from their ticks so that their difference
                    // gives a whole number of days.
                    TimeSpan endTs = new TimeSpan(Convert.ToDateTime(EndTime).Ticks);
                    TimeSpan ts = endTs.Subtract(starTs);

                    // The loop runs ts.Days + 1 times so that both end dates are included; start
                    // and end three days apart give four passes, and an EndTime before StartTime
                    // gives none.
                    for (int i = 0; i < ts.Days + 1; i++)
                    {
                        //当天日期
                        DateTime dtime = Convert.ToDateTime(StartTime).AddDays(i);
                        //取得时间字符串格式化为:MM-DD
                        string strTime = dtime.ToString("MM-dd");

                        // Comparing with both <= and >= keeps only rows whose first ten characters
                        // of create_time parse to the same date as dtime; a create_time shorter
                        // than ten characters makes Substring throw, and the method returns null.
                        var query = from row in inspectResult.AsEnumerable()
                                    where Convert.ToDateTime(row["create_time"].ToString().Substring(0, 10)) <= dtime
                                       && Convert.ToDateTime(row["create_time"].ToString().Substring(0, 10)) >= dtime
                                    select row;

                        //加上日期
                        json.Append("{");
                        // Each day's block is labelled with its month and day only, so days from
                        // different years in one range share labels.
                        json.Append("\"time\":\"" + strTime + "\",");
                        json.Append("\"data\":[");

                        // json is passed by ref, so whatever CheckListAppend appends goes straight
                        // into the output.
                        CheckListAppend(query, ref json, qtyList);


                        //按Where条件后查询出来的数据就是当天的数据
                        var query1 = from row in inspectResult.AsEnumerable()
                                     where Convert.ToDateTime(row["create_time"].ToString().Substring(0, 10)) <= dtime
                                        && Convert.ToDateTime(row["create_time"].ToString().Substring(0, 10)) >= dtime
                                     select row;

                        json.Append("{");
                        json.Append("\"name\":\"拆解/拆结\",");
                        CheckListAppend(query1, ref json, qtyList);
                    }
                    // These lines run once, after all days are done, and write the counter values
                    // that qtyList holds at that point.
                    json.Append("{");
                    json.Append("\"name\":\"拍照\",");
                    json.Append("\"data\":[");
                    json.Append("\"qty\":" + qtyList[0] + "\",");
                    json.Append("\"qty\":" + qtyList[1] + "\",");
                    json.Append("\"qty\":" + qtyList[2] + "\",");
                    json.Append("\"qty\":" + qtyList[3] + "\",");
                    json.Append("\"qty\":" + qtyList[4] + "\",");
                    json.Append("\"name\":\"亮灯盘\",");
                    json.Append("\"qty\":" + qtyList[6] + "\",");
                    json.Append("\"qty\":" + qtyList[7] + "\",");
                    json.Append("\"data\":[");
                    json.Append("\"data\":[");
                    json.Append("\"data\":[");
                    json.Append("\"data\":[");
                    json.Append("\"qty\":" + qtyList[12] + "\",");
                    json.Append("}");

                }
                // The closing bracket is added whether or not rows were found, so an empty range
                // returns only the opening text and "]".
                json.Append("]");
                return json.ToString();
            }
            catch (Exception ex)
            {
                // As in SearchInfoAll, the exception is logged and null is returned, which the
                // caller must tell apart from a text result.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

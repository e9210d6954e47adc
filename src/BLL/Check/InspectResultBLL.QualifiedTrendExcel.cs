/*
 * Builds a qualified-rate trend report as a list of string rows: a header row, then two rows per
 * calendar day in the requested range (shift groups "Fri" and "Mon"), then a totals row.
 * Inspection rows come from InspectResultDAL.SearchByPosition over whole days and are filtered per
 * day and per group in memory. QualifiedRate counts distinct sample names per indicator, writes
 * the counts and rates as spreadsheet XML cells, and adds them into a totals list shared across
 * every call for the report. Any failure is logged and yields null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Check;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;

namespace MESClassLibrary.BLL.Check
{
    /// <summary>
    /// 成品检验结果业务逻辑类
    /// </summary>
    public partial class InspectResultBLL
    {
        /// <summary>
        /// One DAL instance per BLL object, shared by the methods of this partial class.
        /// </summary>
        private InspectResultDAL iRDal = new InspectResultDAL();
        /// <summary>
        /// 根据时间段查询合格率趋势报表
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="side">装置</param>
        /// <param name="product">牌号</param>
        /// <returns>合格率趋势</returns>
        public List<List<string>> SearchQualifiedTrendForExcel(string StartTime, string EndTime, string side, string product)
        {
            try
            {
                List<List<string>> list = new List<List<string>>();
                //标题
                List<string> listTitle = new List<string>();
                listTitle.Add("时间");
                listTitle.Add("产量");
                listTitle.Add("真密度");
                listTitle.Add("灰分");
                listTitle.Add("挥发份");
                listTitle.Add("硫份");
                listTitle.Add("XRD-La");
                listTitle.Add("XRD-Lc");
                listTitle.Add("H/Cat");
                listTitle.Add("粘度");
                listTitle.Add("300℃质量损失");
                listTitle.Add("350℃质量损失");
                listTitle.Add("450℃质量损失");
                listTitle.Add("500℃质量损失");
                listTitle.Add("全指标不合格天数");
                list.Add(listTitle);

                // Time-of-day suffixes widen the range to cover both end dates in full, so the
                // date strings are expected to carry no time part.
                DataTable dt = iRDal.SearchByPosition(StartTime + " 00:00:00", EndTime + " 23:59:59", side, product);
                // With no matching rows, only the header row is returned and no totals row is
                // added.
                if(dt != null && dt.Rows.Count > 0)
                {
                    //各指标不合格条数
                    List<int> listcount = new List<int>();
                    // Thirteen slots, indexed 0–12, hold the totals. QualifiedRate adds only into
                    // slots 0–7 and 12, so slots 8–11 stay zero, and the totals row leaves those
                    // columns blank.
                    for (int i = 0; i < 13; i++)
                    {
                        listcount.Add(0);
                    }
                    TimeSpan t1 = new TimeSpan(Convert.ToDateTime(StartTime).Ticks);
                    TimeSpan t2 = new TimeSpan(Convert.ToDateTime(EndTime).Ticks);
                    TimeSpan t3 = t2.Subtract(t1);
                    // Loops inclusively over days: end dates three days apart give t3.Days = 3 and
                    // four iterations, and equal dates give one. If EndTime is a day or more
                    // before StartTime, the loop never runs and only the header and a zero totals
                    // row are produced.
                    for (int i = 0; i < t3.Days + 1; i++)
                    {
                        DateTime dtime = Convert.ToDateTime(StartTime).AddDays(i);
                        string time = dtime.ToString("yyyy-MM-dd");
                        //Fri 1号
                        EnumerableRowCollection<DataRow> dataRows1 = dt.AsEnumerable().Where(x => Convert.ToDateTime(x.Field<string>("SampleTime")).ToString("yyyy-MM-dd") == dtime.ToString("yyyy-MM-dd") && x.Field<string>("FastShiftGroup") == "Fri");
                        List<string> row1 = new List<string>();
                        row1.Add(time);
                        row1.Add("Fri");
                        // listcount is mutated in place, so its totals accumulate over every day
                        // and both shift groups.
                        QualifiedRate(dataRows1, ref row1, listcount);
                        list.Add(row1);
                        //Mon 2号
                        EnumerableRowCollection<DataRow> dataRows2 = dt.AsEnumerable().Where(x => Convert.ToDateTime(x.Field<string>("SampleTime")).ToString("yyyy-MM-dd") == dtime.ToString("yyyy-MM-dd") && x.Field<string>("FastShiftGroup") == "Mon");
                        List<string> row2 = new List<string>();
                        row2.Add(time);
                        row2.Add("Mon");
                        QualifiedRate(dataRows2, ref row2, listcount);
                        list.Add(row2);
                    }
                    List<string> rowlast = new List<string>();
                    rowlast.Add("各指标不合格条数");
                    rowlast.Add("");
                    rowlast.Add(listcount[0].ToString());
                    rowlast.Add(listcount[1].ToString());
                    rowlast.Add(listcount[2].ToString());
                    rowlast.Add(listcount[3].ToString());
                    rowlast.Add(listcount[4].ToString());
                    rowlast.Add(listcount[5].ToString());
                    rowlast.Add(listcount[6].ToString());
                    rowlast.Add(listcount[7].ToString());
                    rowlast.Add("");
                    rowlast.Add("");
                    rowlast.Add("");
                    rowlast.Add("");
                    rowlast.Add(listcount[12].ToString());
                    list.Add(rowlast);
                }
                return list;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 该段时间合格率计算
        /// </summary>
        /// <param name="dataRows">检验结果集</param>
        /// <param name="strb">行数据</param>
        /// <param name="listcount">指标不合格条数list</param>
        private void QualifiedRate(EnumerableRowCollection<DataRow> dataRows, ref StringBuilder strb, List<int> listcount)
        {
            //产量
            int count = dataRows.Where(x => x.Field<string>("SMIContentAsh") != "").GroupBy(x => x.Field<string>("SampleName")).Select(x => x.Key).Count();
            //挥发分 所有批次
            List<object> list1 = dataRows.Where(x => x.Field<string>("SMIContentVolatile") != "").GroupBy(x => x["SampleName"]).Select(x => x.Key).ToList();
            //灰分 所有批次
            List<object> list2 = dataRows.Where(x => x.Field<string>("SMIContentAsh") != "").GroupBy(x => x["SampleName"]).Select(x => x.Key).ToList();
            //总批数
            int countAll = list1.Intersect(list2).Count();
            //灰分
            EnumerableRowCollection<DataRow> dataRows1 = dataRows.Where(x => x.Field<string>("SMIContentAsh") != "" && (Convert.ToDouble(x.Field<string>("SMIContentAsh").Replace("%", "")) < 10));
            // Each count takes distinct SampleName keys, so a sample with several rows is counted
            // once. A sample is counted when any of its rows has ash below 10 after stripping "%";
            // for example, "8.5%" gives 8.5 and is counted.
            int countAsh = dataRows1.GroupBy(x => x.Field<string>("SampleName")).Select(x => x.Key).Count();
            //挥发份
            EnumerableRowCollection<DataRow> dataRows2 = dataRows.Where(x => x.Field<string>("SMIContentVolatile") != "" && (Convert.ToDouble(x.Field<string>("SMIContentVolatile").Replace("%", "")) > 2));
            List<object> list3 = dataRows2.GroupBy(x => x["SampleName"]).Select(x => x.Key).ToList();
            List<object> list4 = dataRows.Where(x => x.Field<string>("SMIContentSulphur") != "").GroupBy(x => x["SampleName"]).Select(x => x.Key).ToList();
            // A sample counts as volatile-unqualified only if it has a row above 2 and also a row
            // with a non-empty sulphur value.
            int countVolatile = list3.Intersect(list4).Count();
            //硫份
            EnumerableRowCollection<DataRow> dataRows3 = dataRows.Where(x => x.Field<string>("SMIContentSulphur") != "" && (Convert.ToDouble(x.Field<string>("SMIContentSulphur").Replace("%", "")) > 1));
            int countSulphur = dataRows3.GroupBy(x => x.Field<string>("SampleName")).Select(x => x.Key).Count();

            //合计不合格数
            int countUnq = countAsh + countVolatile + countSulphur;
            //其他指标不合格数
            int countOtherA = dataRows.Where(IsOtherUnqualifiedA).GroupBy(x => x["SampleName"]).Select(x => x.Key).Count();
            // These are samples with any row passing IsOtherUnqualifiedB; their count is
            // subtracted from countQua but gets no rate cell.
            int countOtherB = dataRows.Where(IsOtherUnqualifiedB).GroupBy(x => x["SampleName"]).Select(x => x.Key).Count();
            // Rates are percentages rounded to two decimals, and a zero denominator gives 0
            // instead of NaN or Infinity. For example, countAsh 3 and count 8 give 37.5.
            double ashRate = count == 0 ? 0 : Math.Round((double)countAsh / (double)count * 100, 2);
            // The denominator is countAll, the number of samples having both volatile and ash
            // values, not count.
            double volatileRate = countAll == 0 ? 0 : Math.Round((double)countVolatile / (double)countAll * 100, 2);
            // A sample failing ash, volatile and sulphur is counted in each of them, so this rate
            // can exceed 100.
            double unqRate = count == 0 ? 0 : Math.Round((double)countUnq / (double)count * 100, 2);
            double otherRate = count == 0 ? 0 : Math.Round((double)countOtherA / (double)count * 100, 2);

            // For example, count 10, countUnq 3, countOtherA 1 and countOtherB 1 give 5.
            // Overlapping failures can drive the result below zero.
            int countQua = count - countUnq - countOtherA - countOtherB;//全指标合格
            // Thirteen cells are appended in this fixed order, followed by a closing Row tag. No
            // opening Row tag is written here, so the builder must already have the row started.
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", count)); //产量
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countAll));
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countAsh));
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countVolatile));
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countUnq));
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countSulphur));
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countOtherA));
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countOtherB));
            // Only the four rate cells carry style s93.
            strb.Append(string.Format(@"<Cell ss:StyleID=""s93""><Data ss:Type=""Number"">{0}</Data></Cell>", ashRate));
            strb.Append(string.Format(@"<Cell ss:StyleID=""s93""><Data ss:Type=""Number"">{0}</Data></Cell>", volatileRate));
            strb.Append(string.Format(@"<Cell ss:StyleID=""s93""><Data ss:Type=""Number"">{0}</Data></Cell>", unqRate));
            strb.Append(string.Format(@"<Cell ss:StyleID=""s93""><Data ss:Type=""Number"">{0}</Data></Cell>", otherRate));
            strb.Append(string.Format(@"<Cell><Data ss:Type=""Number"">{0}</Data></Cell>", countQua));
            strb.Append(@"</Row>");
            //该段时间各指标不合格总条数
            listcount[0] = listcount[0] + count;
            // Slot indices follow the cell order of the count cells. The rates are not summed
            // because they do not add up, and countQua goes into slot 12.
            listcount[1] = listcount[1] + countAll;
            listcount[2] = listcount[2] + countAsh;
            listcount[3] = listcount[3] + countVolatile;
            listcount[4] = listcount[4] + countUnq;
            listcount[5] = listcount[5] + countSulphur;
            listcount[6] = listcount[6] + countOtherA;
            listcount[7] = listcount[7] + countOtherB;
            listcount[12] = listcount[12] + countQua;
        }
    }
}

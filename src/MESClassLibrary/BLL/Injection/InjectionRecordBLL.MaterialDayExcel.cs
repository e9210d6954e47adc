/*
 * Builds a day-by-day material usage table for one month, as rows of strings for Excel. For each
 * day it groups that day's injection records by stock number and multiplies the good and bad
 * quantities by the matching plastic unit weight. It then adds that day's waste weight and derives
 * a yield percentage. The result is a row of day labels followed by rows that each start with a
 * label, so column n+1 holds day n.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MESClassLibrary.EFModel;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Runtime.CompilerServices;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    /// 射出记录业务处理
    /// </summary>
    public partial class InjectionRecordBLL
    {
        /// <summary>
        /// 获取物料使用量统计信息
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<List<string>> SearchMaterialAvailabilityDayForExcel(string StartTime)
        {
            try
            {
                List<List<string>> excelList = new List<List<string>>(); // 返回Excel List
                // Plastics with no weight are left out, so a stock number that matches only a
                // weightless or unknown plastic adds nothing to either weight.
                IQueryable<tb_Plastic> plastics = DBEnties.tb_Plastic.Where(s => s.Weight != null);
                // 当前月份日期
                DateTime startDate = Convert.ToDateTime(StartTime);
                // The day count comes from the current UI culture's calendar. Under the Gregorian
                // calendar, February 2024 gives 29, which sets both the query range and the number
                // of columns.
                int daysInMonth = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(startDate.Year, startDate.Month);
    
                StringBuilder builder = new StringBuilder(100);
                // The range always runs from the first to the last day of StartTime's month,
                // whatever day StartTime names. For example, "2024-02-15" queries 2024-02-01 to
                // 2024-02-29.
                DataTable records = timeDAL.SearchByTime(Convert.ToDateTime(startDate.Year + "-" + startDate.Month + "-" + 1).ToString("yyyy-MM-dd"), Convert.ToDateTime(startDate.Year + "-" + startDate.Month + "-" + daysInMonth).ToString("yyyy-MM-dd"));
    
                // When the month has no records, an empty list is returned; null is returned only
                // when something throws.
                if (records != null && records.Rows.Count > 0)
                {
                    List<string> dayLabels = new List<string>() { }; // 日期
                    List<double> okWeights = new List<double>();
                    List<double> ngWeights = new List<double>();
                    List<double> totalWeights = new List<double>();
                    List<double> yields = new List<double>();
    
                    for (int i = 0; i < daysInMonth; i++)
                    {
                        dayLabels.Add(Convert.ToString(i + 1) + "号");
                        string nowTime = Convert.ToDateTime(startDate.Year + "-" + startDate.Month + "-" + (i + 1)).ToString("yyyy-MM-dd");
    
                        // Records are bucketed by calendar day, from midnight to the next
                        // midnight. A null or non-numeric quantity makes Convert.ToInt32 throw,
                        // which ends in the catch block.
                        var dayTotals =
                            from p in records.AsEnumerable()
                            where Convert.ToDateTime(p["RecordDate"]) >= Convert.ToDateTime(nowTime)
                            && Convert.ToDateTime(p["RecordDate"]) < Convert.ToDateTime(nowTime).AddDays(1)
                            group p by new
                            {
                                stockNo = p["StockNo"],
                            } into g
                            select new
                            {
                                StockNo = g.Key.stockNo.ToString(),
                                total_ok = g.Sum(s => Convert.ToInt32(s["Qty_OK"])),
                                total_no = g.Sum(s => Convert.ToInt32(s["Qty_NO"])),
                            };
                        // 计算用量
                        double okWeight = 0; // 良品量
                        double ngWeight = 0; // 不良量
                        foreach (var q in dayTotals)
                        {
                            // 匹配物料库存信息
                            tb_Plastic plastic = plastics.FirstOrDefault(s => s.StockNo.Equals(q.StockNo));
                        
                            if (plastic != null)
                            {
                                // Weight.Value cannot be null here because of the earlier filter.
                                // For example, a unit weight of 12.5 and 400 good pieces add 5000
                                // to okWeight, which becomes 5 after dividing by 1000 and
                                // rounding.
                                okWeight += plastic.Weight.Value * q.total_ok; // 良品数量
                                ngWeight += plastic.Weight.Value * q.total_no; // 不良数量
                            }
                        }
                        
                        okWeights.Add(Math.Round(okWeight / 1000, 2));
                        ngWeights.Add(Math.Round(ngWeight / 1000, 2));
    
                        // Waste uses a different window from the quantities: from 08:00 on this
                        // day to 08:00 the next day, with both ends included.
                        DateTime nsTime = Convert.ToDateTime(nowTime + " 08:00:00"); //当天起始时间
                        DateTime neTime = Convert.ToDateTime(nowTime + " 08:00:00").AddDays(1); //当天结束时间
                        IQueryable<tb_Injection_Record> dayRecords = DBEnties.tb_Injection_Record.Where(s => s.RecordDate >= nsTime && s.RecordDate <= neTime);
                        // Summing a nullable column gives null when no rows match, and that null
                        // becomes 0.
                        double wasteWeight = dayRecords.Sum(s => s.Waste_Weight) ?? 0 ;// 废料
    
                        double totalWeight = okWeight + ngWeight + wasteWeight;
                        totalWeights.Add(Math.Round(totalWeight / 1000, 2));
    
                        if (totalWeight > 0)
                        {
                            // For example, ok 5000, ng 500 and waste 500 give 5000 / 6000 * 100 =
                            // 83.33.
                            yields.Add(Math.Round(okWeight / totalWeight * 100, 2));
                        }
                        else
                        {
                            // A day with zero total weight reports 0 instead of dividing by zero.
                            yields.Add(0);
                        }
                    }
                    // 添加日期栏
                    List<string> dateRow = new List<string>() { "" };
                    // The leading empty cell lines up the day labels with the label column of the
                    // rows below.
                    dateRow.AddRange(dayLabels);
                    excelList.Add(dateRow);
    
                    // 加入良率
                    List<string> yieldRow = new List<string>() { "良率%" };
                    foreach (double yield in yields) { yieldRow.Add(yield.ToString()); }
                    excelList.Add(yieldRow);
    
                    // 加入良品量
                    List<string> okRow = new List<string>() { "良品量Kg" };
                    foreach (double ok in okWeights) { okRow.Add(ok.ToString()); }
                    excelList.Add(okRow);
    
                    List<string> totalRow = new List<string>() { "不良量Kg" };
                    foreach (double total in ngWeights) { totalRow.Add(total.ToString()); }
                    excelList.Add(totalRow);
    
                    // 加入良率
                    List<string> yieldPercentRow = new List<string>() { "良率" };
                    // These are the same yield values as the first numeric row, each with a
                    // percent sign added.
                    foreach (double syv in yields) { yieldPercentRow.Add(syv.ToString() + "%"); }
                    excelList.Add(yieldPercentRow);
                }
                return excelList;
            }
            catch (Exception ex)
            {
                // The error is logged together with the current method, and the caller receives
                // null instead of the exception.
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

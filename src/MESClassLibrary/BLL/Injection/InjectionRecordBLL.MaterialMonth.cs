/*
 * Builds yearly material-supply chart data for injection moulding, one point per month of the year
 * that StartTime falls in. Both methods read the year's rows from timeDAL.SearchByTime, group each
 * month's rows by StockNo, and weigh good and total counts by that stock's plastic weight from
 * tb_Plastic. They then add that month's Waste_Weight sum from tb_Injection_Record and turn the
 * good weight into a percentage of the month total. The first method writes the results as
 * script-object text; the second fills an EcharBarModel with a fixed target line. Both share
 * DBEnties and timeDAL, log any exception and return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Text;
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    /// 注塑生产记录业务逻辑
    /// </summary>
    public partial class InjectionRecordBLL
    {
        //原料供应情况（折线图）
        public string SearchMaterialAvailabilityMonth(string StartTime)
        {
            // Any exception is logged and turns into null: an unparsable StartTime, a DBNull in a
            // counted column, or a database error. An empty string instead means the year had no
            // rows, so callers can tell the two apart.
            try
            {
                //返回echar模型图
                StringBuilder sb = new StringBuilder(100);
                //原料
                IQueryable<tb_Plastic> tb_plastic =
                    DBEnties.tb_Plastic.Where(p => p.Weight != null);

                //已知年份获取其月份数据  年月
                DateTime TimeAdd = Convert.ToDateTime(StartTime);
                // Only the year of StartTime is used, so "2023-05-17" queries 2023-01-01 through
                // 2023-12-31 and always yields all twelve months.
                var table = timeDAL.SearchByTime(TimeAdd.Year + "-01-01", TimeAdd.Year + "-12-31");
                // With no rows the StringBuilder stays empty and the method returns "".
                if (table != null && table.Rows.Count > 0)
                {
                    //横坐标 月
                    List<String> lisMonth = new List<string>();
                    //投入数据 质量
                    List<double> lisQuantity = new List<double>();
                    //投入数据 件数
                    List<double> lisBox = new List<double>();
                    //供应数据
                    List<double> lisSupply = new List<double>();
                    //饼状图数据(按月)
                    List<double> lisSupply2 = new List<double>();

                    // Every list gets exactly one entry per pass, so index i in each list is month
                    // i+1.
                    for (int i = 0; i < 12; i++)
                    {
                        //月份
                        var Time = Convert.ToDateTime(TimeAdd.Year + "-12");
                        lisMonth.Add((i + 1) + "月");
                        //当月天数
                        int days = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(Time.Year, i + 1);

                        // Month bounds as yyyy-MM-dd text, e.g. for 2024 and i = 1: days is 29,
                        // giving 2024-02-01 and 2024-02-29.
                        string searchStart = Convert.ToDateTime(TimeAdd.Year + "-" + (i + 1) + "-01").ToString("yyyy-MM-dd");
                        string searchEnd = Convert.ToDateTime(TimeAdd.Year + "-" + (i + 1) + "-" + days).ToString("yyyy-MM-dd");

                        //按时间查询  
                        var resultTable = table.AsEnumerable().Where(p => Convert.ToDateTime(p["Start_Printing_Time"]) >= Convert.ToDateTime(searchStart + " 00:00:00") &&
                                                        Convert.ToDateTime(p["Start_Printing_Time"]) <= Convert.ToDateTime(searchEnd + " 23:59:59"))
                                                        .GroupBy(p => new
                                                        {
                                                            StockNo = p.Field<string>("StockNo")
                                                        })
                                                .Select(p => new
                                                {
                                                    StockNo = p.Key.StockNo,
                                                    total_no = p.Sum(item => Convert.ToInt32(item["total_no"])),
                                                    total_ok = p.Sum(item => Convert.ToInt32(item["total_ok"]))
                                                });
                        // Each group holds one StockNo's rows for the month, with total_no and
                        // total_ok summed; Convert.ToInt32 throws on a DBNull cell, which lands in
                        // the catch.
                        double total_weight = 0.0;
                        double total_box = 0.0; 
                        // FirstOrDefault on the IQueryable runs a separate database lookup per
                        // stock group; a stock with no tb_Plastic row or with a null Weight adds
                        // nothing.
                        foreach (var model in resultTable)
                        {
                            //匹配原料
                            var tb_plastic_model = tb_plastic.FirstOrDefault(p => p.StockNo.Equals(model.StockNo));
                            //累计注塑投入质量
                            if (tb_plastic_model != null)
                            {
                                // Weight 2.5, total_ok 400 and total_no 20 add 1000 to
                                // total_weight and 50 to total_box.
                                total_weight += (double)tb_plastic_model.Weight * model.total_ok;
                                total_box += (double)tb_plastic_model.Weight * model.total_no;
                               
                            }
                        }

                        // Scaled down by 1000 and rounded to two places, so 1000 becomes 1.
                        lisQuantity.Add(Math.Round(total_weight / 1000, 2));
                        lisBox.Add(Math.Round(total_box / 1000, 2));

                        //文字说明 数据时间范围
                        var nsTime = Convert.ToDateTime(searchStart + " 00:00:00");
                        // The waste query uses the same inclusive day range as the grouping above.
                        var neTime = Convert.ToDateTime(searchEnd + " 23:59:59");



                        //生产废料
                        //查询废料投入重量  
                        var resultTable2 = DBEnties.tb_Injection_Record.Where(p => p.RecordDate >= nsTime && p.RecordDate <= neTime).Sum(p => p.Waste_Weight);
                        // A SUM over no matching records comes back null, which counts as zero
                        // waste.
                        double waste = 0.0;
                        if (resultTable2 == null)
                        {
                            waste = 0.0;
                        }
                        else
                        {
                            waste = (double)resultTable2;
                        }

                        //月总重量
                        double total = total_weight + total_box + waste;
                        //这里废料还要加上   以供参考  此为图表2的数据
                        lisSupply2.Add(Math.Round(total / 1000, 2));
                        // Percentage of the month total that is good-part weight: 1000 good, 50
                        // from counts and 200 waste give 1250 and 80. The guard records 0 for an
                        // empty month instead of dividing by zero.
                        if (total > 0)
                        {
                            lisSupply.Add(Math.Round((total_weight / total) * 100, 2));
                        }
                        else
                        {
                            lisSupply.Add(0);
                        }

                    }


                    //后台处理显示js格式
                    sb.Append(@"{");
                    // The text is a JavaScript object literal rather than strict JSON. Each array
                    // keeps a trailing comma, and colors_one[4] is emitted as a bare expression
                    // resolved wherever the text is evaluated.
                    sb.Append("\r\n");
                    sb.Append(@"""categories"":[");

                    foreach (string s in lisMonth)
                    {
                        // Month labels such as "1月" are written as quoted strings.
                        sb.Append(@"""" + s + @""",");
                    }
                    sb.Append(@"],");
                    sb.Append("\r\n");
                    sb.Append(@"""参考率"":[");
                    foreach (var i in lisSupply)
                    {
                        var s = (double)i;
                        // Each percentage becomes an object whose y is the value, all sharing the
                        // same color expression.
                        sb.Append(@"{""y"":" + s + @",""color"":colors_one[4]},");
                    }
                    sb.Append(@"],");
                    sb.Append("\r\n");
                    sb.Append(@"""QuantityData"":[");
                    //进料质量
                    foreach (var i in lisQuantity)
                    {
                        var s = (double)i;
                        // Monthly good weight, in thousands, written as quoted values.
                        sb.Append(@"""" + s + @""",");
                    }
                    sb.Append(@"],");
                    sb.Append("\r\n");
                    // WasteData carries lisSupply2, the whole month total of good, count-based and
                    // waste weight in thousands, not the waste alone.
                    sb.Append(@"""WasteData"":[");
                    foreach (var i in lisSupply2)
                    {
                        var s = (double)i;
                        sb.Append(@"""" + s + @""",");
                    }
                    sb.Append(@"],");
                    sb.Append("\r\n");
                    // The same percentages as 参考率, written as plain quoted values without color
                    // objects.
                    sb.Append(@"""供应现状"":[");
                    //供应现状
                    foreach (var i in lisSupply)
                    {
                        var s = (double)i;
                        sb.Append(@"""" + s + @""",");
                    }
                    sb.Append(@"],");
                    // Closes the object opened before categories; the last array also ends with a
                    // comma before it.
                    sb.Append(@"}");
                }

                //将数据交付给上一层
                return sb.ToString();

            }
            catch (Exception ex)
            {
                //处理异常信息
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                //提示异常，一般是相应的上一层进行提示
                return null;
            }
        }

        //原料供应情况（横条柱图）
        public EcharBarModel SearchMaterialAvailabilityMonthBar(string StartTime)
        {
            // Uses the same monthly pipeline as the text method: an exception gives null, and a
            // year with no rows returns the model with its properties never assigned.
            try
            {
                //返回echar模型图
                EcharBarModel echarBarModel = new EcharBarModel();

                //原料
                IQueryable<tb_Plastic> tb_plastic =
                    DBEnties.tb_Plastic.Where(p => p.Weight != null);

                //已知年份获取其月份数据  年月
                DateTime TimeAdd = Convert.ToDateTime(StartTime);
                // The whole calendar year of StartTime is queried, whatever its month and day.
                var table = timeDAL.SearchByTime(TimeAdd.Year + "-01-01", TimeAdd.Year + "-12-31");
                if (table != null && table.Rows.Count > 0)
                {
                    //横坐标 月
                    List<String> lisMonth = new List<string>();
                    //投入数据 质量
                    List<double> lisQuantity = new List<double>();
                    //投入数据 件数
                    List<double> lisBox = new List<double>();
                    //供应数据
                    List<double> lisSupply = new List<double>();
                    //目标值
                    List<double> lisSupply3 = new List<double>();

                    // Twelve passes keep categories, QualifiedData and TargetData aligned by
                    // month.
                    for (int i = 0; i < 12; i++)
                    {
                        //月份
                        var Time = Convert.ToDateTime(TimeAdd.Year + "-12");
                        lisMonth.Add((i + 1) + "月");
                        //当月天数
                        int days = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(Time.Year, i + 1);

                        string searchStart = Convert.ToDateTime(TimeAdd.Year + "-" + (i + 1) + "-01").ToString("yyyy-MM-dd");
                        string searchEnd = Convert.ToDateTime(TimeAdd.Year + "-" + (i + 1) + "-" + days).ToString("yyyy-MM-dd");

                        //按时间查询  
                        var resultTable = table.AsEnumerable().Where(p => Convert.ToDateTime(p["Start_Printing_Time"]) >= Convert.ToDateTime(searchStart + " 00:00:00") &&
                                                        Convert.ToDateTime(p["Start_Printing_Time"]) <= Convert.ToDateTime(searchEnd + " 23:59:59"))
                                                        .GroupBy(p => new
                                                        {
                                                            StockNo = p.Field<string>("StockNo")
                                                        })
                                                .Select(p => new
                                                {
                                                    StockNo = p.Key.StockNo,
                                                    total_no = p.Sum(item => Convert.ToInt32(item["total_no"])),
                                                    total_ok = p.Sum(item => Convert.ToInt32(item["total_ok"]))
                                                });
                        double total_weight = 0.0;
                        double total_box = 0.0;
                        // Each stock's good and total counts are weighed by its tb_Plastic Weight;
                        // stocks without a weighted plastic record are skipped.
                        foreach (var model in resultTable)
                        {
                            //匹配原料
                            var tb_plastic_model = tb_plastic.FirstOrDefault(p => p.StockNo.Equals(model.StockNo));
                            //累计注塑投入质量
                            if (tb_plastic_model != null)
                            {
                                total_weight += (double)tb_plastic_model.Weight * model.total_ok;
                                total_box += (double)tb_plastic_model.Weight * model.total_no;

                            }
                        }

                        lisQuantity.Add(Math.Round(total_weight / 1000, 2));
                        lisBox.Add(Math.Round(total_box / 1000, 2));

                        //文字说明 数据时间范围
                        var nsTime = Convert.ToDateTime(searchStart + " 00:00:00");
                        var neTime = Convert.ToDateTime(searchEnd + " 23:59:59");
                        //生产废料
                        //查询废料投入重量  
                        var resultTable2 = DBEnties.tb_Injection_Record.Where(p => p.RecordDate >= nsTime && p.RecordDate <= neTime).Sum(p => p.Waste_Weight);
                        double waste = 0.0;
                        if (resultTable2 == null)
                        {
                            waste = 0.0;
                        }
                        else
                        {
                            waste = (double)resultTable2;
                        }

                        //月总重量
                        double total = total_weight + total_box + waste;
                        // Same ratio as the text method, e.g. 1000 / 1250 gives 80; empty months
                        // get 0.
                        if (total > 0)
                        {
                            lisSupply.Add(Math.Round((total_weight / total) * 100, 2));
                        }
                        else
                        {
                            lisSupply.Add(0);
                        }

                    }

                    // Adds one fixed target of 98 per monthly percentage, so TargetData also has
                    // twelve entries.
                    foreach (var i in lisSupply)
                    {
                        lisSupply3.Add(98);
                    }

                    // The model properties are set only here, after the loop, so nothing is
                    // assigned when the year has no rows.
                    echarBarModel.categories = lisMonth;
                    echarBarModel.QualifiedData = lisSupply;
                    echarBarModel.TargetData = lisSupply3;

                  
                }

                //将数据交付给上一层
                return echarBarModel;

            }
            catch (Exception ex)
            {
                //处理异常信息
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                //提示异常，一般是相应的上一层进行提示
                return null;
            }
        }

    }
}

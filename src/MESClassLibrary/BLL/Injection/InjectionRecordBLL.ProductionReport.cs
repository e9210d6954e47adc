/*
 * Builds an HTML table of injection-molding production for a date range, ready to drop into a
 * Bootstrap tab pane. The constructor must run first because it creates the entity context and the
 * DAL that the report method queries. The report reads defect categories and down reasons from the
 * entity context to size and label its dynamic header columns. It then pulls production rows and
 * per-reason down rows from the DAL and writes one body row per production row. A private helper
 * maps a date string in 年/月/日 form to one of two fixed strings, or to an empty string.
 */
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    /// 成型生产记录明细表 业务逻辑
    /// </summary>
    public partial class InjectionRecordBLL
    {
        /// <summary>
        /// 初始化EFHelper,EFBLL
        /// </summary>
        public InjectionRecordBLL()
        {
            // The report method reads tb_Defect and tb_Inhection_DownReason through this context.
            DBEnties = new WELVENEXEntities();
            BasicBLL = new BasicBLL<tb_Injection_Record>();
            // Both report queries go through this DAL instance.
            timeDAL = new InjectionRecordDAL();
        }
        /// <summary>
        /// 生成成型生产记录明细表 html
        /// </summary>
        /// <returns></returns>
        public string SearchProductInjectionRecord(string StartTime, string EndTime)
        {
            // The ToList before Where loads every tb_Defect row and filters in memory. Only codes
            // that start with "01" and end with "0000" become defect columns, so a code like
            // 01020000 passes and 01020100 does not.
            List<string> defectInfo = DBEnties.tb_Defect.ToList().Where(d => d.Code.StartsWith("01") && d.Code.EndsWith("0000")).OrderBy(d => d.Code).Select(d => d.Name).ToList();
            // Sorting by reason text fixes the column order, and the per-reason count loop in the
            // body reuses that same order.
            var Reasons = DBEnties.tb_Inhection_DownReason.OrderBy(a => a.Reason).Select(a => a.Reason).ToList();

            // Both inputs are parsed with Convert.ToDateTime under the current culture and
            // reformatted as yyyyMMdd digits. An unparsable string throws here before any HTML is
            // built.
            DataTable list = timeDAL.SearchProductInjectionRecord(Convert.ToDateTime(StartTime).ToString("yyyyMMdd"), Convert.ToDateTime(EndTime).ToString("yyyyMMdd"));
            DataTable pauselistbyday = timeDAL.SearchProductInjectionRecordBadReason(Convert.ToDateTime(StartTime).ToString("yyyyMMdd"), Convert.ToDateTime(EndTime).ToString("yyyyMMdd"));

            // Each down-reason row becomes a model whose mac_Code and RJ_DownReason are matched
            // later when counting stoppages per reason.
            List<InjectionBadReasonModel> pauselistbydayModel = Tool.ConvertTo< InjectionBadReasonModel>(pauselistbyday).ToList();

            StringBuilder str = new StringBuilder(100);
            str.Append("<div class='tab-pane fade in active'  >");

            str.Append("<div class='table-responsive'  >");
            str.Append("<table  class='table table-bordered'>");
            str.Append("<thead>");
            str.Append("<tr>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>成型机台</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>规格</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>颜色</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>模具</th>");
            // The width of this header group comes from the number of defect names loaded above.
            str.Append("<th class='text-nowrap' colspan='" + defectInfo.Count + "'>不良品数量</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>开动模次</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>成品数<br>(驳粒称脚)</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>生产粒数</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>不良品总数</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>成品率</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>模次产出率</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>冷机时间</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>开机时间</th>");
            str.Append("<th class='text-nowrap' colspan='" + Reasons.Count + "'>停机原因</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>异常停机时间</th>");
            str.Append("<th class='text-nowrap' rowspan='3' style='vertical-align:middle;'>异常停机次数</th>");
            str.Append("</tr>");
            str.Append("<tr>");
            //循环列
            foreach (string info in defectInfo)
            {
                str.Append("<th class='text-nowrap' >" + info + "</th>");
            }
            str.Append("</tr>");
            // The third header row starts with four empty cells, then adds one labelled cell per
            // down reason.
            str.Append("<tr>");
            str.Append("<th ></th>");
            str.Append("<th ></th>");
            str.Append("<th ></th>");
            str.Append("<th ></th>");
            foreach (string R in Reasons)
            {
                str.Append("<th class='text-nowrap' >" + R + "</th>");
            }

            str.Append("</tr>");
            str.Append("</thead>");
            str.Append("<tbody>");

            // When the DAL returns null or no rows, the result holds only the header and an empty
            // tbody.
            if (list != null)
            {
                if (list.Rows.Count > 0)
                {
                    for (int i = 0; i < list.Rows.Count; i++)
                    {

                        str.Append("<tr>");
                        // The body reads cells by fixed column position, so the DAL's column order
                        // must stay stable.
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][1] + "</td>"); //成型机台
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][2].ToString() + "</td>");//规格
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][3] + "</td> "); //颜色
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][4] + "</td> ");  //模具
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][7] + "</td> ");  //驳粒
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][8] + "</td> ");  //磅称脚
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][9] + "</td> ");  //跳机
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][10] + "</td> "); //堵嘴
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][11] + "</td> "); //拉丝
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][12] + "</td> "); //脏点
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][13] + "</td> "); //啤底
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][14] + "</td> "); //其他
                        // Each numeric field treats DBNull as 0, so missing values produce zero
                        // output or the dash branches below instead of a conversion error.
                        decimal PD = list.Rows[i][27] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][27]); //开模次数
                        decimal ED = list.Rows[i][35] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][35]); //成品数
                        decimal MG = list.Rows[i][25] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][25]); //模个数
                        decimal CYCLETIME = list.Rows[i][5] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][5]); //冷机时间
                        decimal OPENTIME = list.Rows[i][6] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][6]); //开机时间
                        // The mold-open cell multiplies opens by the per-mold count: 100 opens
                        // with a count of 4 shows 400.
                        str.Append("<td class='text-nowrap'>" + (PD * MG) + "</td> "); //开模次数
                        str.Append("<td class='text-nowrap'>" + ED + "</td> "); //成品数
                        decimal ALLDEf = list.Rows[i][7] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][7]); //驳粒
                        decimal CJDEf = list.Rows[i][8] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][8]); //磅称脚
                        decimal JMCSC = list.Rows[i][35] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][35]); //每模用量
                        decimal PDCS = list.Rows[i][27] == DBNull.Value ? 0 : Convert.ToDecimal(list.Rows[i][27]); //每模用量
                        //不良品数量
                        str.Append("<td class='text-nowrap'>" + ((ALLDEf + CJDEf) * JMCSC) + "</td> ");
                        // A zero denominator would throw DivideByZeroException on decimal
                        // division, so a dash is written instead.
                        if (ALLDEf + CJDEf == 0)
                        {
                            str.Append("<td class='text-nowrap'>" + "——" + "</td> "); //成品率
                        }
                        else
                        {
                            // The ratio is column 7 over the sum of columns 7 and 8. With 3 and 2
                            // that gives 3/5*100 = 60, shown as 60%.
                            str.Append("<td class='text-nowrap'>" + Math.Round((ALLDEf) / (ALLDEf + CJDEf) * 100, 2) + "%</td> "); //成品率
                        }
                        // This guard also prevents division by zero when the open count is 0 or
                        // missing.
                        if (PDCS == 0)
                        {
                            str.Append("<td class='text-nowrap'>" + "——" + "</td> "); //每模产出率
                        }
                        else
                        {
                            // The ratio is column 7 over the open count. With 30 and 120 that
                            // gives 25%.
                            str.Append("<td class='text-nowrap'>" + Math.Round((ALLDEf) / PDCS * 100, 2) + "%</td> ");//每模产出率
                        }
                        // Each time column is the open count times the per-row value from column 5
                        // or 6, divided by 60 and rounded to 2 places. With 120 and 30 the cell
                        // shows 60.
                        str.Append("<td class='text-nowrap'>" + Math.Round((PDCS * CYCLETIME / 60), 2) + "</td> ");  //冷机时间
                        str.Append("<td class='text-nowrap'>" + Math.Round((PDCS * OPENTIME / 60), 2) + "</td> ");  //开动时间

                        str.Append("<td class='text-nowrap'>" + list.Rows[i][28] + "</td> "); //品名
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][29] + "</td> "); //机械
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][30] + "</td> "); //保相
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][31] + "</td> "); //故障
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][32] + "</td> "); //燃煤
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][33] + "</td> "); //其他
                        // Writes one cell per reason in the same order as the third header row so
                        // the counts line up under their labels.
                        for (int j = 0; j < Reasons.Count; j++)
                        {
                            // Counts the down rows whose mac_Code equals this row's column 2 text
                            // and whose reason matches. A row with no matches shows 0.
                            str.Append("<td class='text-nowrap'>" + pauselistbydayModel.Where(p => p.mac_Code == list.Rows[i][2].ToString() && p.RJ_DownReason == Reasons[j]).Count() + "</td> ");
                        }
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][34] + "</td> "); //异常停机时间
                        str.Append("<td class='text-nowrap'>" + list.Rows[i][36] + "</td> "); //异常停机次数
                        str.Append("</tr>");
                    }

                }
            }

            // The closing tags mirror the two divs and the table opened at the top, whether or not
            // any rows were written.
            str.Append("</tbody>");
            str.Append("</table>");
            str.Append("</div>");
            str.Append("</div>");
            return str.ToString();
        }
        /// <summary>
        /// 日期转换
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>转换后的日期</returns>
        private string GetChangeDate(string date)
        {
            // Every failure inside the block, including a string without 年 or one
            // Convert.ToDateTime cannot parse, is caught and yields an empty string.
            try
            {
                // The year is the text before 年. If 年 is absent, IndexOf returns -1 and Substring
                // throws, which lands in the catch.
                string year = date.Substring(0, date.IndexOf("年"));
                // Both comparisons are strict, so only dates strictly between 12月26日 and 12月31日 of
                // the same year take the first branch. At midnight that means the 27th through the
                // 30th.
                if (DateTime.Compare(Convert.ToDateTime(date), Convert.ToDateTime(year + "年12月26日")) > 0 && DateTime.Compare(Convert.ToDateTime(year + "年12月31日"), Convert.ToDateTime(date)) > 0)
                {
                    return "8月20日";
                }
                else
                {
                    return "DADSDD";
                }
            }
            catch (Exception)
            {
                return "";
            }

        }
    }
}

/*
 * Reads stock-in colour records for a paged grid and for a spreadsheet export. Both methods load
 * every tb_StockInColor row through BasicBLL and filter in memory. The filters are a barcode
 * substring and, when a start time is given, an inclusive CreateTime range. SearchInfoAll returns
 * one time-ordered page as indented JSON with formatted dates. SearchForExcel returns a header row
 * plus one string row per match. Failures are logged, and the methods return an empty string or
 * null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.Stock
{
    public class AppendColorBLL
    {
        BasicBLL<tb_StockInColor> db = new BasicBLL<tb_StockInColor>();
        /// <summary>
        /// Page is 1-based. A page of 2 with pageSize 10 skips 10 rows and returns rows 11 to 20.
        /// </summary>
        public string SearchInfoAll(string page, string pageSize, string barCode, string startTime, string endTime)
        {
            try
            {
                string result = "[]";
                int count = 0;
                List<tb_StockInColor> list = db.SearchAllInfo();
                // A whitespace-only barcode is ignored here. In SearchForExcel, which uses
                // IsNullOrEmpty, it becomes a filter.
                if (!string.IsNullOrWhiteSpace(barCode))
                {
                    list = list.Where(p => p.Barcode != null && p.Barcode.Contains(barCode)).ToList();
                }
                if (!string.IsNullOrWhiteSpace(startTime))
                {
                    // endTime is used exactly as given, so a date-only value means midnight and
                    // excludes later records that day. It is converted again for each record, and
                    // a missing endTime throws into the catch.
                    list = list.Where(p => p.CreateTime >= Convert.ToDateTime(startTime) && p.CreateTime <= Convert.ToDateTime(endTime)).ToList();
                }
                // Ordering before Skip/Take keeps the pages in time order and consistent from one
                // request to the next.
                list = list.OrderBy(p => p.CreateTime).ToList();
                // When nothing matches, the caller gets "[]" instead of an object with total 0.
                if (list.Count > 0)
                {
                    count = list.Count;
                    int rowInt = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pageSize);
                    list = list.Skip(rowInt).Take(Convert.ToInt32(pageSize)).ToList();
                    JsonDataModel<tb_StockInColor> jd = new JsonDataModel<tb_StockInColor>();
                    jd.total = count.ToString();
                    jd.rows = list;
                    // The converter formats every DateTime in the rows as "yyyy-MM-dd HH:mm:ss"
                    // instead of the ISO default.
                    IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
                    timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
                    result = JsonConvert.SerializeObject(jd, Newtonsoft.Json.Formatting.Indented, timeFormat);
                }
                return result;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Failure gives an empty string, which is different from the "[]" returned for no
                // matches.
                return "";
            }
        }

        /// <summary>
        /// 查询流水导出数据
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="barCode"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public List<List<string>> SearchForExcel(string page, string pageSize, string barCode, string startTime, string endTime)
        {
            try
            {
                List<List<string>> returnList = null;
                returnList = new List<List<string>>();
                string result = "[]";
                int count = 0;
                // The list is ordered before filtering. Where keeps that order, so the export rows
                // come out in time order.
                List<tb_StockInColor> list = db.SearchAllInfo().OrderBy(p => p.CreateTime).ToList();
                if (!string.IsNullOrEmpty(barCode))
                {
                    list = list.Where(p => p.Barcode != null && p.Barcode.Contains(barCode)).ToList();
                }
                if (!string.IsNullOrEmpty(startTime))
                {
                    list = list.Where(p => p.CreateTime >= Convert.ToDateTime(startTime) && p.CreateTime <= Convert.ToDateTime(endTime)).ToList();
                }
                // The header row is added only when something matches. Otherwise the result is an
                // empty list, not null.
                if (list != null && list.Count() > 0)
                {
                    // The order of these column titles must match the order of the cells added per
                    // record below.
                    List<string> tempTitile = new List<string>();
                    tempTitile.Add("条码");
                    tempTitile.Add("颜色");
                    tempTitile.Add("操作人");
                    tempTitile.Add("操作时间");
                    returnList.Add(tempTitile);
                    foreach (var item in list)
                    {
                        List<string> tempItem = new List<string>();
                        tempItem.Add(item.Barcode == null?"":item.Barcode);
                        tempItem.Add(item.ColorInfo == null ? "" : item.ColorInfo);
                        tempItem.Add(item.CreateBy == null ? "" : item.CreateBy);
                        // Unlike the JSON output, the time here uses the default ToString format
                        // of the current culture.
                        tempItem.Add(item.CreateTime.ToString());
                        returnList.Add(tempItem);
                    }
                }
                return returnList;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Null on failure, unlike the empty list returned when nothing matches.
                return null;
            }
        }
    }
}

/*
 * Maintains tb_PaintColorInfo rows, each tying a color and a paint part number to a stock code,
 * through one shared BasicBLL. Add, update and delete pass straight through. The paged search and
 * the Excel export both load the full table and filter it in memory: the search uses substring
 * matches and returns JSON, and the export uses exact matches and returns a header-first string
 * grid. IsExist checks for an exact paint part number. Each method passes exceptions to
 * LogErrBLL.AddInfo and returns false or null instead of throwing.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class PaintColorInfoBLL
    {
        BasicBLL<tb_PaintColorInfo> db = new BasicBLL<tb_PaintColorInfo>();
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_PaintColorInfo md)
        {
            try
            {
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_PaintColorInfo md)
        {
            try
            {
                // Only these three properties are handed to db.UpdateInfo, and no duplicate check
                // runs before the write.
                string[] param = { "Color", "Paint_No", "StockNo" };
                return db.UpdateInfo(md, param);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_PaintColorInfo md)
        {
            try
            {
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 按存货代码和油漆件零件号分页查询信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="StockNo"></param>
        /// <param name="Paint_No"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string StockNo,string Paint_No)
        {
            string json = "[]";
            int total = 0;
            try
            {
                List<tb_PaintColorInfo> list = db.SearchAllInfo();
                if (!string.IsNullOrEmpty(StockNo))
                {
                    // Each filter is a case-sensitive substring match and is materialized with
                    // ToList, so total and paging below work on a concrete list. Rows whose field
                    // is null are dropped while that filter is active.
                    list = list.Where(p => p.StockNo != null && p.StockNo.Contains(StockNo)).ToList();
                }
                if (!string.IsNullOrEmpty(Paint_No))
                {
                    list = list.Where(p => p.Paint_No != null && p.Paint_No.Contains(Paint_No)).ToList();
                }
                if (list.Count> 0)
                {
                    total = list.Count;
                    // Offset from the 1-based page: page "1" with pagesize "20" skips 0 and takes
                    // the first 20. An unparsable page or pagesize throws, so the method returns
                    // null.
                    int page1 = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);//多少页
                    list = list.Skip(page1).Take(Convert.ToInt32(pagesize)).ToList();
                    JsonDataModel<tb_PaintColorInfo> json1 = new JsonDataModel<tb_PaintColorInfo>
                    {
                        total = total.ToString(),
                        rows = list
                    };
                    // Serialized with JSONTools.ScriptSerialize over the whole JsonDataModel
                    // rather than with SerializerHelper. With no matches the literal "[]" is
                    // returned instead.
                    json = JSONTools.ScriptSerialize<JsonDataModel<tb_PaintColorInfo>>(json1);
                }
                return json;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 获取导出excel的数据
        /// </summary>
        /// <param name="paintNo"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public List<List<string>> SearchForExcel(string paintNo,string stock)
        {
            try
            {
                List<List<string>> temp = new List<List<string>>();
                List<tb_PaintColorInfo> list = new List<tb_PaintColorInfo>();
                string json = "[]";
                int total = 0;
                IEnumerable<tb_PaintColorInfo> lt = db.SearchAllInfo();
                // IsNullOrWhiteSpace lets a blank or whitespace-only argument disable that filter;
                // otherwise matching is exact, case-sensitive equality.
                if (!string.IsNullOrWhiteSpace(paintNo))
                {
                    lt = lt.Where(p => p.Paint_No.Equals(paintNo)).ToList();
                }
                if (!string.IsNullOrWhiteSpace(stock))
                {
                    lt = lt.Where(p => p.StockNo.Equals(stock)).ToList();
                }

                // The three-label header row is added only when something matched. With no rows
                // the outer list is empty, and on an exception the result is null.
                if (lt != null && lt.Count() > 0)
                {
                    List<string> headerList = new List<string>();
                    headerList.Add("颜色名称");
                    headerList.Add("油漆件零件号");
                    headerList.Add("塑件存货代码");
                    temp.Add(headerList);

                    List<string> rowList = new List<string>();
                    foreach (var item in lt)
                    {
                        List<string> itemtemp = new List<string>();
                        // Nulls become empty strings, so each data row has three cells in header
                        // order: color, paint part number, stock code.
                        itemtemp.Add(item.Color == null ? "" : item.Color);
                        itemtemp.Add(item.Paint_No == null ? "" : item.Paint_No);
                        itemtemp.Add(item.StockNo == null ? "" : item.StockNo);
                        temp.Add(itemtemp);
                    }
                }
                return temp;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        //查询是否存在某零件编号的数据
        public bool IsExist(string paintNo)
        {
            try
            {
                // Scans the full table for an exact, case-sensitive Paint_No match and returns
                // true if at least one row has it. An exception also returns false, the same as
                // not found.
                List<tb_PaintColorInfo> list = db.SearchAllInfo().Where(p => p.Paint_No.Equals(paintNo)).ToList();
                if (list.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}

/*
 * Finds stock-in records marked "合格" within a time range whose barcode also has an inspection
 * result containing "OK" and matching the optional work-class, color and product filters. Each
 * record is mapped to StockInModel, with its work class and product info copied from the matching
 * inspection result. SearchInfo sorts newest-first, pages the rows and serializes them to JSON
 * along with the total count. SearchInfoAll returns the whole list unpaged. Both methods share one
 * entity context and log any exception through LogErrBLL.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.Stock
{
    /// <summary>
    /// 待测物进入库存
    /// </summary>
    public class StockInBLL
    {
        /// <summary>
        /// One context is created in the constructor and reused by every query on this instance.
        /// </summary>
        WELVENEXEntities db;
        BasicBLL<tb_StockIn> bll;//基础数据表
        BasicBLL<tb_InspectResult> iresultbll;

        public StockInBLL()
        {
            db = new WELVENEXEntities();
            bll = new BasicBLL<tb_StockIn>();
            iresultbll = new BasicBLL<tb_InspectResult>();
        }

        #region 查询信息
        /// <summary>
        /// 查询质检信息
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pagesize">大小</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public string SearchInfo(string page, string pagesize, string StartTime, string EndTime, string workClass, string color, string productInfo)
        {
            string json = "";//返回的json数据
            int n = 0;
            try
            {
                // An unparseable time string throws here, so the method logs the error and returns
                // an empty string.
                DateTime start = Convert.ToDateTime(StartTime);
                DateTime end = Convert.ToDateTime(EndTime);
                
                //获取符合条件的数据集
                List<tb_StockIn> data1 = db.tb_StockIn
                    .Where(o => o.createTime >= start && o.createTime <= end && "合格".Equals(o.pass)).ToList();



                //符合条件的数据集的条码
                var barcodeList = data1.Select(c => c.barcode).ToList();
                // Only inspection rows for barcodes that already passed the time and "合格" filter
                // are loaded, and only those whose result text contains "OK".
                var resultList = db.tb_InspectResult.Where(p => barcodeList.Contains(p.barcode) && p.inspectResult.Contains("OK")).ToList();


                //加号生产班组
                if (!string.IsNullOrEmpty(workClass))
                {
                    // These filters run on the loaded list, so a row with a null workClass or
                    // productInfo throws here and ends in the catch block.
                    resultList = resultList.Where(p => p.workClass.Contains(workClass)).ToList();
                }
                //加入产品颜色
                if (!string.IsNullOrEmpty(color))
                {
                    // Color has no field of its own; it must appear as a substring of the
                    // inspection result's productInfo.
                    resultList = resultList.Where(p => p.productInfo.Contains(color)).ToList();
                }
                //加入产品名字
                if (!string.IsNullOrEmpty(productInfo))
                {
                    resultList = resultList.Where(p => p.productInfo.Contains(productInfo)).ToList();
                }
                // Narrows the stock-in rows to barcodes that survived every inspection filter;
                // several stock-in rows sharing one barcode all stay.
                data1 = data1.Where(p => resultList.Select(m => m.barcode).ToList().Contains(p.barcode)).ToList();

                
                // With no matching rows, json stays an empty string instead of a JSON object with
                // zero rows.
                if (data1.Count > 0)
                {
                    // The total is counted before paging, so the client receives the full match
                    // count for its pager.
                    n = data1.Count;
                    // Page is 1-based. For example, page "3" with pagesize "20" gives start1 = 40,
                    // so rows 41–60 are taken.
                    int start1 = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);

                    data1 = data1.OrderByDescending(c => c.createTime).Skip(start1).Take(Convert.ToInt32(pagesize)).ToList();

                    List<StockInModel> list = new List<StockInModel>();

                    foreach (var item in data1)//遍历条码，获取入库产品信息
                    {
                        var m = Tool.Mapper<StockInModel, tb_StockIn>(item);
                        // If one barcode has several OK inspection results, only the first one
                        // found supplies workClass and productInfo.
                        var wrap = resultList.FirstOrDefault(p => p.barcode == item.barcode);
                        if(wrap!=null)
                        {
                            m.workClass = wrap.workClass;
                            m.productInfo = wrap.productInfo;
                        }
                        list.Add(m);
                    }
                    json = JSONTools.ScriptSerialize(new JsonDataModel<StockInModel>()
                    {
                        total = n.ToString(),
                        rows = list
                    });//实体数据集转成json
                }
                return json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return "";
            }

        }

        /// <summary>
        /// 查询质检信息
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public List<StockInModel> SearchInfoAll(string StartTime, string EndTime, string workClass, string color, string productInfo)
        {
            // Applies the same filters as SearchInfo but skips ordering and paging, so rows keep
            // their query order.
            try
            {
                DateTime start = Convert.ToDateTime(StartTime);
                DateTime end = Convert.ToDateTime(EndTime);
                //获取符合条件的数据集
                List<tb_StockIn> data1 = bll.SearchAllInfo()
                    .Where(o => o.createTime >= start && o.createTime <= end && "合格".Equals(o.pass)).ToList();

                //符合条件的数据集的条码
                var barcodeList = data1.Select(c => c.barcode).ToList();
                var resultList = db.tb_InspectResult.Where(p => barcodeList.Contains(p.barcode) && p.inspectResult.Contains("OK")).ToList();

                //加号生产班组
                if (!string.IsNullOrEmpty(workClass))
                {
                    resultList = resultList.Where(p => p.workClass.Contains(workClass)).ToList();
                }
                //加入产品颜色
                if (!string.IsNullOrEmpty(color))
                {
                    resultList = resultList.Where(p => p.productInfo.Contains(color)).ToList();
                }
                //加入产品名字
                if (!string.IsNullOrEmpty(productInfo))
                {
                    resultList = resultList.Where(p => p.productInfo.Contains(productInfo)).ToList();
                }
                data1 = data1.Where(p => resultList.Select(m => m.barcode).ToList().Contains(p.barcode)).ToList();

                List<StockInModel> list = new List<StockInModel>();
                // With no matches, the list is returned empty rather than null. Null is returned
                // only when an exception occurs.
                if (data1.Count > 0)
                {
                    foreach (var item in data1)//遍历条码，获取入库产品信息
                    {
                        var m = Tool.Mapper<StockInModel, tb_StockIn>(item);
                        var wrap = resultList.FirstOrDefault(p => p.barcode == item.barcode);
                        if (wrap != null)
                        {
                            m.workClass = wrap.workClass;
                            m.productInfo = wrap.productInfo;
                        }
                        list.Add(m);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion
    }
}

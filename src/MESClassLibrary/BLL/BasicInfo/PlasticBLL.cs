/*
 * Manages plastic stock records (tb_Plastic) on top of a generic BasicBLL, adding a duplicate
 * check on insert, a fixed column list on update, and a filtered, paged JSON query. The query
 * loads every plastic record and filters by stock number and station in memory. It then joins the
 * product and station lists to fill in part number and station number, filters by part number and
 * pages the result. Every public method catches exceptions and returns false or null instead of
 * throwing; all but SearchAll log them through LogErrBLL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    /// <summary>
    /// 塑胶存量
    /// </summary>
    public class PlasticBLL
    {
        /// <summary>
        /// 数据库上下文
        /// </summary>
        private WELVENEXEntities db;

        /// <summary>
        /// BasicBLL实体类
        /// </summary>
        private BasicBLL<tb_Plastic> bll;

        /// <summary>
        /// 构造方法
        /// </summary>
        public PlasticBLL()
        {
            db = new WELVENEXEntities();
            // All reads and writes below go through this generic instance typed to tb_Plastic.
            bll = new BasicBLL<tb_Plastic>();
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="md">数据</param>
        /// <returns>结果</returns>
        public bool AddInfo(tb_Plastic md)
        {
            try
            {
                //验证数据是否合法
                List<tb_Plastic> list = bll.SearchInfoByKey("StationID", md.StationID);//查询编辑的记录
                // A new record is rejected when a record with the same StationID already has the
                // same StockNo, so the same stock number may still appear under different
                // stations.
                if (list != null && list.Count > 0)
                {
                    // The static string.Equals treats two null values as equal, so a null StockNo
                    // also counts as a duplicate of another null one.
                    if (list.Where(p => string.Equals(p.StockNo, md.StockNo)).Count() > 0)//查询唯一性
                    {
                        return false;
                    }
                }
                return bll.AddInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Plastic md)
        {
            try
            {
                // Only these property names are passed to BasicBLL.UpdateInfo, so StockNo is not
                // among the fields listed for update and no uniqueness check runs here.
                string[] proNames = new string[] { "ProductID", "StationID", "LowerLimit", "UpperLimit", "Remarks" };
                return bll.UpdateInfo(md, proNames);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Plastic md)
        {
            try
            {
                return bll.DelInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 根据条件查询塑胶存量信息
        /// </summary>
        /// <param name="page">页号</param>
        /// <param name="pagesize">页容量</param>
        /// <param name="stockNo">编码</param>
        /// <param name="partNo">品名</param>
        /// <param name="StationID">工站</param>
        /// <returns>数据</returns>
        public string SearchInfoAll(string page, string pagesize, string stockNo, string partNo, string StationID)
        {
            // Stays empty when no record survives the stock and station filters, so callers get an
            // empty string rather than JSON with zero rows, while null signals an exception.
            string JsonData = "";
            try
            {
                int count = 0;
                List<tb_Plastic> DataList = bll.SearchAllInfo();

                if (!string.IsNullOrEmpty(stockNo))
                {
                    // Stock number is a substring match that skips null values, whereas the
                    // station filter below needs an exact match.
                    DataList = DataList.Where(p => p.StockNo != null && p.StockNo.Contains(stockNo)).ToList();
                }

                if (!string.IsNullOrEmpty(StationID))
                {
                    DataList = DataList.Where(p => p.StationID.Equals(StationID)).ToList();
                }


                List<PlasticModel> mds = new List<PlasticModel>();
                if (DataList.Count > 0)
                {
                    // Products and stations are each loaded once in full and searched in memory
                    // for every record, rather than queried per row.
                    BasicBLL<tb_Product> productBll = new BasicBLL<tb_Product>();
                    List<tb_Product> products = productBll.SearchAllInfo().ToList();

                    BasicBLL<tb_Station> stationBll = new BasicBLL<tb_Station>();
                    List<tb_Station> stations = stationBll.SearchAllInfo().ToList();

                    foreach (var item in DataList)
                    {
                        PlasticModel md = Tool.Mapper<PlasticModel, tb_Plastic>(item);

                        // Records with no matching product keep PartNo unset, which the partNo
                        // filter below then drops.
                        var product = products.FirstOrDefault(p => p.StockNo == item.StockNo);
                        if (product != null)
                        {
                            md.PartNo = product.PartNo;
                        }

                        var station = stations.FirstOrDefault(p => p.StationID == item.StationID);
                        if (station != null)
                        {
                            md.StationNo = station.StationNo;
                        }
                        mds.Add(md);
                    }

                    // Part number filtering has to wait until after the join because PartNo comes
                    // from tb_Product, not from tb_Plastic.
                    if (!string.IsNullOrEmpty(partNo))
                    {
                        mds = mds.Where(p => p.PartNo != null && p.PartNo.Contains(partNo)).ToList();
                    }

                    // The total counts every filtered row before paging.
                    count = mds.Count;
                    // For page "3" and pagesize "10", PageBegin is 20, so rows 21 to 30 are
                    // returned; both strings must parse as integers or the conversion throws and
                    // the method returns null.
                    int PageBegin = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    //对查询结果进行分页
                    mds = mds.Skip(PageBegin).Take(Convert.ToInt32(pagesize)).ToList();

                    JsonData = JSONTools.ScriptSerialize(new JsonDataModel<PlasticModel>()
                    {
                        total = count.ToString(),
                        rows = mds,
                    });
                }
                return JsonData;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns>数据集</returns>
        public List<tb_Plastic> SearchAll()
        {
            try
            {
                List<tb_Plastic> list = bll.SearchAllInfo().ToList();
                return list;
            }
            catch (Exception)
            {
                // Failures here are not logged, and null is returned.
                return null;
            }
        }

        /// <summary>
        /// 根据ID查询塑胶存量信息
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>数据</returns>
        public tb_Plastic SearchInfoByID(string id)
        {
            try
            {
                return bll.SearchInfoByID(id);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

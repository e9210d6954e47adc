/*
 * Business operations for injection-molding records (tb_Plastic): add, update, delete, lookup and
 * a paged JSON listing. The CRUD and lookup methods go through a generic BasicBLL held in a field.
 * The two DataTable queries go through a PlasticDAL created per call instead. Each method catches
 * any exception and returns false or null instead of throwing, and all but SearchAll log it
 * through LogErrBLL. The paged listing loads every record, filters in memory, adds a part number
 * and station number from the product and station tables, then pages and serializes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL
{
    public class PlasticBLL
    {
        private EFModel.WELVENEXEntities ef = new EFModel.WELVENEXEntities();

        /// <summary>
        /// Shared BasicBLL instance used by the add, update, delete, list and ID-lookup methods.
        /// </summary>
        private BasicBLL<MESClassLibrary.EFModel.tb_Plastic> db = new BasicBLL<EFModel.tb_Plastic>();

        #region 添加注塑基础信息
        public bool AddInfo(MESClassLibrary.EFModel.tb_Plastic md)
        {
            try
            {
                // Duplicate check: a record is rejected when a record on the same StationID
                // already has an equal StockNo (ordinal, case-sensitive). The same StockNo on two
                // different stations is accepted.
                List<MESClassLibrary.EFModel.tb_Plastic> li = db.SearchInfoByKey("StationID", md.StationID);
                if (li != null && li.Count > 0)
                {
                    if (li.Where(p => string.Equals(p.StockNo, md.StockNo)).Count() > 0)
                    {
                        return false;
                    }
                }
                // Passes on the result of BasicBLL.AddInfo; false here means the insert itself
                // reported failure, not a duplicate.
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());

                return false;
            }
        }
        #endregion

        #region 更新注塑基础信息
        public bool UpdateInfo(MESClassLibrary.EFModel.tb_Plastic md)
        {
            try
            {
                // These names are the columns handed to BasicBLL.UpdateInfo. StockNo is not among
                // them, and unlike AddInfo no StationID/StockNo duplicate check runs here.
                string[] strArray = { "CycleTime", "StationID", "IsBackup", "Weight", "OpenDebugTime", "PrinterNo", "PartNo" };
                return db.UpdateInfo(md, strArray);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());

                return false;
            }
        }
        #endregion

        #region 删除注塑基础信息
        public bool DeleteInfo(MESClassLibrary.EFModel.tb_Plastic md)
        {
            try
            {
                // Failure is reported only through the false return; the exception text goes to
                // the error log.
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());

                return false;
            }
        }
        #endregion

        #region 查询注塑基础信息
        public string SearchInfoAll(string page, string pagesize, string stockNo, string partNo,string StationID)
        {
            try
            {
                string jsonStr = "[]";
                int total = 0;
                // The whole table is read and then filtered in memory. stockNo is a substring
                // match, StationID is an exact match, and partNo is an exact match on the stored
                // PartNo, before enrichment replaces it below.
                List<EFModel.tb_Plastic> li = db.SearchAllInfo();
                if (!string.IsNullOrEmpty(stockNo))
                {
                    li = li.Where(p => (p.StockNo != null) && (p.StockNo.Contains(stockNo))).ToList();
                }
                if (!string.IsNullOrEmpty(StationID))
                {
                    li = li.Where(p => (p.StationID.Equals(StationID))).ToList();
                }
                if (!string.IsNullOrEmpty(partNo))
                {
                    li = li.Where(p => partNo.Equals(p.PartNo)).ToList();
                }
                List<MESClassLibrary.Model.PlasticModel> lm = new List<MESClassLibrary.Model.PlasticModel>();
                // With no matching records the result stays the bare "[]" rather than an object
                // with total and rows.
                if (li.Count > 0)
                {
                    BasicBLL<EFModel.tb_Product> propertyBLL = new BasicBLL<EFModel.tb_Product>();
                    List<EFModel.tb_Product> propertyList = propertyBLL.SearchAllInfo();

                    BasicBLL<EFModel.tb_Station> tb_StationBLL = new BasicBLL<EFModel.tb_Station>();
                    List<EFModel.tb_Station> stationList = tb_StationBLL.SearchAllInfo();
                    foreach (EFModel.tb_Plastic item in li)
                    {
                        MESClassLibrary.Model.PlasticModel md = Tool.Mapper<MESClassLibrary.Model.PlasticModel, MESClassLibrary.EFModel.tb_Plastic>(item);
                        
                        // The first product with the same StockNo supplies PartNo. Without one,
                        // the value copied by Tool.Mapper is kept. StationNo is filled the same
                        // way from the station list.
                        EFModel.tb_Product product = propertyList.Where(p => p.StockNo == item.StockNo).FirstOrDefault();
                        if (product != null)
                        {
                            md.PartNo = product.PartNo;
                        }

                        EFModel.tb_Station station = stationList.Where(p => p.StationID == item.StationID).FirstOrDefault();
                        if (station != null)
                        {
                            md.StationNo = station.StationNo;
                        }
                        lm.Add(md);
                    }
                    // total counts every filtered row before paging, so the client sees the full
                    // count alongside one page.
                    total = lm.Count;
                    // Pages are 1-based: page "3" with pagesize "10" gives startIndex 20, so rows
                    // 21 to 30 are returned. Non-numeric text throws in Convert.ToInt32, which
                    // lands in the catch and returns null.
                    int startIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);

                    lm = lm.Skip(startIndex).Take(Convert.ToInt32(pagesize)).ToList();
                    jsonStr = JSONTools.ScriptSerialize<MESClassLibrary.Model.JsonDataModel<MESClassLibrary.Model.PlasticModel>>(new Model.JsonDataModel<Model.PlasticModel>() { total = total.ToString(), rows = lm });
                }
                return jsonStr;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());

                // null signals an error, distinct from the "[]" returned for no matches.
                return null;
            }
        }
        #endregion
        #region 查询注塑基础信息（不分页）
        public List<MESClassLibrary.EFModel.tb_Plastic> SearchAll()
        {
            try
            {
                List<MESClassLibrary.EFModel.tb_Plastic> li = db.SearchAllInfo().ToList();

                return li;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this catch writes nothing to the error log.
                return null;
            }
        }
        #endregion

        #region 根据ID查询注塑信息
        public MESClassLibrary.EFModel.tb_Plastic SearchInfoByID(string id)
        {
            try
            {
                // The key is passed through as a string; a missing record or an error both end as
                // null to the caller.
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());

                return null;
            }
        }
        #endregion

        
        #region 显示产品
        public DataTable SearchInfo(string partNo, string stationID)
        {
            // A new DAL per call; exceptions from the query are logged and turned into a null
            // DataTable.
            MESClassLibrary.DAL.BasicInfo.PlasticDAL myDAL = new DAL.BasicInfo.PlasticDAL();
            try
            {
                return myDAL.SearchInfo(partNo, stationID);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());

                return null;
            }
        }
        #endregion

        #region 根据工位查询产品
        public DataTable SearchPartByStation(string stationNo)
        {
            // Same pattern as SearchInfo, keyed by station number instead of part and station ID.
            MESClassLibrary.DAL.BasicInfo.PlasticDAL myDAL = new DAL.BasicInfo.PlasticDAL();

            try
            {
                return myDAL.SearchPartByStation(stationNo);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());

                return null;
            }
        }
        #endregion

    }
}

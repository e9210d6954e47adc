/*
 * Business layer for assembly BOM rows (tb_ZPBom), each tying a station to a pair of product IDs,
 * a mould, a step number and scan and photo flags. Read queries go through the ZPBomDAL field,
 * whose results are passed back unchanged, while insert, update, delete and full-table reads go
 * through the generic BasicBLL field. Each public method wraps its work in try/catch, logs the
 * exception text with the current method through LogErrBLL, and returns a fallback value instead
 * of throwing. Adding and updating refuse a row that would repeat an existing station and product
 * pair, and a new step number is derived from the highest existing step for a product.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ZPPlan;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MESClassLibrary.BLL.ZPPlan
{
    public class ZPBomBLL
    {
        /// <summary>
        /// Query layer used for lookups that return DataTable, string, bool or int results straight
        /// to callers.
        /// </summary>
        ZPBomDAL da = new ZPBomDAL();
        /// <summary>
        /// Generic CRUD helper; SearchAllInfo loads the whole table, which the duplicate check and
        /// the step calculation then filter in memory.
        /// </summary>
        BasicBLL<tb_ZPBom> db = new BasicBLL<tb_ZPBom>();
        /// <summary>
        /// 是否符合步序
        /// </summary>
        /// <param name="stationNo"></param>
        /// <param name="partNo1"></param>
        /// <param name="partNo2"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public DataTable IsMath(string stationNo, string partNo1, string partNo2, int step)
        {
            try
            {
                return da.IsMath(stationNo, partNo1, partNo2, step);
            }
            catch (Exception se)
            {
                // A failed query yields null, not an empty table, so callers must check for null
                // before reading rows.
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询零件与模具是否匹配
        /// </summary>
        /// <param name="stationNo"></param>
        /// <param name="partNo1"></param>
        /// <param name="mould"></param>
        /// <returns></returns>
        public DataTable SearchPartAndMould(string stationNo, string partNo1, string mould)
        {
            try
            {
                return da.SearchPartAndMould(stationNo, partNo1, mould);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询工序数据
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="partNo1"></param>
        /// <param name="partNo2"></param>
        /// <returns></returns>
        public string SearchStepInfo(string page, string pagesize, string partNo1, string partNo2)
        {
            try
            {
                return da.SearchStepInfo(page, pagesize, partNo1, partNo2);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // On failure the caller gets an empty string in place of the DAL's result string.
                return "";
            }
        }
        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_ZPBom md)
        {
            try
            {
                // Duplicate check: any existing row with the same StationID, ProductID1 and
                // ProductID2 blocks the insert. With a stored row (S1, P1, P2), adding (S1, P1,
                // P3) goes ahead, but adding (S1, P1, P2) returns false.
                List<tb_ZPBom> list = db.SearchAllInfo();
                List<tb_ZPBom> listMath = list.Where(p => p.StationID == md.StationID && p.ProductID1 == md.ProductID1 && p.ProductID2 == md.ProductID2).ToList();
                if (listMath.Count > 0)
                {
                    // A duplicate returns the same false as a failed insert, so a caller cannot
                    // tell the two cases apart.
                    return false;
                }
                return db.AddInfo(md);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_ZPBom md)
        {
            try
            {
                List<tb_ZPBom> list = db.SearchAllInfo();
                // The row's own ID is excluded so that saving a record with an unchanged station
                // and product pair does not count as a clash with itself.
                List<tb_ZPBom> listMath = list.Where(p => p.StationID == md.StationID && p.ProductID1 == md.ProductID1 && p.ProductID2 == md.ProductID2 && p.ID != md.ID).ToList();
                if (listMath.Count > 0)
                {
                    return false;
                }
                // Only these seven columns are written, and any other values set on md are left as
                // they are in the database.
                string[] Propertys = { "StationID", "ProductID1", "ProductID2", "MouldNo", "Step", "IsScanCode", "IsPhoto" };//设置需要修改的字段
                return db.UpdateInfo(md, Propertys);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_ZPBom md)
        {
            try
            {
                // The row is deleted with no check on other rows that share its station or
                // products.
                return db.DelInfo(md);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 根据产品Id查询最大Step
        /// </summary>
        /// <param name="stationID"></param>
        /// <param name="productID"></param>
        /// <returns></returns>
        public string QueryForStep(string stationID, string productID)
        {
            try
            {
                List<tb_ZPBom> list = db.SearchAllInfo();
                // Takes, across the whole table, the row whose ProductID1 equals productID and
                // whose Step is highest. If the stored steps are 1, 2 and 4, the result is 4, so
                // the method returns "5".
                var res = list.Where(p => p.ProductID1.Equals(productID)).OrderByDescending(p => p.Step).FirstOrDefault();
                if (res != null)
                {
                    return (res.Step + 1).ToString();
                }
                else
                {
                    // A product with no rows yet starts at step 1.
                    return "1";
                }
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // Callers that parse the result as a number must handle this empty string, which
                // is returned on failure.
                return "";
            }
        }
        /// <summary>
        /// 查询料号是否最后工序
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public bool IsLast(string partNo, int step)
        {
            try
            {
                // An exception gives false, the same value as "not the last step".
                return da.IsLast(partNo, step);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询料号工序信息
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="station"></param>
        /// <returns></returns>
        public DataTable SearchStep(string partNo, string station)
        {
            try
            {
                return da.SearchStep(partNo, station);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据工位,料号，工序号查询表数据
        /// </summary>
        /// <param name="station"></param>
        /// <param name="partNo"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public DataTable SearchInfoByStep(string station, string partNo, int step)
        {
            try
            {
                return da.SearchInfoByStep(station, partNo, step);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询部件之前的工序数
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public int SearchBeforeStepCount(string partNo, int step)
        {
            try
            {
                return da.SearchBeforeStepCount(partNo, step);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // A failure gives 0, which looks the same as a part that has no earlier steps.
                return 0;
            }
        }
    }
}

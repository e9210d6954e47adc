/*
 * Manages car type records through the generic BasicBLL: adds and updates with a uniqueness check
 * on CarTypeName, deletes, lookups by ID, and stored-procedure queries through CarTypeDAL. The
 * paged listing filters all car types in memory, pages them, and joins each to its manufacturer
 * from ManufactureBLL to produce JSON for a grid. Every method that can fail catches exceptions,
 * logs them with LogErrBLL, and returns false or null, so callers see failure only through the
 * return value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class CarTypeBLL
    {
        /// <summary>
        /// Shared generic accessor for tb_CarType; every method except the three stored-procedure
        /// queries goes through it.
        /// </summary>
        private readonly BasicBLL<tb_CarType> db = new BasicBLL<tb_CarType>();

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_CarType md)
        {
            try
            {
                // Name clash check: if any row with a different ID already has this CarTypeName,
                // the add is refused with false. A null result from the lookup skips the check.
                List<tb_CarType> rows = db.SearchInfoByKey("CarTypeName", md.CarTypeName);
                if (rows != null)
                {
                    if (rows.Where(p => p.ID != md.ID).Count() > 0)
                    {
                        return false;
                    }
                }
                // CreateTime is stamped here, overriding any value the caller set.
                md.CreateTime = DateTime.Now;
                bool ret = db.AddInfo(md);
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_CarType md)
        {
            try
            {
                // Loads all car types and rejects the update when another ID already uses the same
                // name; keeping the record's own current name passes because its own ID is
                // excluded.
                List<tb_CarType> rows = db.SearchAllInfo().Where(p => p.CarTypeName == md.CarTypeName && p.ID != md.ID).ToList();
                if (rows.Count > 0)
                {
                    return false;
                }
                // The property list passed to UpdateInfo names the columns to update; CreateTime
                // is not among them, and UpdateTime is stamped just below.
                string[] propertyName = { "CarTypeName", "ManufacturerID", "UpdateTime", "UserID" };
                md.UpdateTime = DateTime.Now;
                bool ret = db.UpdateInfo(md, propertyName);
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_CarType md)
        {
            try
            {
                bool ret = db.DelInfo(md);
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 查看所有
        /// </summary>
        /// <returns></returns>
        public String SearchInfoAll(string page, string pagesize, string name, string manufacturerID)
        {
            try
            {
                // An empty match set returns this literal empty JSON array rather than an object
                // with total 0.
                String ret = "[]";
                int total = 0;
                // Filters run in memory over the full table: name is a case-sensitive substring
                // match and manufacturerID an exact match. An empty argument skips its filter.
                IEnumerable<tb_CarType> v = db.SearchAllInfo();
                if (!string.IsNullOrEmpty(name))
                    v = v.Where(p => p.CarTypeName != null && p.CarTypeName.Contains(name));
                if (!string.IsNullOrEmpty(manufacturerID))
                  v = v.Where(p => p.ManufacturerID != null && p.ManufacturerID == manufacturerID);
                
                List<tb_Manufacturer> mList = new List<tb_Manufacturer>();
                if (v.Any())
                {
                    total = v.Count();
                    // total counts all filtered rows before paging. The offset is (page - 1) *
                    // pagesize, so page 3 with pagesize 20 skips 40 rows and takes the next 20. A
                    // non-numeric page or pagesize throws, which is logged and returns null.
                    int index = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    v = v.Skip(index).Take(Convert.ToInt32(pagesize));
                    ManufactureBLL mBLL = new ManufactureBLL();
                    mList = mBLL.SearchAll();
                    // Inner join on ManufacturerID: a car type whose manufacturer is not in mList
                    // is left out of rows, though it was still counted in total.
                    var query = from c in v 
                                join mf in mList on c.ManufacturerID equals mf.ID
                                select new Model.CarTypeModel
                                {
                                    ID = c.ID,
                                    CarTypeName = c.CarTypeName,
                                    ManufacturerID = c.ManufacturerID,
                                    ManufacturerName = mf.ManufacturerName,
                                    CreateTime = c.CreateTime,
                                    UpdateTime = c.UpdateTime
                                };
                    Model.JsonDataModel<Model.CarTypeModel> ret2 = new Model.JsonDataModel<Model.CarTypeModel>
                    {
                        total = total.ToString(),
                        rows = query.ToList()
                    };
                    ret = SerializerHelper.ToSerializer(ret2);
                }
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查看所有
        /// </summary>
        /// <returns></returns>
        public List<tb_CarType> SearchAll()
        {
            try
            {
                List<tb_CarType> ret = db.SearchAllInfo().ToList();
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// id查看
        /// </summary>
        /// <returns></returns>
        public tb_CarType SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 下拉框
        /// </summary>
        /// <returns></returns>
        public String CarTypeCombo()
        {
            // Serializes the whole unfiltered list from SearchAll for a combo box.
            return SerializerHelper.ToSerializer(SearchAll());
        }


        /// <summary>
        /// 存储过程查询所有
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfo()
        {
            try
            {
                // A new CarTypeDAL is created per call; these three stored-procedure queries
                // return raw DataTables and bypass the generic accessor.
                CarTypeDAL dal = new CarTypeDAL();
                return dal.SearchInfo();
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 存储过程查询-按名称
        /// </summary>
        /// <param name="CarTypeName"></param>
        /// <returns></returns>
        public DataTable SearchInfoByName(string CarTypeName)
        {
            try
            {
                CarTypeDAL dal = new CarTypeDAL();
                return dal.SearchInfoByName(CarTypeName);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// Overload of SearchInfo that passes a name to CarTypeDAL; how it differs from
        /// SearchInfoByName is decided in the data layer.
        /// </summary>
        public DataTable SearchInfo(string CarTypeName)
        {
            try
            {
                CarTypeDAL dal = new CarTypeDAL();
                return dal.SearchInfo(CarTypeName);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}

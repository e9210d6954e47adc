/*
 * Manages manufacturer records through one shared BasicBLL<tb_Manufacturer>. Adding and updating
 * reject a name already held by a different ID, while delete and the lookups pass straight
 * through. The paged search filters and pages the full table in memory, then serializes a
 * total/rows object to JSON. Every method catches exceptions, passes the text and current method
 * to LogErrBLL.AddInfo, and returns false or null, so a rejected duplicate and a failure look the
 * same to callers.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
   public class ManufactureBLL
    {
        private readonly BasicBLL<tb_Manufacturer> db = new BasicBLL<tb_Manufacturer>();

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Manufacturer md)
        {
            try
            {
                List<tb_Manufacturer> list = db.SearchInfoByKey("ManufacturerName", md.ManufacturerName);
                if (list != null)
                {
                    // The record's own ID is left out, so an entity that already carries its ID is
                    // not blocked by itself. Any other row with the same name makes the add return
                    // false without writing.
                    if (list.Where(p => p.ID != md.ID).Count() > 0)//添加的时候不为本身
                    {
                        return false;
                    }
                }
                // CreateTime is stamped here just before the write, so any value the caller set is
                // overwritten.
                md.CreateTime = System.DateTime.Now;
                bool flag = db.AddInfo(md);
                return flag;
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
        public bool UpdateInfo(tb_Manufacturer md)
        {
            try
            {
                // Loads every manufacturer and compares in memory: renaming ID 5 to a name held by
                // ID 7 returns false, while saving ID 5 under its current name passes.
                List<tb_Manufacturer> list = db.SearchAllInfo().Where(p => p.ManufacturerName == md.ManufacturerName && p.ID != md.ID).ToList();
                if (list.Count > 0)//修改的话，名称不允许与list里名称相同
                {
                    return false;
                }
                // Only these four properties are handed to db.UpdateInfo, and CreateTime is not
                // among them. UpdateTime is set before the call, so the new stamp is passed.
                string[] param = { "ManufacturerName", "Des", "UpdateTime", "UserID" };
                md.UpdateTime = System.DateTime.Now; ;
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
        public bool DeleteInfo(tb_Manufacturer md)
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
        /// 分页查询，按名称模糊查询
        /// </summary>
        public string SearchInfoAll(string page, string pagesize,string name)
        {
            string json = "[]";
            int total = 0;
            try
            {
                IEnumerable<tb_Manufacturer> lt= db.SearchAllInfo();
                if (!string.IsNullOrEmpty(name))
                {               
                    // Case-sensitive substring match on the in-memory list; rows with a null name
                    // are skipped rather than throwing.
                    lt = lt.Where(p => p.ManufacturerName!=null&&p.ManufacturerName.Contains(name));
                }
                List<tb_Manufacturer> list = new List<tb_Manufacturer>();
                // With no matches the method returns the literal "[]" rather than an object with
                // total 0.
                if (lt.Any())
                {
                    total = lt.Count();
                    // Turns the 1-based page into a row offset: page "3" with pagesize "10" skips
                    // 20 and takes rows 21–30. total still counts every match before paging, and a
                    // non-numeric page throws, so null is returned.
                    int page1 = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);//多少页
                    lt = lt.Skip(page1).Take(Convert.ToInt32(pagesize));
                    JsonDataModel<tb_Manufacturer> json1 = new JsonDataModel<tb_Manufacturer>
                    {
                        total = total.ToString(),
                        rows = lt.ToList()
                    };
                    json = SerializerHelper.ToSerializer<tb_Manufacturer>(json1);
                }
                return json;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        public List<tb_Manufacturer> SearchAll()
        {
            try
            {
                List<tb_Manufacturer> list = db.SearchAllInfo().ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据id查数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_Manufacturer SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

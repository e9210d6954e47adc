/*
 * Manages links between devices and maintenance items through a generic data helper. It supports
 * duplicate-checked add and update, delete, lookup by ID, and an unfiltered paged listing in JSON.
 * Duplicates are found by reading the whole link table and matching device and item IDs in memory.
 * Each method catches its exceptions, logs them with the calling method, and answers false or
 * null.
 */
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.Keep
{
    /// <summary>
    /// 设备保养项目关联表
    /// </summary>
    public class DeviceKeepItemsBLL
    {
        /// <summary>
        /// 设备保养项目关联表实体
        /// </summary>
        private BasicBLL<tb_DeviceKeepItems> db = new BasicBLL<tb_DeviceKeepItems>();
        /// <summary>
        /// 添加信息
        /// </summary>
        public bool AddInfo(tb_DeviceKeepItems md)
        {
            try
            {
                //查看是否重复
                List<tb_DeviceKeepItems> queryData = db.SearchAllInfo().Where(p => p.KeepItemsID == md.KeepItemsID && p.DeviceID == md.DeviceID).ToList();
                // Any existing row with the same item and device counts as a duplicate, with no ID
                // excluded. It returns false, the same as a failed insert.
                if (queryData != null && queryData.Count > 0)
                {
                    //已存在
                    return false;
                }
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改信息
        /// </summary>
        public bool UpdateInfo(tb_DeviceKeepItems md)
        {
            try
            {
                //查看是否重复
                List<tb_DeviceKeepItems> queryData = db.SearchAllInfo().Where(p => p.KeepItemsID == md.KeepItemsID && p.DeviceID == md.DeviceID && p.ID != md.ID).ToList();
                if (queryData.Count > 0)
                {
                    //已存在
                    return false;
                }
                // These three columns are left out of the write, so the stored device, item and
                // update time stay as they were.
                string[] ignore = { "KeepItemsID", "DeviceID", "UpdateTime" };  //忽略不修改保养项目、设备和更新时间
                return db.UpdateInfo(md, ignore);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        public bool DeleteInfo(tb_DeviceKeepItems md)
        {
            try
            {
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询全部信息
        /// </summary>
        public string SearchInfoAll(string page, string pagesize)
        {
            try
            {
                string json = "[]";
                int count = 0;
                
                List<tb_DeviceKeepItems> ls = db.SearchAllInfo();
                // Counted before paging so the total covers every row. Pages start at 1, so page 2
                // with pagesize 15 skips 15 rows and returns rows 16 to 30. Non-numeric paging
                // text throws into the null return.
                count = ls.Count; // 用于总页数计算和返回

                //分页重新赋值给集合对象
                int startIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                ls = ls.Skip(startIndex).Take(Convert.ToInt32(pagesize)).ToList(); // 跳过索引获取开始页的数据，再取第pagesize个条数

                // The JSON is always built here, so an empty table still gives an object with
                // total "0" and no rows, not the "[]" it started as.
                JsonDataModel<tb_DeviceKeepItems> jsondata = new JsonDataModel<tb_DeviceKeepItems>() { total = count.ToString(), rows = ls };
                json = JSONTools.ScriptSerialize(jsondata); // 数据转换成JSON
               
                return json;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据ID查询信息
        /// </summary>
        public tb_DeviceKeepItems SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Serves tb_Location rows through one shared BasicBLL instance. SearchInfo filters and pages rows
 * in memory and returns them as JSON. AddInfo and UpdateInfo refuse a Location value already held
 * by a row with another ID. DelInfo refuses while any tb_Project row points at the location, and
 * GetComboboxData serializes every row. Each method catches its own exceptions and returns false
 * or an empty string instead, and all but GetComboboxData log the exception through LogErrBLL.
 */
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
namespace MESClassLibrary.BLL.BasicInfo
{
    public class LocationBLL
    {
        /// <summary>
        /// Single data access object used by every method here; rows it returns from SearchAllInfo
        /// are filtered and paged in memory after loading.
        /// </summary>
        BasicBLL<tb_Location> db = new BasicBLL<tb_Location>();
        #region 查询信息列表showInfo
        /// <summary>
        /// 查询信息列表showInfo
        /// <param name="page">页码</param>
        /// <param name="pagesize">页面大小</param>
        /// <param name="Location">查询条件</param>
        /// </summary>
        /// <returns></returns>
        public string SearchInfo(string page, string pagesize, string Location)
        {
            try
            {
                // Returned as is when nothing matches, so an empty result is "[]" while a failure
                // is "" (see the catch).
                string jsonData = "[]";
                int total = 0;
                List<tb_Location> list = db.SearchAllInfo();
                //筛选条件
                if (!string.IsNullOrEmpty(Location))
                {
                    // Substring match on the Location column, so the condition "A" keeps both "A1"
                    // and "BA".
                    list = list.Where(p => p.Location.Contains(Location)).ToList();
                }

                if (list.Count > 0)
                {
                    total = list.Count;
                    //按页数和页面大小返回所需要的信息
                    int currIdx = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    // page is 1-based and pagesize is a row count: page "3" with pagesize "10"
                    // gives currIdx 20, so rows 21 to 30 are kept. A page past the end leaves an
                    // empty rows list while total still holds the full count, and a non-numeric
                    // page or pagesize throws and ends in the catch, returning "".
                    list = list.Skip(currIdx).Take(Convert.ToInt32(pagesize)).ToList();
                    //保存分页核心类
                    JsonDataModel<tb_Location> Pagemodel = new JsonDataModel<tb_Location>();
                    // total is taken before Skip/Take so the client gets the full match count, not
                    // the size of this page.
                    Pagemodel.total = total.ToString();
                    Pagemodel.rows = list;
                    jsonData = JSONTools.ScriptSerialize(Pagemodel);
                }
                return jsonData;
            }
            catch (Exception ex)
            {

                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return "";
            }
        }
        #endregion

        #region 添加信息
        /// <summary>
        /// 添加信息
        /// <param name="md">实体</param>
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(tb_Location md)
        {
            try
            {
                //筛选条件


                List<tb_Location> lstList = db.SearchInfoByKey("Location", md.Location);
                if (lstList != null)
                {
                    // Any row with the same Location but a different ID blocks the insert; a row
                    // matching both Location and ID does not.
                    if (lstList.Where(p => p.ID != md.ID).Count() > 0)
                    {
                        return false;
                    }
                }

                return db.AddInfo(md);
            }
            catch (Exception ex)
            {

                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 更新信息
        /// <summary>
        /// 更新信息
        /// <param name="md">实体</param>
        /// </summary>
        /// <returns></returns>
        public bool UpdateInfo(tb_Location md)
        {
            try
            {
                //筛选条件
                List<tb_Location> selList = db.SearchAllInfo().Where(p => p.Location == md.Location && p.ID != md.ID).ToList();

                // Same duplicate rule as AddInfo, but checked against all rows from SearchAllInfo
                // rather than a keyed lookup.
                if (selList.Count > 0)
                {
                    return false;
                }
                string[] ignoreList = new string[] { "Location" };
                return db.UpdateInfo(md, ignoreList);
            }
            catch (Exception ex)
            {

                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 删除信息
        /// <summary>
        /// 删除信息
        /// <param name="md">实体</param>
        /// </summary>
        /// <returns></returns>
        public bool DelInfo(tb_Location md)
        {
            try
            {
                BasicBLL<tb_Project> cdb = new BasicBLL<tb_Project>();
                //如若项目信息中含有该位置，则不能被删除
                List<tb_Project> lstList = cdb.SearchAllInfo().Where(p => p.LocationID == md.ID).ToList();
                // A location still referenced by any tb_Project.LocationID is not deleted and
                // false is returned.
                if (lstList.Count > 0)
                {
                    return false;
                }
                return db.DelInfo(md);               
            }
            catch (Exception ex)
            {

                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 获取Combobox组件显示数据
        /// <summary>
        /// 获取Combobox组件显示数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                String jsonData = "[]";
                List<tb_Location> lstLocation = db.SearchAllInfo().ToList();
                jsonData = JSONTools.ScriptSerialize(lstLocation);
                return jsonData;
            }
            catch
            {
                // Unlike the other methods, the exception is swallowed here without being logged.
                return "";
            }
        }
        #endregion

    }
}

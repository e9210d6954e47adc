/*
 * Manages maintenance levels through a shared BasicBLL<tb_KeepLevel> helper. Add and update keep
 * the KeepLevel name unique: add uses a keyed lookup, and update scans all rows while excluding
 * the record's own ID. The paged search returns raw rows as JSON with a total. The combobox method
 * lists each level as a text and value pair whose value is the ID that KeepItemsBLL matches
 * against KeepLevelID.
 */
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.Keep
{
    /// <summary>
    /// 保养等级
    /// </summary>
    public class KeepLevelBLL
    {

        BasicBLL<tb_KeepLevel> db = new BasicBLL<tb_KeepLevel>();

        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_KeepLevel md)
        {
            try
            {
                // Looks up rows by the KeepLevel key using the new name; the null check guards the
                // count below against a missing result.
                List<tb_KeepLevel> list = db.SearchInfoByKey("KeepLevel", md.KeepLevel);
                if (list != null)
                {
                    // Rows with md.ID are ignored, so only a different record with the same name
                    // blocks the insert: adding "Weekly" when another ID already holds "Weekly"
                    // returns false.
                    if (list.Where(p=>p.ID!=md.ID).Count() > 0)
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

        /// <summary>
        /// 修改信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_KeepLevel md)
        {
            try
            {
                List<tb_KeepLevel> tmpoldPara = db.SearchAllInfo();
                // The same uniqueness rule as on add, done by loading every level and comparing in
                // memory.
                var temp2 = tmpoldPara.Where(p => p.KeepLevel == md.KeepLevel&&p.ID!=md.ID).ToList();
                if (temp2.Count > 0)
                {
                    return false;
                }
                // Only the name, description and update time are passed as changed columns.
                string[] proname = { "KeepLevel", "Des", "UpdateTime" };
                return db.UpdateInfo(md, proname);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_KeepLevel md)
        {
            try
            {
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询 分页
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize)
        {
            try
            {
                string json = "[]";
                int total = 0;
                List<tb_KeepLevel> listA = db.SearchAllInfo();
                // The total covers every level, counted before paging.
                total = listA.Count;
                // Paging is 1-based: page "2" with pagesize "15" skips 15 rows and takes up to 15.
                // Bad numbers throw and return null from the catch.
                int row = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                listA = listA.Skip(row).Take(Convert.ToInt32(pagesize)).ToList();
                //序列化
                json = JSONTools.ScriptSerialize(new JsonDataModel<tb_KeepLevel>()
                {
                    total = total.ToString(),
                    rows = listA
                });

                return json;

            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }

        }

        /// <summary>
        /// 查询 无模糊
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_KeepLevel SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 下拉框数据集合
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string json = "[]";
                var temp = db.SearchAllInfo().ToList();
                List<SelectModel> ListS = new List<SelectModel>();
                foreach (var item in temp)
                {
                    SelectModel sele = new SelectModel();
                    // The text shows the level name and the value carries the ID, which is the
                    // same value tb_KeepItems.KeepLevelID holds.
                    sele.textField = item.KeepLevel;
                    sele.valueField = item.ID;
                    ListS.Add(sele);
                }
                json = JSONTools.ScriptSerialize(ListS);
                return json;
            }
            catch (Exception ex)
            {
                // Errors return an empty string rather than "[]" and are not logged.
                return "";
            }
        }

    }
}

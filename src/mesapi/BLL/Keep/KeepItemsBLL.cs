/*
 * Manages maintenance items, each tied to a maintenance level through KeepLevelID, using a shared
 * BasicBLL<tb_KeepItems> helper. Add and update load every item and reject a record whose
 * KeepItems text and KeepLevelID both match an existing row, so that pair stays unique. The update
 * check skips the record's own ID. The paged search filters and pages in memory, fills each row's
 * level name from tb_KeepLevel, and serializes the rows with a total count. The tree method groups
 * items under their level nodes, and most methods log failures through LogErrBLL and report them
 * as false, null or an empty string.
 */
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.Keep
{
    /// <summary>
    /// 保养项目
    /// </summary>
    public class KeepItemsBLL
    {

        /// <summary>
        /// Data helper for tb_KeepItems, shared by the add, update, delete and search methods.
        /// </summary>
        BasicBLL<tb_KeepItems> db = new BasicBLL<tb_KeepItems>();

        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_KeepItems md)
        {
            try
            {
                // The duplicate check loads the whole table and compares in memory: adding "Oil"
                // under level L1 fails if any row already holds "Oil" with L1, while "Oil" under
                // L2 is accepted.
                List<tb_KeepItems> listtemp = db.SearchAllInfo();
                var temp2 = listtemp.Where(p => p.KeepItems == md.KeepItems && p.KeepLevelID == (md.KeepLevelID)).ToList();
                if (temp2.Count > 0)
                {
                    // A duplicate returns false without inserting, which is the same value a
                    // caught exception gives, so false covers both cases.
                    return false;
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
        public bool UpdateInfo(tb_KeepItems md)
        {
            try
            {
                List<tb_KeepItems> tmpolditems = db.SearchAllInfo();
                // Excluding md.ID lets a record be saved with its own unchanged name and level;
                // only a different row with the same pair blocks the update.
                var sameitems = tmpolditems.Where(p => p.KeepItems == md.KeepItems && p.KeepLevelID == md.KeepLevelID && p.ID != md.ID).ToList();
                if (sameitems.Count > 0)
                {
                    return false;
                }
                // Only these columns are passed to UpdateInfo as changed, so other properties of
                // md are not written.
                string[] proname = { "KeepLevelID", "KeepItems", "Des", "UpdateTime" };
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
        public bool DeleteInfo(tb_KeepItems md)
        {
            try
            {
                // The result of DelInfo is passed straight through; no check against other tables
                // is made here.
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询 有模糊查询/分页
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="KeepItems"></param>
        /// <param name="KeepLevelID"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string KeepItems, string KeepLevelID)
        {
            try
            {
                string json = "[]";
                int total = 0;
                List<tb_KeepItems> listA = db.SearchAllInfo();

                // Each filter applies only when its argument is non-empty. KeepItems is a
                // substring match that skips rows with a null name, and KeepLevelID is an exact
                // match.
                if (!string.IsNullOrEmpty(KeepItems))
                {
                    listA = listA.Where(p => p.KeepItems != null && p.KeepItems.Contains(KeepItems)).ToList();
                }
                if (!string.IsNullOrEmpty(KeepLevelID))
                {
                    listA = listA.Where(p => p.KeepLevelID == KeepLevelID).ToList();
                }

                // The total is counted after filtering but before paging, so it reports all
                // matches rather than the size of the page.
                total = listA.Count;
                // Pages are 1-based: page "3" with pagesize "10" skips 20 rows and takes the next
                // 10. Non-numeric input makes Convert.ToInt32 throw, which ends in the catch and
                // returns null.
                int row = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                listA = listA.Skip(row).Take(Convert.ToInt32(pagesize)).ToList();
                List<KeepItemsModel> list = new List<KeepItemsModel>();
                BasicBLL<tb_KeepLevel> keepDB = new BasicBLL<tb_KeepLevel>();
                // All levels are loaded once and matched to each row in memory; a row whose level
                // ID is not found keeps KeepLevel unset.
                var klist = keepDB.SearchAllInfo().ToList();
                foreach (var item in listA)
                {
                    var temp = Tool.Mapper<KeepItemsModel, tb_KeepItems>(item);
                    var temp2 = klist.FirstOrDefault(p => p.ID == item.KeepLevelID);
                    if (temp2 != null)
                    {
                        temp.KeepLevel = temp2.KeepLevel;
                    }
                    list.Add(temp);
                }
                //序列化
                json = JSONTools.ScriptSerialize(new JsonDataModel<KeepItemsModel>()
                {
                    total = total.ToString(),
                    rows = list
                });
                return json;

            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // A failure returns null instead of the JSON object that a normal result has.
                return null;
            }

        }

        /// <summary>
        /// 查询 无模糊
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_KeepItems SearchInfoByID(string id)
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
                return json;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// 树状图数据集合
        /// </summary>
        /// <returns></returns>
        public string GetTreeData()
        {
            try
            {
                string json = "[]";
                BasicBLL<tb_KeepItems> db = new BasicBLL<tb_KeepItems>();

                BasicBLL<tb_KeepLevel> levelDB = new BasicBLL<tb_KeepLevel>();

                List<TreeModel> ListTree = new List<TreeModel>();

                // Items are sorted by level ID here, then sorted by name again within each level
                // below.
                var keepitemlist = db.SearchAllInfo().OrderBy(p=>p.KeepLevelID).ToList();

                var levellist = levelDB.SearchAllInfo().ToList();

                //生成保养等级目录
                foreach (var item in levellist)
                {
                    // Only levels named exactly "一级保养" or "二级保养" get a node, and any other level
                    // is skipped. Both branches build the same shape: every level node gets id
                    // "-1" and is told apart by its text, while child ids are item IDs.
                    if ("一级保养".Equals(item.KeepLevel))
                    {
                        TreeModel LevelN = new TreeModel();
                        LevelN.id = "-1";
                        LevelN.text = "一级保养";
                        LevelN.state = "open";
                        //生成子目录
                        var keepitemChildlist = keepitemlist.Where(p => p.KeepLevelID.Equals(item.ID)).OrderBy(p=>p.KeepItems).ToList();
                        var ChildTreeList = keepitemChildlist.Select(a => new ChildTreeModel
                        {
                            id = a.ID,
                            text = a.KeepItems
                        });
                        var ChildTreeListtemp = ChildTreeList.ToList();
                        // A level with no items produces no node at all.
                        if (ChildTreeListtemp.Count > 0)
                        {
                            LevelN.children = ChildTreeListtemp;
                            ListTree.Add(LevelN);
                        }

                    }
                    else if ("二级保养".Equals(item.KeepLevel))
                    {
                        TreeModel LevelN = new TreeModel();
                        LevelN.id = "-1";
                        LevelN.text = "二级保养";
                        LevelN.state = "open";
                        //生成子目录
                        var keepitemChildlist = keepitemlist.Where(p => p.KeepLevelID.Equals(item.ID)).OrderBy(p => p.KeepItems).ToList();
                        var ChildTreeList = keepitemChildlist.Select(a => new ChildTreeModel
                        {
                            id = a.ID,
                            text = a.KeepItems
                        });
                        var ChildTreeListtemp = ChildTreeList.ToList();
                        if (ChildTreeListtemp.Count > 0)
                        {
                            LevelN.children = ChildTreeListtemp;
                            ListTree.Add(LevelN);
                        }
                    }

                }

                // The result is a JSON array of level nodes, each with its children list.
                json = JSONTools.ScriptSerialize(ListTree);

                return json;
            }
            catch (Exception ex)
            {
                // Errors here return an empty string rather than "[]" and are not logged.
                return "";
            }
        }
    }
}

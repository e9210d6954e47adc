/*
 * Manages device check items: it searches them with paging and adds device names, adds and updates
 * them with a duplicate check, deletes them, and builds JSON for a combobox and a one-level tree.
 * Each method loads rows through a generic BasicBLL and filters them in memory. Failures are
 * caught and returned as an empty string or false; SearchInfo, AddInfo, UpdateInfo and DelInfo
 * also log them through LogErrBLL. The same check content may appear on different devices but not
 * twice on one device.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class CheckItemBLL
    {
        /// <summary>
        /// Created once in the constructor and used by every method except GetTreeData, which makes
        /// its own local instance.
        /// </summary>
        BasicBLL<tb_CheckItem> bll;
        public CheckItemBLL()
        {
            bll = new BasicBLL<tb_CheckItem>();
        }
        public string SearchInfo(string page,string pagesize,string CheckContent,string DeviceID)
        {
            try
            {
                string result = "";
                int count = 0;
                var list = bll.SearchAllInfo();

                //加搜索條件(设备名称不是查询条件）
                if(!string.IsNullOrEmpty(DeviceID))
                {
                    list = list.Where(p => p.DeviceID == DeviceID).ToList();
                }
                if (!string.IsNullOrEmpty(CheckContent))
                {
                    list = list.Where(p => p.CheckContent.Contains(CheckContent)).ToList();
                }
                // When nothing matches, result stays an empty string rather than JSON with a zero
                // total, so callers get the same value for no data as for an error.
                if (list.Count > 0)
                {
                    // The count is taken before paging, so total is the full filtered size, not
                    // the page size.
                    count = list.Count;
                    // Page is 1-based: page "3" with pagesize "10" gives Index 20, so rows 21–30
                    // are returned. Non-numeric input throws, which is caught and returns "".
                    int Index = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list = list.Skip(Index).Take(Convert.ToInt32(pagesize)).ToList();

                    List<CheckItemModel> Ml = new List<CheckItemModel>();
                    BasicBLL<tb_Device> dbll = new BasicBLL<tb_Device>();
                    // All devices are loaded once and searched for each item; an item whose
                    // DeviceID matches no device keeps DeviceName unset.
                    List<tb_Device> dList = dbll.SearchAllInfo().ToList();
                    foreach (var item in list)
                    {
                        CheckItemModel M = Tool.Mapper<CheckItemModel, tb_CheckItem>(item);
                        var DeviceInfo = dList.FirstOrDefault(p => p.DeviceID == item.DeviceID);
                        if (DeviceInfo != null)
                        {
                            M.DeviceName = DeviceInfo.DeviceName;
                        }
                        Ml.Add(M);
                    }
                    result = JSONTools.ScriptSerialize(new JsonDataModel<CheckItemModel>() { total = count.ToString(), rows = Ml });
                }
                return result;
            }
            catch (Exception E)
            {
                LogErrBLL.AddInfo(E.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

        public bool AddInfo(tb_CheckItem md)
        {
            try
            {
                //檢查是否已存在此條檢查項
                var infoList = bll.SearchInfoByKey("CheckContent", md.CheckContent);
                // Among rows with the same CheckContent, a row on the same DeviceID blocks the
                // insert, but the same content on another device is allowed.
                if (infoList != null)
                {
                    if (infoList.Where(p => p.DeviceID.Equals(md.DeviceID)).Count() > 0)
                    {
                        return false;
                    }
                }
                return bll.AddInfo(md);
            }
            catch (Exception E)
            {
                LogErrBLL.AddInfo(E.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateInfo(tb_CheckItem md)
        {
            try
            {
                // The item's own ID is excluded, so saving a row without changing its content and
                // device is not counted as a duplicate.
                var list = bll.SearchAllInfo().Where(p => p.CheckContent == md.CheckContent && p.DeviceID == md.DeviceID && p.ID != md.ID).ToList();//更新不能只查検査項目重複，要考慮可重名，但不可至相同设备
                if (list.Count > 0)
                {
                    return false;
                }
                //這三個字段不做修改
                string[] IgnoreColumns = { "Qualified", "CheckContent", "CreateTime" };
                return bll.UpdateInfo(md, IgnoreColumns);
            }
            catch (Exception E)
            {
                LogErrBLL.AddInfo(E.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool DelInfo(tb_CheckItem md)
        {
            try
            {
                return bll.DelInfo(md);
            }
            catch (Exception E)
            {
                LogErrBLL.AddInfo(E.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 获取combobox下拉框数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string json = "";
                var list = bll.SearchAllInfo().ToList();
                // Returns every check item from every device, unfiltered.
                json = JSONTools.ScriptSerialize<List<tb_CheckItem>>(list);
                return json;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 获取检查项树形结构
        /// </summary>
        /// <returns></returns>
        public string GetTreeData(string deviceID)
        {
            try
            {
                string json = "";
                BasicBLL<tb_CheckItem> bll = new BasicBLL<tb_CheckItem>();
                List<TreeModel> TopList = new List<TreeModel>();
                TreeModel top = new TreeModel();
                top.id = "0";//主節點ID是固定值，不可刪改，不能與資料庫節點ID相同
                top.text = "工站检查项";
                top.state = "open";
                // A stored row with a null DeviceID would throw on Equals; the catch turns that
                // into "".
                var list = bll.SearchAllInfo().Where(p => p.DeviceID.Equals(deviceID)).ToList();//获取設備下的所有檢查項
                var rlt = list.Select(c => new ChildTreeModel() 
                {
                    id = c.ID,
                    text = c.CheckContent
                });
                var children = rlt.ToList();
                // If the device has no items, the root node is left out and the result is an empty
                // JSON array, not a childless root.
                if(children.Count>0)
                {
                    top.children = children;
                    TopList.Add(top);
                }
                json = JSONTools.ScriptSerialize<List<TreeModel>>(TopList);
                return json;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}

/*
 * Business logic for device records, built on a generic BasicBLL<tb_Device> that loads, adds,
 * updates and deletes rows. Query methods load the whole device table, then filter, page and look
 * up station numbers in memory, and return the result as a JSON string. The combobox queries
 * relabel each DeviceName as "DeviceNo_DeviceName" before serialising it. Add and update first
 * reject a DeviceNo already held by a different DeviceID, then hand the write to BasicBLL. Each
 * public method catches its exceptions and returns "" or false; the add, update, delete and
 * paged-search paths also log the error through LogErrBLL.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{   /// <summary>
    /// 设备信息表【AGV小车，输送线设备】
    /// 设备类型【AGV、输送线】设备类型如何确定，看设备是否隶属于工位
    /// 是否隶属于工位，如果是输送线，则隶属于工位
    /// 如果是AGV，则此字段懂空
    /// </summary>
    public class DeviceBLL
    {
        //实例化EF实体
        private BasicBLL<tb_Device> basic;

        public DeviceBLL()
        {
            // Every method below works through this one data-access helper, so it must exist
            // before any call.
            basic = new BasicBLL<tb_Device>();
        }

        #region 基础数据查询添加删除修改
        /// <summary>
        /// 分页查询设备列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public string SearchInfo(string page, string pagesize, string DeviceNo, string StationID)
        {
            try
            {
                // If no device passes the filters, this preset "zero rows" JSON is what the method
                // returns.
                string result = MESStaticValue.const_json_rows_zero;
                int total = 0;
                List<tb_Device> list = basic.SearchAllInfo();
                // Filters run one after another on the list already in memory, so giving both a
                // station and a device number narrows by both.
                if (!string.IsNullOrEmpty(StationID))
                {
                    list = list.Where(p => p.StationID == StationID).ToList();
                }
                if (!string.IsNullOrEmpty(DeviceNo))
                {
                    // This is a substring match, not an exact one: "A1" also matches "A10" and
                    // "BA1".
                    list = list.Where(p => p.DeviceNo.Contains(DeviceNo)).ToList();
                }

                //根据条件查询数据
                if (list.Count > 0)
                {
                    // The total is taken before paging, so the grid can show the full match count
                    // while it receives only one page of rows.
                    total = list.Count;

                    // Pages count from 1: page "3" with pagesize "10" skips 20 rows and takes rows
                    // 21–30. Text that is not a number throws here and ends in the catch.
                    int skip = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);

                    //跳过多少行，取多少行
                    list = list.Skip(skip).Take(Convert.ToInt32(pagesize)).ToList();
                    //返回设备实体

                    List<DeviceModel> lturnMd = new List<DeviceModel>();
                    // All stations are loaded once, before the loop, so each device's station
                    // number is found in memory without another query.
                    BasicBLL<tb_Station> stationBasic = new BasicBLL<tb_Station>();
                    List<tb_Station> allstation = stationBasic.SearchAllInfo().ToList();
                    foreach (var item in list)
                    {
                        //实体与实体集合相互转化
                        DeviceModel md = Tool.Mapper<DeviceModel, tb_Device>(item);
                        //返回工位号
                        var station=allstation.FirstOrDefault(p => p.StationID == item.StationID);
                        // A device with no matching station keeps an empty StationNo and is still
                        // returned.
                        if (station != null)
                        {
                            md.StationNo = station.StationNo;
                        }
                        lturnMd.Add(md);
                    }
                    // The grid JSON holds the total count as text plus the mapped rows of the
                    // current page.
                    result = JSONTools.ScriptSerialize(new JsonDataModel<DeviceModel>
                    {
                        total = total.ToString(),
                        rows = lturnMd
                    });
                }

                return result;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // On failure the caller gets an empty string, not the zero-rows JSON, so the two
                // cases can be told apart.
                return "";
            }
        }

        /// <summary>
        ///  通过ID查询返回设备Model
        /// </summary>
        /// <param name="DeviceID"></param>
        /// <returns></returns>
        public string SearchInfoByID(string DeviceID)
        { 
            try
            {
                string result = MESStaticValue.const_json_rows_zero;
                //根据ID查询返回设备实体
                tb_Device md = basic.SearchInfoByID(DeviceID);
                // The entity found by ID is serialised straight, without the station lookup that
                // SearchInfo adds.
                result = JSONTools.ScriptSerialize(md);
                return result;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// 添加设备
        /// </summary>
        /// <param name="md"></param>
        public bool AddInfo(tb_Device md)
        {
            try
            {
                //将字段传入
                List<tb_Device> list =
                    basic.SearchInfoByKey(TableFieldName.Static.DeviceNo, md.DeviceNo);
                // A clash means another record holds this DeviceNo under a different DeviceID; a
                // row with the same DeviceID does not block the add.
                if (list != null)
                {
                    if (list.Where(p => p.DeviceID != md.DeviceID).Count() > 0)
                    {
                        return false;
                    }
                }
                //执行添加
                return basic.AddInfo(md);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改设备
        /// </summary>
        /// <param name="md"></param>
        public bool UpdateInfo(tb_Device md)
        {
            try
            {
                // Uniqueness check for an edit: any other device that already uses this DeviceNo
                // makes the update return false before anything is written.
                List<tb_Device> list = basic.SearchAllInfo().Where(p => p.DeviceNo == md.DeviceNo && p.DeviceID != md.DeviceID).ToList();
                if (list.Count > 0)
                {
                    return false;
                }

                // These six field names go to BasicBLL.UpdateInfo along with the entity, and that
                // call decides how they shape the update.
                string[] str = new string[6] { TableFieldName.Static.DeviceID,
                    TableFieldName.Static.DeviceNo,
                    TableFieldName.Static.DeviceName,
                    TableFieldName.Static.StationID,
                    TableFieldName.Static.Remark,
                    TableFieldName.Static.IP};
                //找到不需要被修改的属性
                return basic.UpdateInfo(md, str);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="md"></param>
        public bool DelInfo(tb_Device md)
        {
            try
            {
                // The delete goes straight to BasicBLL with no check for dependent records; any
                // exception ends as false.
                return basic.DelInfo(md);
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion 基础数据查询添加删除修改

        #region 查询下拉框
        /// <summary>
        /// 获取下拉选择框
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string result = MESStaticValue.const_json_rows_zero;
                List<tb_Device> list = basic.SearchAllInfo().ToList();
                foreach (tb_Device item in list)
                {
                    // The label is changed on the loaded entities themselves, so the serialised
                    // DeviceName reads like "D01_Press".
                    item.DeviceName = item.DeviceNo + "_" + item.DeviceName;
                }
                result = JSONTools.ScriptSerialize(list);
                return result;
            }
            catch (Exception ex)
            {
                // Unlike the CRUD methods, this failure is not logged; the caller only gets "".
                return "";
            }
        }

        /// <summary>
        /// 通过产线ID查询设备信息
        /// </summary>
        /// <param name="fl_id"></param>
        /// <returns></returns>
        public string QueryForComboboxByLineID(string fl_id)
        {
            try
            {
                string result = MESStaticValue.const_json_rows_zero;
                List<tb_Device> list = basic.SearchAllInfo().ToList();
                //先查询是否为空
                //根据条件查询数据
                if (fl_id != null && fl_id != "")
                {    //如果不为空
                    BasicBLL<tb_Station> stationbasic = new BasicBLL<tb_Station>();
                    // Devices are not linked to a line directly, so the line is mapped to its
                    // stations first, and then devices are matched by StationID.
                    List<tb_Station> stations = stationbasic.SearchAllInfo().Where(p =>
                        p.LineID == fl_id).ToList();
                    // A line with no stations, or an empty line ID, ends in "" below. A line that
                    // has stations but no devices on them gives a serialised empty list.
                    if (stations.Count > 0)
                    {   //如果工位有值
                        //查询工位对应的设备
                        string[] arr = stations.Select(c => c.StationID).ToArray();
                        //取得符合条件设备
                        list = list.Where(p => arr.Contains(p.StationID)).ToList();
                        foreach (tb_Device item in list)
                        {
                            item.DeviceName = item.DeviceNo + "_" + item.DeviceName;
                        }
                        result = JSONTools.ScriptSerialize(list);
                        return result;
                    }
                }
                // This path is reached only when the line ID is empty or the line has no stations.
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// 通过工位id查询设备
        /// </summary>
        /// <param name="fl_id"></param>
        /// <returns></returns>
        public string QueryForComboboxByStationID(string fl_id)
        {
            try
            {
                string result = MESStaticValue.const_json_rows_zero;
                //根据条件查询数据
                if (fl_id != null && fl_id != "")
                {
                    //如果不为空
                    List<tb_Device> list = basic.SearchAllInfo().Where(p =>
                        p.StationID == fl_id).ToList();
                    // Same "DeviceNo_DeviceName" relabel as the other combobox queries, so all
                    // three return one display format.
                    foreach (tb_Device item in list)
                    {
                        item.DeviceName = item.DeviceNo + "_" + item.DeviceName;
                    }
                    result = JSONTools.ScriptSerialize(list);
                    return result;
                }
                // An empty or null station ID returns "" instead of the list of all devices.
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion 查询下拉框
    }
}

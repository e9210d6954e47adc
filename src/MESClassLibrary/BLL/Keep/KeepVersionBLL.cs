/*
 * Business layer for a device's maintenance versions. Each version row in tb_KeepVersion is keyed
 * by device and version number, and adding a version also writes link rows to tb_KeepItemsVersion
 * for its maintenance items. Queries read whole tables through BasicBLL, then filter, page and map
 * them in memory. They return JSON built by JSONTools for grid or combobox use. Every public
 * method catches exceptions and returns false, null or an empty string instead of throwing, so
 * callers must check the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using System.Reflection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.Keep
{
    public class KeepVersionBLL
    {
        //数据库操作类
        BasicBLL<tb_KeepVersion> db = new BasicBLL<tb_KeepVersion>();

        /// <summary>
        /// The caller must already have set md.ID, since every link row copies it as VersionID; s
        /// is a comma-separated list of item IDs, so "A,B" produces two link rows.
        /// </summary>
        public bool AddInfo(EFModel.tb_KeepVersion md,string s)
        {
            try
            {
                //判断版本号是否重复
                var lists1 = db.SearchInfoByKey("DeviceID", md.DeviceID);
                var lists2 = lists1.Where(p => p.Version == md.Version).ToList().Count;
                if (lists2 > 0)
                    return false;
                // Link rows are written only after the version row is inserted; each copies the
                // version's creator and creation time and is marked in use with 1.
                if (db.AddInfo(md))
                {
                    BasicBLL<EFModel.tb_KeepItemsVersion> kIVBLL = new BasicBLL<EFModel.tb_KeepItemsVersion>();
                    string[] str1 = s.Split(',');//点检点
                    for (int i = 0; i < str1.Length; i++)
                    {
                        EFModel.tb_KeepItemsVersion kiv = new EFModel.tb_KeepItemsVersion();
                        kiv.ID = Guid.NewGuid().ToString();
                        kiv.VersionID = md.ID;
                        kiv.KeepItemsID = str1[i];
                        kiv.CreateUserID = md.CreateUserID;
                        kiv.CreateTime = md.CreateTime;
                        kiv.IsUseing = 1;
                        kIVBLL.AddInfo(kiv);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception together with this method's identity; the caller sees
                // only false.
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool UpdateInfo(tb_KeepVersion md)
        {
            try
            {
                return false;

            }
            catch (Exception ex)
            {
                //错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;

            }
        }
        public bool DeleteInfo(tb_KeepVersion md)
        {
            try
            {

                // Delegates straight to BasicBLL; a thrown error is logged and reported as false.
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                //错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;

            }
        }
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize)
        {
            try
            {
                string str_Json = "[]";
                int total = 0;
                List<tb_KeepVersion> lists = db.SearchAllInfo();
                // total counts all rows before paging, so the grid can show the full number of
                // pages.
                total = lists.Count;
                // page is 1-based: page=3 with pagesize=10 skips 20 rows and takes 10; non-numeric
                // text throws, which ends in null.
                int a = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                lists = lists
                    .Skip(a)
                    .Take(Convert.ToInt32(pagesize)).ToList();
                return JSONTools.ScriptSerialize(new Model.JsonDataModel<tb_KeepVersion>() { total = total.ToString(), rows = lists });
            }
            catch (Exception ex)
            {
                //错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        public tb_KeepVersion SearchInfoByID(string id)
        {
            try
            {
                // If the lookup throws, the exception is logged and null is returned.
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                //错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        public string SearchInfo(string page, string pagesize, string deviceID)
        {
            try
            {
                BasicBLL<tb_Station> stationBll = new BasicBLL<tb_Station>();
                BasicBLL<tb_Device> deviceBll = new BasicBLL<tb_Device>();
                List<tb_Station> stationdata = stationBll.SearchAllInfo().ToList();
                List<tb_Device> deviceData = deviceBll.SearchAllInfo().ToList();


                string str_Json = "[]";
                int total = 0;
                List<tb_KeepVersion> lists = null;
                lists = db.SearchAllInfo().ToList<tb_KeepVersion>();
                // An empty deviceID means no device filter; otherwise rows must match by exact,
                // case-sensitive string equality.
                if (deviceID != "")
                    lists = lists.Where(p => p.DeviceID.Equals(deviceID)).ToList();
                List<Model.KeepVersionModel> temp = new List<Model.KeepVersionModel>();
                // With no matching rows the method returns the bare "[]" rather than an object
                // with total and rows.
                if (lists.Count > 0)
                {
                    total = lists.Count;
                    int a = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    lists = lists
                        .Skip(a)
                        .Take(Convert.ToInt32(pagesize)).ToList();
                    foreach (var item in lists)
                    {
                        Model.KeepVersionModel md = Tool.Mapper<Model.KeepVersionModel, tb_KeepVersion>(item);
                        // Device details come from the full device list loaded up front; when no
                        // device matches, DeviceID and DeviceName stay as Tool.Mapper set them.
                        tb_Device OperateTerminal = deviceData.Where(p => p.DeviceID.Equals(item.DeviceID))
                       .FirstOrDefault();
                        if (OperateTerminal != null)
                        {
                            md.DeviceID = OperateTerminal.DeviceID;
                            // Display text joins the device number and name with four dashes, e.g.
                            // "D01----Press".
                            md.DeviceName = OperateTerminal.DeviceNo + "----" +
                           OperateTerminal.DeviceName;
                        }
                        // Only status 1 gets a label here; any other value leaves IsUseingName as
                        // mapped.
                        if (item.IsUseing == 1)
                            md.IsUseingName = "启用";
                        temp.Add(md);
                    }
                    str_Json = JSONTools.ScriptSerialize(new Model.JsonDataModel<Model.KeepVersionModel>() { total = total.ToString(), rows = temp });

                }
                return str_Json;
            }
            catch (Exception ex)
            {
                //错误信息写入数据库
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
        /// <param name="deviceID">设备ID</param>
        /// <returns></returns>
        public string GetComboboxData(string deviceID)
        {
            try
            {
                string jsonData = "[]";
                // Only versions marked in use (IsUseing = 1) are offered.
                List<tb_KeepVersion> lists = db.SearchInfoByKey("IsUseing", 1).ToList();
                // Without a device the list is neither filtered nor sorted; with one, the highest
                // Version comes first.
                if (deviceID != null && deviceID != "")
                {
                    lists = lists.Where(p => p.DeviceID.Equals(deviceID)).OrderByDescending(p => p.Version)
                        .ToList();

                }
                // Serializes a plain array, not the total/rows wrapper that the paged searches
                // return.
                jsonData = JSONTools.ScriptSerialize(lists);
                return jsonData;
            }
            catch (Exception)
            {

                // Any failure yields an empty string.
                return "";
            }
        }
    }

}

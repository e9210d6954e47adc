/*
 * Serves device inspection versions as JSON for grid and combobox views, and stores new versions
 * together with their inspection items. Every method reads version rows through the shared basic
 * accessor. SearchInfo joins device rows to build a display name and returns one page. AddInfo
 * writes a version and then one tb_CommonlyInspection row for each content ID. GetComboboxData
 * lists only the versions flagged as in use. Failures become an empty string or false, so callers
 * never see exceptions.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace MESClassLibrary.BLL.Inspection
{
    public class CommonlyInspectionVersionBLL
    {
        /// <summary>
        /// Data access for version rows, created once in the constructor and shared by every method
        /// of the instance.
        /// </summary>
        BasicBLL<tb_CommonlyInspectionVersion> basic;
        public CommonlyInspectionVersionBLL()
        {
            basic = new BasicBLL<tb_CommonlyInspectionVersion>();
        }

        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        public string SearchInfo(string page, string pagesize, string deviceID)
        {
            try
            {
                BasicBLL<tb_Station> stationBll = new BasicBLL<tb_Station>();
                BasicBLL<tb_Device> dBll = new BasicBLL<tb_Device>();

                List<tb_Station> lstStation = stationBll.SearchAllInfo().ToList();
                List<tb_Device> lstDevice = dBll.SearchAllInfo().ToList();

                // Fallback result: when no version rows match, the caller gets this serialized
                // empty list instead of a total/rows object.
                string data = JSONTools.ScriptSerialize(new List<CommonlyInspectionVersionModel>());
                int pagecount = 0;
                List<tb_CommonlyInspectionVersion> ltm = null;
                ltm = basic.SearchAllInfo().ToList();
                // An empty deviceID means versions of all devices.
                if (deviceID != "")
                {
                    ltm = ltm.Where(p => p.DeviceID.Equals(deviceID)).ToList();
                }


                List<CommonlyInspectionVersionModel> reInfo = new List<CommonlyInspectionVersionModel>();

                if (ltm.Count>0)
                {
                    //从第几行开始
                    int begin = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    // pagecount is taken before paging, so total reports every matching row while
                    // rows holds a single page. For example, page "3" and pagesize "10" give begin
                    // 20, and Skip and Take then return rows 21 to 30.
                    pagecount = ltm.Count;
                    ltm = ltm.Skip(begin).Take(Convert.ToInt32(pagesize)).ToList();

                    foreach (var item in ltm)
                    {
                        CommonlyInspectionVersionModel model = Tool.Mapper<CommonlyInspectionVersionModel, tb_CommonlyInspectionVersion>(item);



                        // A version whose device is found shows as DeviceNo--DeviceName. Otherwise
                        // DeviceID and DeviceName stay as the mapper set them.
                        var dItem = lstDevice.FirstOrDefault(p => p.DeviceID.Equals(item.DeviceID));
                        if (dItem != null)
                        {
                            model.DeviceID = dItem.DeviceID;
                            model.DeviceName = dItem.DeviceNo + "--" + dItem.DeviceName;
                        }

                        // Only the flag value 1 gets the in-use label. Other values leave
                        // IsUseingName as mapped.
                        if (item.IsUseing == 1)
                        {
                           model.IsUseingName = "使用中";
                        }
                        reInfo.Add(model);
                    }

                    JsonDataModel<CommonlyInspectionVersionModel> re2 = new JsonDataModel<CommonlyInspectionVersionModel>();
                    re2.total = pagecount.ToString();
                    re2.rows = reInfo;
                    data = JSONTools.ScriptSerialize(re2);
                }


                return data;
            }
            catch (Exception ex)
            {
                // Any failure, including a page or pagesize that is not a number, is logged and
                // yields an empty string instead of JSON.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return "";
            }
               
            
        }

        /// <summary>
        /// 添加版本信息
        /// </summary>
        public bool AddInfo(tb_CommonlyInspectionVersion md,string s)
        {
            try
            {
                // A version number may exist only once per device. A duplicate returns false
                // before anything is written.
                var vItem = basic.SearchInfoByKey("DeviceID", md.DeviceID).Where(p => p.Version == md.Version).ToList();
                if (vItem.Count>0)
                {
                    return false;
                }

                // Items are written only after the version row is stored, because each item
                // carries md.ID as its VersionID.
                if (basic.AddInfo(md))
                {
                    BasicBLL<tb_CommonlyInspection> itemBll = new BasicBLL<tb_CommonlyInspection>();
                    // s is a comma-separated list of inspection content IDs. For example, "a,b,c"
                    // yields three item rows, each marked in use and stamped with the version's
                    // creator and creation time. A null s throws here after the version row is
                    // already stored, and the catch then returns false.
                    string[] ss = s.Split(',');
                    for (int i = 0; i < ss.Length; i++)
                    {
                        tb_CommonlyInspection item = new tb_CommonlyInspection();
                        item.ID = Guid.NewGuid().ToString();
                        item.VersionID = md.ID;               
                        item.InspectionContentID = ss[i];
                        item.CreateUserID = md.CreateUserID;
                        item.CreateTime = md.CreateTime;
                        item.IsUseing = 1;
                        itemBll.AddInfo(item);
                    }

                    // The result of each item insert does not change this return value.
                    return true;
                }
                
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
            // Reached when the version row itself could not be added.
            return false;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_CommonlyInspectionVersion md)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }

        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(tb_CommonlyInspectionVersion md)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
            
        }

        /// <summary>
        /// 获取下拉框数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData(string deviceID)
        {
            try
            {
                string redata = JSONTools.ScriptSerialize(new tb_CommonlyInspectionVersion());

                // Only versions flagged in use (IsUseing = 1) are offered. A null or empty
                // deviceID leaves them unfiltered across devices.
                List<tb_CommonlyInspectionVersion> lt = basic.SearchInfoByKey("IsUseing", 1).ToList();
                if (deviceID != null && deviceID != "")
                {
                    lt = lt.Where(p => p.DeviceID.Equals(deviceID)).ToList();
                }
     
                redata = JSONTools.ScriptSerialize(lt);
                return redata;
            }
            catch (Exception)
            {
                // Failures here are not logged; the caller just receives an empty string.
                return "";
            }
        }

    }
}

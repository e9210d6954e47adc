/*
 * Serves station records to callers as paged, filterable grid JSON that includes each station's
 * line name, and as dropdown JSON. It also adds, updates and deletes stations with a uniqueness
 * check on StationNo. Most queries load every tb_Station through the generic BasicBLL and then
 * filter, page and join in memory, taking line names from a second BasicBLL over tb_Line matched
 * on LineID. Failures are caught and returned as false, null or an empty string, most of them
 * after logging. SearchInfoByNo alone goes through StationDAL and returns a DataTable.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class StationBLL
    {
        BasicBLL<tb_Station> dal = new BasicBLL<tb_Station>();
        /// <summary>
        /// 查询信息
        /// </summary>
        /// <param name="page">第几页</param>
        /// <param name="pagesize">每页显示几条</param>
        /// <param name="StationNo">工站编号</param>
        /// <param name="LineID">线别Id</param>
        /// <returns>null则出现异常，否则为JSON数据</returns>
        public string SearchInfo(string page, string pagesize, string StationNo, string LineID)
        {
            try
            {
                // Starts as the error-message JSON, which is also what is returned when no station
                // matches the filters.
                string json = Tool.JsonErrMsg();
                int count = 0;
                var list = dal.SearchAllInfo();
                if (!string.IsNullOrEmpty(LineID))
                {
                    // LineID must match exactly, while StationNo below is a case-sensitive
                    // substring match.
                    list = list.Where(p => p.LineID == LineID).ToList();
                }
                if (!string.IsNullOrEmpty(StationNo))
                {
                    list = list.Where(p => p.StationNo.Contains(StationNo)).ToList();
                }
                if (list.Count > 0)
                {
                    // The total is taken before paging, so the grid gets the full match count and
                    // not just the size of the page.
                    count = list.Count;
                    // Converts the 1-based page into a zero-based start row: page 3 with pagesize
                    // 20 gives index 40, i.e. rows 41 to 60. Non-numeric input throws, and the
                    // catch returns an empty string.
                    int index = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list = list.Skip(index).Take(Convert.ToInt32(pagesize)).ToList();
                    List<StationModel> liStation = new List<StationModel>();
                    //产线ID
                    BasicBLL<tb_Line> dalLine = new BasicBLL<tb_Line>();
                    // All lines are loaded once per call and then looked up per station in memory.
                    var liLine = dalLine.SearchAllInfo().ToList();
                    foreach (var item in list)
                    {
                        // Copies the station's fields into a StationModel, which can also carry
                        // the line name.
                        StationModel mds = Tool.Mapper<StationModel, tb_Station>(item);
                        var lineItem = liLine.Where(p => p.LineID == item.LineID).FirstOrDefault();
                        // A station whose LineID matches no line keeps its LineName at the default
                        // value.
                        if (lineItem != null)
                        {
                            mds.LineName = lineItem.LineName;
                        }
                        liStation.Add(mds);
                    }
                    JsonDataModel<StationModel> jsondata = new JsonDataModel<StationModel>() { total = count.ToString(), rows = liStation };
                    json = JSONTools.ScriptSerialize(jsondata);
                }
                return json;
            } catch (Exception ex) {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
        /// <summary>
        /// 添加工站信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Station md)
        {
            try
            {
                List<tb_Station> li = dal.SearchInfoByKey("StationNo",md.StationNo);
                if (li != null)
                {
                    // Only a different record already holding this StationNo blocks the insert; a
                    // row with the same StationID does not.
                    if (li.Where(p => p.StationID != md.StationID).Count() > 0)
                    {
                        return false;
                    }
                }
                return dal.AddInfo(md);
            }
            catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改工站信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Station md)
        {
            try
            {
                var lis = dal.SearchAllInfo();
                // The edited record is excluded by its ID, so keeping its own number does not
                // count as a duplicate.
                var li = lis.Where(p => p.StationNo == md.StationNo && p.StationID != md.StationID).ToList();
                if (li.Count > 0)
                {
                    return false;
                }
                // Only these three properties are passed with md to the generic update.
                string[] upl = new string[3];
                upl[0] = "LineID";
                upl[1] = "StationNo";
                upl[2] = "IsClosed";
                return dal.UpdateInfo(md, upl);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除工站信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(tb_Station md)
        {
            try
            {
              return  dal.DelInfo(md);
            }catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 获取下拉框数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData(string StationNo)
        {
            try
            {
                string json = Tool.JsonErrMsg();
                List<tb_Station> li;
                // Both null and empty return every station; any other text keeps the stations
                // whose StationNo contains it.
                if (StationNo == null || StationNo == "")
                {
                    li = dal.SearchAllInfo().ToList();
                    json = JSONTools.ScriptSerialize(li);
                }
                else
                {
                    li = dal.SearchInfoContains("StationNo",StationNo).ToList();
                    json = JSONTools.ScriptSerialize(li);
                }
              
                return json;
            }
            catch(Exception ex)
            {
                // Returns an empty string on failure without writing to the error log.
                return "";
            }
        }

        public List<tb_Station> SearchAll()
        {
            try
            {
                return dal.SearchAllInfo();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchInfoByNo(string station)
        {
            // A local StationDAL hides the field of the same name and runs this by-number query,
            // which returns a DataTable.
            StationDAL dal = new StationDAL();
            try
            {
                return dal.SearchInfoByNo(station);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Business-layer wrapper for operator records. Lookups by name and password go to OperatorDAL,
 * while listing, adding, updating and deleting go through a generic BasicBLL over tb_Operator.
 * SearchInfo loads all operators, then filters and pages them in memory. It joins each row to its
 * station to fill StationNo and serializes the result to JSON with total and rows. Add and update
 * refuse an OperatorNo already held by a different OperatorID, and each lookup or edit method logs
 * any exception through LogErrBLL before returning a failure value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.BasicInfo;
using System.Reflection;
using System.Data.Entity;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class OperatorBLL
    {
        #region 声明
        private BasicBLL<tb_Operator> bs;
        private OperatorDAL dal;

        public OperatorBLL()
        {
            bs = new BasicBLL<tb_Operator>();
            dal = new OperatorDAL();
        }
        #endregion
        #region 增删改查

        public System.Data.DataTable SearchInfoByName(string OperatorName, string StationID)
        {
            try
            {
                return dal.SearchInfoByName(OperatorName, StationID);

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                // Null signals a failure here, so callers must check for it before reading rows.
                return null;
            }
        }

        public System.Data.DataTable SearchInfoByNameAndPsw(string OperatorName, string StationID,string psw)
        {
            try
            {
                return dal.SearchInfoByNameAndPsw(OperatorName, StationID, psw);

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查找
        /// </summary>
        public string SearchInfo(string page, string pagesize, string OperatorName, string StationID)
        {
            try
            {
                string strjson = "[]";
                int totalCount = 0;
                // The whole table is fetched, so both filters and paging below run in memory, not
                // in the database.
                var taskList = bs.SearchAllInfo();
                //如果传入参数为空,则为查找全部

                if (!string.IsNullOrEmpty(StationID))
                {
                    // The station filter is an exact match, while the name filter below is an
                    // ordinal, case-sensitive substring match.
                    taskList = taskList.Where(p => p.StationID.Equals(StationID)).ToList();
                }
                if (!string.IsNullOrEmpty(OperatorName))
                {
                    taskList = taskList.Where(p => p.OperatorName.Contains(OperatorName)).ToList();
                }

                // When nothing matches, the method returns the bare "[]" instead of an object with
                // total and rows.
                if (taskList.Count > 0)
                {
                    totalCount = taskList.Count;
                    // Page is 1-based: page "2" with pagesize "10" skips 10 rows and takes the
                    // next 10. A non-numeric string throws FormatException, which is logged and
                    // yields "".
                    int pageindex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    taskList = taskList.Skip(pageindex).Take(Convert.ToInt32(pagesize)).ToList();

                    List<MESClassLibrary.Model.OperatorModel> list = new List<Model.OperatorModel>();
                    BasicBLL<MESClassLibrary.EFModel.tb_Station> stationBLL = new BasicBLL<EFModel.tb_Station>();
                    // Stations are loaded once per call rather than once per operator row.
                    List<MESClassLibrary.EFModel.tb_Station> stationList = stationBLL.SearchAllInfo().ToList();
                    foreach (var item in taskList)
                    {
                        MESClassLibrary.Model.OperatorModel model = Tool.Mapper<MESClassLibrary.Model.OperatorModel, MESClassLibrary.EFModel.tb_Operator>(item);
                        var modelstation = stationList.FirstOrDefault(p => p.StationID == item.StationID);
                        // An operator whose StationID has no station keeps whatever StationNo the
                        // mapper produced.
                        if (modelstation!=null)
                        {
                            model.StationNo = modelstation.StationNo;
                        }
                        list.Add(model);
                    }
                    // Total is the filtered count before paging, so the grid can show page counts.
                    strjson = JSONTools.ScriptSerialize(new Model.JsonDataModel<Model.OperatorModel>() { total = totalCount.ToString(), rows = list });//json必须是包含rows和total的json  
                }

                return strjson;
            }
            catch (Exception ex)
            {

                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                // An empty string marks failure, which keeps it distinct from the "[]" returned
                // when nothing matches.
                return "";
            }
        }


        /// <summary>
        /// 新增
        /// </summary>
        public bool AddInfo(MESClassLibrary.EFModel.tb_Operator md)
        {
            try
            {

                // Any operator with the same OperatorNo but a different OperatorID counts as a
                // duplicate. If the lookup returns null, the check is skipped.
                List<MESClassLibrary.EFModel.tb_Operator> list = bs.SearchInfoByKey("OperatorNo", md.OperatorNo);
                if (list != null)
                {
                    if (list.Where(p => p.OperatorID != md.OperatorID).Count() > 0)
                    {
                        return false;
                    }
                }

                return bs.AddInfo(md);

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public bool UpdateInfo(MESClassLibrary.EFModel.tb_Operator md)
        {
            try
            {

                // The record being edited is excluded by its OperatorID, so it may keep its own
                // OperatorNo.
                List<MESClassLibrary.EFModel.tb_Operator> list = bs.SearchAllInfo().Where(p => p.OperatorNo == md.OperatorNo && p.OperatorID != md.OperatorID).ToList();
                if (list.Count > 0)
                {
                    return false;
                }

                // The entity is passed to BasicBLL.UpdateInfo together with these property names.
                return bs.UpdateInfo(md, "OperatorID", "OperatorNo", "StationID", "OperatorName", "Psw");

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool DelInfo(MESClassLibrary.EFModel.tb_Operator md)
        {
            try
            {

                // The call is passed through unchanged; false comes back either from BasicBLL or
                // from a caught exception.
                return bs.DelInfo(md);

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }


        #endregion
    }
}

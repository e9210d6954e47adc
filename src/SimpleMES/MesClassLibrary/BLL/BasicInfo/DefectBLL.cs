/*
 * Business rules for defect records: add and update reject a DefectName already used by a
 * different ID, and delete passes straight through. Queries return JSON for a paged grid or a
 * dropdown, or a DataTable from DefectDAL filtered by line. The paged search loads all defects,
 * filters them in memory by line and name, pages them, and then joins each row to tb_Line to fill
 * in a line name. Entity work goes through the one BasicBLL<tb_Defect> field. Failures are logged
 * and turned into false, null or an empty string, except in GetComboboxData, which returns an
 * empty string without logging.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System.Reflection;

#endregion

namespace MESClassLibrary.BLL.BasicInfo
{
    /// <summary>
    /// bug信息的控制类
    /// </summary>
    public class DefectBLL
    {      
        /// <summary>
        ///     基础数据库的BLL
        /// </summary>
        private readonly BasicBLL<tb_Defect> Bll = new BasicBLL<tb_Defect>();


        /// <summary>
        /// 根据线体信息查询Bug数据
        /// </summary>
        /// <returns></returns>
        public string SearchInfo(string page, string pagesize, string DefectName, string LineID)
        {
            string t = "";
            int total = 0;
            try
            {
                List<tb_Defect> list = Bll.SearchAllInfo();
                // LineID is an exact match and DefectName is a substring match; each filter
                // applies only when its argument is non-empty, and both can apply together.
                if (!string.IsNullOrEmpty(LineID))
                {
                    list = list.Where(p => p.LineID == LineID).ToList();
                }

                if (!string.IsNullOrEmpty(DefectName))
                {
                    list = list.Where(p => p.DefectName.Contains(DefectName)).ToList();
                }

                // When the filters leave no rows, t stays empty, so callers get an empty string
                // rather than JSON with a zero total.
                if (list.Count > 0)
                {
                    total = list.Count();
                    // Paging happens after filtering: page 2 with pagesize 15 skips 15 rows and
                    // takes up to 15.
                    int timp = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list = list.Skip(timp).Take(Convert.ToInt32(pagesize)).ToList();
                    List<DefectModel> modelList = new List<DefectModel>();
                    // All lines are loaded once per call and searched in memory for each defect on
                    // the page, instead of running a query per row.
                    BasicBLL<tb_Line> lineBLL = new BasicBLL<tb_Line>();
                    List<tb_Line> lineList = lineBLL.SearchAllInfo().ToList();
                    foreach(var item in list)
                    {
                        // Tool.Mapper builds the output model from the defect row, and LineName is
                        // filled in separately below.
                        DefectModel md = Tool.Mapper<DefectModel, tb_Defect>(item);
                        tb_Line lineInfo = lineList.FirstOrDefault(p => p.LineID == item.LineID);
                        // A defect whose LineID matches no line is still returned, with LineName
                        // left unset.
                        if(lineInfo!=null)
                        {
                            md.LineName = lineInfo.LineName;
                        }
                        modelList.Add(md);
                    }

                    JsonDataModel<DefectModel> jsonList = new JsonDataModel<DefectModel>()
                    {
                        total = total.ToString(),
                        rows = modelList
                    };
                    t = jsonList.ScriptSerialize();
                }              
                return t;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }

        }

        /// <summary>
        ///     添加bug数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Defect md)
        {
            try
            {
                // Names must be unique across all lines, not per line; rows with md's own ID are
                // ignored, and a null result skips the check.
                List<tb_Defect> list = Bll.SearchInfoByKey("DefectName", md.DefectName);
                if (list != null)
                {
                    if (list.Where(p => p.ID != md.ID).Count() > 0)
                    {
                        return false;
                    }
                }

                return Bll.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(),MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        ///     修改缺陷信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Defect md)
        {
            try
            {
                // Applies the same name rule as AddInfo, checked over all defects in memory.
                List<tb_Defect> numLst = Bll.SearchAllInfo().Where(p => p.DefectName == md.DefectName && p.ID != md.ID).ToList();
                if (numLst.Count > 0)
                {
                    return false;
                }

                // These column names are plain strings, and LineID is not among the columns passed
                // to the update.
                string[] column = {"ID", "DefectName","Remark"};
                return Bll.UpdateInfo(md, column);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        ///     删除Bug信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(tb_Defect md)
        {
            try
            {
                // There is no check before deleting; the result is whatever BasicBLL.DelInfo
                // reports, or false if it throws.
                return Bll.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        ///     获取下拉框数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string t = "";
                // Every defect is serialized in full, with no filtering and no distinct step,
                // unlike the text/value pairs built by ColorBLL's dropdown.
                List<tb_Defect> list = Bll.SearchAllInfo().ToList();

                t = list.ScriptSerialize();
                return t;
            }
            catch (Exception)
            {
                // Exceptions here are not logged; an empty string signals the failure.
                return "";
            }
        }
        /// <summary>
        /// 根据线体信息查询Bug信息
        /// </summary>
        /// <param name="LineID"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string LineID)
        {
            // The DAL is created outside the try, so an exception from its constructor is not
            // caught by this method.
            DefectDAL dal = new DefectDAL();
            try
            {
                // This overload takes only a LineID, which goes to DefectDAL unchanged; a failure
                // gives null.
                return dal.SearchInfoAll(LineID);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

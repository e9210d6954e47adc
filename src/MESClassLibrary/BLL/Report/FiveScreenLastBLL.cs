/*
 * Maintains tb_Report_FiveScreenLast records through a shared BasicBLL, keeping StationID unique
 * among records added or updated here. Add and update first look for another record with the same
 * StationID but a different ID. If one exists, they return false before writing anything. Delete,
 * paging and lookup by ID forward to BasicBLL and map exceptions to false or null after logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
namespace MESClassLibrary.BLL.Report
{
    public class FiveScreenLastBLL
    {
        private BasicBLL<tb_Report_FiveScreenLast> info;

        public FiveScreenLastBLL()
        {
            info = new BasicBLL<tb_Report_FiveScreenLast>();
        }



        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Report_FiveScreenLast md)
        {
            try
            {
                // Finds records at the same station. Excluding md.ID means a row with md's own ID
                // does not count as a clash. For example, an existing row with ID "a" at station
                // S1 blocks adding a row with ID "b" at S1, and false is returned without calling
                // AddInfo.
                List<tb_Report_FiveScreenLast> lm = info.SearchInfoByKey("StationID", md.StationID);
                if (lm != null && lm.Where(p => p.ID != md.ID).Count() > 0)
                {
                    // Here false means a duplicate station. It is the same value the catch returns
                    // for an exception, so callers cannot tell the two apart.
                    return false;
                }

                bool t = info.AddInfo(md);
                return t;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Report_FiveScreenLast md)
        {
            try
            {
                // Loads every record and filters in memory. The record being updated is skipped by
                // its ID, so only another record at the same StationID rejects the change.
                List<tb_Report_FiveScreenLast> lm = info.SearchAllInfo().Where(p => p.StationID == md.StationID && p.ID!=md.ID).ToList<tb_Report_FiveScreenLast>();
                if (lm.Count > 0)
                {
                    return false;
                }

                // Only these five properties are named for the update; other columns of
                // tb_Report_FiveScreenLast are not in the list passed to BasicBLL.
                string[] updateProperties = { "StationID", "FK_ModelID", "CreateBy", "CreateTime", "Remark" };
                bool t = info.UpdateInfo(md, updateProperties);
                return t;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Report_FiveScreenLast md)
        {
            try
            {
                bool t = info.DelInfo(md);
                return t;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize)
        {
            try
            {
                string r = "";
                int len = 0;
                List<tb_Report_FiveScreenLast> lpmd = info.SearchAllInfo();


                len = lpmd.Count;
                // Uses the same offset formula as the other paged list. For example, page "1" with
                // pagesize "15" gives offset 0 and returns the first 15 rows, while total still
                // reports the full count.
                int pageInt = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                lpmd = lpmd.Skip(pageInt).Take(Convert.ToInt32(pagesize)).ToList();
                Model.JsonDataModel<tb_Report_FiveScreenLast> jm = new JsonDataModel<tb_Report_FiveScreenLast>()
                {
                    total = len.ToString(),
                    rows = lpmd
                };
                return JSONTools.ScriptSerialize(jm);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public tb_Report_FiveScreenLast SearchInfoByID(string id)
        {
            try
            {
                tb_Report_FiveScreenLast md = info.SearchInfoByID(id);
                return md;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


    }
}

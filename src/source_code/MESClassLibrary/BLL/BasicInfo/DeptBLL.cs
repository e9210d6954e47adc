/*
 * Serves department (TA_DEPT) records through a generic BasicBLL helper, returning query results
 * as JSON text and rejecting inserts or updates that would create a duplicate department name.
 * Queries load all records from the helper, then filter and page them in memory before
 * serializing. Insert and update first look for name clashes in the stored records before handing
 * off to the helper. Each method catches its own exceptions and returns an empty string or false
 * instead of throwing.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using MESClassLibrary.Model;
using System.Reflection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class DeptBLL
    {
        /// <summary>
        /// Created once in the constructor and shared by every method of this instance.
        /// </summary>
        private BasicBLL<TA_DEPT> bBasic;

        public DeptBLL()
        {
            bBasic = new BasicBLL<TA_DEPT>();
        }

        #region 查询
        /// <summary>
        /// 查询数据
        /// </summary>       
        /// <param name="page">页码</param>
        /// <param name="pagesize">每页行数</param>
        /// <param name="DeptName">部门名称</param>
        /// <returns></returns>
        public string SearchInfo(string page, string pagesize, string DeptName)
        {
            string outvalue = @"[]";
            int iRow = 0;
            try
            {
                List<TA_DEPT> outList = bBasic.SearchAllInfo();

                // A null or empty name means no filter; otherwise a case-sensitive substring match
                // is used.
                if (!string.IsNullOrEmpty(DeptName))
                    outList = outList.Where(p => p.DeptName.Contains(DeptName)).ToList();

                // When nothing matches, the plain "[]" is returned rather than an object with a
                // total of 0.
                if (outList.Count > 0)
                {
                    // The total is counted before paging, so it reports every match, not just the
                    // rows on this page.
                    iRow = outList.Count;

                    // Pages start at 1: page "3" with pagesize "10" skips 20 rows and takes rows
                    // 21 to 30; text that is not a number throws here and the method returns "".
                    int skip = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    outList = outList.Skip(skip).Take(Convert.ToInt32(pagesize)).ToList();

                    outvalue = JSONTools.ScriptSerialize<JsonDataModel<TA_DEPT>>(new JsonDataModel<TA_DEPT>
                    {
                        total = iRow.ToString(),
                        rows = outList
                    });
                }

                return outvalue;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                // An empty string marks an error, which callers can tell apart from "[]" for no
                // rows.
                return "";
            }
        }
        #endregion

        #region 增删改
        /// <summary>
        /// 增加
        /// </summary>       
        /// <param name="md">md</param>
        /// <returns></returns>
        public bool AddInfo(TA_DEPT md)
        {
            bool flag = false;
            try
            {
                List<TA_DEPT> value = bBasic.SearchInfoByKey("DeptName", md.DeptName);
                if (value != null)
                {
                    // A row with the same name and the same GUID does not block the insert; any
                    // other row with that name makes the method return false.
                    if (value.Where(p => p.GUID != md.GUID).Count() > 0)
                    {
                        return flag;
                    }
                }

                flag = bBasic.AddInfo(md);
                return flag;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateInfo(TA_DEPT md)
        {
            bool flag = false;
            try
            {
                // The record's own GUID is excluded, so saving it with its current name is
                // allowed.
                List<TA_DEPT> value = bBasic.SearchAllInfo().Where(p => p.DeptName == md.DeptName && p.GUID != md.GUID).ToList();
                if (value.Count > 0)
                {
                    return flag;
                }

                // Only these three column names are passed to the helper's update, together with
                // md.
                string[] arr = new string[] { "DeptName", "Remark", "CreateUserName" };
                flag = bBasic.UpdateInfo(md, arr);
                return flag;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md">md</param>
        /// <returns></returns>
        public bool DelInfo(TA_DEPT md)
        {
            try
            {
                // No name or reference checks happen before the delete.
                return bBasic.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 获取ComboboxData数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string outvalue = @"[]";

                List<TA_DEPT> ls = bBasic.SearchAllInfo().ToList();
                outvalue = JSONTools.ScriptSerialize<List<TA_DEPT>>(ls);

                return outvalue;
            }
            catch (Exception)
            {
                return "";
            }
        }

    }
}

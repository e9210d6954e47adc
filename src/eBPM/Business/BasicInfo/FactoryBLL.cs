/*
 * Provides list, add, update, delete and dropdown operations on factory records through one
 * generic BasicBLL<tb_Factory> helper, returning JSON strings for reads and booleans for writes.
 * SearchInfo loads every record, filters by name in memory, then pages the result. AddInfo and
 * UpdateInfo refuse a factory name already held by a record with a different FactoryID before
 * writing. Each operation method catches exceptions and reports failure as an empty string or
 * false; all except GetComboboxData also log the exception through LogErrBLL.
 */
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class FactoryBLL
    {
        /// <summary>
        /// Data helper created once in the constructor and shared by every method.
        /// </summary>
        private BasicBLL<tb_Factory> _BasicConnection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FactoryBLL()
        {
            _BasicConnection = new BasicBLL<tb_Factory>();
        }

        #region 查詢
        /// <summary>
        /// 查詢DB資料(有條件)
        /// </summary>
        /// <param name="page">第幾頁</param>
        /// <param name="pagesize">取幾筆</param>
        /// <param name="FactoryName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SearchInfo(string page, string pagesize,string FactoryName)
        {
            try
            {
                // Returned unchanged when no record matches, so callers get a well-formed empty
                // grid payload.
                string strRes = "{\"total\":\"0\",\"rows\":[]}";
                int total = 0;
                var res = _BasicConnection.SearchAllInfo();
                // A null or empty name skips filtering; otherwise the match is a case-sensitive
                // substring test over the full in-memory list.
                if (!string.IsNullOrEmpty(FactoryName))
                    res = res.Where(p => p.FactoryName.Contains(FactoryName)).ToList();
                if (res.Count > 0)
                {
                    // Total counts all filtered records before paging, so the grid can show the
                    // full count while receiving one page.
                    total = res.Count;
                    // Page is 1-based: page "3" with pagesize "10" skips 20 and takes 10, giving
                    // records 21 to 30; non-numeric strings make Convert.ToInt32 throw into the
                    // catch below.
                    int sPageCount = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);

                    res = res.Skip(sPageCount).Take(Convert.ToInt32(pagesize)).ToList();

                    strRes = JSONTools.ScriptSerialize(new JsonDataModel<tb_Factory>() { total = total.ToString(), rows = res });
                }

                return strRes;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                // An empty string, not the default JSON, signals failure to the caller.
                return "";
            }
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md">一個實體</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddInfo(tb_Factory md)
        {
            try
            {
                var A = _BasicConnection.SearchInfoByKey("FactoryName", md.FactoryName);
                if (A != null)
                {
                    // A hit with the same FactoryID is not counted as a duplicate, so only a
                    // different record holding the name blocks the add.
                    if (A.Where(p => p.FactoryID != md.FactoryID).Count() > 0)
                    {
                        return false;
                    }
                }

                return _BasicConnection.AddInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }
        #endregion

        #region 更改
        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="md">一個實體</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateInfo(tb_Factory md)
        {
            try
            {
                // Exact name match against all records except the one being updated.
                List<tb_Factory> A = _BasicConnection.SearchAllInfo().Where(p => p.FactoryName==md.FactoryName && p.FactoryID != md.FactoryID).ToList();
                if (A.Count > 0)
                {
                    return false;
                }

                // Only these two column names are passed to the helper's update.
                string[] ColumnArray = new string[2];
                ColumnArray[0] = "FactoryName";
                ColumnArray[1] = "Operator";
                return _BasicConnection.UpdateInfo(md, ColumnArray);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 刪除
        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="md">一個實體</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DelInfo(tb_Factory md)
        {
            try
            {
                // No existence or dependency check here; the helper's result is returned as is.
                return _BasicConnection.DelInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 獲取combobox數據
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetComboboxData()
        {
            try
            {
                string strRes = "{\"total\":\"0\",\"rows\":[]}";
                var res = _BasicConnection.SearchAllInfo().ToList();
                // The serialized list replaces the default and is not wrapped in a total/rows
                // model, unlike SearchInfo.
                strRes = JSONTools.ScriptSerialize(res);
                return strRes;
            }
            catch (Exception)
            {
                // Failure is not logged here, unlike the other methods.
                return "";
            }
        }

    }
}

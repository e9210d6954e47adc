/*
 * Passes scan record lookups by barcode and inserts straight to HybridScanRecordDAL, logging any
 * exception through LogErrBLL and returning null or false in its place.
 */
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Hybrid
{
    public class HybridScanRecordBLL
    {
        MESClassLibrary.DAL.Hybrid.HybridScanRecordDAL da = new DAL.Hybrid.HybridScanRecordDAL();
        #region 搜索信息
        /// <summary>
        /// 搜索信息
        /// <param name="barCode">条码一</param>
        /// </summary>
        /// <returns></returns>
        public DataTable searchInfo(string barCode)
        {
            try
            {
                return da.searchInfo(barCode);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // null here means the lookup failed, which is distinct from an empty table, so
                // callers must check for it before reading rows.
                return null;
            }
        }
        #endregion

        #region 添加信息
        /// <summary>
        ///  添加信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool AddInfo(HybridScanRecordModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // false covers both a DAL-reported failure and a caught exception.
                return false;
            }
        }
        #endregion
    }
}

/*
 * Barcode record queries for injection. Both methods pass their paging and filter strings
 * unchanged to one shared data-access object and return the string it builds. On an exception they
 * log it with the calling method and return an empty string, not null.
 */
using MESClassLibrary.DAL.Injection;
using System;
using System.Reflection;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    ///  条码记录BLL类
    /// </summary>
    public class BarCodeRecordBLL
    {
        BarCodeRecordDAL da = new BarCodeRecordDAL();
        /// <summary>
        /// 查询条码记录
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string stationID, string barcode, string startTime, string endTime)
        {
            try
            {
                return da.SearchInfoAll(page, pagesize, stationID, barcode, startTime, endTime);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
        /// <summary>
        /// 条码重复的信息
        /// </summary>
        public string SearchInfoByRepeat(string page, string pagesize, string startTime, string endTime)
        {
            try
            {
                return da.SearchInfoByRepeat(page, pagesize, startTime, endTime);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
    }
}

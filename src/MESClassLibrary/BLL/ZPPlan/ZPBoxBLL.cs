/*
 * Business wrapper around ZPBoxDAL for assembly boxes: it adds a box record, looks up boxes
 * matching a part number, and counts by box number. Each method forwards its argument unchanged
 * and, on an exception, logs it with the failing method and returns false or null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ZPPlan;
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.ZPPlan
{
    public class ZPBoxBLL
    {
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(ZPBoxModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // false is also what an unsuccessful DAL insert returns, so callers see both cases
                // alike.
                return false;
            }
        }
        /// <summary>
        /// 根据料号，查询是否有对应箱体
        /// </summary>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public DataTable SearchBoxByPartNo(string partNo)
        {
            try
            {
                return da.SearchBoxByPartNo(partNo);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // Null, not an empty table, marks a failed query; callers should check for it
                // before reading Rows.
                return null;
            }
        }
        /// <summary>
        /// 根据箱号查询个数
        /// </summary>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public DataTable SearchCountByBoxNo(string boxNo)
        {
            try
            {
                return da.SearchCountByBoxNo(boxNo);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        ZPBoxDAL da = new ZPBoxDAL();
    }
}

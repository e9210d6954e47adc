/*
 * Adds one detail line of a parts-warehouse in/out record through a data-access object created for
 * each call. Exceptions are logged with the calling method and reported to the caller only as
 * false.
 */
using MESClassLibrary.DAL.ExchangeCenter;
using MESClassLibrary.Model;
using System;
using System.Reflection;

namespace MESClassLibrary.BLL.ExchangeCenter
{
    /// <summary>
    /// 零件仓出入库记录明细
    /// </summary>
    public class TESPartDetBLL
    {
        /// <summary>
        /// 增加记录
        /// </summary>
        public bool AddInfo(TESPartDetModel md)
        {
            TESPartDetDAL da = new TESPartDetDAL();
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

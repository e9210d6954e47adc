/*
 * Saves a TESBomModel through a new TESBomDAL on every call and returns the data layer's bool
 * result.
 */
using System;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ExchangeCenter;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.ExchangeCenter
{
    public class TESBomBLL
    {
        /// <summary>
        /// 新增数据
        /// </summary>
        public bool AddInfo(TESBomModel md)
        {
            var obj = new TESBomDAL();
            try
            {
                return obj.AddInfo(md);
            }
            catch (Exception e)
            {
                // The exception text and this method's identity go to the error log, and the
                // caller only gets false.
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

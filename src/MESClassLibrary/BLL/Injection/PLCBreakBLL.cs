/*
 * Passes the PLC break query straight to its data-access object and returns the DataTable it gives
 * back. On an exception it logs the error with the method and returns null.
 */
using MESClassLibrary.DAL.Injection;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    /// PLCBreak
    /// </summary>
    public class PLCBreakBLL
    {
        PLCBreakDAL da = new PLCBreakDAL();
        /// <summary>
        /// 是否启用表部分
        /// </summary>
        public DataTable SearchBreak()
        {
            try
            {
                return da.SearchBreak();
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

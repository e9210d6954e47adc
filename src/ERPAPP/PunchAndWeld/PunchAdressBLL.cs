/*
 * Looks up punch address rows by device number and an integer flag through the DAL, logging any
 * exception with the failing method's identity and returning null instead of throwing.
 */
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.Model;
using MESClassLibrary.DAL;
using MESClassLibrary.BLL.Log;
using System;
using System.Data;
using System.Reflection;
using System.Linq.Expressions;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    /// <summary>
    /// 冲压地址表BLL
    /// </summary>
    public class PunchAdressBLL
    {
        /// <summary>
        /// dal
        /// </summary>
        PunchAdressDAL da = new PunchAdressDAL();
        /// <summary>
        /// 根据设备号和标识查询
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string deviceNo, int i)
        {
            try
            {
                return da.SearchInfo(deviceNo, i);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Callers must null-check the result, since failures surface only in the error
                // log.
                return null;
            }
        }
    }
}

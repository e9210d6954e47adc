/*
 * Forwards punch value records to `PunchValueRecordDAL` for insertion. An exception is logged and
 * returned as false, so false covers both a DAL refusal and an error.
 */
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.Model;
using System;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchValueRecordBLL
    {
        PunchValueRecordDAL da = new PunchValueRecordDAL();
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(PunchValueRecordModel md)
        {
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

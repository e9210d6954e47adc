/*
 * Passes device queries through to one `PunchDeviceDAL` instance. Any exception is logged with the
 * calling method and turned into a null return, so callers must treat null as a failure rather
 * than as an empty table.
 */
using MESClassLibrary.DAL.PunchAndWeld;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchDeviceBLL
    {
        /// <summary>
        /// A single DAL object is created with each BLL instance and shared by both methods.
        /// </summary>
        PunchDeviceDAL da = new PunchDeviceDAL();
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfo()
        {
            try
            {
                return da.SearchInfo();
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        } 
        /// <summary>
        /// 查询设备编号
        /// </summary>
        /// <returns></returns>
        public DataTable SearchDeviceNo(string deviceName)
        {
            try
            {
                return da.SearchDeviceNo(deviceName);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Adds door-opening scan records through BasicBLL and searches them through ScanRecordDAL as a
 * DataTable. Failures are logged, and the method then returns false or null.
 */
using System;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;
using System.Reflection;
using System.Data;

namespace MESClassLibrary.BLL.TruckBox
{
    public class ScanRecordBLL
    {
        BasicBLL<tb_ScanRecord_OpenDoor> db = new BasicBLL<tb_ScanRecord_OpenDoor>();

        #region 添加记录
        public bool AddInfo(tb_ScanRecord_OpenDoor md)
        {
            try
            {
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return false;
            }
        }
        #endregion

        #region 查询
        public DataTable SearchInfo(string time1, string time2)
        {
            try
            {
                // A new DAL instance is created on each call, and the two time strings are passed
                // to it unchanged.
                DAL.TruckBox.ScanRecordDAL myDAL = new DAL.TruckBox.ScanRecordDAL();
                return myDAL.SearchInfo(time1,time2);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return null;
            }
        }
        #endregion
    }
}

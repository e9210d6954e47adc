/*
 * Read-only lookups forwarded to Mistake243DAL: checking a device and part pairing, listing the
 * parts tied to a part and device, and fetching a part's name. Each method makes its own DAL
 * instance and returns the DataTable it gets, or null after logging an exception.
 */
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Mistake243
{
    public class Mistake243BLL
    {
        #region 查询集总计划单件对应关系
        /// <summary>
        ///  查询集总计划单件对应关系
        /// </summary>
        /// <param name="DeviceNo">设备号</param>
        /// <param name="PartNo">单件零件号</param>
        /// <returns></returns>
        public DataTable IsMath(string DeviceNo,string PartNo)
        {
            MESClassLibrary.DAL.Mistake243.Mistake243DAL da = new DAL.Mistake243.Mistake243DAL();
            try
            {
                // Arguments reach the DAL in the order device then part; SearchByNo below takes
                // them the other way round, part then device.
                return da.IsMath(DeviceNo, PartNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // null marks a failed query, so callers need to test for it before reading Rows.
                return null;
            }
        }
        #endregion

        #region 根据零件号和设备号查询其对应单件
        /// <summary>
        ///  根据零件号和设备号查询其对应单件
        /// </summary>
        /// <param name="PartNo">本工位零件号</param>
        /// <param name="deviceNo">设备号</param>
        /// <returns></returns>
        public DataTable SearchByNo(string PartNo,string deviceNo)
        {
            MESClassLibrary.DAL.Mistake243.Mistake243DAL da = new DAL.Mistake243.Mistake243DAL();
            try
            {
                return da.SearchByNo(PartNo, deviceNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据零件号查询零件名称
        /// <summary>
        ///  根据零件号查询零件名称
        /// </summary>
        /// <param name="PartNo">本工位零件号</param>
        /// <returns></returns>
        public DataTable SearchPartName(string PartNo)
        {
            MESClassLibrary.DAL.Mistake243.Mistake243DAL da = new DAL.Mistake243.Mistake243DAL();
            try
            {
                // Returns whatever table the DAL produces for PartNo, or null only after a logged
                // exception.
                return da.SearchPartName(PartNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
    }
    
}

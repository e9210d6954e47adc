/*
 * Wraps WeightRecordDAL: one method fetches the highest record ID for a device, the other inserts
 * a weight record, and both log any exception with the failing method and return null or false
 * instead.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Weight;
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Weight
{
    public class WeightRecordBLL
    {
        /// <summary>
        /// 查询基础数据
        /// </summary>
        /// <param name="Device"></param>
        /// <returns></returns>
        public DataTable SearchMaxIDByDevice(string Device)
        {
            try
            {
                return da.SearchMaxIDByDevice(Device);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="md"></param>
        public bool AddInfo(WeightRecordModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // A thrown exception and a false from the DAL both come back as false, so callers
                // cannot tell them apart.
                return false;
            }
        }
        WeightRecordDAL da=new WeightRecordDAL();
    }
}

/*
 * Checks a device number against a part number and looks up program rows and part names, each
 * through a fresh MistakeDAL. Exceptions are logged through LogErrBLL and reported as a null
 * table. So null means failure, while an empty table means no match.
 */
using System;
using System.Data;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Mistake247;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Mistake247
{
    public class MistakeBLL
    {
        /// <summary>
        /// 判断是否匹配当前设备编号和料号
        /// </summary>
        /// <param name="DeviceNo">设备编号</param>
        /// <param name="PartNo">零件料号</param>
        /// <returns></returns>
        public DataTable IsMath(string DeviceNo, string PartNo)
        {
            // Constructed outside the try in each method, so an exception from the constructor
            // skips the log and reaches the caller.
            MistakeDAL dal = new MistakeDAL();
            try
            {
                // How a match shows up in the returned table is decided by MistakeDAL.IsMath.
                return dal.IsMath(DeviceNo, PartNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据条件查询程序表
        /// </summary>
        /// <param name="PartNo">零件料号</param>
        /// <param name="deviceNo">设备编号</param>
        /// <returns></returns>
        public DataTable SearchByNo(string PartNo, string deviceNo)
        {
            MistakeDAL dal = new MistakeDAL();
            try
            {
                // The argument order is part number first, then device number, which is the
                // reverse of IsMath.
                return dal.SearchByNo(PartNo, deviceNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 通过料号查询零件名称
        /// </summary>
        /// <param name="PartNo"></param>
        /// <returns></returns>
        public DataTable SearchPartName(string PartNo)
        {
            MistakeDAL dal = new MistakeDAL();
            try
            {
                return dal.SearchPartName(PartNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

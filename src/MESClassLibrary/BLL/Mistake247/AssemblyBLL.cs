/*
 * Passes assembly print records for the Mistake247 area straight to AssemblyDAL, covering adding,
 * updating, counting prints and changing print flags. Each method builds a new DAL for a single
 * call. Any exception from that call becomes an error log entry plus a false or null result, so
 * callers test the return value instead of catching.
 */
using System;
using System.Data;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Mistake247;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Mistake247
{
    public class AssemblyBLL
    {
        /// <summary>
        /// 添加一条防呆打印数据
        /// </summary>
        /// <param name="md">md</param>
        /// <returns></returns>
        public bool AddInfo(AssemblyModel md)
        {
            // The DAL is created before the try, so an exception from its constructor reaches the
            // caller instead of being logged. The same holds in every method here.
            AssemblyDAL dal = new AssemblyDAL();
            try
            {
                return dal.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(AssemblyModel md)
        {
            AssemblyDAL dal = new AssemblyDAL();
            try
            {
                return dal.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 计算打印次数
        /// </summary>
        /// <param name="PartNo"></param>
        /// <returns></returns>
        public DataTable SearchCount(string PartNo)
        {
            // Returns null on failure, which callers must tell apart from an empty table that
            // simply means no rows matched.
            AssemblyDAL dal = new AssemblyDAL();
            try
            {
                return dal.SearchCount(PartNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 修改标志位
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdatePrintFlag(AssemblyModel md)
        {
            // Takes the whole model, whereas UpdatePrintFlag1 below identifies records by part
            // number alone.
            AssemblyDAL dal = new AssemblyDAL();
            try
            {
                return dal.UpdatePrintFlag(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改标志位
        /// </summary>
        /// <param name="partno"></param>
        /// <returns></returns>
        public bool UpdatePrintFlag1(string partno)
        {
            AssemblyDAL dal = new AssemblyDAL();
            try
            {
                // Which rows change for partno, and to what flag value, is decided by
                // AssemblyDAL.UpdatePrintFlag1.
                return dal.UpdatePrintFlag1(partno);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

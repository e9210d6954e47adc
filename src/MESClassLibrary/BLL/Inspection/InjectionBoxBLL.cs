/*
 * Packing layer for injection parts. It saves packing records and reads box data as tables, either
 * by part and batch or by box number, through one data-access object created with the class.
 * Failures are logged with the calling method, then reported as false for the insert and null for
 * the queries.
 */
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Inspection
{
    /// <summary>
    /// 装箱BLL
    /// </summary>
    public class InjectionBoxBLL
    {
        private InjectionBoxDAL db = new InjectionBoxDAL();

        /// <summary>
        /// 添加装箱信息
        /// </summary>
        public bool AddInfo(InjectionBoxModel md)
        {
            try
            {                
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查询当前箱号的总数
        /// </summary>
        public DataTable SeachInfoByBox(string partNo, string batchNo)
        {
            try
            {                
                return db.SeachInfoByBox(partNo, batchNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// Reads the rows for one box number. Null means the data layer threw and the error was
        /// logged.
        /// </summary>
        public DataTable SearchBox(string BoxNo)
        {
            try
            {
                
                return db.SearchBox(BoxNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

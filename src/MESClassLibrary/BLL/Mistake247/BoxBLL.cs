/*
 * Forwards box print records to BoxDAL for adding, for lookup by part and batch number, and for
 * updating. Each call uses its own BoxDAL. Exceptions are logged and returned as false or null.
 */
using System;
using System.Data;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Mistake247;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Mistake247
{
    public class BoxBLL
    {
        /// <summary>
        /// 添加一条防呆打印数据
        /// </summary>
        /// <param name="md">md</param>
        /// <returns></returns>
        public bool AddInfo(BoxModel md)
        {
            // Created outside the try, so a constructor failure is not logged and reaches the
            // caller.
            BoxDAL dal = new BoxDAL();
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
        /// 根据零件料号批次号查询
        /// </summary>
        /// <param name="PartNo"></param>
        /// <param name="BatchNo"></param>
        /// <returns></returns>
        public DataTable SearchByNo(string PartNo, string BatchNo)
        {
            BoxDAL dal = new BoxDAL();
            try
            {
                // A null result means the query failed and was logged. An empty table means no
                // match.
                return dal.SearchByNo(PartNo, BatchNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 更新ExcelPath
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(BoxModel md)
        {
            BoxDAL dal = new BoxDAL();
            try
            {
                // Which columns change is decided by BoxDAL.UpdateInfo; the summary names
                // ExcelPath.
                return dal.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

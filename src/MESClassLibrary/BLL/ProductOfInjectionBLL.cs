/*
 * Passes production records from callers to ProductOfInjectionDAL, one DAL call per method. Any
 * exception is written to the error log with the calling method and turned into a failure value:
 * false for the four writes and null for the query. The single DAL instance in the field is
 * created with the object and shared by every method.
 */
using MESClassLibrary.Model;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.BLL.Log;
using System.Reflection;
using System.Data;
using MESClassLibrary.DAL;
using System;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.BasicInfo;

namespace MESClassLibrary.BLL.BasicInfo
{
   public class ProductOfInjectionBLL
    {
        /// <summary>
        /// Created once per ProductOfInjectionBLL and used by all five methods; none of them
        /// replaces it.
        /// </summary>
        ProductOfInjectionDAL dal = new ProductOfInjectionDAL();

        /// <summary>
        /// 添加注射产品
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool Add_Info(ProductOfInjectionModel md)
        {
            try
            {
                return dal.AddInfo(md);
            }
            catch (Exception ex)
            {
               // The full exception text and the current method go to the error log, so a false
               // result may mean the DAL returned false or that it threw.
               LogErrBLL.AddInfo(ex.ToString(),MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 根据条件查询产品数据
        /// </summary>
        /// <param name="station"></param>
        /// <param name="date"></param>
        /// <param name="classname"></param>
        /// <param name="StockNo"></param>
        /// <param name="partno"></param>
        /// <returns></returns>
        public  DataTable SearchCountByInfo( string station, string date, string classname, string StockNo , string partno)
        {
            try
            {
                // All five arguments are passed through unchanged, so any handling of empty or
                // null filters happens in the DAL.
                return dal.SearchCountByInfo(station, date, classname, StockNo, partno);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                // Callers must check for null, which marks a failed query and is distinct from an
                // empty table.
                return null;
            }
        }
        /// <summary>
        /// 修改注塑信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool Update_Info(ProductOfInjectionModel md)
        {
            try
            {
                return dal.UpdateInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        //修改坏品数
        public bool UpdateBad_Info(ProductOfInjectionModel md)
        {
            try
            {
                // Calls the DAL method spelled UpdteBadInfo, which carries the bad-part count
                // update.
                return dal.UpdteBadInfo(md);
            }
            catch(Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改生产记录合格数
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool updateProductCount(ProductOfInjectionModel md)
        {
            try
            {
                // The DAL result is returned as is; only an exception is turned into false here.
                return dal.updateProductCount(md);
            }
            catch(Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

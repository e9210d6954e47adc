/*
 * Wraps Assembly243DAL for assembly data: looking it up by part number, adding a record and
 * updating one. Each call builds its own DAL object, so no state is kept between calls. An
 * exception is logged through LogErrBLL and returned as null or false.
 */
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Mistake243
{
    public class Assembly243BLL
    {
        #region 根据部件号查询总成信息
        /// <summary>
        ///  根据部件号查询总成信息
        /// </summary>
        /// <param name="partno">部件号</param> 
        /// <returns></returns>
        public DataTable searchPartNo(string partno)
        {
            // Created before the try, so an exception from the DAL constructor is not caught or
            // logged here; the same holds in the other two methods.
            MESClassLibrary.DAL.Mistake243.Assembly243DAL da = new DAL.Mistake243.Assembly243DAL();
            try
            {
                return da.searchPartNo(partno);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // null signals a failed lookup rather than no match.
                return null;
            }
        }
        #endregion

        #region 做总成打包
        /// <summary>
        ///  做总成打包
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool AddInfo(Assembly243Model md)
        {
            MESClassLibrary.DAL.Mistake243.Assembly243DAL da = new DAL.Mistake243.Assembly243DAL();
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion
        #region 更新总成信息
        /// <summary>
        ///  更新总成信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool UpdateInfo(Assembly243Model md)
        {
            // false comes back both when the DAL reports no update and when an exception was
            // caught.
            MESClassLibrary.DAL.Mistake243.Assembly243DAL da = new DAL.Mistake243.Assembly243DAL();
            try
            {
                return da.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion
    }
    
}

/*
 * Wraps Box243DAL for packing boxes: adding and updating box records, finding boxes by part number
 * and checking whether a box number is in use. Every method creates a fresh DAL object and
 * forwards its arguments unchanged. Any exception thrown inside the try is converted into a logged
 * null or false.
 */
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Mistake243
{
    public class Box243BLL
    {
        #region 完成装箱
        /// <summary>
        ///  完成装箱
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool AddInfo(BoxModel md)
        {
            // Built outside the try block, so a constructor exception reaches the caller unlogged;
            // every method in this class does the same.
            MESClassLibrary.DAL.Mistake243.Box243DAL da = new DAL.Mistake243.Box243DAL();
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

        #region 修改计划信息
        /// <summary>
        ///  修改计划信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool UpdateInfo(BoxModel md)
        {
            MESClassLibrary.DAL.Mistake243.Box243DAL da = new DAL.Mistake243.Box243DAL();
            try
            {
                return da.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // false here also covers a caught exception, which has already been logged.
                return false;
            }
        }
        #endregion

        #region 根据部件号查询包装箱
        /// <summary>
        ///  根据部件号查询包装箱
        /// </summary>
        /// <param name="partno">部件号</param>
        /// <returns></returns>
        public DataTable searchBox(string partno)
        {
            MESClassLibrary.DAL.Mistake243.Box243DAL da = new DAL.Mistake243.Box243DAL();
            try
            {
                return da.SearchBox(partno);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 判断箱号是否被使用
        /// <summary>
        ///  判断箱号是否被使用
        /// </summary>
        /// <param name="box">箱号</param>
        /// <returns></returns>
        public DataTable SearchBoxIsExsit(string box)
        {
            MESClassLibrary.DAL.Mistake243.Box243DAL da = new DAL.Mistake243.Box243DAL();
            try
            {
                // The caller judges from the returned table whether box is taken; null means the
                // check itself failed, which is different from an empty table.
                return da.SearchBoxIsExsit(box);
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

/*
 * Relays vision check data to one ToVisualDAL instance, with the target table name supplied by the
 * caller on every call. It adds a part number to a table, reads that table's rows for a part, and
 * asks whether a table holds a result. Exceptions are logged through LogErrBLL and become false or
 * null.
 */
using System;
using System.Data;
namespace MESClassLibrary.BLL.Mistake247
{
    public class ToVisualBLL
    {
        /// <summary>
        /// One DAL object shared by all three methods for the lifetime of this instance.
        /// </summary>
        MESClassLibrary.DAL.Mistake247.ToVisualDAL da = new DAL.Mistake247.ToVisualDAL();
        #region 添加视觉信息
        /// <summary>
        ///  添加视觉信息
        /// </summary>
        /// <param name="PartNo">零件号</param>
        /// <param name="tableName">视觉信息表</param>
        /// <returns></returns>
        public bool AddInfo(string PartNo, string tableName)
        {
            try
            {
                // tableName is forwarded unchanged, so which table is written depends entirely on
                // the caller.
                return da.AddInfo(PartNo, tableName);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 根据零件号查询视觉信息
        /// <summary>
        ///  根据零件号查询视觉信息
        /// </summary>
        /// <param name="PartNo">零件号</param>
        /// <param name="tableName">视觉信息表</param>
        /// <returns></returns>
        public DataTable SearchInfoByPartNo(string PartNo, string tableName)
        {
            try
            {
                return da.SearchInfoByPartNo(PartNo, tableName);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据视觉信息表名查询是否检测到视觉信息
        /// <summary>
        ///  根据视觉信息表名查询是否检测到视觉信息
        /// </summary>
        /// <param name="tableName">视觉信息表名</param>
        /// <returns></returns>
        public bool IsVisual(string tableName)
        {
            try
            {
                return da.IsVisual(tableName);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // false is also the answer after a caught exception, so a failed check reads the
                // same as no vision result.
                return false;
            }
        }
        #endregion

    }
}

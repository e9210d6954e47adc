/*
 * Manages a temporary barcode table through one TmpBarCodeDal: clearing it, adding a single
 * barcode, and bulk inserting a DataTable with a caller-supplied connection string. Exceptions are
 * logged via LogErrBLL and turned into false or -1.
 */
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
    public class TmpBarCodeBll
    {
        MESClassLibrary.DAL.painting.TmpBarCodeDal da = new DAL.painting.TmpBarCodeDal();
        #region 清空临时表BARCODE表
        /// <summary>
        /// 清空临时表BARCODE表
        /// </summary>
        /// <returns></returns>
        public bool ClearBarCode()
        {
            try
            {
                return da.ClearBarCode();
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 临时添加信息
        /// <summary>
        ///  临时添加信息
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(string barCode)
        {
            try
            {
                return da.AddInfo(barCode);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

              #region 批量插入数据
        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="connectionString">数据库连接字符</param> 
        /// <param name="dt">数据</param> 
        /// <returns></returns>
        public int InsertBulkCopy(string connectionString, DataTable dt)
        {
            try
            {
                // connectionString comes from the caller rather than from SqlHelper and is passed
                // through unchanged to the DAL.
                return da.InsertBulkCopy(connectionString, dt);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // -1 marks a caught exception, keeping it apart from any zero or positive value
                // the DAL returns.
                return -1;
            }
        }
        #endregion

    }
}

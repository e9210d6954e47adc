/*
 * Passes paint barcode queries, inserts and print-count updates straight to PaintBarCodeDAL,
 * turning any exception into a logged error plus a null or false result. Each method builds its
 * own DAL object, so no state is held between calls and the methods can be called in any order.
 */
using MESClassLibrary.DAL.painting;
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
    public class PaintBarCodeBLL
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchAll(string banci, string productdate)
        {
            // A new DAL instance is made per call; nothing is cached on this class.
            PaintBarCodeDAL da = new PaintBarCodeDAL();
            try
            {
                return da.SearchInfoAll(banci, productdate);
            }
            catch (Exception ex)
            {
                // The full exception text and the calling method are logged. The caller gets null
                // instead of an exception, so a null table means failure, not merely no rows.
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchBarCode(string banci, string productdate,string ProductID)
        {
            PaintBarCodeDAL da = new PaintBarCodeDAL();
            try
            {
                return da.SearchBarCode(banci, productdate,ProductID);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// Returns the DAL result unchanged. False covers both a failure the DAL reports and any
        /// thrown exception, and the caller cannot tell the two apart.
        /// </summary>
        public bool AddInfo(PaintBarCodeModel md)
        {
            PaintBarCodeDAL da = new PaintBarCodeDAL();
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 更新打印次数
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdatePrintTime(PaintBarCodeModel md)
        {
            PaintBarCodeDAL da = new PaintBarCodeDAL();
            try
            {
                return da.UpdatePrintTime(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

    }
}

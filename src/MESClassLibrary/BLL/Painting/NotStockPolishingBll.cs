/*
 * Passes the DAL's polishing barcodes that are not stocked in, for the two time bounds given. Any
 * exception is logged with the current method and turned into a null return.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.painting;
using System;
using System.Reflection;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
    /// <summary>
    /// 磨削
    /// </summary>
    public class PolishingNotStockBll
    {
        PolishingNotStockDal da = new PolishingNotStockDal();

        /// <summary>
        /// 查询没有入库的条码
        /// </summary>
        public DataTable PolishingNotStockkBarCode(string time1, string time2)
        {
            try
            {
                return da.PolishingNotStockkBarCode(time1, time2);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

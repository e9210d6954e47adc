/*
 * Passes the DAL's list of barcodes that passed inspection but have no stock-in record. Any
 * exception is logged and turned into a null result.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.painting;
using System;
using System.Reflection;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
    /// <summary>
    /// 补漆
    /// </summary>
    public class NotStockBarCodeBll
    {
        NotStockBarCodeDal da = new NotStockBarCodeDal();

        /// <summary>
        /// 查询没有入库的条码
        /// </summary>
        public DataTable NotStockInBarCode(string time1, string time2)
        {
            try
            {
                return da.NotStockInBarCode(time1, time2);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

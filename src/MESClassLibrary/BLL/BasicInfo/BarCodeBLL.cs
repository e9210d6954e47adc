/*
 * Wraps BarCodeDAl so callers can add, update and delete barcode records, and query them as
 * DataTables by station, stock number, barcode or with no filter. Each method forwards its
 * argument unchanged to the DAL method of the same name, with no validation or extra logic here.
 * Every exception is caught, written to LogErrBLL together with the failing method, and reported
 * as null for queries or false for writes. Callers therefore cannot tell a logged error from a DAL
 * that itself returned false or null.
 */
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    #region 条码信息
    public class BarCodeBLL
    {
        /// <summary>
        /// One DAL instance per BarCodeBLL, created in the constructor and used by every method.
        /// </summary>
        private BarCodeDAl dal = null;
        public BarCodeBLL()
        {
            dal = new BarCodeDAl();
        }

        #region 根据箱单条码查询模组条码信息
        /// <summary>
        /// 根据箱单条码查询信息
        /// </summary>
        /// <param name="StockNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByStock(string StockNo)
        {
            try
            {
                // StockNo is passed through as given, with no trimming or empty-string check here.
                return dal.SearchInfoByStock(StockNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // null is only the error signal; what an unmatched StockNo yields is decided by
                // the DAL.
                return null;
            }
        }
        #endregion
        #region 新增条码数据
        /// <summary>
        /// 新增条码数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool Add_Info(BarCodeModel md)
        {
            try
            {
                return dal.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion
        #region 查询条码信息
        /// <summary>
        /// 根据站点编号查询条码信息
        /// </summary>
        /// <param name="stationNo"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string stationNo)
        {
            try
            {
                // stationNo filters the rows, while SearchInfoAll is the unfiltered counterpart.
                return dal.SearchInfo(stationNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询条码信息（所有信息）
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoAll()
        {
            try
            {
                return dal.SearchInfoAll();
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        #region 同步条码状态
        /// <summary>
        /// 同步条码状态
        /// </summary>
        /// <returns></returns>
        public DataTable SearchBarCode()
        {
            try
            {
                // This method takes no argument, so the set of barcodes returned for status sync
                // is chosen entirely by the DAL.
                return dal.SearchBarCode();
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 查询第一遍条码跳数
        /// <summary>
        /// 查询第一遍条码跳数
        /// </summary>
        /// <returns></returns>
        public DataTable SearchBarCodeByOne(string OneBarCode)
        {
            try
            {
                // SearchBarCodeByOne and SearchBarCodeByTwo are separate lookups for the first and
                // second pass, and each passes its barcode straight to the matching DAL method.
                return dal.SearchBarCodeByOne(OneBarCode);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        } 
        #endregion

        #region 第二遍根据条码查询信息
        public DataTable SearchBarCodeByTwo(string BarCode)
        {
            try
            {
                return dal.SearchBarCodeByTwo(BarCode);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据条码查询收件单流水编码
        public DataTable SearchSerialNoByBarCode(string Code)
        {
            try
            {
                // Code is the barcode whose serial-number rows are looked up, and a null result
                // means an exception was logged.
                return dal.SearchSerialNoByBarCode(Code);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据模组条码/电芯编码查询信息
        /// <summary>
        /// 根据模组条码/电芯编码查询信息
        /// </summary>
        /// <param name="BarCode"></param>
        /// <returns></returns>
        public DataTable SearchInfoByBarCode(string BarCode)
        {
            try
            {
                // According to the method summary, BarCode may hold either a module barcode or a
                // cell code; telling them apart is left to the DAL.
                return dal.SearchInfoByBarCode(BarCode);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        #region 修改条码数据
        /// <summary>
        /// 修改条码数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
       public bool Update_Info(BarCodeModel md)
        {
            try
            {
                // The whole model is sent to UpdateInfo, and unlike BasicBLL.UpdateInfo there is
                // no list of property names to limit what is written.
                return dal.UpdateInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 删除条码数据
        /// <summary>
        /// 删除条码数据（根据条码查询）
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelBarCode(BarCodeModel md)
        {
            try
            {
                // The model is passed whole to DelBarCode, which decides which of its fields
                // select the rows to delete.
                return dal.DelBarCode(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        } 
        #endregion
    }
    #endregion
}

/*
 * Writes box and barcode records to a WMS interface table and queries their send and read status,
 * delegating the SQL to WmsDAL and BarCodeDAl. SaveRecordAndInterface wraps a barcode insert and
 * the interface write in one local transaction. The box-level SaveInterface looks up a box's
 * barcodes and pushes them, after first catching up on up to two earlier boxes that were not yet
 * sent. Overloads that take a LocalDBService run inside the caller's transaction, so the caller
 * owns commit and rollback.
 */
using System;
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.EFModel;
using System.Data;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using MESClassLibrary.Enum;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.BasicInfo;

namespace MESClassLibrary.BLL.Injection
{
    public class WmsBLL
    {
        MESClassLibrary.DAL.Injection.WmsDAL da = new MESClassLibrary.DAL.Injection.WmsDAL();
        BarCodeDAl barCodeDal = new BarCodeDAl();

        /// <summary>
        /// Returns null on success or the exception message on failure. The barcode row and the
        /// interface row commit together or are rolled back together.
        /// </summary>
        public string SaveRecordAndInterface(BarCodeModel bcm, string tableName, string badReason, string station)
        {
            //创建本地事物
            LocalDBService localDB = new LocalDBService(SqlHelper.GetConnSting());
            try
            {
                // Both writes below share localDB, so an error in the second undoes the first.
                localDB.BeginTrans();
                barCodeDal.AddInfoNew(localDB, bcm, tableName);
                da.SaveInterface(localDB, bcm, badReason, station);
                localDB.Commit();
                return null;
            }
            catch (Exception ex)
            {
                string eex = ex.Message;
                if(localDB!=null)
                {
                    localDB.Rollback();
                }
                return eex;
            }
            finally
            {
                if (localDB != null)
                {
                    // Runs after either commit or rollback to close the transaction.
                    localDB.EndTrans();
                }
            }           
        }

        /// <summary>
        /// 写入wms接口表供外部系统读取
        /// </summary>
        /// <param name="local"></param>
        /// <param name="bcm"></param>
        public void SaveInterface(LocalDBService local, BarCodeModel bcm,string badReason ,string station )
        {
            da.SaveInterface(local,bcm, badReason, station);
        }

        //删除入库单
        public void DeleteInterface(LocalDBService local,string oneBarCode)
        {
            da.DeleteInterface(local, oneBarCode);
        }

        /// <summary>
        /// 保存wms接口表
        /// </summary>
        /// <param name="boxNo">箱码</param>
        /// <param name="lastBoxNo1">上一箱箱码</param>
        /// <returns></returns>
        public string SaveInterface(string boxNo, string lastBoxNo1, string lastBoxNo2, WmsInterfaceEnum interfaceType, string station)
        {
            // Each earlier box is sent only if IsSendPackageCode reports it unsent. Errors from
            // these catch-up sends are not returned.
            if(!string.IsNullOrEmpty(lastBoxNo1))
            {
                bool lastBoxNo1IsSend = da.IsSendPackageCode(lastBoxNo1);
                if(!lastBoxNo1IsSend)
                {
                    SendToInterface(lastBoxNo1, "", station);
                }
            }

            if (!string.IsNullOrEmpty(lastBoxNo2))
            {
                bool lastBoxNo2IsSend = da.IsSendPackageCode(lastBoxNo2);
                if (!lastBoxNo2IsSend)
                {
                    SendToInterface(lastBoxNo2, "", station);
                }
            }

            // Only the current box's error is logged and returned; null or empty means success.
            string errMsg= SendToInterface(boxNo, "", station); 
            if (!string.IsNullOrEmpty(errMsg))
            {
                LogErrBLL.AddInfo(errMsg, MethodBase.GetCurrentMethod());
            }
            return errMsg;
        }

        /// <summary>
        /// 发送数据到接口表
        /// </summary>
        /// <param name="boxNo"></param>
        private  string SendToInterface(string boxNo,string badReason, string station)
        {
            // Loads every barcode row of the box, which WmsDAL then writes to the interface table,
            // returning its error text.
            DataTable dt = barCodeDal.SearchInfoByBox(boxNo);
            string errMsg = da.SaveInterface(dt, badReason, station);
            return errMsg;
        }

        public bool IsSendPackageCode(string pacakgCode)
        {
            return da.IsSendPackageCode(pacakgCode);
        }

        public bool IsReadBoxInWms(string packagCode)
        {
            return da.IsReadBoxInWms(packagCode);
        }

        public bool IsReadBarCodeInWms(string barCode)
        {
            return da.IsReadBarCodeInWms(barCode);
        }

        //记录到wms表中时如果系统保存不成功，需要删除wms表中对应的数据
        public bool DelRecordByBox(string boxNo)
        {
            return da.DelRecordByBox(boxNo);
        }
        public bool DelRecordByBox(LocalDBService localDB,string boxNo)
        {
            return da.DelRecordByBox(localDB,boxNo);
        }


    }
}

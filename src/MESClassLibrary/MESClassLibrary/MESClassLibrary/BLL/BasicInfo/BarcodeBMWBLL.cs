/*
 * Thin business-layer wrapper over BarcodeBMWDAL for adding barcode rows and looking up sequence
 * numbers by date. Any exception from the data layer is logged through LogErrBLL and turned into a
 * failure value instead of propagating.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class BarcodeBMWBLL
    {
        /// <summary>
        /// One data-access instance per BLL object, reused by both methods.
        /// </summary>
        private BarcodeBMWDAL da = new BarcodeBMWDAL();

        /// <summary>
        /// 添加条码数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_BarCode_IXVIVAN md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }

        /// <summary>
        /// 根据日期查序列号
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable SearchSeq(string date)
        {
            try
            {
                return da.SearchSeq(date);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Callers must treat null as failure, which is distinct from an empty table.
                return null;
            }
        }
    }
}

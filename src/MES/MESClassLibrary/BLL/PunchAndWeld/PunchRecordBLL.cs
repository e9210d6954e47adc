/*
 * Passes punch-record inserts and barcode lookups through to one `PunchRecordDAL`, logging any
 * exception and returning false or null instead.
 */
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchRecordBLL
    {
        /// <summary>
        /// The DAL instance is shared by both methods of this object.
        /// </summary>
        PunchRecordDAL da = new PunchRecordDAL();
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(PunchRecordModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchInfo(string barCode)
        {
            try
            {
                // Null means the lookup failed; an empty table means the barcode has no records.
                return da.SearchInfo(barCode);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        
    }
}

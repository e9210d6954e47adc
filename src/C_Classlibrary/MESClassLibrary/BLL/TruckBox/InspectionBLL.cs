/*
 * Stores inspection records and finds the latest one for a barcode. Inserts go through
 * InspectionDAL, while lookups go through BasicBLL. Both methods log exceptions and then return
 * false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.DAL.TruckBox;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.BLL.TruckBox
{
    public class InspectionBLL
    {
        private InspectionDAL da = new InspectionDAL();

        BasicBLL<tb_Inspection_tx> db = new BasicBLL<tb_Inspection_tx>();

        #region 添加
        public bool AddInfo(tb_Inspection_tx md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return false;
            }
        }
        #endregion

        #region 根据条码，查询最新条码
        public List<tb_Inspection_tx> SearchInfoByBarCode(string barCode)
        {
            try
            {
                // The newest record is taken to be the one with the highest ID. The list holds at
                // most one element and is empty when the barcode has no record.
                return db.SearchAllInfo().Where(p => p.BarCode.Equals(barCode)).OrderByDescending(p => p.ID).Take(1).ToList();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return null;
            }
        }
        #endregion
    }
}

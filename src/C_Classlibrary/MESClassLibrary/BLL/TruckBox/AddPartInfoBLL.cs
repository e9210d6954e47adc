/*
 * Returns all added-part records sorted by ID, or null after logging if reading fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.BLL.TruckBox
{
    public class AddPartInfoBLL
    {
        BasicBLL<tb_AddPartInfo> db = new BasicBLL<tb_AddPartInfo>();

        #region 查询
        public List<tb_AddPartInfo> SearchInfo()
        {
            try
            {
                // The sort is ascending ID.
                return db.SearchAllInfo().OrderBy(p => p.ID).ToList();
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

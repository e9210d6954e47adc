/*
 * Saves tightening records through TightenDAL; any exception is logged and reported as false.
 */
using System;
using MESClassLibrary.DAL.TruckBox;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.BLL.TruckBox
{
    public class TightenBLL
    {
        private TightenDAL da = new TightenDAL();

        #region 添加记录
        public bool AddInfo(tb_TightenInfo md)
        {
            try
            {
                // The DAL's own result is returned unchanged.
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return false;
            }
        }
        #endregion
    }
}

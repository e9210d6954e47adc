/*
 * Looks up mould data for one injection station by passing the station string to the data layer.
 * An exception is logged with the calling method and returns null instead of a table.
 */
using MESClassLibrary.DAL;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Injection
{
    /// <summary>
    ///  注塑模具
    /// </summary>
    public class PLCMouldBLL
    {
        PLCMouldDAL da=new PLCMouldDAL();
        /// <summary>
        /// 查询模具
        /// </summary>
        public DataTable SearchMould(string station)
        {
            try
            {
                return da.SearchMould(station);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

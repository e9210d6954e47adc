/*
 * Fetches the read tags and the write tags for a station through one ZPTagDAL held by the
 * instance. Each query logs any exception via LogErrBLL and returns null, so callers must check
 * for null before using the DataTable.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ZPPlan;
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
using MESClassLibrary.DAL;
using System.Data.SqlClient;
namespace MESClassLibrary.BLL.ZPPlan
{
    public class ZPTagBLL
    {
        ZPTagDAL da = new ZPTagDAL();

        public DataTable SearchRead(string station)
        {
            try
            {
                return da.SearchRead(station);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        /// <summary>
        /// Same pattern as SearchRead, but for the write tag set.
        /// </summary>
        public DataTable SearchWrite(string station)
        {
            try
            {
                return da.SearchWrite(station);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }
    }
}

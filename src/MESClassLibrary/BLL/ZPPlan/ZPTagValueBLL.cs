/*
 * Saves a tag value by passing a ZPTagValueModel to a ZPTagValueDAL held by the instance; an
 * exception is logged through LogErrBLL and returned as false, the same result as a failure
 * reported by the DAL.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ZPPlan;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Reflection;
using MESClassLibrary.DAL;
using System.Data.SqlClient;
namespace MESClassLibrary.BLL.ZPPlan
{
    public class ZPTagValueBLL
    {
        ZPTagValueDAL da = new ZPTagValueDAL();

        public bool AddInfo(ZPTagValueModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

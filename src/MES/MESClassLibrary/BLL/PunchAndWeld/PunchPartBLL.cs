/*
 * Forwards a part lookup by device number to `PunchPartDAL`; an exception is logged and comes back
 * as null.
 */
using MESClassLibrary.DAL.PunchAndWeld;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchPartBLL
    {
        PunchPartDAL da = new PunchPartDAL();

        public DataTable SearchPunchPart(string deviceNo)
        {
            try
            {
                return da.SearchPunchPart(deviceNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        } 
    }
}

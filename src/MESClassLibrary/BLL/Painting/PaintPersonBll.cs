/*
 * Returns the DAL's SearchInfo table unchanged. Any exception is logged with the current method
 * and null is returned.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.painting;
using System;
using System.Reflection;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
   public class PaintPersonBLL
    {
        PaintPersonDAL da = new PaintPersonDAL();

        public DataTable SearchInfo()
        {
            try
            {
                return da.SearchInfo();
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

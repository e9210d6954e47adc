/*
 * Returns the DAL's table of barcodes without an inspection result. Any exception is logged and
 * null is returned instead.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.painting;
using System;
using System.Reflection;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
   public class NotUpBarCodeBll
    {
       NotUpBarCodeDal da = new NotUpBarCodeDal();

       public DataTable NotUpBarCode()
       {
           try
           {
               return da.NotUpBarCode();
           }
           catch (Exception e)
           {
               LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
               return null;
           }
       }
    }
}

/*
 * Wraps the data layer's shift lookup: WorkClass asks a new BasicDAL for the shift, and on any
 * exception it logs the error and returns an empty string.
 */
using System;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL
{
   public class WorkBll
    {
       /// <summary>
       /// 获取班次
       /// </summary>
       /// <returns>分 夜 甲 乙 丙 </returns>
       public string WorkClass()
       {
           try
           {
               DAL.BasicDAL da = new DAL.BasicDAL();
                return da.WorkClass();
           }

           catch (Exception ex)
           {
               LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
               // An empty string means the lookup failed, and the error has already been logged.
               return "";
           }
       
       }
      
    }
}

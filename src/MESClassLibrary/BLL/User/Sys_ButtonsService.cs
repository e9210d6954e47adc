/*
 * Returns the operation buttons a given user may use on a given menu. The data layer returns a
 * DataTable, and Tool.ConvertTo maps its rows into Sys_Buttons objects.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.User;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

/// <summary>
/// 操作按钮权限
/// </summary>

namespace MESClassLibrary.BLL.User
{
   public class Sys_ButtonsService
    {
        public List<Sys_Buttons> GetUserButtons(string menuID, string userID)
        {
            try
            {
                List<Sys_Buttons> mlist = new List<Sys_Buttons>();

                Sys_ButtonsData data = new Sys_ButtonsData();
                DataTable dt = new DataTable();
                dt = data.GetUserButtons(menuID, userID);

                mlist = Tool.ConvertTo<Sys_Buttons>(dt).ToList();
                return mlist;
            }
            catch (System.Exception ex)
            {
                // On any exception the error is logged and an empty list is returned instead of
                // null, so callers can iterate the result without a null check.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return new List<Sys_Buttons>();
            }

        }

     
    }
}

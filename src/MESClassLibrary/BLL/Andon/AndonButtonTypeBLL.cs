/*
 * Looks up andon button types by name, creating a fresh data-access object on each call and
 * returning its DataTable; on an exception it logs the error and returns null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.Andon;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
using System;
using System.Reflection;
using System.Data;
namespace MESClassLibrary.BLL.Andon
{
    public class AndonButtonTypeBLL
    {
        /// <summary>
        /// 根据按钮名称搜索信息
        /// </summary>
        public DataTable SearchInfoByName(string buttonName)
        {
            
            try
            {
                AndonButtonTypeDAL sda = new AndonButtonTypeDAL();
                return sda.SearchInfoByName(buttonName);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                // Callers must check for null, because a failure gives no table at all rather than
                // an empty one.
                return null;
            }
        }
    }
}

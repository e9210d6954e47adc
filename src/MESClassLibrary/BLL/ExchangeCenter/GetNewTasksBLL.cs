/*
 * Inserts a GetNewTasksModel through a freshly created GetNewTasksDAL and reports the outcome as a
 * bool.
 */
using System;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ExchangeCenter;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.ExchangeCenter
{
    public class GetNewTasksBLL
    {
        /// <summary>
        /// 插入数据
        /// </summary>
        public bool AddInfo(GetNewTasksModel md)
        {
            var obj = new GetNewTasksDAL();
            try
            {
                return obj.AddInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                // Any exception is logged along with the calling method and reported as false, so
                // callers never see it thrown.
                return false;
            }
        }
    }
}

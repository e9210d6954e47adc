/*
 * Returns the result of DownReasonDAL.SearchReason as a DataTable, through one data-access object
 * that each instance creates in its constructor and reuses for every query.
 */
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.Injection
{
    public class DownReasonBLL
    {
        /// <summary>
        /// 数据访问
        /// </summary>
        DownReasonDAL dRDAL;

        /// <summary>
        ///构造函数
        /// </summary>
        public DownReasonBLL()
        {
            dRDAL = new DownReasonDAL();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable SearchReason()
        {
            try
            {
                return dRDAL.SearchReason();
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                // A null result, not an exception, signals a failed query, so callers must check
                // for null before reading rows.
                return null;
            }

        }
    }
}

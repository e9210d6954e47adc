/*
 * Adds injection-defect records and looks them up by code by forwarding each call to a
 * BadInjectionDAL created with the object. Any exception is logged through LogErrBLL with the
 * calling method and turned into false or null.
 */
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    #region 注塑不良业务逻辑
    public class BadInjectionBLL
    {
        private BadInjectionDAL dal = null;
        public BadInjectionBLL()
        {
            dal = new BadInjectionDAL();
        }
        #region 新增注塑不良数据
        /// <summary>
        /// 新增注塑不良数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool Add_Info(BadInjectionModel md)
        {
            try
            {
                return dal.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        public DataTable SearchByCode(string code)
        {
            try
            {
                // A null DataTable means the lookup threw and was logged, so callers must check
                // for it before reading rows.
                return dal.SearchByCode(code);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
    #endregion
}

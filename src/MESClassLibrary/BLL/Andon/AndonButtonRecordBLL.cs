/*
 * Passes andon call records straight to the data-access object for insert and update. Any
 * exception is logged with the calling method and turned into false, so callers only ever receive
 * a boolean.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.Andon;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
using System;
using System.Reflection;
namespace MESClassLibrary.BLL.Andon
{
    /// <summary>
    /// 安灯呼叫业务
    /// </summary>
    public class AndonButtonRecordBLL
    {
        /// <summary>
        /// This single data-access instance is shared by both methods for the life of this object.
        /// </summary>
        AndonButtonRecordDAL da = new AndonButtonRecordDAL();
        /// <summary>
        /// 插入函数
        /// </summary>
        public bool InsertInfo(AndonRecordModel md)
        {
            try
            {
                // The data layer's own boolean result is returned unchanged.
                return da.InsertInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        public bool UpdateInfo(AndonRecordModel md)
        {
            
            try
            {
                return da.UpdateInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

    }
}

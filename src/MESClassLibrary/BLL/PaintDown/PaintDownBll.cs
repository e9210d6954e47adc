/*
 * Forwards a time-range query, given as two strings, to PaintDownDal and returns its table, or
 * null after logging an exception.
 */
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.PaintDown
{
    public class PaintDownBll
    {
        MESClassLibrary.DAL.PaintDown.PaintDownDal da = new DAL.PaintDown.PaintDownDal();

        #region 指定时间范围内查询信息
        public DataTable SearchInfoByTime(string time1, string time2)
        {
            try
            {
                // The times stay strings here; any parsing happens in the DAL.
                return da.SearchInfoByTime(time1, time2);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
    }
}

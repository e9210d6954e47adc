/*
 * Thin wrapper over one shared PaintColorDAL that looks up paint color data by stock code, and a
 * paint part number by stock code and color. Exceptions are passed to LogErrBLL.AddInfo.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.BasicInfo;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class PaintColorBLL
    {
        PaintColorDAL da = new PaintColorDAL();
        /// <summary>
        /// 通过存货代码查油漆配色
        /// </summary>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        public DataTable SearchColorByStock(string stockNo)
        {
            try
            {
                return da.SearchColorByStock(stockNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 通过存货代码,产品配色查询油漆配色件零件号
        /// </summary>
        /// <param name="stockNo"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public string paintColor(string stockNo,string color)
        {
            try
            {
                return da.paintColor(stockNo,color);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                // On failure the string lookup returns an empty string, whereas the table lookup
                // above returns null.
                return "";
            }
        }
    }
}

/*
 * Thin business layer over BoxDAL that saves box numbers and looks up the latest box with a given
 * prefix. Any exception is logged and turned into false or an empty string, so callers never see
 * it.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.TruckBox;
using MESClassLibrary.EFModel;
using System;
using System.Reflection;

namespace MESClassLibrary.BLL.TruckBox
{
    public class BoxBLL
    {
        BoxDAL da = new BoxDAL();
        /// <summary>
        /// 保存箱号
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(tb_Box_tx md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }


        }
        /// <summary>
        /// 查询上一个箱号
        /// </summary>
        /// <returns></returns>
        public string OldNo(string box)
        {
            try
            {
                // An empty string means either that no earlier box matched or that the lookup
                // failed.
                return da.OldNo(box);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

    }
}

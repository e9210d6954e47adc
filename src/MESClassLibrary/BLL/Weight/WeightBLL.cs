/*
 * Forwards a connection string to WeighDAL.SearchInfo and returns its table unchanged; an
 * exception is logged with the current method and yields null, so callers must check for null
 * before reading rows.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Weight;
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Weight
{
    public class WeightBLL
    {
        /// <summary>
        /// 查询基础数据
        /// </summary>
        /// <param name="Conn"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string Conn)
        {
            try
            {
                return da.SearchInfo(Conn);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        WeighDAL da = new WeighDAL();
    }
}

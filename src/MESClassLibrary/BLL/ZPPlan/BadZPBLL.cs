/*
 * Saves one defective assembly record through BadZPDAL, returning the DAL's result as-is; an
 * exception is logged with the failing method and reported as false, the same value as an
 * unsuccessful insert.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ZPPlan;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;

namespace MESClassLibrary.BLL.ZPPlan
{
    public class BadZPBLL
    {
        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(BadZPModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        BadZPDAL da = new BadZPDAL();
    }
}

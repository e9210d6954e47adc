/*
 * Stores one painting inspection result through InspectResultDAL, logging any exception and
 * reporting it as false.
 */
using System;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.painting;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.Painting
{
    public class InspectResultBLL
    {
        /// <summary>
        /// 添加检验结果数据
        /// </summary>
        /// <param name="md">md</param>
        /// <returns></returns>
        public bool AddInfo(InspectResultModel md)
        {
            // A new DAL is created for each call. Because it is outside the try, a constructor
            // failure is not logged.
            InspectResultDAL dal = new InspectResultDAL();
            try
            {
                return dal.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

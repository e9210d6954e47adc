/*
 * Returns the tb_Weight rows for one product by loading all rows through the generic BasicBLL and
 * filtering them in memory; failures are logged and give null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.TruckBox
{
    public class WeightBLL
    {
        /// <summary>
        /// 根据ID查询数据
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public List<tb_Weight> SearchWeightById(string productId)
        {
            try
            {
                List<tb_Weight> list = db.SearchAllInfo();

                // Ordinal, case-sensitive match: a null productId yields an empty list, and a row
                // whose ProductID is null throws into the catch.
                return list.Where(p => p.ProductID.Equals(productId)).ToList();
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        BasicBLL<tb_Weight> db = new BasicBLL<tb_Weight>();
    }
}

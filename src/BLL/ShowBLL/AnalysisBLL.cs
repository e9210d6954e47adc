/*
 * Finds inspection results whose product info contains a given text and that fall within the
 * current work shift. The shift is set from the current time: day shift runs 08:00 to 20:00, and
 * night shift spans 20:00 to 08:00 of the next day. Errors are logged and an empty or partial list
 * is returned.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.Show
{
    public class AnalysisBLL
    {
        /// <summary>
        /// Database context used directly for the filtered query.
        /// </summary>
        private WELVENEXEntities _WelvenexEntities; //实例化数据库
        
        private BasicBLL<tb_InspectResult> _DAL;

        /// <summary>
        /// 根据条码查询测试数据集合
        /// </summary>
        /// <param name="ProductName">序列号</param>
        /// <returns></returns>
        public List<tb_InspectResult> SearchInfo(string ProductName)
        {
            List<tb_InspectResult> md = new List<tb_InspectResult>();
            try
            {
                DateTime date=DateTime.Now;
                string dateStr=date.ToString("yyyy/MM/dd");
                // Start and end of today's day shift, built from today's date.
                DateTime startTime=Convert.ToDateTime(dateStr+" 08:00");
                DateTime endTime=Convert.ToDateTime(dateStr+" 20:00");

                var Search = _WelvenexEntities.tb_InspectResult.Where(p => p.productInfo.Contains(ProductName));
                // The three checks cannot overlap and cover every time, so exactly one sets md;
                // for example, at 03:00 the range is yesterday 20:00 to today 08:00, both ends
                // excluded.
                if (DateTime.Compare(date, startTime) < 0)  //夜班后半部
                {
                     md = Search.Where(p => p.createTime>endTime.AddDays(-1) &&p.createTime<startTime).ToList();
                }
                if (DateTime.Compare(date, endTime) > 0)   //夜班前半部
                {
                    // After 20:00 only results from 20:00 up to now are taken.
                    md = Search.Where(p => p.createTime > endTime && p.createTime <= date ).ToList();
                }
                if (DateTime.Compare(date, startTime) >= 0 && DateTime.Compare(date, endTime) <= 0)   //白班
                {
                    md = Search.Where(p => p.createTime >= startTime && p.createTime <= endTime ).ToList();
                }
                
                return md;
            }
            catch (Exception error)
            {
                LogErrBLL.AddInfo(error.ToString(), MethodBase.GetCurrentMethod());
                // On failure md is still the empty list made at the start, so callers get no null.
                return md;
            }
        }
       
        public AnalysisBLL()
        {
            this._WelvenexEntities = new WELVENEXEntities();
            this._DAL = new BasicBLL<tb_InspectResult>();
        }
    }
}

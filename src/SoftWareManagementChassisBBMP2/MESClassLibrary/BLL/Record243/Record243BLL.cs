/*
 * Returns one page of tb_Record_243 records as JSON, together with the total number of matches.
 * The records must have Flag 1 and a CreateTime1 inside a whole-day date range, and can be
 * narrowed further by substring matches on box number, secondary part number, primary part number
 * and order number. The database query applies only the date range and the flag. The other filters
 * then run in memory on the loaded list, followed by ordering and paging. Failures are logged and
 * give null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;

namespace MESClassLibrary.BLL.Record243
{
    public class Record243BLL
    {
        /// <summary>
        /// Entity context kept for the life of the instance and queried directly by SearchInfoAll.
        /// </summary>
        MESClassLibrary.EFModel.WELVENEXEntities ef = new EFModel.WELVENEXEntities();
        BasicBLL<tb_Record_243> db = new BasicBLL<tb_Record_243>();

        #region 查询

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="BoxNo"></param>
        /// <param name="PartNo2"></param>
        /// <param name="PartNo1"></param>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string BoxNo, string PartNo2, string PartNo1, string OrderNo)
        {
            try
            {
                string result = "[]";
                int count = 0;
                // Appending the times stretches the range to whole days, from midnight of
                // StartTime's day to the last second of EndTime's day. Both strings must therefore
                // be date-only, or the conversion throws and the catch below returns null.
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // ToList sends only the date and flag filter to the database, so each optional
                // filter below works on the in-memory list.
                List<tb_Record_243> query = ef.tb_Record_243.Where(p => p.CreateTime1 >= stime && p.CreateTime1 <= etime && p.Flag == 1).ToList();
                //按箱号查询
                if (!string.IsNullOrEmpty(BoxNo))
                {
                    // The null check skips records with no box number. Contains is a
                    // case-sensitive substring match.
                    query = query.Where(p => p.BoxNo != null && p.BoxNo.Contains(BoxNo)).ToList();
                }
                //按二级件号查询
                if (!string.IsNullOrEmpty(PartNo2))
                {
                    query = query.Where(p => p.PartNo2 != null && p.PartNo2.Contains(PartNo2)).ToList();
                }
                //按一级件号查询
                if (!string.IsNullOrEmpty(PartNo1))
                {
                    query = query.Where(p => p.PartNo1 != null && p.PartNo1.Contains(PartNo1)).ToList();
                }
                //按订单查询
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    query = query.Where(p => p.OrderNo != null && p.OrderNo.Contains(OrderNo)).ToList();
                }
                // With no matches the result stays "[]" rather than an object with total 0.
                if (query.Count > 0)
                {
                    // Total is taken before paging, so it counts all matches, not just this page.
                    count = query.Count;
                    // Page is 1-based: page 3 with pagesize 20 skips 40 rows and returns rows 41
                    // to 60.
                    int rowInt = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    query = query.OrderBy(p => p.CreateTime1).Skip(rowInt).Take(Convert.ToInt32(pagesize)).ToList();
                    JsonDataModel<tb_Record_243> jd = new JsonDataModel<tb_Record_243>();
                    jd.total = count.ToString();
                    jd.rows = query;
                    result = JSONTools.ScriptSerialize(jd);
                }
                return result;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Null on failure, which callers can tell apart from "[]" for an empty result.
                return null;
            }
        }
        #endregion
    }
}

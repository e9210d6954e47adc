/*
 * Searches 247 records for paged display. It loads rows with Flag 1 whose CreateTime1 falls
 * between the start of StartTime's day and the end of EndTime's day, then narrows them in memory
 * with optional substring filters. It orders the remaining rows by CreateTime1 and serializes one
 * page together with the total count as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.BLL.Record247
{
    public class Record247BLL
    {
        private EFModel.WELVENEXEntities ef = new EFModel.WELVENEXEntities();

        private BasicBLL<MESClassLibrary.EFModel.tb_Record_247> db = new BasicBLL<EFModel.tb_Record_247>();

        #region 查询247记录信息
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string BoxNo, string PartNo2, string PartNo1, string OrderNo)
        {
            try
            {
                string jsonStr = "[]";
                int total = 0;
                // Appending the day's first and last second makes the range cover both whole days
                // when the inputs are date-only strings.
                DateTime stime = Convert.ToDateTime(StartTime + " 00:00:00");
                DateTime etime = Convert.ToDateTime(EndTime + " 23:59:59");
                // ToList runs the date and Flag query here, so every later filter and the paging
                // work on the in-memory list.
                List<EFModel.tb_Record_247> li = ef.tb_Record_247.Where(p => (p.CreateTime1 >= stime) && (p.CreateTime1 <= etime) && (p.Flag == 1)).ToList();
                if (!string.IsNullOrEmpty(BoxNo))
                {
                    // The null check stops Contains from throwing on rows with no BoxNo; the match
                    // is a case-sensitive substring test, like the three filters below.
                    li = li.Where(p => (p.BoxNo != null) && p.BoxNo.Contains(BoxNo)).ToList();
                }
                if (!string.IsNullOrEmpty(PartNo2))
                {
                    li = li.Where(p => (p.PartNo2 != null) && p.PartNo2.Contains(PartNo2)).ToList();
                }
                if (!string.IsNullOrEmpty(PartNo1))
                {
                    li = li.Where(p => (p.PartNo1 != null) && p.PartNo1.Contains(PartNo1)).ToList();
                }
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    li = li.Where(p => (p.OrderNo != null) && p.OrderNo.Contains(OrderNo)).ToList();
                }
                if (li.Count > 0)
                {
                    // The total counts every row that passed the filters, before paging cuts the
                    // list down.
                    total = li.Count;
                    // For example, page 3 with pagesize 20 gives (3 - 1) * 20 = 40, so rows 41 to
                    // 60 are returned; Skip treats a negative start from page 0 as zero.
                    int startIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    li = li.OrderBy(p => p.CreateTime1).Skip(startIndex).Take(Convert.ToInt32(pagesize)).ToList();

                    jsonStr = JSONTools.ScriptSerialize<Model.JsonDataModel<MESClassLibrary.EFModel.tb_Record_247>>(new Model.JsonDataModel<EFModel.tb_Record_247>() { total = total.ToString(), rows = li });
                }
                return jsonStr;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());

                // Null marks a failure, while "[]" means nothing matched.
                return null;
            }
        }
        #endregion


    }
}

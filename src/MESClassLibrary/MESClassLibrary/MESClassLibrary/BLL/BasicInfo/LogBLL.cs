/*
 * Builds a paged JSON listing of system log entries for a time window, optionally restricted to
 * one operation, with each entry's user name filled in from the users table. The whole log table
 * is loaded and filtered in memory, then paged, mapped to LogModel, and serialized with dates
 * formatted as yyyy-MM-dd HH:mm:ss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class LogBLL
    {
        private BasicBLL<T_Sys_Log> db = new BasicBLL<T_Sys_Log>();

        public string SearchSearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string Op)
        {
            try
            {
                String ret = "[]";
                int total = 0;
                var list = db.SearchAllInfo().OrderByDescending(p => p.ID).ToList();

                DateTime st;
                // Missing or unparseable bounds default to the last 24 hours ending now.
                if (!DateTime.TryParse(StartTime, out st))
                    st = DateTime.Now.AddDays(-1);

                DateTime et;
                if (!DateTime.TryParse(EndTime, out et))
                    et = DateTime.Now;
                // With an Op, all matching entries in the window are kept; without one, only the
                // 100 highest IDs are kept before counting, so total is at most 100.
                if (!string.IsNullOrEmpty(Op))
                    list = list.Where(p => p.CreateTime >= st && p.CreateTime <= et && p.Op == Op).OrderByDescending(p => p.ID).ToList();
                else
                    list = list.Where(p => p.CreateTime >= st && p.CreateTime <= et).OrderByDescending(p => p.ID).Take(100).ToList();
                if (list.Count > 0)
                {
                    total = list.Count;
                    int index = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list = list.Skip(index).Take(Convert.ToInt32(pagesize)).ToList();


                    List<LogModel> le = new List<LogModel>();
                    BasicBLL<T_Sys_Users> zutd = new BasicBLL<T_Sys_Users>();
                    // All users are loaded once and then searched for each log entry.
                    List<T_Sys_Users> zu = zutd.SearchAllInfo();
                    foreach (var item in list)
                    {
                        LogModel u = Tool.Mapper<LogModel, T_Sys_Log>(item);
                        // The match compares the user's ID text to the log's UserID in lower case.
                        // A null UserID throws, which ends in the catch and returns null. Entries
                        // with no matching user keep UserName unset.
                        T_Sys_Users zu2 = zu.FirstOrDefault(p => p.UserID.ToString() == item.UserID.ToLower());
                        if (zu2 != null)
                        {
                            u.UserName = zu2.UserName;
                        }
                        le.Add(u);
                    }

                    JsonDataModel<LogModel> ret2 = new JsonDataModel<LogModel>();
                    ret2.total = total.ToString();
                    ret2.rows = le;
                    IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
                    timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
                    ret = JsonConvert.SerializeObject(ret2, Newtonsoft.Json.Formatting.Indented, timeFormat);
                }
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Writes system messages to the system log and reads them back for a range of days. It keeps the
 * same shape as the error log but uses whole-day bounds. Its own failures go to the error log
 * through LogErrBLL.
 */
using System;
using System.Data;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using MESClassLibrary.DAL.Log;
using System.Reflection;

namespace MESClassLibrary.BLL.Log
{
    /// <summary>
    /// 系统日志业务处理
    /// </summary>
    public class LogSysBLL
    {
        /// <summary>
        /// 根据时间查询系统日志
        /// </summary>
        /// <param name="stime">开始时间</param>
        /// <param name="etime">结束时间</param>
        /// <returns>系统日志</returns>
        public DataTable SearchInfoByTime(string stime , string etime)
        {
            try
            {
                LogSysDAL logSysDal = new LogSysDAL();
                // Empty bounds leave that side of the range open and fall back to these extremes.
                DateTime sdate = Convert.ToDateTime("1900-01-01");
                DateTime edate = Convert.ToDateTime("9999-12-31");

                //将时间进行处理
                if(stime != System.String.Empty)
                {
                    // A time of day is appended to each bound: a date-only stime starts at
                    // midnight and a date-only etime ends at 23:59:59. This way the range covers
                    // both end days whole.
                    sdate = Convert.ToDateTime(stime + " 00:00:00");
                }
                if (etime != System.String.Empty)
                {
                    edate = Convert.ToDateTime(etime + " 23:59:59");
                }
                return logSysDal.Search_InfoByTime(sdate, edate);
            }
            catch (Exception ex)
            {
                // Failures are logged as error entries, not system entries, and return null.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加系统日志信息
        /// </summary>
        /// <param name="sys">系统信息</param>
        /// <param name="mb">当前方法</param>
        public static void AddInfo(string sys, MethodBase mb)
        {
            try
            {
                LogSysDAL logSysDal = new LogSysDAL();
                Model.LogSysModel logSysModel = new LogSysModel();
                logSysModel.ID = Guid.NewGuid().ToString();
                logSysModel.SysContent = sys;
                logSysModel.SysSource = mb.DeclaringType.Name + "." + mb.Name;
                // Exceptions while writing are swallowed, so callers that log from catch blocks
                // are never interrupted.
                logSysDal.Add_Info(logSysModel);
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Records exceptions as error log rows and reads them back for a date range. Other business
 * classes call the static AddInfo from their catch blocks and pass the current method, so each
 * entry names where the failure arose.
 */
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using MESClassLibrary.DAL.Log;

namespace MESClassLibrary.BLL.Log
{
    /// <summary>
    /// 错误日志业务处理
    /// </summary>
    public class LogErrBLL
    {
        /// <summary>
        /// 根据时间查询错误日志
        /// </summary>
        /// <param name="stime">开始时间</param>
        /// <param name="etime">结束时间</param>
        /// <returns>错误日志</returns>
        public DataTable SearchInfoByTime(string stime , string etime)
        {
            try
            {

                LogErrDAL logErrDal = new LogErrDAL();
                // Empty bounds fall back to these extremes, so an empty stime or etime leaves that
                // side of the range open.
                DateTime sdate = Convert.ToDateTime("1900-01-01");
                DateTime edate = Convert.ToDateTime("9999-12-31");

                //将时间进行处理
                if(stime != System.String.Empty)
                {
                    sdate = Convert.ToDateTime(stime);
                }
                if (etime != System.String.Empty)
                {
                    // The text is parsed as given, so an end date with no time means midnight at
                    // the start of that day.
                    edate = Convert.ToDateTime(etime);
                }
                return logErrDal.Search_InfoByTime(sdate, edate);
                
            }
            catch (Exception ex)
            {
                // A parse or query failure is logged and returns null, so callers must check for
                // null.
                AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加错误日志信息
        /// </summary>
        /// <param name="err">错误信息</param>
        /// <param name="mb">当前方法</param>
        public static void AddInfo(string err , MethodBase mb )
        {
            try
            {
                LogErrDAL logErrDal = new LogErrDAL();
                LogErrModel logErrModel = new LogErrModel();
                logErrModel.ID = Guid.NewGuid().ToString();
                logErrModel.ErrContent = err;
                // The source reads as type name and method name, for example AssemblyBLL.AddInfo.
                logErrModel.ErrSource = mb.DeclaringType.Name + "." + mb.Name;
                // Failures while writing the log are swallowed, so logging never throws back into
                // a caller's catch block.
                logErrDal.Add_Info(logErrModel);
            }
            catch ( Exception )
            {
                
            }
        }
    }
}

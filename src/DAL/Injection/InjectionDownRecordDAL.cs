/*
 * Records and reports station stoppages. AddInfo opens a stop record with a start time, UpdateInfo
 * closes it by setting an end time on that station's open rows, and the search methods read stop,
 * model-counter and repair data for a time window. Calls are expected in that order, AddInfo when
 * a station stops and UpdateInfo when it resumes, because UpdateInfo finds the record only by its
 * NULL EndTime. Every method runs parameterized text SQL through SqlHelper, and each exception is
 * logged via LogErrBLL and turned into false or null instead of being thrown.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.Injection
{
    public class InjectionDownRecordDAL
    {
        /// <summary>
        /// Only AddInfo and UpdateInfo use this field. SearchByTime names the same table directly
        /// in its SQL, so reassigning the field does not affect it.
        /// </summary>
        public static string TableName = "t_cfg02_stop_time";

        /// <summary>
        /// 添加一条信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(InjectionDownRecordModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;
                // EndTime is not in the column list, so a new row starts open and stays that way
                // until UpdateInfo sets it.
                sql = "INSERT INTO  " + TableName +
                      "( " +
                      "ID" +
                      ",StationID" +
                      ",DownType" +
                      ",DownReason" +
                      ",Des" +
                      ",StartTime" +
                       ") " +
                      "VALUES " +
                      "(" +
                      "@ID" +
                      ",@StationID" +
                      ",@DownType" +
                      ",@DownReason" +
                      ",@Des" +
                      ",@StartTime" +
                      ")";
                // StartTime is the only parameter bound as DateTime, so md.StartTime goes to the
                // server as a date value rather than as text.
                parameters = new SqlParameter[]{ 
					    new SqlParameter("@ID", SqlDbType.VarChar),
						new SqlParameter("@StationID", SqlDbType.VarChar),
                        new SqlParameter("@DownType", SqlDbType.VarChar),
                        new SqlParameter("@DownReason", SqlDbType.VarChar),
                        new SqlParameter("@Des", SqlDbType.VarChar),
                        new SqlParameter("@StartTime", SqlDbType.DateTime)
                        };
                parameters[0].Value = md.ID;
                parameters[1].Value = md.StationID;
                parameters[2].Value = md.DownType;
                parameters[3].Value = md.DownReason;
                parameters[4].Value = md.Des;
                parameters[5].Value = md.StartTime;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 更新一条信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(InjectionDownRecordModel md)
        {
            try
            {
                // Closes all of the station's open rows at once. If AddInfo ran twice with no
                // UpdateInfo in between, both rows get the same EndTime; if no row is open,
                // nothing changes.
                string sql = "UPDATE " + TableName +
                             " SET EndTime=@EndTime" + 
                             " WHERE StationID = @StationID AND EndTime IS NULL";
                // The array order differs from the SQL text, with StationID first. That is
                // harmless because parameters are matched by name, but the indices below must
                // follow this array.
                SqlParameter[] parameters = 
                {
					        new SqlParameter("@StationID",SqlDbType.VarChar),
                            new SqlParameter("@EndTime",SqlDbType.DateTime)
                        };
                parameters[0].Value = md.StationID;                       
                parameters[1].Value = md.EndTime;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                // Returns true even when no row matched, since the affected-row count is ignored.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 获取停机时间
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataTable SearchByTime(string StartTime, string EndTime)
        {
            try
            {
                string sql = "SELECT * FROM  t_cfg02_stop_time ";
                // BETWEEN includes both ends, so a stop that starts exactly at EndTime is
                // returned. The bounds are strings, which SQL Server converts when comparing them
                // with StartTime.
                sql = sql + "where StartTime between @StartTime and @EndTime";
                SqlParameter[] parameters =
                {
                            new SqlParameter("@StartTime",SqlDbType.VarChar),
                            new SqlParameter("@EndTime",SqlDbType.VarChar)
                        };
                // A null bound is replaced with an empty string so the parameter always carries a
                // value.
                parameters[0].Value = StartTime ?? "";
                parameters[1].Value = EndTime ?? "";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {

                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 获取模式变化情况
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="ModelId"></param>
        /// <returns></returns>
        public DataTable SearchChangeRecord(string StartTime, string EndTime,string ModelId)
        {
            try
            {
                string sql = "SELECT *  FROM t_cfg02_model_counter  ";
                sql += "where ModelId= @ModelId and Times between @StartTime and @EndTime";
                // UNION ALL appends the history table's rows to the current ones and keeps any
                // duplicates. Both SELECT * halves must have matching column layouts, and the same
                // three parameters serve both halves.
                sql += " UNION ALL   SELECT * FROM t_cfg02_model_counter_his where ModelId= @ModelId and Times between @StartTime and @EndTime";
                SqlParameter[] parameters =
                {
                            new SqlParameter("@ModelId",SqlDbType.VarChar),
                            new SqlParameter("@StartTime",SqlDbType.VarChar),
                            new SqlParameter("@EndTime",SqlDbType.VarChar)
                        };
                parameters[0].Value = ModelId ?? "";
                parameters[1].Value = StartTime ?? "";
                parameters[2].Value = EndTime ?? "";

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {

                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 获取维修时间
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataTable SearchRepaorByTime(string StartTime, string EndTime)
        {
            try
            {
                string sql = "SELECT T1.* FROM t_cfg02_down_time AS T1 ";
                // Keeps only reasons whose IsRepair equals '是'. Each stop row joins on DownReason
                // = Type, so one matching name row per Type gives one result row, and several
                // would repeat the stop.
                sql += "INNER JOIN (SELECT TYPE,IsRepair from t_cfg02_name WHERE IsRepair='是') T2 ";
                sql += "ON  T1.DownReason=T2.Type ";
                sql += "where T1.StartTime between @StartTime and @EndTime";
                SqlParameter[] parameters =
                {
                            new SqlParameter("@StartTime",SqlDbType.VarChar),
                            new SqlParameter("@EndTime",SqlDbType.VarChar)
                        };
                parameters[0].Value = StartTime ?? "";
                parameters[1].Value = EndTime ?? "";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {

                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                // A null return means the query failed, while an empty table means no rows
                // matched.
                return null;
            }
        }

    }
}

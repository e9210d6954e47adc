/*
 * Reads paint-line loading records in a time window from Paintline_Loadingdata in the
 * PRODUCTION_DATA database. It uses the second connection string, SqlHelper.GetConnSting1, rather
 * than the one the other classes use. It returns timestamp, order, skid, colour set values and
 * twelve BC columns for each of two sides, sorted by time. If anything throws, the error is logged
 * and null is returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
namespace MESClassLibrary.DAL.PaintDown
{
    public class PaintDownDal
    {
        #region 查询      
        /// <summary>
        /// 根据时间段查询
        /// </summary>
        /// <returns>成功数据集，失败null</returns>
        public DataTable SearchInfoByTime(string time1,string time2)
        {
            // dt starts as null and is assigned only after the query succeeds, so the single
            // return at the end gives null on any failure.
            DataTable dt = null;
             try
            {
                // BETWEEN includes both ends, so a row stamped exactly at time2 is included.
                string strSql = @"
                    SELECT  [TimeStamp]
                          ,[Ordernumber]
                          ,[Skid_No]
                          ,[Setvalue_BC_Color_No]
                          ,[Setvalue_CC_Color_No]
	                      ,Setvalue_PR_Color_No
                          ,[Side_1_BC01]
                          ,[Side_1_BC02]
                          ,[Side_1_BC03]
                          ,[Side_1_BC04]
                          ,[Side_1_BC05]
                          ,[Side_1_BC06]
                          ,[Side_1_BC07]
                          ,[Side_1_BC08]
                          ,[Side_1_BC09]
                          ,[Side_1_BC10]
                          ,[Side_1_BC11]
                          ,[Side_1_BC12]
                          ,[Side_2_BC01]
                          ,[Side_2_BC02]
                          ,[Side_2_BC03]
                          ,[Side_2_BC04]
                          ,[Side_2_BC05]
                          ,[Side_2_BC06]
                          ,[Side_2_BC07]
                          ,[Side_2_BC08]
                          ,[Side_2_BC09]
                          ,[Side_2_BC10]
                          ,[Side_2_BC11]
                          ,[Side_2_BC12]
  
                      FROM [PRODUCTION_DATA].[dbo].[Paintline_Loadingdata]
                      WHERE TimeStamp BETWEEN @time1 AND @time2
                      ORDER BY TimeStamp";
                SqlParameter[] sqllist = new SqlParameter[2];
                // Both bounds are passed as text, and SQL Server has to convert them to compare
                // with TimeStamp. A null bound becomes NULL, which makes BETWEEN false and returns
                // no rows.
                sqllist[0] = new SqlParameter("@time1", SqlDbType.VarChar);
                sqllist[0].Value = (object)time1 ?? DBNull.Value;
                sqllist[1] = new SqlParameter("@time2", SqlDbType.VarChar);
                sqllist[1].Value = (object)time2 ?? DBNull.Value;
                // This connection is GetConnSting1, not GetConnSting.
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting1(), CommandType.Text, strSql, sqllist).Tables[0];
            }
            catch(Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
             return dt;
        }
        #endregion
    }
}

/*
 * Lists bar codes flagged for polishing in a time window that never reached stock-in. It collects
 * them into a temporary table, then anti-joins that table against tb_StockIn. On failure it logs
 * the error and returns null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.painting
{
    public class PolishingNotStockDal
    {
        #region 查询
        /// <summary>
        /// 漆前抛光不入库条码信息
        /// </summary>
        /// <returns>成功:数据集 失败:null</returns>
        public DataTable PolishingNotStockkBarCode(string time1, string time2)
        {
            // dt stays null unless ExecuteDataset succeeds, so the catch path returns null.
            DataTable dt = null;
            try
            {
                // #a is dropped first if it already exists on this session. The distinct bar codes
                // kept have an inspectResult containing '抛光' and start with '22'. Those with no
                // tb_StockIn row (s.ID is null) are returned.
                string strSql = @"if OBJECT_ID(N'tempdb..#a',N'U') is not null
                                    DROP TABLE #a
                                    CREATE TABLE #a(barcode nvarchar(50))
                                    INSERT INTO #a
                                            ( barcode )
                                    (SELECT  DISTINCT barcode FROM dbo.tb_InspectResult
									WHERE createTime BETWEEN @time1 AND @time2
									AND inspectResult LIKE '%抛光%' AND barcode LIKE '22%')
                                    
                                    SELECT #a.barcode FROM #a LEFT OUTER JOIN dbo.tb_StockIn s ON #a.barcode=s.barcode where s.ID is null";
                SqlParameter[] sqllist = new SqlParameter[2];
                sqllist[0] = new SqlParameter("@time1", SqlDbType.VarChar);
                sqllist[0].Value = (object)time1 ?? DBNull.Value;
                sqllist[1] = new SqlParameter("@time2", SqlDbType.VarChar);
                sqllist[1].Value = (object)time2 ?? DBNull.Value;
                // The batch produces one result set, from the final SELECT, and that table is
                // returned.
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist).Tables[0];
                return dt;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return dt;
            }

        }
        #endregion


    }
}

/*
 * Finds barcodes that passed inspection in a time window but have no stock-in row. It runs one
 * parameterised SQL batch and returns the first result table, or null when anything fails.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using System;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL.Painting
{
    /// <summary>
    /// 补漆
    /// </summary>
    public class NotStockBarCodeDal
    {
        public DataTable NotStockInBarCode(string time1, string time2)
        {
            DataTable dt = null;
            try
            {
                // The batch rebuilds the temp table #a with the distinct barcodes whose
                // tb_InspectResult row falls between @time1 and @time2 and equals '[合格]'. A left
                // join to tb_StockIn with s.ID null then keeps only the barcodes with no stock-in
                // row. DROP, CREATE and INSERT return no result set, so the final SELECT is
                // Tables[0].
                string sql = "if OBJECT_ID(N'tempdb..#a',N'U') is not null\r\n                                    DROP TABLE #a\r\n                                    CREATE TABLE #a(barcode nvarchar(50))\r\n                                    INSERT INTO #a\r\n                                            ( barcode )\r\n                                    SELECT DISTINCT barcode FROM dbo.tb_InspectResult\r\n                                    WHERE  createTime BETWEEN  @time1 AND @time2\r\n                                    AND inspectResult ='[合格]'\r\n                                    --质检合格的所有条码\r\n                                    --SELECT * FROM #a  \r\n                                    --入库的条码\r\n                                    --SELECT barcode FROM #a WHERE barcode  IN (SELECT barcode FROM dbo.tb_StockIn)   \r\n                                    --未入库条码\r\n                                    SELECT #a.barcode FROM #a LEFT OUTER JOIN dbo.tb_StockIn s ON #a.barcode=s.barcode where s.ID is null";
                SqlParameter[] param = new SqlParameter[2];
                param[0] = new SqlParameter("@time1", SqlDbType.NVarChar);
                // Both bounds are sent as NVarChar strings, so SQL Server converts them when
                // comparing with createTime. A null bound is sent as an empty string instead of
                // DBNull.
                param[0].Value = time1 ?? "";
                param[1] = new SqlParameter("@time2", SqlDbType.NVarChar);
                param[1].Value = time2 ?? "";
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param).Tables[0];
            }
            catch (Exception e) {
                // The error is only logged. dt stays null, so the caller gets null rather than an
                // exception.
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
    }
}

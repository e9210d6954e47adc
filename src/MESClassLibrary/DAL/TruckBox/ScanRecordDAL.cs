/*
 * Reads up to 100 scan records whose ScanTime lies between two caller-given times, newest ID
 * first. Each scan is paired with a product name through a lookup on the barcode prefix. On an
 * exception the error is logged and null is returned, through the single return at the end.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL.TruckBox
{
    public class ScanRecordDAL
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="time2"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string time1, string time2)
        {
            // Starts as null so that a failed query falls through to the final return and yields
            // null.
            DataTable dt = null;
            try
            {
                // The left join keeps every scan and matches the first 10 characters of BarCode
                // against tb_Product.StockNo. ProductName is NULL when no product matches. If
                // several products share a StockNo, one scan appears once per match, which uses up
                // part of the 100-row limit. BETWEEN includes both endpoints.
                string sqlStr = @"SELECT top 100 dbo.tb_ScanRecord_OpenDoor.BarCode, dbo.tb_ScanRecord_OpenDoor.IsOk, dbo.tb_ScanRecord_OpenDoor.ScanTime, 
                                dbo.tb_Product.ProductName
                                FROM dbo.tb_ScanRecord_OpenDoor LEFT OUTER JOIN
                                dbo.tb_Product ON substring(dbo.tb_ScanRecord_OpenDoor.BarCode,1,10) = dbo.tb_Product.StockNo
                                where ScanTime between @time1 and @time2
                                order by dbo.tb_ScanRecord_OpenDoor.ID desc";

                SqlParameter[] pars = 
                {
                    new SqlParameter("@time1",SqlDbType.VarChar),
                    new SqlParameter("@time2",SqlDbType.VarChar),
                };
                // The times are sent as varchar and converted by SQL Server to compare with
                // ScanTime, so their text format must be one the server can parse. A null bound
                // becomes DBNull, and the BETWEEN then matches no rows.
                pars[0].Value = (object)time1 ?? DBNull.Value;
                pars[1].Value = (object)time2 ?? DBNull.Value;

                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
    }
}

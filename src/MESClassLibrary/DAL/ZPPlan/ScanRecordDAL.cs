/*
 * Counts how often a barcode was recorded at a station in tb_ScanRecord; database errors are not
 * caught here and reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.ZPPlan
{
    /// <summary>
    /// 装配零件扫描记录
    /// </summary>
    public class ScanRecordDAL
    {
        /// <summary>
        /// 条码在该工位扫描过的次数（0 为未扫描）
        /// </summary>
        public int IsScan(string barcode, string stationID)
        {
            string sql = "select count(*) from tb_ScanRecord where BarCode=@BarCode and StationID=@StationID";
            SqlParameter[] parameters =
            {
                new SqlParameter("@BarCode", SqlDbType.VarChar) { Value = barcode },
                new SqlParameter("@StationID", SqlDbType.VarChar) { Value = stationID }
            };
            // count(*) yields a single number, 0 when nothing matches; a barcode scanned twice at
            // the station returns 2.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters));
        }
    }
}

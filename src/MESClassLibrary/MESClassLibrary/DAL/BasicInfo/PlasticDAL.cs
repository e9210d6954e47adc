/*
 * Reads part data from tb_Plastic. One method returns the rows for one part at one station. The
 * other returns every part set up for a station, joined with product names and stock numbers. Both
 * return a DataTable, or null after logging an exception through LogErrBLL.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class PlasticDAL
    {
        /// <summary>
        /// 通过零件号得到数据
        /// </summary>
        public DataTable SearchInfo(string partNo, string stationID)
        {
            try
            {
                // Both PartNo and StationID must match. The values are sent unchanged, so a null
                // argument leaves its parameter without a value and the query fails into the
                // catch.
                string sql = "select * from [tb_Plastic] where [PartNo]=@partNo and StationID=@StationID";
                SqlParameter[] parm = new SqlParameter[2];
                parm[0] = new SqlParameter("@partNo", SqlDbType.VarChar);
                parm[0].Value = partNo;
                parm[1] = new SqlParameter("@StationID", SqlDbType.VarChar);
                parm[1].Value = stationID;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parm).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        #region 通过工位号获得零件
        /// <summary>
        /// 通过工位号获得零件
        /// </summary>
        public DataTable SearchPartByStation(string stationNo)
        {
            try
            {
                // The INNER JOIN drops plastic parts that have no tb_Product row with the same
                // PartNo. The WHERE on StationNo drops parts whose station is unmatched. In SQL
                // Server, SUBSTRING with start 0 yields only the first three characters, so rows
                // are ordered by that prefix; for example, "ABCDE" sorts as "ABC".
                string sql = @"SELECT dbo.tb_Station.StationNo, dbo.tb_Product.ProductName, dbo.tb_Plastic.PartNo, dbo.tb_Product.StockNo
                                FROM  dbo.tb_Plastic INNER JOIN
                                dbo.tb_Product ON dbo.tb_Plastic.PartNo = dbo.tb_Product.PartNo LEFT OUTER JOIN
                                dbo.tb_Station ON dbo.tb_Plastic.StationID = dbo.tb_Station.StationID
                                where dbo.tb_Station.StationNo=@StationNo
                                ORDER BY  SUBSTRING(ProductName,0,4)";
                SqlParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@StationNo", SqlDbType.VarChar);
                parm[0].Value = stationNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parm).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion
    }
}

/*
 * Reads car type data from tb_CarType, either alone or joined with tb_Product, as DataTables
 * filled by SqlHelper. Each query runs on its own, with no shared state. Every method logs any
 * exception through LogErrBLL and returns null. A null result therefore means failure, while an
 * empty table means no match.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class CarTypeDAL
    {
        public DataTable SearchInfo()
        {
            try
            {
                // Returns all car types sorted by ManufacturerID. Rows with the same manufacturer
                // come back in no fixed order.
                string sql = "select * from tb_CarType ORDER BY ManufacturerID ";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 通过车型名获取信息
        /// </summary>
        public DataTable SearchInfoByName(string CarTypeName)
        {
            try
            {
                // Lists each product of the named car type with its part and stock numbers. The
                // WHERE clause tests a tb_CarType column, so products with no matching car type
                // drop out despite the outer join.
                string sql = @"SELECT dbo.tb_CarType.CarTypeName, dbo.tb_Product.ProductName, dbo.tb_Product.PartNo, dbo.tb_Product.StockNo,dbo.tb_CarType.ID
                                FROM dbo.tb_Product LEFT OUTER JOIN
                                dbo.tb_CarType ON dbo.tb_Product.CarTypeID = dbo.tb_CarType.ID  
                                where dbo.tb_CarType.CarTypeName=@CarTypeName";
                SqlParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@CarTypeName", SqlDbType.VarChar);
                parm[0].Value = CarTypeName ?? "";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parm).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 通过条件获取信息
        /// </summary>
        public DataTable SearchInfo(string CarTypeName)
        {
            try
            {
                // Matches the name exactly. A null name is sent as an empty string, so it only
                // finds rows whose CarTypeName is empty.
                string sql = @"SELECT  * from tb_CarType
                                where CarTypeName =@CarTypeName";
                SqlParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@CarTypeName", SqlDbType.VarChar);
                parm[0].Value = CarTypeName ?? "";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parm).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

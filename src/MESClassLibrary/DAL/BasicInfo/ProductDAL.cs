/*
 * Reads product, car and work-order rows. Each method runs one parameterized SELECT * through
 * SqlHelper and returns the first result table. Queries use ManageProduct unqualified and by
 * three-part names in two databases, and ManageCar and ZhuzheStock in PMCs. For this reason, those
 * databases must be reachable on the connection from SqlHelper.GetConnSting. Every method logs any
 * exception through LogErrBLL.AddInfo and returns null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class ProductDAL
    {
        /// <summary>
        /// The queries below write their table names directly and do not read this field.
        /// </summary>
        public static string TableName = "ManageProduct";
        /// <summary>
        /// 根据 产品类型编码 查询 产品类型名称 工位1编码 工位2编码 工位3编码 工位4编码
        ///                    工位5编码 工位6编码 二维码格式 产品图片
        /// </summary>
        /// <param name="type"></param>
        /// <param name="stationNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByType(string type, string stationNo)
        {
            try
            {

                // Both the type code and the station must match, so the same type at another
                // station is not returned.
                string sql = "SELECT * FROM ManageProduct WHERE ProductTypeNo  = @ProductTypeNo AND StationNo = @StationNo";
                SqlParameter[] parameter ={ 
                                     new SqlParameter("@ProductTypeNo", SqlDbType.VarChar ),
                                    new SqlParameter("@StationNo",SqlDbType.VarChar)
                                 };
                parameter[0].Value = type;
                parameter[1].Value = stationNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }
        public DataTable SearchInfoAllByType(string type)
        {
            try
            {

                // Same lookup as SearchInfoByType without the station condition, so rows for every
                // station of that type come back.
                string sql = "SELECT * FROM ManageProduct WHERE ProductTypeNo  = @ProductTypeNo";
                SqlParameter[] parameter ={ 
                                     new SqlParameter("@ProductTypeNo", SqlDbType.VarChar )
                                 };
                parameter[0].Value = type;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }
        /// <summary>
        /// 根据 产品名称 查询
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable SearchInfoByName(string ProductName, string ProductTypeNo)
        {
            try
            {
                // The OR returns rows matching either the product name or the type code, so two
                // different products can come back when the arguments refer to different products.
                string sql = "SELECT * FROM [PACManage].[dbo].[ManageProduct] WHERE ProductNameNo = @ProductName OR ProductTypeNo  = @ProductTypeNo";
                SqlParameter[] parameter ={ 
                new SqlParameter("@ProductName", SqlDbType.VarChar ),
                 new SqlParameter("@ProductTypeNo", SqlDbType.VarChar ) 
                };
                parameter[0].Value = ProductName;
                parameter[1].Value = ProductTypeNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }
        /// <summary>
        /// 过站检验工单是否属于正确机型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable SearchInfoByPartNo(string partNo)
        {
            try
            {
                // Only the part number is matched, not PartRev, so rows for every revision of the
                // part come back.
                string sql = "SELECT * FROM [PMCs].[dbo].[ManageCar] WHERE PartNo = @PartNo";
                SqlParameter[] parameter ={ 
                new SqlParameter("@PartNo", SqlDbType.VarChar )
                };
                parameter[0].Value = partNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }
        /// <summary>
        /// 过站检验工单子系统是否录入
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable SearchIsImportByStockNo(string StockNo)
        {
            try
            {
                // A returned row shows the work order is recorded in ZhuzheStock;
                // SearchInfoByStock runs the same query.
                string sql = "SELECT * FROM [PMCs].[dbo].[ZhuzheStock] WHERE StockNo = @StockNo";
                SqlParameter[] parameter ={ 
                new SqlParameter("@StockNo", SqlDbType.VarChar )
                };
                parameter[0].Value = StockNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }
        /// <summary>
        /// 根据 产品名称 查询
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable SearchInfoByProductName(string ProductName)
        {
            try
            {
                // Matches ProductNameNo only, in the PMCs database, whereas SearchInfoByName reads
                // PACManage and also matches the type code.
                string sql = "SELECT * FROM [PMCs].[dbo].[ManageProduct] WHERE ProductNameNo = @ProductName";
                SqlParameter[] parameter ={ 
                new SqlParameter("@ProductName", SqlDbType.VarChar )
                 };
                parameter[0].Value = ProductName;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoAll()
        {
            try
            {
                // There is no filter, so every product row is returned, and null is passed for the
                // parameters because the text has no placeholders.
                string sql = "SELECT * FROM [PMCs].[dbo].[ManageProduct]";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }
        public DataTable SearchInfoByStock(string StockNo)
        {
            try
            {
                // Same SQL and binding as SearchIsImportByStockNo.
                string sql = "SELECT * FROM [PMCs].[dbo].[ZhuzheStock] WHERE StockNo = @StockNo";
                SqlParameter[] parameter ={ 
                new SqlParameter("@StockNo", SqlDbType.VarChar )
                 };
                parameter[0].Value = StockNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameter).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }

        }
    }
}

/*
 * Answers two pairing questions from tb_PunchAndStation by joining its product and station IDs to
 * part and station numbers. IsMath checks whether two part numbers are stored together in one row.
 * IsMath1 checks whether a part number is linked to a station number. Callers can read a non-empty
 * table as a match, an empty table as no match, and null as a logged database error.
 */
using System;
using System.Data;
using MESClassLibrary.Model;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchAndStationDAL
    {
        /// <summary>
        /// 查询两个件是否匹配
        /// </summary>
        /// <param name="partNo1"></param>
        /// <param name="partNo2"></param>
        /// <returns></returns>
        public DataTable IsMath(string partNo1, string partNo2)
        {
            try
            {
                // The WHERE clause tests columns of both joined product tables, so a row whose
                // ProductID1 or ProductID2 finds no product drops out, and the LEFT OUTER JOINs
                // act as inner joins. PartNo1 and ProductName1 come from ProductID1, and PartNo2
                // and ProductName2 from ProductID2. Argument order therefore matters: IsMath(a, b)
                // and IsMath(b, a) can give different answers.
                string strSql = @"SELECT tb_Product_1.PartNo AS PartNo1, tb_Product_1.ProductName AS ProductName1, dbo.tb_Product.PartNo AS PartNo2, 
                            dbo.tb_Product.ProductName AS ProductName2
                            FROM dbo.tb_PunchAndStation LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_PunchAndStation.ProductID2 = dbo.tb_Product.ProductID LEFT OUTER JOIN
                            dbo.tb_Product AS tb_Product_1 ON dbo.tb_PunchAndStation.ProductID1 = tb_Product_1.ProductID
                            where tb_Product_1.PartNo=@partNo1 and dbo.tb_Product.PartNo =@partNo2";
                

                SqlParameter[] parameters = null;
                parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@partNo1", SqlDbType.VarChar);
                parameters[0].Value = partNo1;
                parameters[1] = new SqlParameter("@partNo2", SqlDbType.VarChar);
                parameters[1].Value = partNo2;
              
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql,
                                   parameters).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }

        }       

        /// <summary>
        /// 找某个件是否可以加入站点
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="stationNo"></param>
        /// <returns></returns>
        public DataTable IsMath1(string partNo,string stationNo)
        {
            try
            {
                // Only ProductID1 is joined to the product table here, so a part stored only in
                // the ProductID2 column is not found by this check. SELECT * returns the columns
                // of all three joined tables.
                string strSql = @"SELECT * FROM dbo.tb_PunchAndStation ps
                            LEFT OUTER JOIN dbo.tb_Product p ON ps.ProductID1=p.ProductID 
                            LEFT OUTER JOIN dbo.tb_Station s ON ps.StationID=s.StationID
                            WHERE s.StationNo=@stationNo AND p.PartNo=@PartNo";


                SqlParameter[] parameters = null;
                parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                parameters[0].Value = partNo;
                parameters[1] = new SqlParameter("@stationNo", SqlDbType.VarChar);
                parameters[1].Value = stationNo;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql,
                                   parameters).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }

        }

    }
}

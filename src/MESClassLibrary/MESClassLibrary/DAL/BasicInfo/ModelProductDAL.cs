/*
 * Finds the link rows between a model number and a part number by joining tb_Model_Product with
 * tb_ModelInfo and tb_Product. The matching rows come back as a DataTable. Any exception is logged
 * through LogErrBLL and turns into a null result.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    public class ModelProductDAL
    {
        /// <summary>
        /// 通过型号、零件号得到数据
        /// </summary>
        public DataTable SearchInfo(string ModelNo, string partNo)
        {
            try
            {
                // Both conditions must hold, so the WHERE on ModelNo and PartNo also removes any
                // rows the outer joins left unmatched. An empty table therefore means the pair is
                // not linked. The join uses the column name ProuctID as it stands in
                // tb_Model_Product.
                string sql = @"SELECT  dbo.tb_Model_Product.ModelID, dbo.tb_ModelInfo.ModelNo, dbo.tb_Product.PartNo, 
                            dbo.tb_Model_Product.ProuctID
                            FROM  dbo.tb_Model_Product LEFT OUTER JOIN
                            dbo.tb_ModelInfo ON dbo.tb_Model_Product.ModelID = dbo.tb_ModelInfo.ID LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_Model_Product.ProuctID = dbo.tb_Product.ProductID
                            WHERE ModelNo=@ModelNo AND PartNo=@partNo";
                SqlParameter[] parm = new SqlParameter[2];
                parm[0] = new SqlParameter("@ModelNo", SqlDbType.VarChar);
                parm[0].Value = ModelNo;
                parm[1] = new SqlParameter("@partNo", SqlDbType.VarChar);
                parm[1].Value = partNo;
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

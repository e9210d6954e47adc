/*
 * Lists the barcodes held in BBMPT.dbo.tmp_barCode for which no tb_InspectResult row exists.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using System;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL.Painting
{
    public class NotUpBarCodeDal
    {
        public DataTable NotUpBarCode()
        {
            DataTable dt = null;
            try
            {
                string sql = "SELECT [barCode]\r\n                                  FROM [BBMPT].[dbo].[tmp_barCode] a\r\n                                  WHERE a.barCode  NOT in (SELECT DISTINCT barcode FROM dbo.tb_InspectResult v )";
                // The query takes no parameters, so null is passed for the parameter array.
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null).Tables[0];
            }
            catch (Exception e)
            {
                // The error is only logged, so callers receive null.
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
    }
}

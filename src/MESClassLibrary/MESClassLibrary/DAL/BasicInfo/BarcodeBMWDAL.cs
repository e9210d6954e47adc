/*
 * Writes and reads barcode strings in table tb_BarCode_IXVIVAN through SqlHelper, using
 * parameterised SQL. Both methods catch every exception and log its text, with the calling method,
 * through LogErrBLL. They then report failure by their return value (false or null) instead of
 * throwing, so callers must check it.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
   public class BarcodeBMWDAL
    {
        /// <summary>
        /// 保存二维码数据
        /// </summary>
       public bool AddInfo(tb_BarCode_IXVIVAN md)
       {
           try
           {
               string str = "insert into tb_BarCode_IXVIVAN (BarCode) values(@BarCode)";
               SqlParameter[] parm = new SqlParameter[1];
               parm[0] = new SqlParameter("@BarCode", SqlDbType.VarChar);
               // A null BarCode is sent as DBNull, so the row is stored with SQL NULL in that
               // column.
               parm[0].Value = (object)md.BarCode ?? DBNull.Value;
               SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, str, parm);
               return true;
           }
           catch (Exception ex)
           {
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return false;
           }
       }

       public DataTable SearchSeq(string barcode)
       {
           try
           {
               // Returns at most one row: the one with the highest ID whose BarCode contains the
               // text anywhere. For example, "123" matches "A123B". A null argument becomes "",
               // which matches the newest row with a non-null BarCode.
               string sql = "select top 1 BarCode from tb_BarCode_IXVIVAN where BarCode like '%' + @BarCode + '%' order by ID desc";
               SqlParameter[] parm = new SqlParameter[1];
               parm[0] = new SqlParameter("@BarCode", SqlDbType.VarChar);
               parm[0].Value = barcode ?? "";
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

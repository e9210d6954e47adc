/*
 * Reads paint colour data from tb_PaintColorInfo by stock number. One method returns the full
 * rows; the other returns a single Paint_No for a stock number and colour. Failures are logged
 * through LogErrBLL, after which the table method returns null and the string method returns an
 * empty string.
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
    public class PaintColorDAL
    {
        #region  根据物料号获取喷涂颜色
        /// <summary>
        /// 根据物料号获取喷涂颜色
        /// </summary>
        public DataTable SearchColorByStock(string stockNo)
        {
            try
            {
                string sql = "select * from tb_PaintColorInfo where StockNo=@StockNo";
                SqlParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@StockNo", SqlDbType.VarChar);
                // A null stockNo becomes "", which matches only rows with an empty StockNo.
                parm[0].Value = stockNo ?? "";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parm).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据物料号获取颜色代码
        /// </summary>
        public string paintColor(string stockNo, string color)
        {
            try
            {
                // This stays empty when nothing matches. Callers therefore get "" both for no
                // match and for an error, and cannot tell the two apart.
                string str = "";
                string sql = "select Paint_No from tb_PaintColorInfo where StockNo=@Stock and Color=@Color";
                SqlParameter[] parm = new SqlParameter[2];
                parm[0] = new SqlParameter("@Stock", SqlDbType.VarChar);
                parm[0].Value = stockNo ?? "";
                parm[1] = new SqlParameter("@Color", SqlDbType.VarChar);
                parm[1].Value = color ?? "";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parm).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // With several matching rows the first is used, and without an ORDER BY which
                    // row comes first is not fixed. A NULL Paint_No gives "" through
                    // DBNull.ToString.
                    str = dt.Rows[0]["Paint_No"].ToString();
                }
                return str;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
        #endregion

    }
}

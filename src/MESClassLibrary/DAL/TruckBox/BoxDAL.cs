/*
 * Writes box numbers into tb_Box_tx and finds the most recently inserted one that starts with a
 * given prefix, both through parameterized SQL via SqlHelper. Errors are logged and reported as
 * false or an empty string rather than thrown.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.TruckBox
{
    public class BoxDAL
    {
        /// <summary>
        /// 保存箱信息
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(tb_Box_tx md)
        {
            try
            {
                // Only BoxNo is written; the other properties of md are not used.
                string sql = "insert into tb_Box_tx(BoxNo) values(@BoxNo)";

                SqlParameter[] Parameterlist = new SqlParameter[1];
                Parameterlist[0] = new SqlParameter("@BoxNo", SqlDbType.VarChar);
                Parameterlist[0].Value = md.BoxNo;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, Parameterlist);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }


        /// <summary>
        /// 查询上一个箱号
        /// </summary>
        /// <returns></returns>
        public string OldNo(string box)
        {
            try
            {
                string result = "";

                // The LIKE pattern is the prefix followed by %, and ordering by Id desc picks the
                // highest-Id match; for example, prefix C01 returns C010045 over C010044 if it has
                // the larger Id. Any % or _ inside box also acts as a wildcard.
                string sql = "select top 1 BoxNo from tb_Box_tx where BoxNo like @BoxNo + '%' order by Id desc";

                SqlParameter[] Parameterlist = new SqlParameter[1];
                Parameterlist[0] = new SqlParameter("@BoxNo", SqlDbType.VarChar);
                // A null prefix becomes empty, so the pattern is just % and the highest-Id box
                // overall is returned.
                Parameterlist[0].Value = box ?? string.Empty;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, Parameterlist).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    result = dt.Rows[0]["BoxNo"].ToString();
                }
                return result;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }

        }

    }
}

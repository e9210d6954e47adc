/*
 * Reads the newest row of Table1, taken as the highest ID, from a database the caller names by
 * connection string. It returns null after logging if the query fails.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.DAL.Weight
{
    public class WeighDAL
    {
        public DataTable SearchInfo(string Conn)
        {
            try
            {
                string strSql = @"select  top 1 * from Table1 order by ID desc";

                // Uses the caller's connection string instead of SqlHelper.GetConnSting(). An
                // empty table comes back when Table1 has no rows.
                return SqlHelper.ExecuteDataset(Conn, CommandType.Text, strSql).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

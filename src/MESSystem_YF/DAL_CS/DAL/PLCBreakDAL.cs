/*
 * Returns every row of tb_PLC_Break ordered by ID, with no parameters; on error it logs through
 * LogErrBLL and returns null instead of a table.
 */
using MESClassLibrary.BLL.Log;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.Injection
{
    public class PLCBreakDAL
    {
        public DataTable SearchBreak()
        {
            try
            {
                string sql = "select * from tb_PLC_Break order by ID";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

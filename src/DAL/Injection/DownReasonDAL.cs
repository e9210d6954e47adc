/*
 * Returns every row of t_cfg02_name, the same table the repair search filters by IsRepair, as a
 * DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.Injection
{
    public class DownReasonDAL
    {
        public DataTable SearchReason()
        {
            try
            {
                string sql = "SELECT * FROM t_cfg02_name";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql).Tables[0];
            }
            catch (Exception ex)
            {

                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                // A null return means the query failed and was logged, so callers must check it
                // before using the table.
                return null;
            }
        }

    }
}

/*
 * Loads every row of tb_PLC_Mould whose Des equals the given station, in ascending ID order. On an
 * exception it logs the error and returns null.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace MESClassLibrary.DAL
{
    public class PLCMouldDAL
    {
        public DataTable SearchMould(string station)
        {
            try
            {
                string strSql = "select * from tb_PLC_Mould where Des=@Des order by ID";

                SqlParameter[] pars = 
                {
                    new SqlParameter("@Des",SqlDbType.VarChar),
                };
                // A null station becomes DBNull. Since "Des = NULL" is never true in SQL, that
                // call returns an empty table rather than the rows whose Des is null.
                pars[0].Value = (object)station ?? DBNull.Value;

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Looks up station rows in Bas_Station by their Station code. It returns every column of the
 * matching rows as a DataTable. If the query fails, it logs the exception through LogErrBLL and
 * returns null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 工站数据操作数据访问数据库类
    /// </summary>
    public class StationDAL
    {
        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "Bas_Station";

        /// <summary>
        /// 根据编号查询信息
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        public DataTable SearchInfoByNo(string station)
        {
            try
            {
                // Matches on the Station code column, not on an ID. Any number of rows may be
                // returned, and none is an empty table.
                string sql = "select * from " + TableName + " where ([Station]=@Station)";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@Station",SqlDbType.VarChar),
                 };
                parameters[0].Value = station;

                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                // An empty table means that no station has this code. A null result from the catch
                // block means that the query failed.
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(),
                                System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Loads the tb_ZPTag rows configured for a station, looked up by station number through a subquery
 * on tb_Station and ordered by ID. SearchRead returns the rows with Flag 0 and SearchWrite the
 * rows with Flag 1, per their summaries the reader and log-writing settings. A null station is
 * bound as an empty string, which normally matches no station and gives an empty table. On an
 * exception, both methods log through LogErrBLL.AddInfo and return null.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL.ZPPlan
{
    public class ZPTagDAL
    {
        /// <summary>
        /// 查询读码器配置
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        public DataTable SearchRead(string station)
        {
            try
            {
                // If the station number matches more than one tb_Station row, the scalar subquery
                // raises an error and the caller receives null.
                string sql = @"select * from tb_ZPTag where StationID=(select StationID from dbo.tb_Station where StationNo =@station) and Flag=0 order by ID";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@station",SqlDbType.VarChar){Value=station ?? ""}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询写日志配置
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        public DataTable SearchWrite(string station)
        {
            try
            {
                string sql = @"select * from tb_ZPTag where StationID=(select StationID from dbo.tb_Station where StationNo =@station) and Flag=1 order by ID";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@station",SqlDbType.VarChar){Value=station ?? ""}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}

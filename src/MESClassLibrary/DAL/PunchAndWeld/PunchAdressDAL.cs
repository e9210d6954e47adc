/*
 * Reads the rows of tb_PunchAddress that belong to one punch device and one RW value, ordered by
 * ID.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.Model;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchAdressDAL
    {
        /// <summary>
        /// 冲压地址
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string deviceNo,int i)
        {
            try
            {
                // Ordering by ID gives callers the same row order on every call. A device with no
                // rows for the given RW yields an empty table, while any exception yields null
                // after logging.
                string strSql = @"SELECT  *  from tb_PunchAddress where DeviceNo=@DeviceNo and RW=@RW order by ID";

                SqlParameter[] parameters = null;
                parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                parameters[0].Value = deviceNo;
                // The second argument i is passed unchanged as the integer RW filter.
                parameters[1] = new SqlParameter("@RW", SqlDbType.Int);
                parameters[1].Value = i;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql,
                                   parameters).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}

/*
 * Reads punch device rows from tb_PunchDevice, either the whole table or only the rows with a
 * given device name, each time as a DataTable.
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
    public class PunchDeviceDAL
    {
        /// <summary>
        /// 查询冲压设备信息
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfo()
        {
            try
            {
                // There is no ORDER BY, so the row order is whatever the database returns and
                // should not be relied on.
                string strSql = "select * from tb_PunchDevice ";        
               
                // This call passes no parameters because the query has no filter.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql).Tables[0]; 
                return dt;
            }
            catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(),MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询设备编号
        /// </summary>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        public DataTable SearchDeviceNo(string deviceName)
        {
            try
            {
                // All columns of the matching rows are returned, not only the device number, and
                // the caller picks the value it needs. Names are matched exactly, so zero or
                // several rows can come back.
                string strSql = "select * from tb_PunchDevice  where DeviceName=@DeviceName";
               
                SqlParameter[] parameters = null;
                parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@DeviceName", SqlDbType.VarChar);
                parameters[0].Value = deviceName;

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

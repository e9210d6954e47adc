/*
 * Lists the products of one fixed product type that are assigned to a given punch device, sorted
 * by product name.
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
    public class PunchPartDAL
    {
        /// <summary>
        /// 查询冲压件
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <returns></returns>
        public DataTable SearchPunchPart(string deviceNo)
        {
            try
            {
                // The ProductTypeID literal is fixed in the query, so only products of that single
                // type are listed.
                string strSql = @"select * from tb_Product where ProductTypeID='3a8545ee-5979-4780-a5ca-6c5e75685ae2' and DeviceNo=@DeviceNo order by ProductName ";
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                // A null device number is sent as an empty string, so the query still runs and
                // matches only products whose DeviceNo is empty.
                parameters[0].Value = deviceNo ?? "";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters).Tables[0];
                return dt;
            }
            catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}

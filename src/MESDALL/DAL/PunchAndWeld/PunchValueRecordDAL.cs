/*
 * Writes one value reading per call into tb_PunchValueRecord, with a device number, an address and
 * the item value. The SQL is parameterized and runs through SqlHelper. Any exception is logged via
 * LogErrBLL and reported as false instead of being thrown.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchValueRecordDAL
    {
        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="md">实体类</param>
        /// <returns>成功:true 失败:false</returns>
        public bool AddInfo(PunchValueRecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] sqllist = null;
                // There are four columns and four placeholders, and sqllist holds four entries in
                // the same order; adding a column means growing all three together.
                strSql = " insert into tb_PunchValueRecord(ID,DeviceNo,Address,ItemValue";
                strSql += ") VALUES (";
                strSql += "@ID,";
                strSql += "@DeviceNo,";
                strSql += "@Address,";
                strSql += "@ItemValue)";
                sqllist = new SqlParameter[4];
                sqllist[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sqllist[0].Value = md.ID;
                sqllist[1] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                sqllist[1].Value = md.DeviceNo;
                sqllist[2] = new SqlParameter("@Address", SqlDbType.VarChar);
                sqllist[2].Value = md.Address;
                // ItemValue is sent as VarChar, so the model's value is stored as text whatever
                // type it holds.
                sqllist[3] = new SqlParameter("@ItemValue", SqlDbType.VarChar);
                sqllist[3].Value = md.ItemValue;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, sqllist);
                return true;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion


    }
}

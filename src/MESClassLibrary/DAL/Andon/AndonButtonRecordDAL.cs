/*
 * Records alarm events for Andon buttons in tb_AndonRecord. InsertInfo opens a record with an ID
 * and a button type. UpdateInfo later closes every still-open record of that button type by
 * stamping EndTime with the database server's clock. The two calls are matched by ButtonTypeID,
 * not by record ID, so a record is closed only if the insert ran first. Both methods log any
 * exception through LogErrBLL and report it to the caller only as false.
 */
using System;
using System.Data;
using MESClassLibrary.Model;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.Andon
{
    public class AndonButtonRecordDAL
    {
        /// <summary>
        /// 增加报警开始信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool InsertInfo(AndonRecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] parameters = null;

                // Only ID and ButtonTypeID are written and EndTime is not set here; UpdateInfo
                // finds open records by their EndTime being null.
                strSql = " insert into tb_AndonRecord(ID,ButtonTypeID";
                strSql += ") VALUES (";
                strSql += "@ID,";
                strSql += "@ButtonTypeID)";

                parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                parameters[0].Value = md.ID;
                parameters[1] = new SqlParameter("@ButtonTypeID",SqlDbType.VarChar);
                parameters[1].Value = md.ButtonTypeID;
                // Returns true once the statement runs, whatever number of rows it affected.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql,parameters);
                return true;
            }
            catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
            
        }       

        /// <summary>
        /// 更新报警信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public Boolean UpdateInfo(AndonRecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] parameters = null;

                // getdate() takes the time on the database server, not on this machine. If two
                // records for the same button type are open, both are closed. If none is open, no
                // rows change and the method still returns true.
                strSql = @"update tb_AndonRecord set EndTime=getdate() where ButtonTypeID=@ButtonTypeID and EndTime is null";

                parameters = new SqlParameter[1];              
                parameters[0] = new SqlParameter("@ButtonTypeID", SqlDbType.VarChar);
                parameters[0].Value = md.ButtonTypeID;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        

    }
}

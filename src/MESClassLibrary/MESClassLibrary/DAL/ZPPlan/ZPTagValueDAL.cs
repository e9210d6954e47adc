/*
 * Writes one tb_ZPTagValue row holding a tag name and value, with the ID supplied by the caller.
 * Exceptions are logged through LogErrBLL.AddInfo and reported only as false, so a failed write
 * does not interrupt the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL.ZPPlan
{
    public class ZPTagValueDAL
    {
        /// <summary>
        /// 增加PLc地址日志
        /// </summary>
        /// <param name="md"></param>
        public bool AddInfo(ZPTagValueModel md)
        {
            try
            {
                // Unlike the station-based DAL methods, the model's properties are bound without
                // replacing null with an empty string.
                string sql = "insert into tb_ZPTagValue (ID,TagName,TagValue) values (@ID,@TagName,@TagValue)";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@ID",SqlDbType.VarChar){Value=md.ID},
                    new SqlParameter("@TagName",SqlDbType.VarChar){Value=md.TagName},
                    new SqlParameter("@TagValue",SqlDbType.VarChar){Value=md.TagValue}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

/*
 * Inserts one TES_PART_DET row from a TESPartDetModel. AddInfo builds the INSERT text from the
 * shared TableName, binds thirteen VarChar parameters and runs the command through SqlHelper. It
 * returns true on success, or false after logging any exception through LogErrBLL. Callers learn
 * of failure only through that return value.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.ExchangeCenter
{
    public class TESPartDetDAL
    {
        /// <summary>
        /// This field is public and static, so every instance shares one value and any code can
        /// change it. Because it is concatenated into the SQL rather than bound as a parameter, a
        /// new value redirects all later inserts, so it must be a plain table name.
        /// </summary>
        public static string TableName = "TES_PART_DET";

        public bool AddInfo(TESPartDetModel md)
        {
            try
            {
                string sql = "";

                SqlParameter[] parm = null;
                // The column list and the VALUES list are built in the same order, with thirteen
                // entries each. A column added here needs a matching placeholder below and a
                // parameter in the array.
                sql = "INSERT INTO " + TableName + " ([GUID],[PartCode],[Site],[KeyPart],SetupTime,UID,CreateUser,CreateTime,Remark,TaskID,CommandType,DataID,Domain";
                sql += ") VALUES (";
                sql += "@GUID,";
                sql += "@PartCode,";
                sql += "@Site,";
                sql += "@KeyPart,";
                sql += "@SetupTime,";
                sql += "@UID,";
                sql += "@CreateUser,";
                sql += "@CreateTime,";
                sql += "@Remark,";
                sql += "@TaskID,";
                sql += "@CommandType,";
                sql += "@DataID,";
                sql += "@Domain)";

                #region 参数定义
                // The array size must equal the placeholder count, because a placeholder with no
                // parameter makes SQL Server reject the command. Every value, including SetupTime
                // and CreateTime, is bound as VarChar.
                parm = new SqlParameter[13];
                parm[0] = new SqlParameter("@GUID", SqlDbType.VarChar);
                parm[0].Value = md.GUID;
                parm[1] = new SqlParameter("@PartCode", SqlDbType.VarChar);
                parm[1].Value = md.PartCode;
                parm[2] = new SqlParameter("@Site", SqlDbType.VarChar);
                parm[2].Value = md.Site;
                parm[3] = new SqlParameter("@KeyPart", SqlDbType.VarChar);
                parm[3].Value = md.KeyPart;
                parm[4] = new SqlParameter("@SetupTime", SqlDbType.VarChar);
                parm[4].Value = md.SetupTime;
                parm[5] = new SqlParameter("@UID", SqlDbType.VarChar);
                parm[5].Value = md.UID;
                parm[6] = new SqlParameter("@CreateUser", SqlDbType.VarChar);
                parm[6].Value = md.CreateUser;
                parm[7] = new SqlParameter("@CreateTime", SqlDbType.VarChar);
                parm[7].Value = md.CreateTime;
                parm[8] = new SqlParameter("@Remark", SqlDbType.VarChar);
                parm[8].Value = md.Remark;
                parm[9] = new SqlParameter("@TaskID", SqlDbType.VarChar);
                parm[9].Value = md.TaskID;
                parm[10] = new SqlParameter("@CommandType", SqlDbType.VarChar);
                parm[10].Value = md.CommandType;
                parm[11] = new SqlParameter("@DataID", SqlDbType.VarChar);
                parm[11].Value = md.DataID;
                parm[12] = new SqlParameter("@Domain", SqlDbType.VarChar);
                parm[12].Value = md.Domain;

                #endregion
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parm);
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

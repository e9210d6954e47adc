/*
 * Reads and changes system user accounts in T_Sys_Users on the SqlConnString database. Most
 * lookups share the UserColumns select, which left-joins T_Sys_UserRole and adds the alias columns
 * that pages read. All queries go through Query, which logs failures through LogErrBLL and returns
 * null instead of throwing. Update and delete also log and return false on failure, and a delete
 * records a tb_DelData_Log row through LogDelDAL.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.User
{
    /// <summary>
    /// 系统用户（T_Sys_Users，角色 T_Sys_UserRole）
    /// </summary>
    public class UserDAL
    {
        public static string TableName = "T_Sys_Users";

        /// <summary>
        /// 用户列，含页面使用的别名（TrueName、FaceUrl、RoleId）
        /// </summary>
        private const string UserColumns = "SELECT u.*, u.RealName AS TrueName, '' AS FaceUrl, ur.RoleID AS RoleId FROM T_Sys_Users u LEFT JOIN T_Sys_UserRole ur ON u.UserID = ur.UserID";

        public string GetTableName()
        {
            return TableName;
        }

        private static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            try
            {
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 按用户名和密码（保存的是 MD5）查询
        /// </summary>
        public DataTable Search_UserInfoByUP(string username, string password)
        {
            // The supplied password is hashed with Tool.MD5encryption before the comparison, so
            // the Password column must hold the 32-character uppercase hex digest. No match gives
            // an empty table, not null.
            return Query(UserColumns + " WHERE u.UserName=@UserName AND u.Password=@Password",
                new SqlParameter("@UserName", SqlDbType.VarChar) { Value = username },
                new SqlParameter("@Password", SqlDbType.VarChar) { Value = Tool.MD5encryption(password) });
        }

        public DataTable Search_UserInfoByID(string id)
        {
            return Query(UserColumns + " WHERE u.UserID=@UserID", new SqlParameter("@UserID", SqlDbType.VarChar) { Value = id });
        }

        public DataTable Search_UserInfo()
        {
            // This lookup, like Search_UserLoginInfo, reads the raw table without the role join or
            // the alias columns.
            return Query("SELECT * FROM T_Sys_Users ORDER BY UserName");
        }

        public DataTable Search_UserInfoByUserName(string username)
        {
            return Query(UserColumns + " WHERE u.UserName=@UserName", new SqlParameter("@UserName", SqlDbType.VarChar) { Value = username });
        }

        public DataTable Search_UserInfoByRoleID(string roleid)
        {
            // Filtering on ur.RoleID keeps only users holding that role, so the left join acts as
            // an inner join here.
            return Query(UserColumns + " WHERE ur.RoleID=@RoleID", new SqlParameter("@RoleID", SqlDbType.VarChar) { Value = roleid });
        }

        /// <summary>
        /// 用户最近登录信息
        /// </summary>
        public DataTable Search_UserLoginInfo()
        {
            return Query("SELECT UserID, UserName, RealName, LastLoginTime, LastLoginIP FROM T_Sys_Users WHERE LastLoginTime IS NOT NULL ORDER BY LastLoginTime DESC");
        }

        public bool Update_UserInfo(UserModel md)
        {
            try
            {
                // md.Password is written as given, so to match Search_UserInfoByUP it must already
                // be the MD5 digest. OpTime comes from the server clock, and false means no row
                // had that UserID or the update failed.
                string sql = "UPDATE T_Sys_Users SET UserName=@UserName, Password=@Password, RealName=@RealName, OpName=@OpName, OpTime=getdate() WHERE UserID=@UserID";
                SqlParameter[] parameters =
                {
                    new SqlParameter("@UserName", SqlDbType.VarChar) { Value = md.Username },
                    new SqlParameter("@Password", SqlDbType.VarChar) { Value = md.Password },
                    new SqlParameter("@RealName", SqlDbType.NVarChar) { Value = md.TrueName },
                    new SqlParameter("@OpName", SqlDbType.VarChar) { Value = md.UpdateUserID },
                    new SqlParameter("@UserID", SqlDbType.VarChar) { Value = md.ID }
                };
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters) > 0;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除用户并记录删除日志
        /// </summary>
        public bool Del_Info(string tableName, string id, string userid)
        {
            try
            {
                string sql = "DELETE FROM " + tableName + " WHERE UserID=@UserID";
                // The deletion log is written only when the DELETE removed at least one row. The
                // two writes use separate connections without a transaction, so a false return can
                // follow a delete that already took effect.
                if (SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, new SqlParameter("@UserID", SqlDbType.VarChar) { Value = id }) == 0)
                {
                    return false;
                }
                return LogDelDAL.Add_Info(new tb_DelData_Log { ID = Guid.NewGuid().ToString(), TableName = tableName, KeyId = id, UserID = userid, CreateTime = DateTime.Now });
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

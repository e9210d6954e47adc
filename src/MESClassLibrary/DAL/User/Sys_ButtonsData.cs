/*
 * Reads which buttons of one menu a user may use, joining the button, role-power and user-role
 * tables on the SqlConnString database.
 */
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.User
{
    /// <summary>
    /// 菜单按钮权限
    /// </summary>
    public class Sys_ButtonsData
    {
        /// <summary>
        /// 用户在某菜单上可用的按钮：按钮的权限属于用户某个角色
        /// </summary>
        public DataTable GetUserButtons(string menuID, string userID)
        {
            // A button is returned when it belongs to the menu, its IsEnabled is '1', and its
            // PowerID is granted to any role the user holds. A user with no roles gets an empty
            // table, and rows are ordered by BtnCode.
            string sql = @"SELECT b.* FROM T_Sys_Buttons b
                WHERE b.MenuID=@MenuID AND b.IsEnabled='1' AND b.PowerID IN
                (SELECT rp.PowerID FROM T_Sys_RoleLinkPower rp INNER JOIN T_Sys_UserRole ur ON rp.RoleID=ur.RoleID WHERE ur.UserID=@UserID)
                ORDER BY b.BtnCode";
            SqlParameter[] parameters =
            {
                new SqlParameter("@MenuID", SqlDbType.VarChar) { Value = menuID },
                new SqlParameter("@UserID", SqlDbType.VarChar) { Value = userID }
            };
            return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
        }
    }
}

/*
 * Loads the enabled navigation-menu rows a user should see, for building the left-hand menu.
 */
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.User
{
    /// <summary>
    /// 导航菜单
    /// </summary>
    public class Sys_NavMenuData
    {
        /// <summary>
        /// 用户的菜单（T_Sys_Users_NavMenu）及其上级菜单
        /// </summary>
        public DataTable BuilderLeftMenu(string userID)
        {
            // Includes menus assigned to the user directly plus the direct parents of those menus,
            // so a parent shows even when it is not assigned. Only one level up is added, and a
            // disabled menu is dropped at either level.
            string sql = @"SELECT m.* FROM T_Sys_NavMenu m
                WHERE m.IsEnabled='1' AND (m.MenuID IN (SELECT un.MenuID FROM T_Sys_Users_NavMenu un WHERE un.UserID=@UserID)
                OR m.MenuID IN (SELECT c.ParentMenuID FROM T_Sys_NavMenu c INNER JOIN T_Sys_Users_NavMenu un ON c.MenuID=un.MenuID WHERE un.UserID=@UserID))
                ORDER BY m.OrderNum";
            return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, new SqlParameter("@UserID", SqlDbType.VarChar) { Value = userID }).Tables[0];
        }
    }
}

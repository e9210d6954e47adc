/*
 * Tests the five-screen report, station-link and standard classes, then user login, password
 * change and deletion logging, and finally the left menu tree and the buttons a user may see.
 * Users, roles, menus and buttons are seeded with plain SQL through Db.Exec, and only the reading
 * and checking side goes through the services. As in the punch tests, the "db" collection keeps
 * these tests from running alongside the others, and tags or new GUIDs keep each run's rows apart.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL.Report;
using MESClassLibrary.BLL.User;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("db")]
    public class ReportUserTests
    {
        [Fact]
        public void FiveScreenReportsStationsAndStandards()
        {
            string t = Db.Tag();
            FiveScreenBLL reports = new FiveScreenBLL();
            tb_Report_FiveScreen older = new tb_Report_FiveScreen { ID = Db.NewId(), name = "A线" + t, CreateTime = new DateTime(2024, 1, 1), LineSizeA = "10" };
            tb_Report_FiveScreen newer = new tb_Report_FiveScreen { ID = Db.NewId(), name = "A线" + t, CreateTime = new DateTime(2024, 2, 1), LineSizeA = "12" };
            Assert.True(reports.AddInfo(older));
            Assert.True(reports.AddInfo(newer));
            newer.ProBufferRateA = "95%";
            Assert.True(reports.UpdateInfo(newer));
            // Both reports share a name, and the one with the later CreateTime is returned:
            // February over January, with the field set by the update.
            tb_Report_FiveScreen last = reports.SearchInfoByNameLast("A线" + t);
            Assert.Equal(newer.ID, last.ID);
            Assert.Equal("95%", last.ProBufferRateA);
            // A page size of 1000 is used so that the new name falls on the first page.
            Assert.Contains("A线" + t, reports.SearchInfoAll("1", "1000"));
            Assert.True(reports.DeleteInfo(older));

            FiveScreenLastBLL stations = new FiveScreenLastBLL();
            tb_Report_FiveScreenLast link = new tb_Report_FiveScreenLast { ID = Db.NewId(), StationID = "ST" + t, FK_ModelID = "M1" };
            Assert.True(stations.AddInfo(link));
            // A second link for the same StationID is refused.
            Assert.False(stations.AddInfo(new tb_Report_FiveScreenLast { ID = Db.NewId(), StationID = "ST" + t }));
            link.FK_ModelID = "M2";
            Assert.True(stations.UpdateInfo(link));
            Assert.Equal("M2", stations.SearchInfoByID(link.ID).FK_ModelID);

            // a standard's name is unique
            FiveScreenStandardBLL standards = new FiveScreenStandardBLL();
            tb_Report_FiveScreenStandard s1 = new tb_Report_FiveScreenStandard { ID = Db.NewId(), Name = "标准" + t, Alpha = 1.5m };
            tb_Report_FiveScreenStandard s2 = new tb_Report_FiveScreenStandard { ID = Db.NewId(), Name = "其他" + t };
            Assert.True(standards.AddInfo(s1));
            Assert.True(standards.AddInfo(s2));
            s2.Name = "标准" + t;
            // Renaming s2 to s1's name is refused; updating s1 under its own name passes.
            Assert.False(standards.UpdateInfo(s2));
            s1.Beta = 2.25m;
            Assert.True(standards.UpdateInfo(s1));
            Assert.Equal(2.25m, standards.SearchInfoByID(s1.ID).Beta);
            Assert.Contains("标准" + t, standards.SearchInfoAll("1", "1000"));
        }

        [Fact]
        public void UsersLogInChangePasswordAndAreDeleted()
        {
            string t = Db.Tag();
            Guid user = Guid.NewGuid(), role = Guid.NewGuid();
            // The stored password is Tool.MD5encryption of the plain text, and Login succeeds with
            // the plain "old", so it hashes the given password the same way before comparing.
            Db.Exec("insert into T_Sys_Users (UserID, UserName, Password, RealName, LastLoginTime) values (@u, @n, @p, N'张工', getdate())",
                new SqlParameter("@u", user), new SqlParameter("@n", "zg" + t), new SqlParameter("@p", MESClassLibrary.Tool.MD5encryption("old")));
            Db.Exec("insert into T_Sys_UserRole (UserID, RoleID) values (@u, @r)", new SqlParameter("@u", user), new SqlParameter("@r", role));

            UserBLL bll = new UserBLL();
            Assert.True(bll.Login(new UserModel { Username = "zg" + t, Password = "old" }));
            Assert.False(bll.Login(new UserModel { Username = "zg" + t, Password = "bad" }));
            // An empty password is refused for a user that exists.
            Assert.False(bll.Login(new UserModel { Username = "zg" + t, Password = "" }));

            // a wrong old password is refused
            Assert.False(bll.UpdateUserPassword("bad", "new", user.ToString()));
            // Once the old password matches, the change applies and the new password logs in.
            Assert.True(bll.UpdateUserPassword("old", "new", user.ToString()));
            Assert.True(bll.Login(new UserModel { Username = "zg" + t, Password = "new" }));

            // RealName is returned under the column name TrueName.
            Assert.Equal("张工", bll.SearchUserInfoByUserName("zg" + t).Rows[0]["TrueName"]);
            Assert.Equal(1, bll.SearchUserInfoByRoleID(role.ToString()).Rows.Count);
            Assert.Contains(bll.SearchUserLoginInfo().AsEnumerable(), r => r.Field<string>("UserName") == "zg" + t);
            Assert.Contains(JArray.Parse(bll.GetComboboxData()), u => (string)u["RealName"] == "张工");

            Assert.True(bll.DelUserInfoByID(user.ToString(), "admin"));
            // After deletion the search by user name returns null, not an empty table.
            Assert.Null(bll.SearchUserInfoByUserName("zg" + t));
            // The delete leaves a row in tb_DelData_Log keyed by the user id, with the acting name
            // "admin" in UserID.
            Assert.Equal("admin", Db.Query("select UserID from tb_DelData_Log where KeyId = @k", new SqlParameter("@k", user.ToString())).Rows[0][0]);
        }

        [Fact]
        public void MenuTreeAndButtonsOfAUser()
        {
            Guid user = Guid.NewGuid(), role = Guid.NewGuid(), power = Guid.NewGuid(), other = Guid.NewGuid();
            Guid top = Guid.NewGuid(), child1 = Guid.NewGuid(), child2 = Guid.NewGuid(), hidden = Guid.NewGuid();
            // One top menu with three children; the user is linked to only two of them, and the
            // third has OrderNum 3.
            Db.Exec(@"insert into T_Sys_NavMenu (MenuID, MenuName, ParentMenuID, IsEnabled, OrderNum) values
                (@top, N'基础信息', null, '1', '1'), (@c1, N'产品', @top, '1', '2'), (@c2, N'工位', @top, '1', '1'), (@h, N'日志', @top, '1', '3')",
                new SqlParameter("@top", top), new SqlParameter("@c1", child1), new SqlParameter("@c2", child2), new SqlParameter("@h", hidden));
            Db.Exec("insert into T_Sys_Users_NavMenu (UserID, MenuID) values (@u, @c1), (@u, @c2)", new SqlParameter("@u", user), new SqlParameter("@c1", child1), new SqlParameter("@c2", child2));
            // The top menu comes back as the single root even though only its children are linked
            // to the user, and the unlinked child is left out.
            var menu = new Sys_NavMenuService().BuilderLeftMenu(user.ToString());
            Sys_NavMenuInfo root = menu.Single();
            Assert.Equal("基础信息", root.MenuName);
            // Children are ordered by OrderNum, not by insert order: 工位 has 1 and 产品 has 2.
            Assert.Equal(new[] { "工位", "产品" }, root.SubNavMenuList.Select(m => m.MenuName).ToArray());

            Db.Exec("insert into T_Sys_UserRole (UserID, RoleID) values (@u, @r)", new SqlParameter("@u", user), new SqlParameter("@r", role));
            Db.Exec("insert into T_Sys_RoleLinkPower (RoleID, PowerID) values (@r, @p)", new SqlParameter("@r", role), new SqlParameter("@p", power));
            // Both buttons sit on the same menu; only the first uses the power that the user's
            // role holds.
            Db.Exec(@"insert into T_Sys_Buttons (BtnID, BtnName, PowerID, MenuID, IsEnabled, BtnCode) values
                (@b1, N'新增', @p, @m, '1', 'add'), (@b2, N'删除', @o, @m, '1', 'del')",
                new SqlParameter("@b1", Guid.NewGuid()), new SqlParameter("@b2", Guid.NewGuid()), new SqlParameter("@p", power), new SqlParameter("@o", other), new SqlParameter("@m", child1));
            // Only the button whose PowerID is reached through the user's role is returned.
            var buttons = new Sys_ButtonsService().GetUserButtons(child1.ToString(), user.ToString());
            Assert.Equal("add", buttons.Single().BtnCode);
            Assert.Equal(child1, buttons.Single().MenuID);
        }
    }
}

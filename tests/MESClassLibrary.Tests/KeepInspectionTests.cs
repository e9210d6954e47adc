/*
 * Runs the maintenance and pre-shift inspection business classes against a shared test database
 * and checks what they write and what they return. Each test makes its own device, levels, items
 * and versions with tagged names, so the assertions can pick out its own rows. The steps run in
 * order: master data and links first, then a version and plan, then the HTML form from GetDate.
 * The select names parsed from that form are posted back through AddInfo and UpdateInfo. Finally
 * the form and reports are read again to see the saved results.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.BLL.Inspection;
using MESClassLibrary.BLL.Keep;
using MESClassLibrary.EFModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// xUnit runs classes in the same named collection one after another, so these database tests
    /// never run in parallel with the other "db" classes.
    /// </summary>
    [Collection("db")]
    public class KeepInspectionTests
    {
        [Fact]
        public void MaintenanceMasterDataAndPlans()
        {
            // The tag is appended to every name and number below, so searches by name match only
            // rows made by this run.
            string t = Db.Tag();
            string device = Db.NewId();
            new DeviceBLL().AddInfo(new tb_Device { DeviceID = device, DeviceNo = "SB" + t, DeviceName = "注塑机" + t });
            KeepLevelBLL levels = new KeepLevelBLL();
            tb_KeepLevel level = new tb_KeepLevel { ID = Db.NewId(), KeepLevel = "一级保养" };
            // A level must exist before items can point at it through KeepLevelID, and its ID must
            // appear in the combobox data after the update.
            Assert.True(levels.AddInfo(level));
            level.Des = "每周";
            Assert.True(levels.UpdateInfo(level));
            Assert.Contains(level.ID, levels.GetComboboxData());

            KeepItemsBLL items = new KeepItemsBLL();
            tb_KeepItems item = new tb_KeepItems { ID = Db.NewId(), KeepLevelID = level.ID, KeepItems = "清洁模具" + t };
            Assert.True(items.AddInfo(item));
            // The search takes page, page size, a name and a level ID, and returns JSON whose
            // "total" is a string; only the one tagged item matches.
            Assert.Equal("1", (string)JObject.Parse(items.SearchInfoAll("1", "10", "清洁模具" + t, level.ID))["total"]);
            Assert.Contains("清洁模具" + t, items.GetTreeData());

            DeviceKeepItemsBLL deviceItems = new DeviceKeepItemsBLL();
            Assert.True(deviceItems.AddInfo(new tb_DeviceKeepItems { ID = Db.NewId(), DeviceID = device, KeepItemsID = item.ID }));
            // Linking the same item to the same device a second time is expected to be refused.
            Assert.False(deviceItems.AddInfo(new tb_DeviceKeepItems { ID = Db.NewId(), DeviceID = device, KeepItemsID = item.ID }));

            // one plan per level, device and day
            KeepPlanBLL plans = new KeepPlanBLL();
            // The plan on 10 March is added, a second one on the same day is refused, and one a
            // week later on 17 March is accepted.
            DateTime day = new DateTime(2025, 3, 10);
            Assert.True(plans.AddInfo(new tb_KeepPlan { ID = Db.NewId(), DeviceID = device, KeepLevelID = level.ID, KeepDay = day }));
            Assert.False(plans.AddInfo(new tb_KeepPlan { ID = Db.NewId(), DeviceID = device, KeepLevelID = level.ID, KeepDay = day }));
            Assert.True(plans.AddInfo(new tb_KeepPlan { ID = Db.NewId(), DeviceID = device, KeepLevelID = level.ID, KeepDay = day.AddDays(7) }));
            // The range 1 to 12 March holds the 10 March plan but not the 17 March one, so the
            // total is 1, and the row carries the device name joined from tb_Device.
            JObject page = JObject.Parse(plans.SearchInfoAll("1", "10", device, "", "2025-03-01", "2025-03-12"));
            Assert.Equal("1", (string)page["total"]);
            Assert.Equal("注塑机" + t, (string)page["rows"][0]["DeviceName"]);

            KeepVersionBLL versions = new KeepVersionBLL();
            tb_KeepVersion version = new tb_KeepVersion { ID = Db.NewId(), DeviceID = device, Version = "V1", IsUseing = 1, CreateTime = DateTime.Now };
            // The second argument is the item IDs to link to the new version, and one ID gives one
            // tb_KeepItemsVersion row.
            Assert.True(versions.AddInfo(version, item.ID));
            // A second "V1" for the same device is refused even with a different ID.
            Assert.False(versions.AddInfo(new tb_KeepVersion { ID = Db.NewId(), DeviceID = device, Version = "V1" }, item.ID));
            Assert.Contains("V1", versions.SearchInfo("1", "10", device));
            Assert.Equal(1, new BasicBLL<tb_KeepItemsVersion>().SearchInfoByKey("VersionID", version.ID).Count);
        }

        [Fact]
        public void MaintenanceFormIsSavedUpdatedAndReported()
        {
            string t = Db.Tag();
            string device = Db.NewId();
            new DeviceBLL().AddInfo(new tb_Device { DeviceID = device, DeviceNo = "SB" + t, DeviceName = "压机" + t });
            tb_KeepLevel level = new tb_KeepLevel { ID = Db.NewId(), KeepLevel = "一级" + t };
            new KeepLevelBLL().AddInfo(level);
            tb_KeepItems a = new tb_KeepItems { ID = Db.NewId(), KeepLevelID = level.ID, KeepItems = "加油" };
            tb_KeepItems b = new tb_KeepItems { ID = Db.NewId(), KeepLevelID = level.ID, KeepItems = "紧固<螺栓>" };
            new KeepItemsBLL().AddInfo(a);
            new KeepItemsBLL().AddInfo(b);
            tb_KeepVersion version = new tb_KeepVersion { ID = Db.NewId(), DeviceID = device, Version = "V" + t, IsUseing = 1, CreateTime = DateTime.Now };
            // Several items are passed as one comma-separated ID list; both items become contents
            // of the version.
            new KeepVersionBLL().AddInfo(version, a.ID + "," + b.ID);
            tb_KeepPlan plan = new tb_KeepPlan { ID = Db.NewId(), DeviceID = device, KeepLevelID = level.ID, KeepDay = new DateTime(2025, 4, 1) };
            new KeepPlanBLL().AddInfo(plan);

            KeepRecordBLL bll = new KeepRecordBLL();
            // GetDate builds the HTML form for a version, day, device and level; before any save
            // it is expected to contain name='0'.
            string form = bll.GetDate(version.ID, "2025-04-01", device, level.ID);
            Assert.Contains("name='0'", form);
            // Item text is HTML-escaped in the form, so "紧固<螺栓>" appears as &lt; and decodes back
            // to the original.
            Assert.Contains("&lt;", form);
            Assert.Contains("紧固<螺栓>", System.Net.WebUtility.HtmlDecode(form));
            // Only the selects with the easyui-combobox class are counted, one per item of the
            // version, giving two.
            string[] ids = Regex.Matches(form, "<select class=\"easyui-combobox\" name='([^']+)'").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, ids.Length);

            // the form posts "id:value,..." and one trailing field
            Assert.True(bll.AddInfo(ids[0] + ":1," + ids[1] + ":0,flag", "U1", "U2", "U1", "2025-04-01", plan.ID));
            // The third argument is what lands in ConfirmUser, and both records of the plan carry
            // it.
            Assert.Equal(new[] { "U2", "U2" }, Db.Query("select ConfirmUser from tb_KeepRecord where KeepPlanID = @p", new SqlParameter("@p", plan.ID)).AsEnumerable().Select(r => r.Field<string>("ConfirmUser")));
            // a content added to the version after the save shows without a result
            tb_KeepItems c = new tb_KeepItems { ID = Db.NewId(), KeepLevelID = level.ID, KeepItems = "润滑" + t };
            new KeepItemsBLL().AddInfo(c);
            new BasicBLL<tb_KeepItemsVersion>().AddInfo(new tb_KeepItemsVersion { ID = Db.NewId(), VersionID = version.ID, KeepItemsID = c.ID, CreateTime = DateTime.Now, IsUseing = 1 });
            string saved = bll.GetDate(version.ID, "2025-04-01", device, level.ID);
            // The item added after the save has an empty result cell, while the saved form now
            // contains name='1'.
            Assert.Contains("润滑" + t + "</td><td></td>", System.Net.WebUtility.HtmlDecode(saved));
            Assert.Contains("name='1'", saved);
            // The result 0 posted for the second item comes back as the selected 故障 option.
            Assert.Contains("value='0' selected = 'selected'>故障", saved);
            // These select names come from the saved form, and they are posted back by the update
            // below.
            string[] recordIds = Regex.Matches(saved, "<select class=\"easyui-combobox\" name='([^']+)'").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

            // an update posts three trailing fields
            Assert.True(bll.UpdateInfo(string.Join(",", recordIds.Select(id => id + ":1")) + ",a,b,c", "U1", "U3", "U1", "2025-04-01", plan.ID));
            // The Replace removes every unselected 故障 option that ends a select, so a remaining
            // "故障</option></select>" could only be a selected one; after posting 1 for every
            // record there should be none.
            Assert.DoesNotContain("故障</option></select>", bll.GetDate(version.ID, "2025-04-01", device, level.ID).Replace("<option value='0'>故障</option></select>", ""));
            // The report is looked up by plan ID and holds the device name and item text.
            string report = System.Net.WebUtility.HtmlDecode(bll.GetReportDate(plan.ID));
            Assert.Contains("压机" + t, report);
            Assert.Contains("加油", report);
        }

        [Fact]
        public void PreShiftCheckFormIsSavedUpdatedAndReported()
        {
            // The same pattern as the maintenance form, but items are check items tied directly to
            // the device.
            string t = Db.Tag();
            string device = Db.NewId();
            tb_CheckItem c1 = new tb_CheckItem { ID = Db.NewId(), DeviceID = device, CheckContent = "气压" + t };
            tb_CheckItem c2 = new tb_CheckItem { ID = Db.NewId(), DeviceID = device, CheckContent = "油位" + t };
            new CheckItemBLL().AddInfo(c1);
            new CheckItemBLL().AddInfo(c2);
            CommonlyInspectionVersionBLL versions = new CommonlyInspectionVersionBLL();
            tb_CommonlyInspectionVersion version = new tb_CommonlyInspectionVersion { ID = Db.NewId(), DeviceID = device, Version = "1.0", IsUseing = 1, CreateTime = DateTime.Now };
            // Both check items become contents of version "1.0" through the comma-separated ID
            // list.
            Assert.True(versions.AddInfo(version, c1.ID + "," + c2.ID));
            // A second "1.0" for the same device is refused.
            Assert.False(versions.AddInfo(new tb_CommonlyInspectionVersion { ID = Db.NewId(), DeviceID = device, Version = "1.0" }, c1.ID));
            Assert.Contains("1.0", versions.SearchInfo("1", "10", device));
            // the pager counts every version of the device, not those of the page
            Assert.True(versions.AddInfo(new tb_CommonlyInspectionVersion { ID = Db.NewId(), DeviceID = device, Version = "2.0", IsUseing = 0, CreateTime = DateTime.Now }, c1.ID));
            Assert.True(versions.AddInfo(new tb_CommonlyInspectionVersion { ID = Db.NewId(), DeviceID = device, Version = "3.0", IsUseing = 0, CreateTime = DateTime.Now }, c1.ID));
            // With a page size of 2, the "total" is still 3 for the three versions of the device.
            Assert.Equal("3", (string)JObject.Parse(versions.SearchInfo("1", "2", device))["total"]);

            // check and confirm users are system users: the report shows their names
            string checker = Guid.NewGuid().ToString(), confirmer = Guid.NewGuid().ToString();
            // The users are inserted with fixed real names, so the report can be checked for 确认员.
            Db.Exec("insert into T_Sys_Users (UserID, UserName, RealName) values (@a, 'c', N'检查员'), (@b, 'f', N'确认员')", new SqlParameter("@a", checker), new SqlParameter("@b", confirmer));
            CommonlyInspectionBLL bll = new CommonlyInspectionBLL();
            JArray contents = JArray.Parse(bll.SearchInfo(version.ID, "2025-05-06"));
            // SearchInfo returns a JSON array of the version's contents for the day; the order is
            // not relied on, so both sides are sorted.
            Assert.Equal(new[] { "气压" + t, "油位" + t }, contents.Select(c => (string)c["InspectionContent"]).OrderBy(s => s).ToArray());
            string form = bll.GetDate(version.ID, "2025-05-06", "0");
            string[] ids = Regex.Matches(form, "<select name='([^']+)'").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, ids.Length);
            // The form posts result 1 and 3 for the two items plus one trailing field; the last
            // argument "O'Neil" holds a quote on purpose.
            Assert.True(bll.AddInfo(ids[0] + ":1," + ids[1] + ":3,x", checker, confirmer, checker, "2025-05-06", "0", "O'Neil"));
            // Both records saved under the checker carry the confirmer as ConfirmUser.
            Assert.Equal(new[] { confirmer, confirmer }, Db.Query("select ConfirmUser from tb_CommonlyInspectionRecord where CheckUser = @c", new SqlParameter("@c", checker)).AsEnumerable().Select(r => r.Field<string>("ConfirmUser")));
            // an item added to the version after the save shows without a result
            tb_CheckItem c3 = new tb_CheckItem { ID = Db.NewId(), DeviceID = device, CheckContent = "温度" + t };
            new CheckItemBLL().AddInfo(c3);
            new BasicBLL<tb_CommonlyInspection>().AddInfo(new tb_CommonlyInspection { ID = Db.NewId(), VersionID = version.ID, InspectionContentID = c3.ID, IsUseing = 1 });
            string saved = bll.GetDate(version.ID, "2025-05-06", "0");
            Assert.Contains("<option value='3' selected", saved);
            Assert.Contains("温度" + t + "</td><td></td>", saved);
            // The quote in the saved text comes back as &#39; inside the value attribute.
            Assert.Contains("value='O&#39;Neil'", saved);
            Assert.DoesNotContain("<option value='3' selected", bll.GetDate(version.ID, "2025-05-06", "1"));

            string[] recordIds = Regex.Matches(saved, "<select name='([^']+)'").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            // The update posts 1 for every saved select and three trailing fields, which clears
            // the selected 3.
            Assert.True(bll.UpdateInfo(string.Join(",", recordIds.Select(id => id + ":1")) + ",a,b,c", checker, confirmer, checker, "2025-05-06", "0", ""));
            Assert.DoesNotContain("<option value='3' selected", bll.GetDate(version.ID, "2025-05-06", "0"));
            // The report is asked for by version and month "2025-05" and shows the confirmer's
            // real name.
            string report = bll.GetReportDate(version.ID, "2025-05");
            Assert.Contains("气压" + t, report);
            Assert.Contains("确认员", report);
        }
    }
}

/*
 * Integration tests for plant master data (factories, places, lines, machines, stations, devices,
 * locations, projects, makers, departments, check items and operators) and for injection and
 * assembly plans, run through the BLL classes against a live database. Each test builds its own
 * rows, with names ending in the tag from Db.Tag so that filtered searches and totals only see
 * this run's data. Db.Exec puts rows straight into tables that the BLL only reads, and the BLL
 * searches are then expected to find them. Searches return JSON pages with "total" and "rows",
 * which the tests parse with Newtonsoft. All the classes in the "db" collection share one database
 * and do not run in parallel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// The "db" collection puts this class with the other database test classes, so xUnit does not
    /// run them at the same time on the shared tables.
    /// </summary>
    [Collection("db")]
    public class PlantBasicInfoTests
    {
        [Fact]
        public void FactoriesPlacesLinesAndMachines()
        {
            // The tag keeps this test's names apart from other runs. Totals of "1" below only hold
            // if no other row matches the tagged name.
            string t = Db.Tag();
            FactoryBLL factories = new FactoryBLL();
            tb_Factory factory = new tb_Factory { FactoryID = Db.NewId(), FactoryName = "厂" + t };
            Assert.True(factories.AddInfo(factory));
            // A second factory with the same name but a new ID is refused, so AddInfo checks
            // FactoryName for duplicates and not only the key.
            Assert.False(factories.AddInfo(new tb_Factory { FactoryID = Db.NewId(), FactoryName = "厂" + t }));
            factory.Operator = "admin";
            Assert.True(factories.UpdateInfo(factory));
            // The search filters on the factory name, and the one tagged factory gives a total of
            // 1.
            Assert.Equal("1", (string)JObject.Parse(factories.SearchInfo("1", "10", "厂" + t))["total"]);

            PlaceBLL places = new PlaceBLL();
            tb_Place place = new tb_Place { PlaceID = Db.NewId(), FactoryID = factory.FactoryID, PlaceName = "区" + t };
            Assert.True(places.AddInfo(place));
            // A place with a used name is refused even though it has no FactoryID, so the name
            // check does not depend on the factory.
            Assert.False(places.AddInfo(new tb_Place { PlaceID = Db.NewId(), PlaceName = "区" + t }));
            place.Remarks = "东";
            Assert.True(places.UpdateInfo(place));

            LineBLL lines = new LineBLL();
            tb_Line line = new tb_Line { LineID = Db.NewId(), PlaceID = place.PlaceID, LineName = "线" + t };
            Assert.True(lines.AddInfo(line));
            Assert.False(lines.AddInfo(new tb_Line { LineID = Db.NewId(), LineName = "线" + t }));
            // The line search joins the line's place, so the row carries PlaceName from the place
            // added above.
            JObject page = JObject.Parse(lines.SearchInfo("1", "10", "线" + t, "", ""));
            Assert.Equal("区" + t, (string)page["rows"][0]["PlaceName"]);
            // The line is deleted before the test ends, while the place and factory stay.
            Assert.True(lines.DelInfo(line));

            MachineBLL machines = new MachineBLL();
            tb_Machine machine = new tb_Machine { MachineID = Db.NewId(), MachineNo = "JT" + t };
            Assert.True(machines.AddInfo(machine));
            Assert.False(machines.AddInfo(new tb_Machine { MachineID = Db.NewId(), MachineNo = "JT" + t }));
            // Machines are unique by MachineNo, and SearchInfoAll filters on that number.
            Assert.Equal("1", (string)JObject.Parse(machines.SearchInfoAll("1", "10", "JT" + t))["total"]);
        }

        [Fact]
        public void StationsAndTheirDevices()
        {
            string t = Db.Tag();
            // The line ID only has to be a string shared by the station and the device combobox
            // lookup below; no tb_Line row is created for it.
            string lineId = "L" + t;
            StationBLL stations = new StationBLL();
            tb_Station station = new tb_Station { StationID = Db.NewId(), StationNo = "GW" + t, LineID = lineId };
            Assert.True(stations.AddInfo(station));
            Assert.False(stations.AddInfo(new tb_Station { StationID = Db.NewId(), StationNo = "GW" + t }));
            // The station search takes a line ID as well, and only the station on that line and
            // with that number is counted.
            Assert.Equal("1", (string)JObject.Parse(stations.SearchInfo("1", "10", "GW" + t, lineId))["total"]);
            Assert.Contains(stations.SearchAll(), s => s.StationID == station.StationID);
            Assert.Contains("GW" + t, stations.GetComboboxData("GW" + t));
            // SearchInfoByNo reads StationName from Bas_Station, so the row is inserted there
            // directly with the station's number.
            Db.Exec("insert into Bas_Station (Station, StationName) values (@s, N'注塑')", new SqlParameter("@s", "GW" + t));
            Assert.Equal("注塑", stations.SearchInfoByNo("GW" + t).Rows[0]["StationName"]);

            DeviceBLL devices = new DeviceBLL();
            tb_Device device = new tb_Device { DeviceID = Db.NewId(), DeviceNo = "SB" + t, DeviceName = "机械手", StationID = station.StationID };
            Assert.True(devices.AddInfo(device));
            Assert.False(devices.AddInfo(new tb_Device { DeviceID = Db.NewId(), DeviceNo = "SB" + t }));
            device.IP = "10.0.0.1";
            Assert.True(devices.UpdateInfo(device));
            // The device search joins the device's station through StationID, so the row shows the
            // station number.
            Assert.Equal("GW" + t, (string)JObject.Parse(devices.SearchInfo("1", "10", "SB" + t, ""))["rows"][0]["StationNo"]);
            // The line combobox reaches the device through its station's LineID and shows DeviceNo
            // and DeviceName joined by an underscore.
            Assert.Equal("SB" + t + "_机械手", (string)JArray.Parse(devices.QueryForComboboxByLineID(lineId)).Single()["DeviceName"]);
            // The station combobox lists only the one device linked to this station.
            Assert.Single(JArray.Parse(devices.QueryForComboboxByStationID(station.StationID)));
            Assert.True(devices.DelInfo(device));
        }

        [Fact]
        public void DeleteIsRefusedWhileInUse()
        {
            // Deletes are only allowed from the bottom up: the product before the project, the
            // project before the location.
            string t = Db.Tag();
            LocationBLL locations = new LocationBLL();
            tb_Location location = new tb_Location { ID = Db.NewId(), Location = "库" + t };
            Assert.True(locations.AddInfo(location));
            Assert.False(locations.AddInfo(new tb_Location { ID = Db.NewId(), Location = "库" + t }));

            ProjectBLL projects = new ProjectBLL();
            tb_Project project = new tb_Project { ID = Db.NewId(), Project = "项目" + t, LocationID = location.ID };
            Assert.True(projects.AddInfo(project));
            // The project search joins its location through LocationID and shows the location's
            // name.
            Assert.Equal("库" + t, (string)JObject.Parse(projects.SearchInfo("1", "10", "项目" + t, ""))["rows"][0]["Location"]);
            // The location is still referenced by the project, so DelInfo refuses it and returns
            // false.
            Assert.False(locations.DelInfo(location));

            tb_Product product = new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, ProjectID = project.ID };
            new ProductBLL().AddInfo(product);
            // The product points to the project through ProjectID, so the project cannot be
            // deleted yet.
            Assert.False(projects.DelInfo(project));
            new ProductBLL().DeleteInfo(product);
            // With the product gone, the project and then the location can be deleted.
            Assert.True(projects.DelInfo(project));
            Assert.True(locations.DelInfo(location));
        }

        [Fact]
        public void ManufacturersAndDepartments()
        {
            string t = Db.Tag();
            ManufactureBLL makers = new ManufactureBLL();
            tb_Manufacturer maker = new tb_Manufacturer { ID = Db.NewId(), ManufacturerName = "厂商" + t };
            Assert.True(makers.AddInfo(maker));
            Assert.False(makers.AddInfo(new tb_Manufacturer { ID = Db.NewId(), ManufacturerName = "厂商" + t }));
            Assert.Equal("1", (string)JObject.Parse(makers.SearchInfoAll("1", "10", "厂商" + t))["total"]);
            Assert.Contains(makers.SearchAll(), m => m.ID == maker.ID);

            DeptBLL depts = new DeptBLL();
            TA_DEPT dept = new TA_DEPT { GUID = Guid.NewGuid(), DeptCode = "D" + t, DeptName = "部门" + t };
            Assert.True(depts.AddInfo(dept));
            // A department with a different code but the same name is refused, so names must be
            // unique.
            Assert.False(depts.AddInfo(new TA_DEPT { GUID = Guid.NewGuid(), DeptCode = "E" + t, DeptName = "部门" + t }));
            dept.Remark = "质量";
            Assert.True(depts.UpdateInfo(dept));
            // SearchInfo returns its JSON as a string, and the test only checks that the name
            // appears in it.
            Assert.Contains("部门" + t, depts.SearchInfo("1", "10", "部门" + t));
            Assert.True(depts.DelInfo(dept));
        }

        [Fact]
        public void CheckItemsOfADeviceAndTheirTree()
        {
            string t = Db.Tag();
            string device = Db.NewId();
            // The device exists so that the check item search can join it and show its DeviceName.
            new DeviceBLL().AddInfo(new tb_Device { DeviceID = device, DeviceNo = "SB" + t, DeviceName = "压机" + t });
            CheckItemBLL bll = new CheckItemBLL();
            tb_CheckItem item = new tb_CheckItem { ID = Db.NewId(), DeviceID = device, CheckContent = "油压" };
            Assert.True(bll.AddInfo(item));
            // The same check content on the same device is refused; the different content added
            // next is accepted.
            Assert.False(bll.AddInfo(new tb_CheckItem { ID = Db.NewId(), DeviceID = device, CheckContent = "油压" }));
            Assert.True(bll.AddInfo(new tb_CheckItem { ID = Db.NewId(), DeviceID = device, CheckContent = "气压" }));
            // The check item search filters by content and device and joins the device's name.
            Assert.Equal("压机" + t, (string)JObject.Parse(bll.SearchInfo("1", "10", "油压", device))["rows"][0]["DeviceName"]);
            JArray tree = JArray.Parse(bll.GetTreeData(device));
            // The first tree node holds one child per check item, with the content as its text.
            // Sorting removes any dependence on the order the tree lists them in.
            Assert.Equal(new[] { "油压", "气压" }, tree[0]["children"].Select(c => (string)c["text"]).OrderByDescending(s => s).ToArray());
        }

        [Fact]
        public void OperatorsAndTheirLogin()
        {
            string t = Db.Tag();
            OperatorBLL bll = new OperatorBLL();
            tb_Operator op = new tb_Operator { OperatorID = Db.NewId(), OperatorNo = "G" + t, OperatorName = "张三" + t, Psw = "1" };
            Assert.True(bll.AddInfo(op));
            // Operators are unique by OperatorNo; the duplicate has no name or password and is
            // still refused.
            Assert.False(bll.AddInfo(new tb_Operator { OperatorID = Db.NewId(), OperatorNo = "G" + t }));
            op.Psw = "2";
            Assert.True(bll.UpdateInfo(op));
            // The password change is saved, and the search by operator name counts the one tagged
            // operator.
            Assert.Equal("1", (string)JObject.Parse(bll.SearchInfo("1", "10", "张三" + t, ""))["total"]);

            // The login lookups read ManageOperator, so the row is put there directly with a name,
            // station and password.
            Db.Exec("insert into ManageOperator (OperatorName, StationNo, OperatorPsw) values (@n, 'ST1', 'pw')", new SqlParameter("@n", "李四" + t));
            Assert.Equal(1, bll.SearchInfoByName("李四" + t, "ST1").Rows.Count);
            Assert.Equal(1, bll.SearchInfoByNameAndPsw("李四" + t, "ST1", "pw").Rows.Count);
            // The right name and station with a wrong password finds no row, which is the only
            // failed login case tested.
            Assert.Equal(0, bll.SearchInfoByNameAndPsw("李四" + t, "ST1", "wrong").Rows.Count);
        }

        [Fact]
        public void InjectionPlansTimesAndFinishedPlans()
        {
            string t = Db.Tag();
            string station = "ST" + t;
            new MESClassLibrary.BLL.BasicInfo.PlasticBLL().AddInfo(new tb_Plastic { ID = Db.NewId(), StockNo = "S" + t, StationID = station });
            // Sets the cycle time of the station's plastic record, which GetEndTime is expected to
            // use for the plan below.
            Db.Exec("update tb_Plastic set CycleTime = 30, IsBackup = 1 where StationID = @s", new SqlParameter("@s", station));

            InjectionPlanBLL bll = new InjectionPlanBLL();
            tb_InjectionPlan plan = new tb_InjectionPlan { InjectionPlanID = Db.NewId(), StationID = station, StockNo = "S" + t, PlanCount = 10, BeginTime = "2024-05-01 08:00:00" };
            // The end time is BeginTime plus PlanCount times the cycle time: 10 × 30 seconds is
            // 300 seconds, so five minutes after eight o'clock.
            Assert.Equal("2024-05-01 08:05:00", bll.GetEndTime(plan));
            plan.EndTime = bll.GetEndTime(plan);
            Assert.True(bll.AddInfo(plan));
            plan.PlanCount = 20;
            Assert.True(bll.UpdateInfo(plan));
            Assert.Equal(20, bll.SearchInfoByID(plan.InjectionPlanID).PlanCount);
            // The next start time for the station is the end time of the plan saved above.
            Assert.Equal("2024-05-01 08:05:00", bll.GetStartTime(station));

            // Three bills at the station: two open with State '0', added out of order, and one
            // with State '1'.
            Db.Exec("insert into ZX_zhuzhePlan (BillNo, StationID, StockNo, State) values ('B2', @s, 'x', '0'), ('B1', @s, 'y', '0'), ('B0', @s, 'z', '1')", new SqlParameter("@s", station));
            // Only the open bills come back, ordered by BillNo, so B1 comes before B2 and B0 is
            // left out.
            Assert.Equal(new[] { "B1", "B2" }, bll.SearchInfoByName(station).AsEnumerable().Select(r => r.Field<string>("BillNo")).ToArray());
            Assert.Equal(2, bll.NextSearchInfoByName(station).Rows.Count);

            // UpdateFinish works on the zhuzhePlan table by station, so an open row with State 0
            // is put there first.
            Db.Exec("insert into zhuzhePlan_20170524 (StationID, StockNo, State) values (@s, 'x', 0)", new SqlParameter("@s", station));
            Assert.True(bll.UpdateFinish(new InjectionPlanModel { StationID = station }));
            // After UpdateFinish, the station's row has State 1.
            Assert.Equal(1, Db.Query("select State from zhuzhePlan_20170524 where StationID = @s", new SqlParameter("@s", station)).Rows[0].Field<int>("State"));
            // The plan's end time is kept in the plan, so DeleteInfo only needs the plan object.
            Assert.True(bll.DeleteInfo(plan));
        }

        [Fact]
        public void InjectionPlanTimeSearchPagesOnce()
        {
            string t = Db.Tag();
            // These rows share the plans' product type number "T" plus the tag, so searches that
            // look up the plans' product type find them.
            Db.Exec("insert into ManageProduct (ProductNameNo, ProductTypeNo, Coordinate) values ('N', @t, 'A1')", new SqlParameter("@t", "T" + t));
            Db.Exec("insert into ManageItem (ProductTypeNo, StationNo, ManageName, ItemName, ItemTime) values (@t, '3', N'管理', N'换模', 5)", new SqlParameter("@t", "T" + t));
            // four plans in the window of minutes, three of them at station S, and one after it
            foreach (string[] plan in new[] { new[] { "A", "S", "100" }, new[] { "B", "S", "200" }, new[] { "C", "S", "300" }, new[] { "D", "R", "400" }, new[] { "E", "S", "9000" } })
            {
                // Each plan has two minutes per car and the CountTime from its entry; only E's
                // 9000 lies outside the 0 to 1000 window searched below.
                Db.Exec("insert into zhuzhePlan_20170524 (StationID, StockNo, ProductTypeNo, PartNo, minutesPerCar, CountTime, State) values (@st, @s, @t, 'P', 2, @c, 0)",
                    new SqlParameter("@st", plan[1] + t), new SqlParameter("@s", plan[0] + t), new SqlParameter("@t", "T" + t), new SqlParameter("@c", int.Parse(plan[2])));
            }
            InjectionPlanBLL bll = new InjectionPlanBLL();
            // Page 1 with size 2 and no station filter takes the first two plans in the window, A
            // and B.
            JObject first = JObject.Parse(bll.SearchInfoAll2("1", "2", "", "", "0", "1000"));
            // Page 2 holds the next two, C and D, which shows that paging moves through the four
            // rows in the window.
            JObject second = JObject.Parse(bll.SearchInfoAll2("2", "2", "", "", "0", "1000"));
            JObject atStation = JObject.Parse(bll.SearchInfoAll2("1", "10", "S" + t, "", "0", "1000"));
            Assert.Equal(new[] { "A" + t, "B" + t }, first["rows"].Select(r => (string)r["StockNo"]).ToArray());
            Assert.Equal(new[] { "C" + t, "D" + t }, second["rows"].Select(r => (string)r["StockNo"]).ToArray());
            Assert.Equal(new[] { "A" + t, "B" + t, "C" + t }, atStation["rows"].Select(r => (string)r["StockNo"]).ToArray());
            // The total counts every row in the window, not just the page: four, as E is outside
            // it.
            Assert.Equal(4, (int)second["total"]);
            Assert.Equal(3, (int)atStation["total"]);
            // An error written today with this source would mean the count query failed, so none
            // must be in today's error log.
            Assert.DoesNotContain(new LogErrBLL().SearchInfoByTime(DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")).AsEnumerable(), r => r.Field<string>("ErrSource") == "InjectionPlanDAL.SearchByTimeCount");
        }

        [Fact]
        public void AssemblyPlansAreNumberedAndCounted()
        {
            string t = Db.Tag();
            string stationId = Db.NewId();
            // GetProductingPlan and GetPlan look plans up by the station number, so a station with
            // that number is added.
            new StationBLL().AddInfo(new tb_Station { StationID = stationId, StationNo = "ZP" + t });
            ZPPlanBLL bll = new ZPPlanBLL();
            tb_ZPPlan first = new tb_ZPPlan { StationID = stationId, PartNo = "P" + t, OrderCount = 5 };
            tb_ZPPlan second = new tb_ZPPlan { StationID = stationId, PartNo = "P" + t, OrderCount = 3 };
            Assert.True(bll.AddInfo(first));
            // The pause gives the two plans different creation times, so "oldest" and "next" have
            // a clear answer.
            System.Threading.Thread.Sleep(20);
            Assert.True(bll.AddInfo(second));
            // AddInfo fills in OrderNo as today's date in yyyyMMdd form and numbers Item, so each
            // new plan gets one more than the one before.
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), first.OrderNo);
            Assert.Equal(first.Item + 1, second.Item);

            // the running plan of a station is its oldest open plan
            Assert.Equal(first.ID, bll.GetProductingPlan("ZP" + t).Rows[0]["ID"]);
            // Only the ID is set; the count updates find the plan by it.
            ZPPlanModel running = new ZPPlanModel { ID = first.ID };
            Assert.True(bll.updateQty(running));
            Assert.True(bll.updateQty(running));
            Assert.True(bll.updateBad(running));
            // After two quantity updates and one bad update, the stored counts are 1 good and 1
            // bad.
            tb_ZPPlan counted = bll.SearchInfoByID(first.ID);
            Assert.Equal(1, counted.ProductCount);
            Assert.Equal(1, counted.BadCount);

            string msg = "";
            // An order count of 0 is refused, and the result is false.
            Assert.False(bll.UpdateInfo(new tb_ZPPlan { ID = first.ID, OrderCount = 0 }, ref msg));
            // Only the order count is saved: PartNo "other" is ignored and stays as the original
            // part number.
            Assert.True(bll.UpdateInfo(new tb_ZPPlan { ID = first.ID, OrderCount = 8, PartNo = "other" }, ref msg));
            Assert.Equal(8, bll.SearchInfoByID(first.ID).OrderCount);
            Assert.Equal("P" + t, bll.SearchInfoByID(first.ID).PartNo);
            // Both plans share the part number, so the part filter lists two rows.
            Assert.Equal(2, JObject.Parse(bll.SearchInfoAll(1, 10, "", "", "P" + t))["rows"].Count());

            // the previous and the next plan of a station, more than a second apart; a search with no dates lists all
            Db.Exec("update tb_ZPPlan set CreateTime = dateadd(hour, -1, CreateTime) where ID = @id", new SqlParameter("@id", first.ID));
            // Mode 1 gives the station's plan created before the given time, which is first after
            // being moved back an hour.
            Assert.Equal(first.ID, bll.GetPlan("ZP" + t, 1, second.CreateTime.Value.ToString("yyyy-MM-dd HH:mm:ss")).Rows[0]["ID"]);
            // Mode 2 gives the plan after a time one hour before second, and first, now just
            // before that time, is passed over.
            Assert.Equal(second.ID, bll.GetPlan("ZP" + t, 2, second.CreateTime.Value.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss")).Rows[0]["ID"]);
            string[] all = JObject.Parse(bll.SearchInfoAll(1, 1000, "", "", ""))["rows"].Select(r => (string)r["ID"]).ToArray();
            Assert.Contains(first.ID, all);
            Assert.Contains(second.ID, all);
            // Only the second plan is deleted; the first stays in the table.
            Assert.True(bll.DeleteInfo(second));
        }

        [Fact]
        public void PackageSizesPasswordAndOperationLog()
        {
            BasicBLL1 basic = new BasicBLL1();
            Db.Exec("insert into tb_A_PackageSize (PackageSize) values ('10*20')");
            // At least one row is expected, since earlier runs may have added package sizes too.
            Assert.True(basic.GetPackageSize().Rows.Count >= 1);
            // With no config row present, the password falls back to a fixed value in the code.
            Assert.Equal("123456", basic.GetInjectionChangedSizePass());
            Db.Exec("insert into tb_Config (name, value) values ('InjectionChangeSizePass', 'p@ss')");
            // Once tb_Config has an InjectionChangeSizePass row, its value is returned in place of
            // the fallback.
            Assert.Equal("p@ss", basic.GetInjectionChangedSizePass());

            Guid user = Guid.NewGuid();
            Db.Exec("insert into T_Sys_Users (UserID, UserName) values (@u, N'王五')", new SqlParameter("@u", user));
            // The log stores the user ID as upper-case GUID text, and the search joins it to
            // T_Sys_Users to get the name.
            Db.Exec("insert into T_Sys_Log (UserID, Op, TableName, CreateTime) values (@u, 'del', 'tb_Line', getdate())", new SqlParameter("@u", user.ToString().ToUpper()));
            // The last argument filters on the log's operation, here "del".
            JObject log = JObject.Parse(new LogBLL().SearchSearchInfoAll("1", "10", "", "", "del"));
            Assert.Equal("王五", (string)log["rows"][0]["UserName"]);
        }
    }
}

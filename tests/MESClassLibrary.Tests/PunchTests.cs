/*
 * Integration tests that drive the punch-area business classes against a database. Each test
 * writes rows through those classes or raw SQL, then asserts what the queries and guards return.
 * Part numbers, stock numbers and device numbers are built from t and looked up by the same
 * values. The tests cover per-shift order numbering, duplicate and completed-count guards,
 * station/part mappings, device plans, copying JIS rows into plan tables, and device, address,
 * part and record lookups.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.BLL.PunchAndWeld;
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// xUnit does not run tests of the same named collection in parallel with each other.
    /// </summary>
    [Collection("db")]
    public class PunchTests
    {
        [Fact]
        public void PunchPlansAreNumberedAndGuarded()
        {
            string t = Db.Tag();
            new ProductBLL().AddInfo(new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, PartNo = "P" + t, ProductName = "冲孔件" });
            PlanPunchBLL bll = new PlanPunchBLL();
            // The month is Millisecond % 12 + 1, so 1 to 12, and the day is Second % 28 + 1, so 1
            // to 28. The date is always valid and varies between runs; for example, a millisecond
            // of 437 gives month 06.
            string date = "2031-" + (DateTime.Now.Millisecond % 12 + 1).ToString("00") + "-" + (DateTime.Now.Second % 28 + 1).ToString("00");
            string first = bll.SearchOrderNo(date, "A班");
            // The first A-shift number for a date is "A", then yyyyMMdd, then a four-digit
            // sequence starting at 0001.
            Assert.Equal("A" + Convert.ToDateTime(date).ToString("yyyyMMdd") + "0001", first);
            tb_Plan_Punch plan = new tb_Plan_Punch { ID = Db.NewId(), OrderNo = first, Item = 1, PartNo = "P" + t, OrderCount = 10, CompleteCount = 0, CreateTime = Convert.ToDateTime(date).AddHours(9) };
            Assert.True(bll.AddInfo(plan));
            // A second plan with the same OrderNo and Item is refused.
            Assert.False(bll.AddInfo(new tb_Plan_Punch { ID = Db.NewId(), OrderNo = first, Item = 1, PartNo = "P" + t }));
            // each shift numbers its own orders: a B order sorts after the A orders
            Assert.True(bll.AddInfo(new tb_Plan_Punch { ID = Db.NewId(), OrderNo = "B" + first.Substring(1), Item = 1, PartNo = "P" + t, OrderCount = 1, CompleteCount = 0 }));
            Assert.Equal(first.Substring(0, first.Length - 4) + "0002", bll.SearchOrderNo(date, "A班"));
            Assert.Equal("B" + first.Substring(1, first.Length - 5) + "0002", bll.SearchOrderNo(date, "B班"));
            // After item 1 exists, the next item number for the order is "2".
            Assert.Equal("2", bll.QueryForItem(first));
            Assert.True(bll.QueryByOrderNo(first, "P" + t));
            Assert.True(bll.QueryByOrderNoAndItem(first, 1));

            // The completed count is set by raw SQL. An OrderCount of 4, below the completed 5, is
            // then refused, while 6 is accepted.
            Db.Exec("update tb_Plan_Punch set CompleteCount = 5 where ID = @id", new SqlParameter("@id", plan.ID));
            Assert.False(bll.UpdateInfo(new tb_Plan_Punch { ID = plan.ID, OrderNo = first, PartNo = "P" + t, OrderCount = 4 }));
            Assert.True(bll.UpdateInfo(new tb_Plan_Punch { ID = plan.ID, OrderNo = first, PartNo = "P" + t, OrderCount = 6 }));
            // a plan whose completed count was never set can be changed
            tb_Plan_Punch open = new tb_Plan_Punch { ID = Db.NewId(), OrderNo = "B" + first.Substring(1), Item = 2, PartNo = "Q" + t, OrderCount = 1 };
            Assert.True(bll.AddInfo(open));
            Assert.True(bll.UpdateInfo(new tb_Plan_Punch { ID = open.ID, OrderNo = open.OrderNo, PartNo = open.PartNo, OrderCount = 3 }));
            // With CompleteCount at 5, deleting the plan is expected to be refused.
            Assert.False(bll.DeleteInfo(plan));

            // a page builds its BLL per request: a fresh context sees the update
            bll = new PlanPunchBLL();
            // The page is filtered by the date range and order number. Its first row carries the
            // product name matched by PartNo and the updated count.
            JObject page = JObject.Parse(bll.SearchInfoAll("1", "10", date, date, first));
            Assert.Equal("冲孔件", (string)page["rows"][0]["PartName"]);
            Assert.Equal(6, (int)page["rows"][0]["OrderCount"]);
            // Row 1 of the export starts with order number, item, part number, product name and
            // order count.
            Assert.Equal(new[] { first, "1", "P" + t, "冲孔件", "6" }, bll.SearchForExcel(date, date, first)[1].Take(5));
            Assert.Contains(first, bll.QueryForComboboxOrderNo(date));
        }

        [Fact]
        public void StationPunchPlansAreNumberedAndGuarded()
        {
            string t = Db.Tag();
            PlanPunchNewBLL bll = new PlanPunchNewBLL();
            // Using year 2032 keeps these order numbers apart from the 2031 ones in the previous
            // test.
            string date = "2032-" + (DateTime.Now.Millisecond % 12 + 1).ToString("00") + "-" + (DateTime.Now.Second % 28 + 1).ToString("00");
            string orderNo = bll.SearchOrderNo(date, "B班");
            Assert.StartsWith("B" + Convert.ToDateTime(date).ToString("yyyyMMdd"), orderNo);
            tb_Plan_Punch_214 plan = new tb_Plan_Punch_214 { ID = Db.NewId(), OrderNo = orderNo, Item = 1, StationId = "ST" + t, PartNo = "P" + t, OrderCount = 3, CompleteCount = 1, CreateTime = Convert.ToDateTime(date) };
            Assert.True(bll.AddInfo(plan));
            Assert.False(bll.AddInfo(new tb_Plan_Punch_214 { ID = Db.NewId(), OrderNo = orderNo, Item = 1, PartNo = "P" + t }));
            // No A orders exist for this date, so the A number equals the B one with only the
            // prefix swapped.
            Assert.Equal("A" + orderNo.Substring(1), bll.SearchOrderNo(date, "A班"));
            Assert.True(bll.IsExist(orderNo, 1));
            Assert.False(bll.IsExist(orderNo, 2));
            // An OrderCount of 0 is refused because it is below the completed count of 1, and the
            // same plan cannot be deleted.
            Assert.False(bll.UpdateInfo(new tb_Plan_Punch_214 { ID = plan.ID, OrderNo = orderNo, PartNo = "P" + t, OrderCount = 0 }));
            Assert.False(bll.DeleteInfo(plan));
            Assert.Equal("2", bll.QueryForItem(orderNo));
            // Only the first plan exists at this point, so the total is "1".
            Assert.Equal("1", (string)JObject.Parse(bll.SearchInfoAll("1", "10", date, date, orderNo))["total"]);
            tb_Plan_Punch_214 open = new tb_Plan_Punch_214 { ID = Db.NewId(), OrderNo = orderNo, Item = 2, StationId = "ST" + t, PartNo = "Q" + t, OrderCount = 1 };
            Assert.True(bll.AddInfo(open));
            Assert.True(bll.UpdateInfo(new tb_Plan_Punch_214 { ID = open.ID, OrderNo = orderNo, PartNo = open.PartNo, OrderCount = 3 }));
        }

        [Fact]
        public void StationPartMappingAndItsChecks()
        {
            string t = Db.Tag();
            string station = Db.NewId();
            new StationBLL().AddInfo(new tb_Station { StationID = station, StationNo = "CK" + t });
            string p1 = Db.NewId(), p2 = Db.NewId();
            new ProductBLL().AddInfo(new tb_Product { ProductID = p1, StockNo = "S1" + t, PartNo = "A" + t, ProductName = "门槛" });
            new ProductBLL().AddInfo(new tb_Product { ProductID = p2, StockNo = "S2" + t, PartNo = "B" + t, ProductName = "支架" });
            PunchAndStationBLL bll = new PunchAndStationBLL();
            Assert.True(bll.AddInfo(new tb_PunchAndStation { ID = Db.NewId(), StationID = station, ProductID1 = p1, ProductID2 = p2, AddressNo = 1, PortName = "COM1" }));
            // A second mapping on the same station, address 1 and port COM1 is refused even though
            // its product differs.
            Assert.False(bll.AddInfo(new tb_PunchAndStation { ID = Db.NewId(), StationID = station, ProductID1 = p2, AddressNo = 1, PortName = "COM1" }));
            // a mapping whose empty slots match another's is refused on update
            tb_PunchAndStation second = new tb_PunchAndStation { ID = Db.NewId(), StationID = station, ProductID1 = p2, AddressNo = 2, PortName = "COM1" };
            Assert.True(bll.AddInfo(second));
            // Saving a mapping unchanged is accepted; changing it to the first mapping's product
            // pair is then refused.
            Assert.True(bll.UpdateInfo(second));
            second.ProductID1 = p1;
            second.ProductID2 = p2;
            Assert.False(bll.UpdateInfo(second));
            JObject page = JObject.Parse(bll.SearchInfoAll("1", "10", "A" + t));
            Assert.Equal("门槛", (string)page["rows"][0]["ProductName1"]);
            Assert.Equal("支架", (string)page["rows"][0]["ProductName2"]);
            // IsMath returns one row for a mapped part pair and none when a part is paired with
            // itself. IsMath1 matches a part to a station number.
            Assert.Equal(1, bll.IsMath("A" + t, "B" + t).Rows.Count);
            Assert.Equal(0, bll.IsMath("A" + t, "A" + t).Rows.Count);
            Assert.Equal(1, bll.IsMath1("A" + t, "CK" + t).Rows.Count);
            Assert.Contains("A" + t, bll.GetComboboxData("CK" + t));
        }

        [Fact]
        public void DevicePunchPlansAreCountedOneByOne()
        {
            string t = Db.Tag();
            string product = Db.NewId();
            new ProductBLL().AddInfo(new tb_Product { ProductID = product, StockNo = "S" + t, PartNo = "P" + t, ProductName = "横梁" });
            Db.Exec("insert into tb_PunchDevice (ID, DeviceNo, DeviceName) values (@id, @no, N'冲床')", new SqlParameter("@id", Db.NewId()), new SqlParameter("@no", "D" + t));
            PunchPlanBLL bll = new PunchPlanBLL();
            PunchPlanModel plan = new PunchPlanModel { ID = Db.NewId(), DeviceNo = "D" + t, ProductID = product, PlanCount = 2 };
            Assert.True(bll.AddInfo(plan));
            plan.PlanCount = 3;
            Assert.True(bll.UpdateInfo(plan));
            // One UpdateDty call raises CompleteCount from zero to 1, while PlanCount keeps the
            // updated 3.
            Assert.True(bll.UpdateDty(plan));
            DataRow current = bll.SearchPlan("D" + t).Rows[0];
            Assert.Equal("P" + t, current["PartNo"]);
            Assert.Equal(1, current.Field<int>("CompleteCount"));
            Assert.Equal(3, current.Field<int>("PlanCount"));
            Assert.Contains(bll.SearchAllPlan().AsEnumerable(), r => r.Field<string>("ID") == plan.ID && r.Field<string>("DeviceName") == "冲床");
            Assert.True(bll.DelInfo(plan));
            // After DelInfo, the device has no current plan.
            Assert.Equal(0, bll.SearchPlan("D" + t).Rows.Count);
        }

        [Fact]
        public void JisSequencePlansAreCopiedOnceAndFinished()
        {
            string t = Db.Tag();
            // The same setup runs on both connection strings from SqlHelper.
            foreach (string conn in new[] { SqlHelper.GetConnSting1(), SqlHelper.GetConnSting2() })
            {
                // Marking every existing row online leaves the two rows inserted next as the only
                // ones with IsOnline = 0.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "update t_JIS_Assemble set IsOnline = 1");
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, @"insert into t_JIS_Assemble (CarModelCode, productionNumber, itemNumber, description, assemblyDate, BillNo, partType, ColorName, BarCode, Sort, ColorCode, CheckTime, IsCheck, PreCheck, IsOnline)
                    values ('Z177-S', @n, 'I1', 'd', '2024-01-01', 'B1', 'T', N'黑', @b, 1, 'C', '2024-01-01 08:00', 1, 0, 0),
                           ('Z177-AMG', @n, 'I2', 'd', '2024-01-01', 'B2', 'T', N'白', 'x', 2, 'C', '2024-01-01 09:00', 1, 0, 0)",
                    new SqlParameter("@n", "N" + t), new SqlParameter("@b", "BC" + t));
            }
            PunchPlanMFABLL bll = new PunchPlanMFABLL();
            Assert.True(bll.InsertPlan("BMPTJQSB-05-094"));
            // Calling InsertPlan a second time must not copy the row again; only one plan row
            // exists for the production number.
            Assert.True(bll.InsertPlan("BMPTJQSB-05-094"));
            DataTable mfa = bll.SearchMFAPlan("BMPTJQSB-05-094");
            Assert.Equal("BC" + t, mfa.Rows[0]["BarCode"]);
            Assert.Equal(1, Db.Query("select * from tb_PunchMFAPlan where productionNumber = @n", new SqlParameter("@n", "N" + t)).Rows.Count);
            // After UpFinish on its ID, the plan no longer appears in SearchMFAPlan.
            Assert.True(bll.UpFinish(mfa.Rows[0].Field<int>("ID")));
            Assert.Equal(0, bll.SearchMFAPlan("BMPTJQSB-05-094").Rows.Count);

            Assert.True(bll.InsertPlan_F("BMPTJQSB-05-098"));
            DataTable ngcc = bll.SearchNGCCPlan("BMPTJQSB-05-098");
            // InsertPlan_F takes the Z177-AMG row, not the Z177-S row taken by InsertPlan.
            Assert.Equal("Z177-AMG", ngcc.Rows[0]["CarModelCode"]);
            Assert.True(bll.UpFinish_F(ngcc.Rows[0].Field<int>("ID")));
            Assert.Equal(0, bll.SearchNGCCPlan("BMPTJQSB-05-098").Rows.Count);
        }

        [Fact]
        public void DevicesAddressesPartsAndRecords()
        {
            string t = Db.Tag();
            Db.Exec("insert into tb_PunchDevice (ID, DeviceNo, DeviceName) values (@id, @no, @name)", new SqlParameter("@id", Db.NewId()), new SqlParameter("@no", "D" + t), new SqlParameter("@name", "冲床" + t));
            Assert.Equal("D" + t, new PunchDeviceBLL().SearchDeviceNo("冲床" + t).Rows[0]["DeviceNo"]);
            Assert.Contains(new PunchDeviceBLL().SearchInfo().AsEnumerable(), r => r.Field<string>("DeviceNo") == "D" + t);

            Db.Exec("insert into tb_PunchAddress (DeviceNo, Address, RW) values (@d, 'DB1.0', 0), (@d, 'DB1.2', 1)", new SqlParameter("@d", "D" + t));
            // Only the address with RW = 1 comes back for mode 1.
            Assert.Equal("DB1.2", new PunchAdressBLL().SearchInfo("D" + t, 1).Rows.Cast<DataRow>().Single()["Address"]);

            new ProductBLL().AddInfo(new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, PartNo = "P" + t, ProductName = "件", ProductTypeID = "3a8545ee-5979-4780-a5ca-6c5e75685ae2", DeviceNo = "D" + t });
            // A product carrying the device number is returned as that device's punch part.
            Assert.Equal("P" + t, new PunchPartBLL().SearchPunchPart("D" + t).Rows[0]["PartNo"]);

            Assert.True(new PunchRecordBLL().AddInfo(new PunchRecordModel { ID = Db.NewId(), BarCode = "BC" + t }));
            Assert.Equal(1, new PunchRecordBLL().SearchInfo("BC" + t).Rows.Count);
            Assert.True(new PunchValueRecordBLL().AddInfo(new PunchValueRecordModel { ID = Db.NewId(), DeviceNo = "D" + t, Address = "DB1.0", ItemValue = "12.5" }));
            // The stored value is read back as the same text "12.5".
            Assert.Equal("12.5", Db.Query("select ItemValue from tb_PunchValueRecord where DeviceNo = @d", new SqlParameter("@d", "D" + t)).Rows[0][0]);
        }
    }
}

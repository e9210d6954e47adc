/*
 * Tests the TruckBox business classes and the weighing classes against the database started by the
 * shared fixture. Each test inserts its own rows, usually keyed by a prefix plus a Db.NewId value,
 * and then checks what the business methods read back. The database is not reset between tests, so
 * several checks filter by their own key or use lower bounds on counts instead of exact counts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL.TruckBox;
using MESClassLibrary.BLL.Weight;
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("db")]
    public class TruckBoxTests
    {
        [Fact]
        public void AddPartInfoIsListedInOrder()
        {
            Db.Exec("insert into tb_AddPartInfo (PartName, BatchNo) values ('左门板', 'B1')");
            Db.Exec("insert into tb_AddPartInfo (PartName, BatchNo) values ('右门板', 'B2')");
            var list = new AddPartInfoBLL().SearchInfo();
            Assert.True(list.Count >= 2);
            // Comparing the IDs with a sorted copy checks that SearchInfo returns rows in
            // ascending ID order. The count uses at least two because the table may already hold
            // other rows.
            Assert.Equal(list.OrderBy(p => p.ID).Select(p => p.ID), list.Select(p => p.ID));
        }

        [Fact]
        public void AddressValuesAreReadAndWritten()
        {
            string loc = "L" + Db.NewId().Substring(0, 8);
            // IDENTITY_INSERT gives these two 'done' rows fixed IDs, so GetDoneValue can be
            // checked against an exact set.
            Db.Exec("SET IDENTITY_INSERT tb_Address_tx ON; insert into tb_Address_tx (ID, Address, Location, Flag, RealValue) values (59, 'DB1.0', 'done', 1, '1'), (60, 'DB1.2', 'done', 1, '0'); SET IDENTITY_INSERT tb_Address_tx OFF");
            // Both rows share one location but differ in Flag: 0 on the .R address and 1 on the .W
            // address. SearchInfo(loc, 1) must therefore return only the .W row.
            Db.Exec("insert into tb_Address_tx (Address, Location, Flag, RealValue) values (@a, @l, 0, '0'), (@b, @l, 1, '0')", new SqlParameter("@a", loc + ".R"), new SqlParameter("@b", loc + ".W"), new SqlParameter("@l", loc));
            AddressBLL bll = new AddressBLL();
            tb_Address_tx write = bll.SearchInfo(loc, 1).Single();
            Assert.Equal(loc + ".W", write.Address);
            Assert.True(bll.UpdateValue(write.Address, "2026-12-10 08:00"));
            // GetTimeValue reads by ID the value that UpdateValue wrote by address, which shows
            // that both calls reach the same row.
            Assert.Equal("2026-12-10 08:00", bll.GetTimeValue(write.ID));
            // This expects exactly IDs 59 and 60, so no other test may add rows with Location
            // 'done'.
            Assert.Equal(new[] { 59, 60 }, bll.GetDoneValue().Select(p => p.ID).OrderBy(i => i).ToArray());
        }

        [Fact]
        public void LatestInspectionOfABarcode()
        {
            string code = "TX" + Db.NewId();
            InspectionBLL bll = new InspectionBLL();
            Assert.True(bll.AddInfo(new tb_Inspection_tx { BarCode = code, IsOK = 0 }));
            Assert.True(bll.AddInfo(new tb_Inspection_tx { BarCode = code, IsOK = 1 }));
            // Two inspections of one barcode are saved, and the search must return only one of
            // them: the later one, with IsOK 1.
            Assert.Equal(1, bll.SearchInfoByBarCode(code).Single().IsOK);
        }

        [Fact]
        public void DoorOpenScansAreFoundBetweenTwoTimesWithTheProductName()
        {
            string stock = Db.NewId().Substring(0, 10);
            // Each scan barcode starts with this stock number, and the scan search is expected to
            // use it to return the product's name.
            Db.Exec("insert into tb_Product (ProductID, StockNo, ProductName) values (@id, @s, N'后门')", new SqlParameter("@id", stock), new SqlParameter("@s", stock));
            ScanRecordBLL bll = new ScanRecordBLL();
            Assert.True(bll.AddInfo(new tb_ScanRecord_OpenDoor { BarCode = stock + "0001", IsOk = 1, ScanTime = new DateTime(2021, 5, 6, 10, 0, 0) }));
            Assert.True(bll.AddInfo(new tb_ScanRecord_OpenDoor { BarCode = stock + "0002", IsOk = 0, ScanTime = new DateTime(2021, 5, 8, 10, 0, 0) }));
            // Only the first scan falls within these bounds; the second scan is two days later, so
            // exactly one row with this prefix should remain.
            DataTable dt = bll.SearchInfo("2021-5-6", "2021-5-7");
            DataRow row = dt.AsEnumerable().Single(r => r.Field<string>("BarCode").StartsWith(stock));
            Assert.Equal("后门", row["ProductName"]);
            Assert.Equal(stock + "0001", row["BarCode"]);
        }

        [Fact]
        public void TighteningResultIsSaved()
        {
            string code = "TI" + Db.NewId();
            tb_TightenInfo md = new tb_TightenInfo { BarCode = code, IsOK = 1, IsOK1 = 1, IsOK2 = 1, IsOK3 = 1, IsOK4 = 1, IsOK5 = 1, IsOK6 = 1, IsOK7 = 0,
                Torque1 = 1, Torque2 = 2, Torque3 = 3, Torque4 = 4, Torque5 = 5, Torque6 = 6, Torque7 = 7.5, Angle1 = 1, Angle2 = 2, Angle3 = 3, Angle4 = 4, Angle5 = 5, Angle6 = 6, Angle7 = 90.25 };
            Assert.True(new TightenBLL().AddInfo(md));
            // Reads the row directly to check the double and int column types and that the
            // database assigned a positive ID.
            DataRow row = Db.Query("select * from tb_TightenInfo where BarCode = @c", new SqlParameter("@c", code)).Rows[0];
            Assert.Equal(7.5, row.Field<double>("Torque7"));
            Assert.Equal(0, row.Field<int>("IsOK7"));
            Assert.True(row.Field<long>("ID") > 0);
        }

        [Fact]
        public void LastBoxNumberWithAPrefix()
        {
            string prefix = "BX" + Db.NewId().Substring(0, 6);
            BoxBLL bll = new BoxBLL();
            // When no box number starts with the prefix, OldNo returns an empty string.
            Assert.Equal("", bll.OldNo(prefix));
            Assert.True(bll.AddInfo(new tb_Box_tx { BoxNo = prefix + "001" }));
            Assert.True(bll.AddInfo(new tb_Box_tx { BoxNo = prefix + "002" }));
            // This number contains the prefix but does not start with it, so it must be ignored
            // and 002 returned.
            Assert.True(bll.AddInfo(new tb_Box_tx { BoxNo = "ZZ" + prefix }));
            Assert.Equal(prefix + "002", bll.OldNo(prefix));
        }

        [Fact]
        public void BarcodeTraceabilityIsPaged()
        {
            string code = "RS" + Db.NewId().Substring(0, 8);
            for (int i = 1; i <= 3; i++)
            {
                // Each loop pass adds one barcode, so three barcodes exist, each created at 09:00
                // on a different consecutive day.
                Db.Exec("insert into tb_BarCode (ID, OneBarCode, PrintType, CreateTime) values (@id, @c, 1, @t)", new SqlParameter("@id", Db.NewId()), new SqlParameter("@c", code + i), new SqlParameter("@t", new DateTime(2022, 1, i, 9, 0, 0)));
            }
            new InspectionBLL().AddInfo(new tb_Inspection_tx { BarCode = code + "1", IsOK = 1 });
            new ScanRecordBLL().AddInfo(new tb_ScanRecord_OpenDoor { BarCode = code + "1", IsOk = 0, ScanTime = new DateTime(2022, 1, 1, 10, 0, 0) });

            // Page number and page size are passed as strings. Page 1 of size 2 returns 2 of the 3
            // matches, while total counts all 3.
            JObject page = JObject.Parse(new RetrospectSearchBll().SearchInfoAll("1", "2", code, "", ""));
            Assert.Equal("3", (string)page["total"]);
            JArray rows = (JArray)page["rows"];
            Assert.Equal(2, rows.Count);
            Assert.Equal(code + "1", (string)rows[0]["OneBarCode"]);
            // Only barcode 1 has an inspection and a scan. Its row shows OK for IsOK 1, NG for
            // IsOk 0, and the scan time, not the 09:00 creation time, in CreateTime2.
            Assert.Equal("OK", (string)rows[0]["InspectionResult1"]);
            Assert.Equal("NG", (string)rows[0]["OpenDoorResult"]);
            Assert.Equal("2022-01-01 10:00:00", (string)rows[0]["CreateTime2"]);

            // The upper bound is midnight at the start of the last day, so the barcode created at
            // 09:00 that day is excluded, leaving only the middle one.
            JObject byTime = JObject.Parse(new RetrospectSearchBll().SearchInfoAll("1", "10", code, "2022-01-02", "2022-01-03"));
            Assert.Equal("1", (string)byTime["total"]);
        }

        [Fact]
        public void WeightLimitsOfAProduct()
        {
            string product = Db.NewId();
            Db.Exec("insert into tb_Weight (ID, ProductID, LowerWeight, UpperWeight) values (@id, @p, 1.25, 1.75)", new SqlParameter("@id", Db.NewId()), new SqlParameter("@p", product));
            // The full name selects the TruckBox WeightBLL, because both imported namespaces
            // define a class called WeightBLL.
            tb_Weight w = new MESClassLibrary.BLL.TruckBox.WeightBLL().SearchWeightById(product).Single();
            Assert.Equal(1.25m, w.LowerWeight);
            Assert.Equal(1.75m, w.UpperWeight);
        }

        [Fact]
        public void LatestScaleReadingFromTheNamedDatabase()
        {
            // Copies the shared connection string but switches the database to WEIGH; SearchInfo
            // receives that string as its connection.
            string conn = new SqlConnectionStringBuilder(SqlHelper.GetConnSting()) { InitialCatalog = "WEIGH" }.ConnectionString;
            SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "insert into Table1 (Weight) values (10.5)");
            SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "insert into Table1 (Weight) values (12.25)");
            DataTable dt = new MESClassLibrary.BLL.Weight.WeightBLL().SearchInfo(conn);
            // Row 0 must be the later insert, 12.25, not the earlier 10.5.
            Assert.Equal(12.25m, dt.Rows[0].Field<decimal>("Weight"));
        }

        [Fact]
        public void LatestWeightRecordOfADevice()
        {
            WeightRecordBLL bll = new WeightRecordBLL();
            string device = "D" + Db.NewId().Substring(0, 6), gid = Db.NewId();
            // The device row gets ID 7 and another device gets ID 8, so the search must filter by
            // device before taking the largest ID.
            Assert.True(bll.AddInfo(new WeightRecordModel { GID = gid, ID = 7, DeviceNo = device }));
            Assert.True(bll.AddInfo(new WeightRecordModel { GID = Db.NewId(), ID = 8, DeviceNo = "other" }));
            DataRow row = bll.SearchMaxIDByDevice(device).Rows[0];
            Assert.Equal(gid, row["GID"]);
            Assert.Equal(7, row["ID"]);
        }
    }
}

/*
 * Covers the injection-moulding BLLs: shot records, serial numbers, WMS interface rows, barcode
 * listings, quantities, machine stops and the daily and monthly quality and material reports. Each
 * test tags its rows with Db.Tag, writes some through the BLLs and some through raw SQL in
 * Db.Exec, then checks either stored columns or the JSON, XML, HTML or table output of the report
 * methods. Several report assertions depend on figures computed by hand from the inserted counts
 * and weights, traced beside them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using MESClassLibrary.BLL.Injection;
using MESClassLibrary.BLL.Inspection;
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("db")]
    public class InjectionTests
    {
        [Fact]
        public void InjectionRecordsAreMaintainedAndPaged()
        {
            string t = Db.Tag();
            InjectionRecordBLL bll = new InjectionRecordBLL();
            DateTime day = new DateTime(2023, 6, 1, 10, 0, 0);
            new MESClassLibrary.BLL.BasicInfo.StationBLL().AddInfo(new tb_Station { StationID = "ST" + t, StationNo = "M" + t });
            // The station is added first so the paged search can join its StationNo.
            tb_Injection_Record md = new tb_Injection_Record { ID = Db.NewId(), TID = "T" + t, StationID = "ST" + t, RecordDate = day, StockNo = "S1" };
            Assert.True(bll.AddInfo(md));
            // A second record with the same TID and RecordDate is refused, even with a new ID.
            Assert.False(bll.AddInfo(new tb_Injection_Record { ID = Db.NewId(), TID = "T" + t, RecordDate = day }));
            md.Remark = "换模";
            Assert.True(bll.UpdateInfo(md));
            // Page "1", size "10", a date range from the record's day to the next, and the station
            // ID; the single row shows the updated Remark and the joined StationNo.
            JObject page = JObject.Parse(new InjectionRecordBLL().SearchInfoAll("1", "10", "2023-06-01", "2023-06-02", "ST" + t));
            Assert.Equal("换模", (string)page["rows"].Single()["Remark"]);
            Assert.Equal("M" + t, (string)page["rows"].Single()["StationNo"]);
            Assert.True(bll.DeleteInfo(md));
        }

        [Fact]
        public void SerialNumbersCountUpAndSkipUsedOnes()
        {
            string t = Db.Tag();
            UniqueBll bll = new UniqueBll();
            // The serial is the prefix, then the second argument, then a four-digit counter, so
            // the first one ends in B10001.
            Assert.Equal("S" + t + "B10001", bll.GetSjBarCodeSerialNo("S" + t, "B1"));
            // a serial already taken is skipped
            Db.Exec("insert into tb_BarCodeUnique (OneBarCode) values (@c)", new SqlParameter("@c", "S" + t + "B10002"));
            // After 0001 has been issued and 0002 is already in tb_BarCodeUnique, the next serial
            // is 0003: the counter moves past a used value.
            Assert.Equal("S" + t + "B10003", bll.GetSjBarCodeSerialNo("S" + t, "B1"));
            // Package codes join prefix, batch, the quantity padded to three digits (12 becomes
            // 012) and a four-digit serial with dots; supply codes join with # and end in a
            // three-digit serial.
            Assert.Equal("P" + t + ".B1.012.0001", bll.GetPackageCodeSerialNo("P" + t, "B1", "12"));
            Assert.Equal("P" + t + "#A#B1#001#", bll.GetSupplySerialNo("P" + t, "A", "B1"));
        }

        [Fact]
        public void WmsRowsAreWrittenInOneTransaction()
        {
            string t = Db.Tag();
            new MESClassLibrary.BLL.BasicInfo.ProductBLL().AddInfo(new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, ProductName = "保险杠" });
            WmsBLL bll = new WmsBLL();
            BarCodeModel first = new BarCodeModel { ID = Db.NewId(), OneBarCode = "O1" + t, BarCode = "B1" + t, StockNo = "S" + t, BoxNo = "BX" + t, PrintType = 0, IsBad = "0", Remark = "", Des1 = "保险杠" };
            // SaveRecordAndInterface returns null on success and an error message otherwise; it
            // writes the barcode row and the interface row.
            Assert.Null(bll.SaveRecordAndInterface(first, "tb_BarCode", "", "ST1"));
            // the interface refuses the same part twice: the barcode row is rolled back with it
            BarCodeModel again = new BarCodeModel { ID = Db.NewId(), OneBarCode = "O1" + t, BarCode = "B2" + t, StockNo = "S" + t, BoxNo = "BX" + t, PrintType = 0 };
            // The same OneBarCode makes the interface insert fail on a duplicate key; no
            // tb_BarCode row for the new ID is found afterwards, so both writes stand or fall
            // together.
            Assert.Contains("重复键", bll.SaveRecordAndInterface(again, "tb_BarCode", "", "ST1"));
            Assert.Equal(0, Db.Query("select * from tb_BarCode where ID = @id", new SqlParameter("@id", again.ID)).Rows.Count);

            // IsSendPackageCode is true once the box has an interface row; IsReadBoxInWms only
            // turns true when that row's WmsRead is 1.
            Assert.True(bll.IsSendPackageCode("BX" + t));
            Assert.False(bll.IsReadBoxInWms("BX" + t));
            Db.Exec("update tb_Injectionn_Interface set WmsRead = 1 where PackageCode = @p", new SqlParameter("@p", "BX" + t));
            Assert.True(bll.IsReadBoxInWms("BX" + t));
            // a code without a dot is a part barcode
            Assert.True(bll.IsReadBarCodeInWms("O1" + t));
            // WmsRead is put back to 0 before deleting, and after DelRecordByBox no interface row
            // is left for the box.
            Db.Exec("update tb_Injectionn_Interface set WmsRead = 0 where PackageCode = @p", new SqlParameter("@p", "BX" + t));
            Assert.True(bll.DelRecordByBox("BX" + t));
            Assert.False(bll.IsSendPackageCode("BX" + t));

            // a whole box is sent from its barcodes, with the part name
            Assert.Null(bll.SaveInterface("BX" + t, "", "", MESClassLibrary.Enum.WmsInterfaceEnum.塑件箱码报工, "ST1"));
            Assert.Equal("保险杠", Db.Query("select Describe from tb_Injectionn_Interface where PackageCode = @p", new SqlParameter("@p", "BX" + t)).Rows[0][0]);
        }

        [Fact]
        public void PrintedBarcodesAndDuplicates()
        {
            string t = Db.Tag();
            foreach (string one in new[] { "D" + t, "D" + t, "E" + t })
            {
                // Rows are inserted directly, two of them with the same OneBarCode, all on one day
                // inside the searched range.
                Db.Exec("insert into tb_BarCode (ID, StationID, OneBarCode, PrintType, IsDel, CreateTime) values (@id, @s, @o, 0, 0, '2022-08-08 10:00')",
                    new SqlParameter("@id", Db.NewId()), new SqlParameter("@s", "ST" + t), new SqlParameter("@o", one));
            }
            BarCodeRecordBLL bll = new BarCodeRecordBLL();
            // total counts all three rows of the station in the range, duplicates included; the
            // repeat listing holds a OneBarCode stored more than once (D) but not one stored once
            // (E).
            Assert.Equal("3", (string)JObject.Parse(bll.SearchInfoAll("1", "10", "ST" + t, "", "2022-08-08", "2022-08-09"))["total"]);
            JObject repeats = JObject.Parse(bll.SearchInfoByRepeat("1", "10", "2022-08-08", "2022-08-09"));
            Assert.Contains(repeats["rows"], r => (string)r["OneBarCode"] == "D" + t);
            Assert.DoesNotContain(repeats["rows"], r => (string)r["OneBarCode"] == "E" + t);
        }

        [Fact]
        public void QuantitiesBoxesPlcAddressesAndReasons()
        {
            string t = Db.Tag();
            InjectionQtyBLL qty = new InjectionQtyBLL();
            InjectionQtyModel md = new InjectionQtyModel { ID = Db.NewId(), PlanID = "PL" + t, StationID = "ST", ProductDate = "2024-01-01", ClassName = "白", StockNo = "S", PartNo = "P", MarketCount = 0 };
            Assert.True(qty.AddInfo(md));
            md.MarketCount = 2;
            // Each UpdateQty is expected to add one to ProductCount and add MarketCount to the
            // stored value: two calls with 2 on a row added with 0 give ProductCount 2 and
            // MarketCount 4.
            Assert.True(qty.UpdateQty(md));
            Assert.True(qty.UpdateQty(md));
            DataRow row = qty.SearchInfo(md).Rows[0];
            Assert.Equal(2, row.Field<int>("ProductCount"));
            Assert.Equal(4, row.Field<int>("MarketCount"));

            InjectionBoxBLL boxes = new InjectionBoxBLL();
            Assert.True(boxes.AddInfo(new InjectionBoxModel { ID = Db.NewId(), BoxNo = "P" + t + ".B7.010.0001", BoxCount = 10, IsFlag = 0, BoxType = 1 }));
            Assert.Equal(1, boxes.SearchBox("P" + t + ".B7.010.0001").Rows.Count);
            // SeachInfoByBox finds the box from the part prefix and batch B7 alone, without the
            // quantity or serial parts of the box number.
            Assert.Equal("P" + t + ".B7.010.0001", boxes.SeachInfoByBox("P" + t, "B7").Rows[0]["BoxNo"]);

            Db.Exec("insert into tb_PLC_Mould (Address, Des) values ('DB1', @s), ('DB2', @s)", new SqlParameter("@s", "ST" + t));
            // PLC mould addresses are selected by Des equal to the station: two rows inserted, two
            // returned.
            Assert.Equal(2, new PLCMouldBLL().SearchMould("ST" + t).Rows.Count);
            Db.Exec("insert into tb_PLC_Break (Address, Des) values ('M1', 'x')");
            // tb_PLC_Break is shared by all tests, so only a lower bound is checked.
            Assert.True(new PLCBreakBLL().SearchBreak().Rows.Count >= 1);
            Db.Exec("insert into t_cfg02_name (TYPE, IsRepair) values (@n, N'是')", new SqlParameter("@n", "断料" + t));
            // The reason is inserted with IsRepair set and must appear in the reason list.
            Assert.Contains(new DownReasonBLL().SearchReason().AsEnumerable(), r => r.Field<string>("TYPE") == "断料" + t);
        }

        [Fact]
        public void MachineStopsAreStartedAndClosed()
        {
            string t = Db.Tag();
            InjectionDownRecordBLL bll = new InjectionDownRecordBLL();
            Assert.True(bll.AddInfo(new InjectionDownRecordModel { ID = Db.NewId(), StationID = "ST" + t, DownType = "1", DownReason = "换模", Des = "", StartTime = new DateTime(2024, 2, 1, 8, 0, 0) }));
            // UpdateInfo gets only the station and EndTime, so it closes the open stop of that
            // station.
            Assert.True(bll.UpdateInfo(new InjectionDownRecordModel { StationID = "ST" + t, EndTime = new DateTime(2024, 2, 1, 8, 30, 0) }));
            // a later stop is closed alone
            Assert.True(bll.AddInfo(new InjectionDownRecordModel { ID = Db.NewId(), StationID = "ST" + t, DownType = "1", DownReason = "修模", Des = "", StartTime = new DateTime(2025, 2, 1, 10, 0, 0) }));
            // The query below shows the first stop's EndTime unchanged: only the stop still open
            // was closed.
            Assert.True(bll.UpdateInfo(new InjectionDownRecordModel { StationID = "ST" + t, EndTime = new DateTime(2025, 2, 1, 10, 20, 0) }));
            DataTable stops = Db.Query("select EndTime from t_cfg02_stop_time where StationID = @s order by StartTime", new SqlParameter("@s", "ST" + t));
            Assert.Equal(new[] { new DateTime(2024, 2, 1, 8, 30, 0), new DateTime(2025, 2, 1, 10, 20, 0) }, stops.AsEnumerable().Select(r => r.Field<DateTime>("EndTime")));

            // a stop on the last day of January counts in January
            Assert.True(bll.AddInfo(new InjectionDownRecordModel { ID = Db.NewId(), StationID = "ST" + t, DownType = "1", DownReason = "换模", Des = "", StartTime = new DateTime(2024, 1, 31, 10, 0, 0) }));
            Assert.True(bll.UpdateInfo(new InjectionDownRecordModel { StationID = "ST" + t, EndTime = new DateTime(2024, 1, 31, 10, 20, 0) }));

            // the stop's duration is computed; the day shift (8:00-20:00) averages it in minutes
            InjectionDownRecordBLL reports = new InjectionDownRecordBLL();
            // The one stop that day lasted 30 minutes, so the first day value is "30"; in
            // SearchMonth January's 20-minute stop comes first and February's 30 second, and
            // SearchMonthTimes is expected to include a count of 1.
            Assert.Contains("\"darray\":[\"30\",", reports.SearchDay("2024-02-01"));
            Assert.Contains("\"marray\":[\"20\",\"30\",", reports.SearchMonth("2024-02-01"));
            Assert.Contains("\"1\",", reports.SearchMonthTimes("2024-02-01"));

            // a stop split in two: the parts are added and the stop is marked as split
            string stopId = Db.NewId();
            // The stop to split is stored with Remark2 "0"; its ID is passed to UpdateData with
            // the two parts.
            Db.Exec("insert into tb_Injection_DownRecord (ID, StationID, Remark2) values (@id, @s, '0')", new SqlParameter("@id", stopId), new SqlParameter("@s", "ST" + t));
            Assert.True(reports.UpdateData(new System.Collections.Generic.List<DownRecordVO> {
                new DownRecordVO { StationID = "ST" + t, StartTime = "2024-02-01 08:00", EndTime = "2024-02-01 08:10", DownType = "1", DownReason = "换模", Remark1 = "a" },
                new DownRecordVO { StationID = "ST" + t, StartTime = "2024-02-01 08:10", EndTime = "2024-02-01 08:30", DownType = "2", DownReason = "修模", Remark1 = "b" } }, stopId));
            DataTable parts = Db.Query("select Remark2 from tb_Injection_DownRecord where StationID = @s order by Remark2", new SqlParameter("@s", "ST" + t));
            // All the station's rows in tb_Injection_DownRecord sort to 1, 1 and 2: the two parts
            // plus the split stop, none left at "0".
            Assert.Equal(new[] { "1", "1", "2" }, parts.AsEnumerable().Select(r => r.Field<string>("Remark2")).ToArray());

            Db.Exec("insert into t_cfg02_model_counter (ModelId, MODELNO, NumberName, StartTime, DownTime, EmployeeName, Nomould, Remark2, Times) values (@m, 'MO1', 'JT1', '2024-02-03 09:00', 90, N'李工', 'MO0', '3', '2024-02-03 09:00')", new SqlParameter("@m", "M" + t));
            Db.Exec("insert into t_cfg02_model_counter_his (ModelId, MODELNO, StartTime, DownTime, Times) values (@m, 'MO2', '2024-02-05 09:00', 30, '2024-02-05 09:00')", new SqlParameter("@m", "N" + t));
            string changes = reports.SearchChangeRecord("2024-02-01", "2024-02-28", "M" + t);
            // DownTime 90 is reported as "1.5", minutes shown as hours (90 / 60); the history row
            // under another ModelId is left out.
            Assert.Equal("1.5", (string)JArray.Parse(changes)[0]["rows"][0]["DOWNTIME"]);
            Assert.DoesNotContain("MO2", changes);
            Db.Exec("insert into t_cfg02_down_time (NumberName, ModuleName, DownReason, DataStarTime, StartTime, DownTime, RepairPnser, Unit) values ('JT9', 'MO9', @r, '2024-02-04 10:00', '2024-02-04 10:00', 120, N'王工', N'模修')", new SqlParameter("@r", "修模" + t));
            // The reason is also registered with IsRepair set before the repair record is
            // searched, and the down-time row's RepairPnser comes back.
            Db.Exec("insert into t_cfg02_name (TYPE, IsRepair) values (@r, N'是')", new SqlParameter("@r", "修模" + t));
            Assert.Equal("王工", (string)JArray.Parse(reports.SearchRepairRecord("2024-02-04", "2024-02-05"))[0]["rows"][0]["RepairPnser"]);

            Db.Exec("insert into tb_Injection_DownType (ID, DownTypeName) values (@id, @n)", new SqlParameter("@id", "DT" + t), new SqlParameter("@n", "计划停机" + t));
            // The new down type's name appears in the combobox data string.
            Assert.Contains("计划停机" + t, bll.GetComboboxDataByDownType());
        }

        [Fact]
        public void DailyQualityAndMaterialReportsSumTheShifts()
        {
            string t = Db.Tag();
            // With 12.5 per piece, 100 good pieces weigh 1.25 kg and 5 bad ones 0.0625 kg, the
            // figures used below.
            Assert.True(new MESClassLibrary.BLL.BasicInfo.PlasticBLL().AddInfo(new tb_Plastic { ID = Db.NewId(), StockNo = "S" + t, StationID = "ST" + t, Weight = 12.5 }));
            new MESClassLibrary.BLL.BasicInfo.StationBLL().AddInfo(new tb_Station { StationID = "ST" + t, StationNo = "JT" + t });
            Db.Exec("insert into tb_Product_Injection (ID, StationID, StockNo, ProductDate, ClassName, ProductCount, BadCount) values (@id, @st, @s, '2019-07-03', N'白', 100, 5)",
                new SqlParameter("@id", Db.NewId()), new SqlParameter("@st", "ST" + t), new SqlParameter("@s", "S" + t));
            // Waste_Weight 150 counts as 0.15 kg of waste for the same stock number and day.
            Assert.True(new InjectionRecordBLL().AddInfo(new tb_Injection_Record { ID = Db.NewId(), TID = "T" + t, RecordDate = new DateTime(2019, 7, 3, 10, 0, 0), StockNo = "S" + t, Waste_Weight = 150 }));
            InjectionRecordBLL bll = new InjectionRecordBLL();
            var quality = bll.SearchQualifiedDayForExcel("2019-07-03");
            Assert.Equal("100", quality[1][3]);
            // The quality rate is good / (good + bad): 100 / 105 = 95.24%.
            Assert.Equal("95.24%", quality[3][3]);
            Assert.Equal(95.24, bll.SearchQualifiedDayBar("2019-07-03").QualifiedData[2]);
            XElement chart = XElement.Parse(bll.SearchQualifiedDay("2019-07-03"));
            Assert.Equal("100", (string)chart.Elements("dataset").First().Elements("set").ElementAt(2).Attribute("value"));
            // 良品 1.25kg，不良 0.0625kg + 废料 0.15kg
            var material = bll.SearchMaterialAvailabilityDayForExcel("2019-07-03");
            // Availability is good weight over all weight: 1.25 / (1.25 + 0.0625 + 0.15) = 1.25 /
            // 1.4625 = 85.47; the bad weight 0.0625 is shown rounded to "0.06".
            Assert.Equal("85.47", material[1][3]);
            Assert.Equal("0.06", material[3][3]);
            Assert.Equal("85.47%", bll.SearchMaterialAvailabilityMonthForExcel("2019-07-03")[4][7]);
            // Monthly arrays start at January, so index 6 is July, as the six leading zeros in
            // QuantityData show; the Excel rows have one leading column, so July is column 7 and
            // August column 8.
            Assert.Equal(85.47, bll.SearchMaterialAvailabilityMonthBar("2019-07-03").QualifiedData[6]);
            Assert.Contains("\"QuantityData\":[\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"1.25\",", bll.SearchMaterialAvailabilityMonth("2019-07-03"));
            // production on the last day of a month counts in that month
            Db.Exec("insert into tb_Product_Injection (ID, StationID, StockNo, ProductDate, ClassName, ProductCount, BadCount) values (@id, @st, @s, '2019-08-31 10:00', N'白', 100, 0)",
                new SqlParameter("@id", Db.NewId()), new SqlParameter("@st", "ST" + t), new SqlParameter("@s", "S" + t));
            // The 100 good pieces on the last day of August give 1.25 in the August column.
            Assert.Equal("1.25", bll.SearchMaterialAvailabilityMonthForExcel("2019-07-03")[2][8]);

            // stops keep the reason's ID
            Db.Exec("insert into tb_Inhection_DownReason (ID, Reason) values (@a, N'换模'), (@b, N'修模')", new SqlParameter("@a", "RA" + t), new SqlParameter("@b", "RB" + t));
            // Two stops of 30 and 10 minutes whose DownReason holds the reason's ID rather than
            // its text.
            Db.Exec("insert into tb_Injection_DownRecord (ID, StationID, StartTime, EndTime, DownReason) values (@id, @s, '2019-07-03 08:00', '2019-07-03 08:30', @a), (@id2, @s, '2019-07-03 09:00', '2019-07-03 09:10', @b)",
                new SqlParameter("@id", Db.NewId()), new SqlParameter("@id2", Db.NewId()), new SqlParameter("@s", "ST" + t), new SqlParameter("@a", "RA" + t), new SqlParameter("@b", "RB" + t));
            // The report resolves those IDs to reason names to count repair and change stops.
            string report = bll.SearchProductInjectionRecord("2019-07-03", "2019-07-03");
            // 机台 … 良品 100、不良 5 … 成品率 95.24%，修模 1 次、换模 1 次，异常停机 40 分钟 2 次
            Assert.Matches("<td class='text-nowrap'>JT" + t + "</td>.*>100</td> .*>5</td> .*>95.24%</td> .*>1</td> <td class='text-nowrap'>1</td> <td class='text-nowrap'>40</td> <td class='text-nowrap'>2</td> </tr>", report);
        }
    }
}

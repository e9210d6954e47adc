/*
 * Covers the assembly BLLs: BOM steps, print records, step records, tags, scans and boxes. Bom
 * sets up a station, an assembly product and two components mounted in steps 1 and 2, and returns
 * both the readable numbers (station number, part numbers) and the generated IDs, because some BLL
 * methods look up by number and others by ID. Each test prefixes its data with a fresh Db.Tag so
 * rows from other tests do not match its searches.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.BLL.ZPPlan;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("db")]
    public class AssemblyTests
    {
        /// <summary>A station and an assembly part with two components, mounted in steps 1 and 2.</summary>
        private static (string station, string stationId, string part, string partId, string[] components, string firstComponentId) Bom(string t)
        {
            string stationId = Db.NewId();
            new StationBLL().AddInfo(new tb_Station { StationID = stationId, StationNo = "ZP" + t });
            ProductBLL products = new ProductBLL();
            string partId = Db.NewId(), c1 = Db.NewId(), c2 = Db.NewId();
            products.AddInfo(new tb_Product { ProductID = partId, StockNo = "S" + t, PartNo = "A" + t, ProductName = "门板总成", ProgramNo = "7" });
            products.AddInfo(new tb_Product { ProductID = c1, StockNo = "S1" + t, PartNo = "C1" + t, ProductName = "扶手" });
            products.AddInfo(new tb_Product { ProductID = c2, StockNo = "S2" + t, PartNo = "C2" + t, ProductName = "开关" });
            ZPBomBLL bll = new ZPBomBLL();
            // Step 1 requires a scan of its component (IsScanCode 1), step 2 does not; the step
            // checks below rely on these two being the part's only steps.
            bll.AddInfo(new tb_ZPBom { ID = Db.NewId(), StationID = stationId, ProductID1 = partId, ProductID2 = c1, Step = 1, IsScanCode = 1 });
            bll.AddInfo(new tb_ZPBom { ID = Db.NewId(), StationID = stationId, ProductID1 = partId, ProductID2 = c2, Step = 2, IsScanCode = 0 });
            return ("ZP" + t, stationId, "A" + t, partId, new[] { "C1" + t, "C2" + t }, c1);
        }

        [Fact]
        public void BomStepsAndTheirOrder()
        {
            string t = Db.Tag();
            var b = Bom(t);
            ZPBomBLL bll = new ZPBomBLL();
            // A row repeating station, assembly and first component is refused even with a new ID
            // and no step.
            Assert.False(bll.AddInfo(new tb_ZPBom { ID = Db.NewId(), StationID = b.stationId, ProductID1 = b.partId, ProductID2 = b.firstComponentId }));
            // IsMath matches station number, assembly, component and step together: the first
            // component matches at step 1 but not at step 2.
            Assert.Equal(1, bll.IsMath(b.station, b.part, b.components[0], 1).Rows.Count);
            Assert.Equal(0, bll.IsMath(b.station, b.part, b.components[0], 2).Rows.Count);
            // With steps 1 and 2 stored, the next step number comes back as the string "3".
            Assert.Equal("3", bll.QueryForStep(b.stationId, b.partId));
            Assert.False(bll.IsLast(b.part, 1));
            // IsLast is true for the highest step of the part and false for step 1.
            Assert.True(bll.IsLast(b.part, 2));
            Assert.Equal(2, bll.SearchStep(b.part, b.station).Rows.Count);
            Assert.Equal("开关", bll.SearchInfoByStep(b.station, b.part, 2).Rows[0]["MaterialName"]);
            Assert.Equal(1, bll.SearchBeforeStepCount(b.part, 2));
            // Page "1" of size "10" with an empty filter; rows[0] is step 1, joined to the
            // assembly's name and stock number and to the first component's stock number.
            JToken step = JObject.Parse(bll.SearchStepInfo("1", "10", b.part, ""))["rows"][0];
            Assert.Equal(new[] { "门板总成", "S" + t, "S1" + t }, new[] { (string)step["ProductName1"], (string)step["StockNo1"], (string)step["StockNo2"] });
        }

        [Fact]
        public void PrintRecordsAreReprintedRejectedAndBoxed()
        {
            string t = Db.Tag();
            ZPRecordBLL bll = new ZPRecordBLL();
            // a new request is good and goes to the printer; a rejected one does not
            Assert.True(bll.AddInfo(new tb_ZPRecord { OneBarCode = "O1" + t, PlanID = "PL" + t }));
            // No ID is given on insert, so the record's ID is read back by its OneBarCode.
            string id = bll.SearchInfo("O1" + t).Rows[0]["ID"].ToString();
            Assert.Equal(id, bll.SearchPrint("PL" + t).Rows[0]["ID"]);
            // UpdateBad with IsOK 0 takes the record out of the plan's print queue and IsOK 1 puts
            // it back; UpdatePrint then fills the printed barcode and takes it out again.
            Assert.True(bll.UpdateBad(new ZPRecordModel { ID = id, IsOK = 0 }));
            Assert.Equal(0, bll.SearchPrint("PL" + t).Rows.Count);
            Assert.True(bll.UpdateBad(new ZPRecordModel { ID = id, IsOK = 1 }));
            Assert.Equal(id, bll.SearchPrint("PL" + t).Rows[0]["ID"]);
            Assert.True(bll.UpdatePrint(new ZPRecordModel { ID = id, IsOK = 1, PrintType = 0, PrintTime = DateTime.Now, BarCode = "P" + t + "0001", OneBarCode1 = "O1" + t }));
            Assert.Equal(0, bll.SearchPrint("PL" + t).Rows.Count);

            // AddBudaInfo inserts an already printed record, so the plan now has two printed
            // barcodes sharing the P plus tag prefix.
            Assert.True(bll.AddBudaInfo(new ZPRecordModel { ID = Db.NewId(), OneBarCode = "O2" + t, planID = "PL" + t, IsOK = 1, PrintType = 0, BarCode = "P" + t + "0002", OneBarCode1 = "O2" + t, PrintTime = DateTime.Now }));
            // The argument is a LIKE pattern; qty counts printed barcodes without a box, so it
            // falls from 2 to 0 once UpdateBox assigns both to the box.
            Assert.Equal(2, Convert.ToInt32(bll.GetCountByPartNo("P" + t + "%").Rows[0]["qty"]));
            Assert.True(bll.UpdateBox("P" + t + "%", "BOX" + t));
            Assert.Equal(0, Convert.ToInt32(bll.GetCountByPartNo("P" + t + "%").Rows[0]["qty"]));
            Assert.Equal("BOX" + t, bll.SearchBarCode("O2" + t).Rows[0]["BoxNo"]);
        }

        [Fact]
        public void StepRecordsOfAStation()
        {
            string t = Db.Tag();
            var b = Bom(t);
            ZPStepRecordBLL bll = new ZPStepRecordBLL();
            // This first record has no barcode yet and is found by station number and plan.
            Assert.True(bll.AddInfo(new tb_ZPStepRecord { BarCode = null, StationID = b.stationId, Step = 1, MouldNo = "M", KeyBarCode = "K1", IsOK = 1, CreateTime = DateTime.Now, PlanID = "PL" + t }));
            Assert.Equal(1, bll.SearchStepByStation(b.station, "PL" + t, "").Rows.Count);
            // the part barcode is written into the station's step records that have none yet
            Assert.True(bll.AddInfo(new tb_ZPStepRecord { BarCode = "other", StationID = b.stationId, Step = 2, MouldNo = "M", KeyBarCode = "K2", IsOK = 1, CreateTime = DateTime.Now, PlanID = "PL" + t }));
            // UpdateBarCode fills the barcode only into the station's records that have none, so
            // the record holding "other" keeps it and CompleteStep counts one record.
            Assert.True(bll.UpdateBarCode(b.stationId, "BC" + t, "PL" + t));
            Assert.Equal(1, bll.CompleteStep("BC" + t));
            // isScan looks up barcode, station ID and step: step 1 is recorded, step 3 not yet.
            Assert.Equal(1, bll.isScan("BC" + t, b.stationId, 1));
            Assert.Equal(0, bll.isScan("BC" + t, b.stationId, 3));
            Assert.Equal(1, bll.SearchBeforStep(b.station, 1).Rows.Count);
            // Deleting by station number and barcode removes the record, so the count falls to 0.
            Assert.True(bll.DelInfoByStation(b.station, "BC" + t));
            Assert.Equal(0, bll.CompleteStep("BC" + t));
            // a step without mould or key barcode
            Assert.True(bll.AddInfo(new tb_ZPStepRecord { BarCode = "BC" + t, StationID = b.stationId, Step = 3, IsOK = 1, CreateTime = DateTime.Now, PlanID = "PL" + t }));
            Assert.Equal(1, bll.isScan("BC" + t, b.stationId, 3));
        }

        [Fact]
        public void TagsValuesRejectsScansAndBoxes()
        {
            string t = Db.Tag();
            var b = Bom(t);
            // Flag 0 marks a tag to read and Flag 1 a tag to write; each search returns exactly
            // one of the two.
            Db.Exec("insert into tb_ZPTag (StationID, TagName, Flag) values (@s, 'R1', 0), (@s, 'W1', 1)", new System.Data.SqlClient.SqlParameter("@s", b.stationId));
            ZPTagBLL tags = new ZPTagBLL();
            Assert.Equal("R1", tags.SearchRead(b.station).Rows.Cast<DataRow>().Single()["TagName"]);
            Assert.Equal("W1", tags.SearchWrite(b.station).Rows.Cast<DataRow>().Single()["TagName"]);
            Assert.True(new ZPTagValueBLL().AddInfo(new ZPTagValueModel { ID = Db.NewId(), TagName = "R1", TagValue = "5" }));

            Assert.True(new BadZPBLL().AddInfo(new BadZPModel { ID = Db.NewId(), PlanID = "PL" + t, BadPosition = "左", BadReason = "漏装" }));
            Assert.Equal("漏装", Db.Query("select BadReason from tb_Bad_ZP where PlanID = @p", new System.Data.SqlClient.SqlParameter("@p", "PL" + t)).Rows[0][0]);

            ScanRecordBLL scans = new ScanRecordBLL();
            // IsScan counts scans of the barcode at the station ID: 0 before AddInfo, 1 after.
            Assert.Equal(0, scans.IsScan("K" + t, b.stationId));
            Assert.True(scans.AddInfo(new tb_ScanRecord { BarCode = "K" + t, StationID = b.stationId }));
            Assert.Equal(1, scans.IsScan("K" + t, b.stationId));

            ZPBoxBLL boxes = new ZPBoxBLL();
            Assert.True(boxes.AddInfo(new ZPBoxModel { ID = Db.NewId(), BoxNo = "BX" + t, PartNo = b.part }));
            Assert.Equal("BX" + t, boxes.SearchBoxByPartNo(b.part).Rows[0]["BoxNo"]);
            Assert.Equal(1, boxes.SearchCountByBoxNo("BX" + t).Rows.Count);
        }
    }
}

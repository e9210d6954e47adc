/*
 * Checks the error-proofing classes for the 243 and 247 lines and the gratings line by inserting
 * rules, plans and records, then reading them back. Lookup tables such as tb_Mistake_243,
 * tb_Plan_243 and the IMES tables are filled with direct SQL. Assemblies, boxes, scan records and
 * vision requests go through the classes under test. A plan is tied to a rule through PartNo2: it
 * is found by the assembly number PartNo1, and UpdateCount moves its CompleteCount. One test
 * drives both RecordBLL classes through the same steps with dynamic dispatch, and another checks
 * that order numbers for a day count up from 0001.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL.MistakeGratings;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;
using M243 = MESClassLibrary.BLL.Mistake243;
using M247 = MESClassLibrary.BLL.Mistake247;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// Shares the "db" collection, so it never runs in parallel with the other database test
    /// classes.
    /// </summary>
    [Collection("db")]
    public class MistakeTests
    {
        [Fact]
        public void Mistake243DevicePlanAssemblyAndBox()
        {
            string t = Db.Tag();
            Db.Exec("insert into tb_Mistake_243 (ID, PartNo1, PartName1, PartNo2, PartName2, DeviceNo) values (@id, @p1, N'总成', @p2, N'饰条', @d)",
                new SqlParameter("@id", Db.NewId()), new SqlParameter("@p1", "A" + t), new SqlParameter("@p2", "B" + t), new SqlParameter("@d", "D" + t));
            M243.Mistake243BLL mistake = new M243.Mistake243BLL();
            // IsMath matches only when both the device number and PartNo1 fit one rule row, so
            // another device gives no rows.
            Assert.Equal(1, mistake.IsMath("D" + t, "A" + t).Rows.Count);
            Assert.Equal(0, mistake.IsMath("other", "A" + t).Rows.Count);
            Assert.Equal("饰条", mistake.SearchPartName("B" + t).Rows[0]["PartName2"]);

            Db.Exec("insert into tb_Plan_243 (ID, OrderNo, Item, PartNo, OrderCount, CompleteCount, IsFinish) values (@id, @o, 1, @p, 2, 0, 0)",
                new SqlParameter("@id", Db.NewId()), new SqlParameter("@o", "O" + t), new SqlParameter("@p", "B" + t));
            M243.Plan243BLL plan = new M243.Plan243BLL();
            Assert.Equal("饰条", plan.SearhByOrderNo("O" + t).Rows[0]["PartName2"]);
            Assert.Equal(1, plan.IsHavePlan("A" + t, "O" + t).Rows.Count);
            // The plan row holds PartNo2 "B", yet IsHavePlan finds it by PartNo1 "A" through the
            // rule; UpdateCount raises CompleteCount from 0 to 1.
            Assert.True(plan.UpdateCount("B" + t, "O" + t));
            Assert.Equal(1, plan.SearhByOrderNo("O" + t).Rows[0].Field<int>("CompleteCount"));

            M243.Assembly243BLL assembly = new M243.Assembly243BLL();
            Assert.True(assembly.AddInfo(new Assembly243Model { ID = Db.NewId(), PartNo = "A" + t + "X", PartName = "n", BatchNo = "b", Color = "c", ColorNo = "1", PartType = "L", TapeBatchNo = "tb", Validity = "v", ValidityDate = "d", Des = "", Flag = 0 }));
            // The saved part number ends in "X", yet a search for "A" plus the tag is expected to
            // find it.
            Assert.Equal(1, assembly.searchPartNo("A" + t).Rows.Count);
            // The key is the first eleven characters of "A" plus the tag, padded with spaces when
            // shorter; the update is expected to succeed with only that set.
            Assert.True(assembly.UpdateInfo(new Assembly243Model { PartNo = ("A" + t).PadRight(11).Substring(0, 11) }));

            M243.Box243BLL boxes = new M243.Box243BLL();
            Assert.True(boxes.AddInfo(new BoxModel { ID = Db.NewId(), BoxNo = "BX" + t, PartNo = "B" + t, PartName = "n", BatchNo = "b", BoxCount = 10, Des = "", Flag = 0, Validity = "v", ValidityDate = "d" }));
            Assert.Equal("BX" + t, boxes.searchBox("B" + t).Rows[0]["BoxNo"]);
            Assert.Equal(1, boxes.SearchBoxIsExsit("BX" + t).Rows.Count);
            Assert.True(boxes.UpdateInfo(new BoxModel { PartNo = "B" + t }));
            // After UpdateInfo by part number, the box row is expected to have a PrintTime.
            Assert.False(boxes.SearchBoxIsExsit("BX" + t).Rows[0].IsNull("PrintTime"));
        }

        [Fact]
        public void ScanRecordsAreBoxedCountedAndListed()
        {
            string t = Db.Tag();
            // The part number is cut or padded with '0' to eleven characters; with a
            // four-character tag, "P" plus the tag gets six zeros.
            string part = ("P" + t).PadRight(11, '0').Substring(0, 11);
            // The two RecordBLL classes share no type here, so dynamic lets one loop run them
            // alike, and the results are cast to DataTable.
            foreach (var (bll, table) in new (dynamic, string)[] { (new M243.RecordBLL(), "243"), (new M247.RecordBLL(), "247") })
            {
                // Each line gets its own PartNo2 and box number, so the rows of one iteration
                // never match the other.
                string p2 = part + "-" + table + "B0";
                Assert.True(bll.AddInfo(new RecordModel { ID = Db.NewId(), PartNo1 = "A" + t, PartNo2 = p2 + "1", OrderNo = "O" + t, Type = 1 }));
                Assert.True(bll.AddInfo(new RecordModel { ID = Db.NewId(), PartNo1 = "A" + t, PartNo2 = p2 + "2", OrderNo = "O" + t, Type = 1 }));
                Assert.Equal(2, ((DataTable)bll.SearchByPartNo1("A" + t)).Rows.Count);
                Assert.True(bll.updateBoxInfo(new RecordModel { PartNo2 = p2 + "1", BoxNo = "BX" + table + t, Flag = 1 }));
                // Only the first record was boxed, so the "sum" for the box is 1.
                Assert.Equal(1, Convert.ToInt32(((DataTable)bll.SearchCountByBox("BX" + table + t)).Rows[0]["sum"]));
                // SearchBoxByPart is given only the eleven-character part and still finds the box.
                Assert.Equal("BX" + table + t, ((DataTable)bll.SearchBoxByPart(part)).Rows[0]["BoxNo"]);
                Assert.Equal(1, ((DataTable)bll.GetRecord("BX" + table + t)).Rows.Count);
                Assert.Contains(((DataTable)bll.SearchState(1, 2, 3)).AsEnumerable(), r => r.Field<string>("PartNo2") == p2 + "2");
                // DelInfo with Flag 2 takes the second record out of the SearchState(1, 2, 3)
                // list.
                Assert.True(bll.DelInfo(new RecordModel { PartNo2 = p2 + "2", Flag = 2 }));
                Assert.DoesNotContain(((DataTable)bll.SearchState(1, 2, 3)).AsEnumerable(), r => r.Field<string>("PartNo2") == p2 + "2");
            }
            // Both 247 records carry order "O" plus the tag, and the expected sum of 2 includes
            // the one passed to DelInfo.
            Assert.Equal(2, Convert.ToInt32(new M247.RecordBLL().GetOrderNum("O" + t).Rows[0]["sum"]) );

            // the door-panel lists are the assembly rows of a door part not printed yet
            new M243.Assembly243BLL().AddInfo(new Assembly243Model { ID = Db.NewId(), PartNo = "A2438808501" + t, PartName = "n", BatchNo = "b", Color = "c", ColorNo = "1", PartType = "L", TapeBatchNo = "tb", Validity = "v", ValidityDate = "d", Des = "", Flag = 0 });
            // The row is listed by GetX243FL_LM and not by GetX243FR_LM.
            Assert.Contains(new M243.RecordBLL().GetX243FL_LM().AsEnumerable(), r => r.Field<string>("PartNo") == "A2438808501" + t);
            Assert.DoesNotContain(new M243.RecordBLL().GetX243FR_LM().AsEnumerable(), r => r.Field<string>("PartNo") == "A2438808501" + t);
        }

        [Fact]
        public void Mistake247AssemblyBoxesImesAndVision()
        {
            string t = Db.Tag();
            M247.AssemblyBLL assembly = new M247.AssemblyBLL();
            AssemblyModel md = new AssemblyModel { ID = Db.NewId(), PartNo = "A" + t, PartName = "n", BatchNo = "b", Color = "c", ColorNo = "1", PartType = "L", TapeBatchNo = "tb", Validity = "v", ValidityDate = "d", Des = "" };
            Assert.True(assembly.AddInfo(md));
            // UpdatePrintFlag sets PrintFlag to 1, which SearchCount reads back.
            Assert.True(assembly.UpdatePrintFlag(md));
            Assert.Equal(1, assembly.SearchCount("A" + t).Rows[0].Field<int>("PrintFlag"));
            md.PartName = "n2";
            md.BatchNo = "b2";
            Assert.True(assembly.UpdateInfo(md));
            Assert.Equal("b2", assembly.SearchCount("A" + t).Rows[0]["BatchNo"]);

            M247.BoxBLL boxes = new M247.BoxBLL();
            Assert.True(boxes.AddInfo(new BoxModel { ID = Db.NewId(), BoxNo = "BX" + t, PartNo = "A" + t, PartName = "n", BatchNo = "B1", BoxCount = 1, Des = "" }));
            // Updating the box by part number raises BoxCount from 1 to 2.
            Assert.True(boxes.UpdateInfo(new BoxModel { PartNo = "A" + t }));
            Assert.Equal(2, boxes.SearchByNo("A" + t, "B1").Rows[0].Field<int>("BoxCount"));

            // The 247 rules are read from the IMES database: the device, the part-to-device map
            // and the part name are all needed for the matches below.
            Db.Exec("insert into [IMES].[dbo].[T_UserDevice] (DeviceNo) values (@d)", new SqlParameter("@d", "D" + t));
            Db.Exec("insert into [IMES].[dbo].[t_partAndStationMap] (PartNo, DeviceNo) values (@p, @d)", new SqlParameter("@p", "A" + t), new SqlParameter("@d", "D" + t));
            Db.Exec("insert into [IMES].[dbo].[T_PartInfo] (PartNo, PartName) values (@p, N'门板')", new SqlParameter("@p", "A" + t));
            M247.MistakeBLL mistake = new M247.MistakeBLL();
            Assert.Equal(1, mistake.IsMath("D" + t, "A" + t).Rows.Count);
            Assert.Equal(0, mistake.IsMath("other", "A" + t).Rows.Count);
            Assert.Equal("门板", mistake.SearchPartName("A" + t).Rows[0]["PartName"]);

            M247.ToVisualBLL vision = new M247.ToVisualBLL();
            // the vision system is free while no part waits for it
            Assert.True(vision.IsVisual("tb_ToVisual_WheelBrow_247"));
            // Each call names the vision table, so the same class works on the table given.
            Assert.True(vision.AddInfo("A" + t, "tb_ToVisual_WheelBrow_247"));
            Assert.Equal(1, vision.SearchInfoByPartNo("A" + t, "tb_ToVisual_WheelBrow_247").Rows.Count);
            // The flag is set by SQL, and once a row has ToVisual 1, IsVisual reports the system
            // busy.
            Db.Exec("update tb_ToVisual_WheelBrow_247 set ToVisual = 1 where PartNo = @p", new SqlParameter("@p", "A" + t));
            Assert.False(vision.IsVisual("tb_ToVisual_WheelBrow_247"));

            Db.Exec("insert into tb_Mistake_247 (ID, PartNo1, PartNo2, PartName2) values (@id, @p1, @p2, N'轮眉')", new SqlParameter("@id", Db.NewId()), new SqlParameter("@p1", "A" + t), new SqlParameter("@p2", "B" + t));
            Db.Exec("insert into tb_Plan_247 (ID, OrderNo, Item, PartNo, OrderCount, CompleteCount, IsFinish) values (@id, @o, 1, @p, 5, 0, 0)", new SqlParameter("@id", Db.NewId()), new SqlParameter("@o", "O" + t), new SqlParameter("@p", "B" + t));
            M247.Plan247BLL plan = new M247.Plan247BLL();
            Assert.Equal(1, plan.IsHavePlan("A" + t, "O" + t).Rows.Count);
            Assert.True(plan.UpdateCount("B" + t, "O" + t));
            // As on the 243 line, the plan is found by PartNo1 through tb_Mistake_247 and
            // UpdateCount raises CompleteCount from 0 to 1.
            Assert.Equal(1, plan.IsHavePlan("A" + t, "O" + t).Rows[0].Field<int>("CompleteCount"));
            Assert.Equal("轮眉", plan.DetailOrderNo("O" + t).Rows[0]["PartName2"]);
        }

        [Fact]
        public void WebPlansAreNumberedMaintainedAndBoxedRecordsSearched()
        {
            string t = Db.Tag();
            Db.Exec("insert into tb_Mistake_243 (ID, PartNo1, PartNo2, PartName2) values (@id, 'X', @p, N'243件')", new SqlParameter("@id", "M" + t), new SqlParameter("@p", "B" + t));
            var plans243 = new MESClassLibrary.BLL.Plan243.Plan243BLL();
            // The month is 1 to 9 and the day 10 to 18, taken from the clock; at second 14 and
            // millisecond 503 it gives "2033-06-18", so the first order number is "203306180001".
            string date = "2033-0" + (DateTime.Now.Second % 9 + 1) + "-1" + DateTime.Now.Millisecond % 9;
            string first = plans243.SearchOrderNo(date);
            Assert.Equal(Convert.ToDateTime(date).ToString("yyyyMMdd") + "0001", first);
            Assert.True(plans243.AddInfo(new tb_Plan_243 { ID = Db.NewId(), OrderNo = first, Item = 1, PartNo = "B" + t, OrderCount = 3, CompleteCount = 0, CreateTime = Convert.ToDateTime(date) }));
            // After the insert, a new instance returns the next number, the first plus one.
            Assert.Equal((Convert.ToInt64(first) + 1).ToString(), new MESClassLibrary.BLL.Plan243.Plan243BLL().SearchOrderNo(date));
            // With item 1 saved, QueryForItem gives "2" as the next item number of the order.
            Assert.Equal("2", plans243.QueryForItem(first));
            // The search joins the plan to the rule by PartNo and shows the rule's PartName2.
            Assert.Contains("243件", new MESClassLibrary.BLL.Plan243.Plan243BLL().SearchInfoAll("1", "10", date, date, first));
            Assert.Contains("243件", plans243.GetMistake("M" + t));
            tb_Plan_243 started = new MESClassLibrary.BLL.BasicBLL<tb_Plan_243>().SearchInfoByKey("OrderNo", first).Single();
            started.OrderCount = 9;
            Assert.True(plans243.UpdateInfo(started));
            // The export row at index 1 starts with order number, item and part number.
            Assert.Equal(new[] { first, "1", "B" + t }, new MESClassLibrary.BLL.Plan243.Plan243BLL().SearchForExcel(date, date, first)[1].Take(3));
            Db.Exec("update tb_Plan_243 set CompleteCount = 1 where ID = @id", new SqlParameter("@id", started.ID));
            // Once CompleteCount is above zero, DeleteInfo refuses the plan.
            Assert.False(new MESClassLibrary.BLL.Plan243.Plan243BLL().DeleteInfo(started));

            var plans247 = new MESClassLibrary.BLL.Plan247.Plan247BLL();
            string no247 = plans247.SearchOrderNo(date);
            Assert.True(plans247.AddInfo(new tb_Plan_247 { ID = Db.NewId(), OrderNo = no247, Item = 1, PartNo = "C" + t, OrderCount = 2, CompleteCount = 0, CreateTime = Convert.ToDateTime(date) }));
            // QueryByOrderNoAndItem is true once item 1 of the order exists.
            Assert.True(plans247.QueryByOrderNoAndItem(no247, 1));
            Assert.Equal("1", (string)JObject.Parse(new MESClassLibrary.BLL.Plan247.Plan247BLL().SearchInfoAll("1", "10", date, date, no247))["total"]);

            new M243.RecordBLL().AddInfo(new RecordModel { ID = Db.NewId(), PartNo1 = "A", PartNo2 = "R" + t, OrderNo = "O" + t, Type = 1 });
            new M243.RecordBLL().updateBoxInfo(new RecordModel { PartNo2 = "R" + t, BoxNo = "BX" + t, Flag = 1 });
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // The record is searched by today's date and its box number, since the scan and boxing
            // are stamped when they run.
            JObject boxed = JObject.Parse(new MESClassLibrary.BLL.Record243.Record243BLL().SearchInfoAll("1", "10", today, today, "BX" + t, "", "", ""));
            Assert.Equal("R" + t, (string)boxed["rows"].Single()["PartNo2"]);
            // The box belongs to a 243 record, so the 247 search returns an empty JSON array.
            Assert.Equal("[]", new MESClassLibrary.BLL.Record247.Record247BLL().SearchInfoAll("1", "10", today, today, "BX" + t, "", "", ""));
        }

        [Fact]
        public void GratingRulesAndRecords()
        {
            string t = Db.Tag();
            Db.Exec("insert into tb_Mistake_Gratings (ZcPartNo, PartNo1, PartNo2) values (@z, @a, @b)", new SqlParameter("@z", "Z" + t), new SqlParameter("@a", "A" + t), new SqlParameter("@b", "B" + t));
            GratingsBll bll = new GratingsBll();
            // SearchMath needs the exact PartNo1 and PartNo2 pair of a rule; another second part
            // gives no rows.
            Assert.Equal(1, bll.SearchMath("A" + t, "B" + t).Rows.Count);
            Assert.Equal(0, bll.SearchMath("A" + t, "C" + t).Rows.Count);
            Assert.Equal("Z" + t, bll.SearchAllByPartNo1("A" + t).Rows[0]["ZcPartNo"]);
            Assert.True(bll.AddRecord(new tb_Record_Gratings { BarCode1 = "X" + t, BarCode2 = "Y" + t, ZcCode = "Z" + t, CreateTime = DateTime.Now, Flag = 0 }));
            Assert.Equal("Y" + t, bll.SearchInfoByBarCode1("X" + t).Rows[0]["BarCode2"]);
            Assert.Equal(1, bll.SearchInfoByBarCode2("Y" + t).Rows.Count);
            // SearchInfoLast finds the record by its ZcCode.
            Assert.Equal("X" + t, bll.SearchInfoLast("Z" + t).Rows[0]["BarCode1"]);
        }
    }
}

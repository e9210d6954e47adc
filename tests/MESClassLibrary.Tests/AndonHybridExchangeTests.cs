/*
 * Exercises the andon, hybrid-plan and exchange-center BLLs against the database and reads the
 * results back through Db. Each test creates rows under fresh GUIDs, calls the BLL methods in the
 * order a workstation would, and checks the stored columns with raw SQL. The exchange test builds
 * its models through Filled, which writes one id into every string property, so the key columns
 * searched afterwards all carry that id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL.Andon;
using MESClassLibrary.BLL.ExchangeCenter;
using MESClassLibrary.BLL.Hybrid;
using MESClassLibrary.Model;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another, so classes sharing the "db"
    /// collection never write to the database at the same time.
    /// </summary>
    [Collection("db")]
    public class AndonHybridExchangeTests
    {
        [Fact]
        public void AndonCallStartsAndEndsForItsButtonType()
        {
            // other is never registered as a button type; it only marks a second open record that
            // the end call must leave alone.
            string type = Db.NewId(), other = Db.NewId();
            Db.Exec("insert into tb_AndonButtonType (ID, ButtonName) values (@id, @name)", new SqlParameter("@id", type), new SqlParameter("@name", "缺料" + type));
            Assert.Equal(type, new AndonButtonTypeBLL().SearchInfoByName("缺料" + type).Rows[0]["ID"]);

            AndonButtonRecordBLL bll = new AndonButtonRecordBLL();
            Assert.True(bll.InsertInfo(new AndonRecordModel { ID = Db.NewId(), ButtonTypeID = type }));
            Assert.True(bll.InsertInfo(new AndonRecordModel { ID = Db.NewId(), ButtonTypeID = other }));
            // Only ButtonTypeID is set, so the record to close is chosen by type alone: the record
            // of type gets an EndTime no earlier than its StartTime, while the record of other
            // keeps EndTime null.
            Assert.True(bll.UpdateInfo(new AndonRecordModel { ButtonTypeID = type }));

            DataTable rows = Db.Query("select ButtonTypeID, StartTime, EndTime from tb_AndonRecord where ButtonTypeID in (@a, @b)", new SqlParameter("@a", type), new SqlParameter("@b", other));
            DataRow ended = rows.AsEnumerable().Single(r => r.Field<string>("ButtonTypeID") == type);
            Assert.True(ended.Field<DateTime>("EndTime") >= ended.Field<DateTime>("StartTime"));
            Assert.True(rows.AsEnumerable().Single(r => r.Field<string>("ButtonTypeID") == other).IsNull("EndTime"));
        }

        [Fact]
        public void HybridPlanIsAddedCountedChangedAndDeleted()
        {
            HybridPlanBLL bll = new HybridPlanBLL();
            HybridPlanModel plan = new HybridPlanModel { ID = Db.NewId(), ProductName = "开关板", Color = "黑", PlanCount = 10 };
            Assert.True(bll.AddInfo(plan));
            // Each UpdateQty call is expected to add one to Qty, so two calls give 2; the later
            // UpdateInfo that changes PlanCount to 20 leaves Qty as it was.
            Assert.True(bll.UpdateQty(plan));
            Assert.True(bll.UpdateQty(plan));
            plan.PlanCount = 20;
            Assert.True(bll.UpdateInfo(plan));
            DataRow row = bll.SearchAllPlan().AsEnumerable().Single(r => r.Field<string>("ID") == plan.ID);
            Assert.Equal(2, row.Field<int>("Qty"));
            Assert.Equal(20, row.Field<int>("PlanCount"));

            // finished plans are not open plans
            Db.Exec("update tb_HybridPlan set IsFinish = 1 where ID = @id", new SqlParameter("@id", plan.ID));
            // SearchAllPlan lists only unfinished plans, so setting IsFinish drops the row from it
            // while the row itself stays until DelInfo.
            Assert.DoesNotContain(bll.SearchAllPlan().AsEnumerable(), r => r.Field<string>("ID") == plan.ID);
            Assert.True(bll.DelInfo(plan));
            Assert.Equal(0, Db.Query("select * from tb_HybridPlan where ID = @id", new SqlParameter("@id", plan.ID)).Rows.Count);
        }

        [Fact]
        public void HybridScanIsFoundByBarcode()
        {
            HybridScanRecordBLL bll = new HybridScanRecordBLL();
            string code = "HB" + Db.NewId();
            Assert.True(bll.AddInfo(new HybridScanRecordModel { ID = Db.NewId(), BarCode = code }));
            Assert.Equal(1, bll.searchInfo(code).Rows.Count);
            Assert.Equal(0, bll.searchInfo("none").Rows.Count);
        }

        /// <summary>An exchange model with every string property set (unset ones would not be supplied).</summary>
        private static T Filled<T>(string id) where T : new()
        {
            T md = new T();
            // Only writable string properties are filled; numeric, decimal and DateTime properties
            // keep their defaults and are set by the caller where a column needs them.
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                // Names ending in Time, Date or Effective get a fixed date-time string so they
                // parse into datetime columns; every other string gets the id, which is why TaskID
                // and GUID can be looked up by id below.
                if (p.PropertyType == typeof(string)) p.SetValue(md, p.Name.EndsWith("Time") || p.Name.EndsWith("Date") || p.Name.EndsWith("Effective") ? "2024-03-01 08:00:00" : id);
            }
            return md;
        }

        [Fact]
        public void ExchangeRowsAreWritten()
        {
            string id = Db.NewId();
            GetNewTasksModel task = Filled<GetNewTasksModel>(id);
            // The count fields are strings in the model but are read back as the int 3; Remark is
            // cleared to show a null string is accepted.
            task.DataCount = task.FailedCount = "3";
            task.Remark = null;
            Assert.True(new GetNewTasksBLL().AddInfo(task));
            Assert.True(new PartMstrBLL().AddInfo(Filled<PartMstrModel>(id)));
            TESBomModel bom = Filled<TESBomModel>(id);
            // These numeric fields would otherwise hold the id, which is not a number; "1.5" is
            // read back as the decimal 1.5.
            bom.QuantityPer = bom.Scrap = bom.FporecastPercent = bom.LeadTimeOffset = "1.5";
            Assert.True(new TESBomBLL().AddInfo(bom));
            Assert.True(new PartRecordBLL().AddInfo(Filled<PartRecordModel>(id)));
            TESPartDetModel det = Filled<TESPartDetModel>(id);
            det.SetupTime = 2.5m;
            det.CreateTime = new DateTime(2024, 3, 1);
            Assert.True(new TESPartDetBLL().AddInfo(det));

            Assert.Equal(3, Db.Query("select DataCount from GetNewTasks where TaskID = @id", new SqlParameter("@id", id)).Rows[0].Field<int>("DataCount"));
            Assert.Equal(new DateTime(2024, 3, 1, 8, 0, 0), Db.Query("select AddDate from t_mes08_part_mstr where GUID = @id", new SqlParameter("@id", id)).Rows[0].Field<DateTime>("AddDate"));
            Assert.Equal(1.5m, Db.Query("select QuantityPer from t_mes08_tes_bom where GUID = @id", new SqlParameter("@id", id)).Rows[0].Field<decimal>("QuantityPer"));
            Assert.Equal(1, Db.Query("select * from tb_PartRecord where ID = @id", new SqlParameter("@id", id)).Rows.Count);
            Assert.Equal(2.5m, Db.Query("select SetupTime from TES_PART_DET where GUID = @id", new SqlParameter("@id", id)).Rows[0].Field<decimal>("SetupTime"));
        }
    }
}

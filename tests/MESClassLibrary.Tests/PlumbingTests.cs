/*
 * Tests for the shared layers under the BLL classes: error and system logs, the generic BasicBLL,
 * the transaction wrapper, the shift clock, delete logging, DataTable distinct and error handling
 * in a DAL. Each test writes its own rows, keyed by a new GUID or tag, and reads them back through
 * SqlHelper or the log searches. Log searches take day strings built from the current date, so
 * entries written during the test fall inside the range.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.DAL.Log;
using MESClassLibrary.EFModel;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("db")]
    public class PlumbingTests
    {
        /// <summary>
        /// Today and Tomorrow are formatted as yyyy-MM-dd, the form the log searches take.
        /// </summary>
        private static string Today => DateTime.Now.ToString("yyyy-MM-dd");
        private static string Tomorrow => DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");

        [Fact]
        public void ErrorLogIsWrittenAndFoundByTime()
        {
            string text = "err " + Guid.NewGuid();
            // Passing the current method lets the log record where the error came from.
            LogErrBLL.AddInfo(text, System.Reflection.MethodBase.GetCurrentMethod());
            DataTable dt = new LogErrBLL().SearchInfoByTime(Today, Tomorrow);
            DataRow row = dt.AsEnumerable().Single(r => r.Field<string>("ErrContent") == text);
            // The source is stored as class name, a dot and the method name.
            Assert.Equal("PlumbingTests.ErrorLogIsWrittenAndFoundByTime", row["ErrSource"]);
            Assert.Equal(DateTime.Now.Date, row.Field<DateTime>("ErrTime").Date);
            // A range long before today does not include the entry, so the time filter is applied.
            Assert.DoesNotContain(new LogErrBLL().SearchInfoByTime("2000-01-01", "2000-01-02").AsEnumerable(), r => r.Field<string>("ErrContent") == text);
        }

        [Fact]
        public void SystemLogIsWrittenAndFoundByDay()
        {
            string text = "sys " + Guid.NewGuid();
            LogSysBLL.AddInfo(text, System.Reflection.MethodBase.GetCurrentMethod());
            // Using the same day for start and end still finds today's entry, so the end day
            // counts in full.
            DataTable dt = new LogSysBLL().SearchInfoByTime(Today, Today);
            Assert.Single(dt.AsEnumerable(), r => r.Field<string>("SysContent") == text);
        }

        [Fact]
        public void BasicBllAddsFindsUpdatesListedPropertiesAndDeletes()
        {
            BasicBLL<tb_Factory> bll = new BasicBLL<tb_Factory>();
            string id = Guid.NewGuid().ToString();
            // The factory starts with Des "old"; the partial update below must leave it alone.
            Assert.True(bll.AddInfo(new tb_Factory { FactoryID = id, FactoryName = "一厂", Des = "old" }));
            Assert.Equal("一厂", bll.SearchInfoByKey("FactoryID", id).Single().FactoryName);

            // only the listed property changes; the key and unknown names in the list are passed over
            Assert.True(bll.UpdateInfo(new tb_Factory { FactoryID = id, FactoryName = "二厂", Des = "new" }, "FactoryID", "FactoryName", "NoSuchColumn"));
            // The name has changed and Des has not, because only the listed FactoryName was
            // written.
            tb_Factory found = bll.SearchInfoByID(id);
            Assert.Equal("二厂", found.FactoryName);
            Assert.Equal("old", found.Des);
            // SearchInfoContains matches part of the name, so "二" finds the renamed factory.
            Assert.Contains(bll.SearchInfoContains("FactoryName", "二"), f => f.FactoryID == id);

            Assert.True(bll.DelInfo(found));
            Assert.Null(bll.SearchInfoByID(id));
        }

        [Fact]
        public void LocalDbServiceCommitsAndRollsBack()
        {
            string kept = Guid.NewGuid().ToString(), dropped = Guid.NewGuid().ToString();
            // The service is built on the same connection string as SqlHelper, so both see the
            // same tables.
            LocalDBService db = new LocalDBService(SqlHelper.GetConnSting());
            db.BeginTrans();
            // The first insert is committed and then the transaction is ended, before a new one is
            // started.
            Assert.True(db.Exec_NonQuery($"insert into tb_Factory (FactoryID, FactoryName) values ('{kept}', 'kept')"));
            db.Commit();
            db.EndTrans();
            db.BeginTrans();
            db.Exec_NonQuery($"insert into tb_Factory (FactoryID, FactoryName) values ('{dropped}', 'dropped')");
            // Inside the open transaction, the uncommitted row can be seen.
            Assert.Equal(1, Convert.ToInt32(db.Exec_Object($"select count(*) from tb_Factory where FactoryID = '{dropped}'")));
            // Rolling back removes the second insert, and EndTrans closes the transaction.
            db.Rollback();
            db.EndTrans();
            // Of the two IDs, only the committed one is left, so the count is 1.
            Assert.Equal(1, Convert.ToInt32(db.Exec_Object($"select count(*) from tb_Factory where FactoryID in ('{kept}', '{dropped}')")));
        }

        [Fact]
        public void WorkClassFollowsTheClock()
        {
            int hour = DateTime.Now.Hour;
            // Hours 8 to 19 give "白" and every other hour gives "夜".
            Assert.Equal(hour >= 8 && hour < 20 ? "白" : "夜", new WorkBll().WorkClass());
        }

        [Fact]
        public void DeletionIsRecorded()
        {
            string id = Guid.NewGuid().ToString();
            // Add_Info is static and takes a filled tb_DelData_Log; success gives true.
            Assert.True(LogDelDAL.Add_Info(new tb_DelData_Log { ID = id, TableName = "tb_Factory", KeyId = "F1", UserID = "u1", CreateTime = DateTime.Now }));
            DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, "select * from tb_DelData_Log where ID = @ID", new System.Data.SqlClient.SqlParameter("@ID", id)).Tables[0];
            Assert.Equal("F1", dt.Rows[0]["KeyId"]);
        }

        [Fact]
        public void SelectDistinctDropsRepeatedRows()
        {
            // The tag goes into Des, so the query reads back only this test's three rows.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            foreach (string name in new[] { "A", "B", "A" })
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, "insert into tb_Factory (FactoryID, FactoryName, Des) values (@id, @name, @tag)",
                    new System.Data.SqlClient.SqlParameter("@id", Guid.NewGuid().ToString()), new System.Data.SqlClient.SqlParameter("@name", name), new System.Data.SqlClient.SqlParameter("@tag", tag));
            }
            DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, "select FactoryName from tb_Factory where Des = @tag", new System.Data.SqlClient.SqlParameter("@tag", tag)).Tables[0];
            // A with B and A again gives two rows, each name once.
            DataTable distinct = DataTableExtend.SelectDistinct(dt, "FactoryName");
            Assert.Equal(new[] { "A", "B" }, distinct.AsEnumerable().Select(r => r.Field<string>("FactoryName")).ToArray());
            // a typed field keeps its type and its nulls
            DataTable counts = new DataTable();
            // A typed int column holds 2 and a DBNull row.
            counts.Columns.Add("Qty", typeof(int));
            counts.Rows.Add(2);
            counts.Rows.Add(DBNull.Value);
            // The null comes first, before 2, so the result is in value order with nulls first and
            // not in the order the rows were added.
            Assert.Equal(new int?[] { null, 2 }, DataTableExtend.SelectDistinct(counts, "Qty").AsEnumerable().Select(r => r.Field<int?>("Qty")).ToArray());
        }

        [Fact]
        public void FailingStatementIsLoggedAndGivesTheFailureValue()
        {
            // a parameter whose value is null is not supplied: SQL Server refuses the statement
            Assert.Null(new OperatorDAL().SearchInfoByName(null, "S1"));
            // The failure is logged under the DAL's class and method, and the message names the
            // missing parameter.
            DataTable log = new LogErrBLL().SearchInfoByTime(Today, Tomorrow);
            Assert.Contains(log.AsEnumerable(), r => r.Field<string>("ErrSource") == "OperatorDAL.SearchInfoByName" && r.Field<string>("ErrContent").Contains("@OperatorName"));
        }
    }
}

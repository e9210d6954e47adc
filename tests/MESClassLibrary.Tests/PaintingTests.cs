/*
 * Checks the painting-line query classes against rows placed straight into the inspection,
 * stock-in, chain, scan and check tables. The Inspect helper writes one inspection result with a
 * fixed shift, and most tests compare it with a stock-in, punch, temporary or IMES row. Each query
 * is then expected to list exactly the barcodes that its rule lets through. The search classes
 * return JSON with "total" and "rows", or export lists whose index 1 is the first data row. One
 * test reads the loading data through the second connection string from SqlHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL.Painting;
using MESClassLibrary.BLL.PaintDown;
using MESClassLibrary.BLL.Show;
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// Part of the "db" collection, so it is never run in parallel with the other database test
    /// classes.
    /// </summary>
    [Collection("db")]
    public class PaintingTests
    {
        /// <summary>
        /// Inserts one inspection row with shift 甲班 at the given time; productInfo defaults to "前杠
        /// 白" and is passed where a query filters on it.
        /// </summary>
        private static void Inspect(string barcode, string result, DateTime time, string productInfo = "前杠 白")
        {
            Db.Exec("insert into tb_InspectResult (ID, barcode, inspectResult, productInfo, workClass, createTime) values (@id, @b, @r, @p, N'甲班', @t)",
                new SqlParameter("@id", Db.NewId()), new SqlParameter("@b", barcode), new SqlParameter("@r", result), new SqlParameter("@p", productInfo), new SqlParameter("@t", time));
        }

        [Fact]
        public void InspectedButNotStockedBarcodes()
        {
            string t = Db.Tag();
            DateTime at = new DateTime(2021, 9, 9, 9, 0, 0);
            // Both barcodes pass inspection, but only the first gets a stock-in row below, so only
            // the second counts as not stocked.
            Inspect("IN" + t, "[合格]", at);
            Inspect("OUT" + t, "[合格]", at);
            // The result 抛光 marks this barcode for the polishing query.
            Inspect("22PG" + t, "抛光", at);
            Db.Exec("insert into tb_StockIn (ID, barcode, pass, createTime) values (@id, @b, N'合格', @t)", new SqlParameter("@id", Db.NewId()), new SqlParameter("@b", "IN" + t), new SqlParameter("@t", at));
            var notStocked = new NotStockBarCodeBll().NotStockInBarCode("2021-09-09 00:00", "2021-09-09 23:59").AsEnumerable().Select(r => r.Field<string>("barcode")).ToList();
            Assert.Contains("OUT" + t, notStocked);
            Assert.DoesNotContain("IN" + t, notStocked);
            // run twice on the same connection: the temporary table is dropped and made anew
            Assert.Contains("22PG" + t, new PolishingNotStockBll().PolishingNotStockkBarCode("2021-09-09 00:00", "2021-09-09 23:59").AsEnumerable().Select(r => r.Field<string>("barcode")));
            Assert.Contains("22PG" + t, new PolishingNotStockBll().PolishingNotStockkBarCode("2021-09-09 00:00", "2021-09-09 23:59").AsEnumerable().Select(r => r.Field<string>("barcode")));

            // The punch record carries "22" plus the tag and the same time, and the punch query is
            // expected to list it.
            Db.Exec("insert into tb_Punch_Code_Record (ID, barcode, createTime) values (@id, @b, @t)", new SqlParameter("@id", Db.NewId()), new SqlParameter("@b", "22" + t), new SqlParameter("@t", at));
            Assert.Contains("22" + t, new PunchNotStockBarCodeBll().PunchNotStockBarCode("2021-09-09 00:00", "2021-09-09 23:59").AsEnumerable().Select(r => r.Field<string>("barcode")));
        }

        [Fact]
        public void TemporaryBarcodesNotYetInspected()
        {
            string t = Db.Tag();
            TmpBarCodeBll bll = new TmpBarCodeBll();
            // The table is cleared first, so the list below holds only the rows added here.
            Assert.True(bll.ClearBarCode());
            Assert.True(bll.AddInfo("T1" + t));
            DataTable dt = new DataTable("tmp_barCode");
            dt.Columns.Add("barCode");
            dt.Rows.Add("T2" + t);
            dt.Rows.Add("T3" + t);
            // The bulk copy adds T2 and T3 next to T1, which went in through AddInfo.
            bll.InsertBulkCopy(SqlHelper.GetConnSting(), dt);
            Inspect("T2" + t, "OK", DateTime.Now);
            var notUp = new NotUpBarCodeBll().NotUpBarCode().AsEnumerable().Select(r => r.Field<string>("barCode")).ToList();
            // T2 has an inspection row, so only T1 and T3 are listed as not inspected.
            Assert.Equal(new[] { "T1" + t, "T3" + t }, notUp.OrderBy(s => s).ToArray());
            Assert.True(bll.ClearBarCode());
            // After clearing, the query is expected to return no rows at all.
            Assert.Empty(new NotUpBarCodeBll().NotUpBarCode().AsEnumerable());
        }

        [Fact]
        public void ChainRecordsAreSearchedAndExported()
        {
            string t = Db.Tag();
            Db.Exec("insert into tb_ChainUp (ID, barcode, color, productName, flag, createTime) values (@id, @b, N'白', N'前杠', 1, '2020-02-02 10:00')", new SqlParameter("@id", Db.NewId()), new SqlParameter("@b", "U" + t));
            Db.Exec("insert into tb_ChainDown (ID, barcode, color, productName, createTime) values (@id, @b, N'白', N'前杠', '2020-02-02 11:00')", new SqlParameter("@id", Db.NewId()), new SqlParameter("@b", "D" + t));
            // The up-chain search takes a flag argument; 1 matches the inserted row's flag.
            JObject up = JObject.Parse(new ChaimUpRecordBll().SearchInfoAll("1", "10", "2020-02-02", "2020-02-03", 1, "U" + t));
            Assert.Equal("前杠", (string)up["rows"].Single()["productName"]);
            // Skip(1) passes over the first export row, and the one row left holds the barcode.
            Assert.Contains(new ChaimUpRecordBll().SearchForExcel("1", "10", "2020-02-02", "2020-02-03", 1, "U" + t).Skip(1).Single(), c => c == "U" + t);
            JObject down = JObject.Parse(new ChaimDownRecordBll().SearchInfoAll("1", "10", "2020-02-02", "2020-02-03", "D" + t));
            Assert.Equal("D" + t, (string)down["rows"].Single()["barcode"]);
        }

        [Fact]
        public void PaintBarcodesAndImesInspection()
        {
            string t = Db.Tag();
            PaintBarCodeBLL bll = new PaintBarCodeBLL();
            PaintBarCodeModel md = new PaintBarCodeModel { ID = Db.NewId(), StationID = "ST", ProductID = "P" + t, OneBarCode = "O" + t, BarCode = "B" + t, StockNo = "S", ColorDes = "白", workClass = "甲班", Side = "L", CreateTime = DateTime.Now, ProductDate = "2020-03-04" };
            Assert.True(bll.AddInfo(md));
            // The date is given with slashes and still matches ProductDate "2020-03-04".
            Assert.Equal(1, bll.SearchBarCode("甲班", "2020/03/04", "P" + t).Rows.Count);
            // The shift is given as a LIKE pattern, with the wildcard supplied by the caller.
            Assert.Contains(bll.SearchAll("甲%", "2020/03/04").AsEnumerable(), r => r.Field<string>("ID") == md.ID);
            md.PrintTime = new DateTime(2020, 3, 4, 9, 30, 0);
            Assert.True(bll.UpdatePrintTime(md));
            // PaintBarCodeBLL writes into the IMES t_PaintBarCode table, and the print time is
            // read back from there.
            Assert.Equal(md.PrintTime, Db.Query("select PrintTime from [IMES].[dbo].[t_PaintBarCode] where ID = @id", new SqlParameter("@id", md.ID)).Rows[0].Field<DateTime>("PrintTime"));

            Assert.True(new InspectResultBLL().AddInfo(new InspectResultModel { ID = Db.NewId(), barcode = "B" + t, side = "L", stationNo = "ST", workClass = "甲班", inspectResult = "OK", productInfo = "前杠", productOption = "", InspectTimes = "1", createTime = DateTime.Now }));
            // The inspection result is read back from the IMES t_inspectResult table.
            Assert.Equal("OK", Db.Query("select inspectResult from [IMES].[dbo].[t_inspectResult] where barcode = @b", new SqlParameter("@b", "B" + t)).Rows[0][0]);
        }

        [Fact]
        public void PeopleReasonsScansBucketsAndColours()
        {
            string t = Db.Tag();
            Db.Exec("insert into tb_PaintPerson (Name) values (@n)", new SqlParameter("@n", "喷工" + t));
            Assert.Contains(new PaintPersonBLL().SearchInfo().AsEnumerable(), r => r.Field<string>("Name") == "喷工" + t);
            Db.Exec("insert into tb_PaintReason (Reason) values (@n)", new SqlParameter("@n", "流挂" + t));
            Assert.Contains(new PaintReasonBLL().SearchInfo().AsEnumerable(), r => r.Field<string>("Reason") == "流挂" + t);

            ScanRecordBLL scans = new ScanRecordBLL();
            // IsExsit is false before the scan and true after, for the same barcode.
            Assert.False(scans.IsExsit("SC" + t));
            Assert.True(scans.AddInfo(new tb_PaintScanRecord { OneBarCode = "SC" + t, ScanTime = DateTime.Now, ScanPosition = "下线", ScanResult = 1 }));
            Assert.True(scans.IsExsit("SC" + t));

            Db.Exec("insert into tb_AddColorRecord (PaintCode, BucketCode, CreateTime, State) values (@p, @b, getdate(), 1)", new SqlParameter("@p", "PC" + t), new SqlParameter("@b", "BK" + t));
            // The bucket code alone picks out the one colour record, with the second filter left
            // empty.
            Assert.Equal("1", (string)JObject.Parse(new BucketStateBLL().SearchInfo("1", "10", "BK" + t, ""))["total"]);

            Db.Exec("insert into tb_StockInColor (ID, Barcode, ColorInfo, CreateBy, CreateTime) values (@id, @b, N'红', 'admin', '2020-05-05 10:00')", new SqlParameter("@id", Db.NewId()), new SqlParameter("@b", "AC" + t));
            var append = new MESClassLibrary.BLL.Stock.AppendColorBLL();
            Assert.Equal("1", (string)JObject.Parse(append.SearchInfoAll("1", "10", "AC" + t, "2020-05-05", "2020-05-06"))["total"]);
            // The export row at index 1 starts with barcode, colour and creator.
            Assert.Equal(new[] { "AC" + t, "红", "admin" }, append.SearchForExcel("1", "10", "AC" + t, "2020-05-05", "2020-05-06")[1].Take(3));
        }

        [Fact]
        public void StockInShiftResultsAndLoadingData()
        {
            string t = Db.Tag();
            DateTime at = new DateTime(2021, 10, 10, 10, 0, 0);
            Inspect("SI" + t, "OK", at, "后杠 黑" + t);
            Db.Exec("insert into tb_StockIn (ID, barcode, pass, createTime) values (@id, @b, N'合格', @t)", new SqlParameter("@id", Db.NewId()), new SqlParameter("@b", "SI" + t), new SqlParameter("@t", at));
            // The filter "黑" plus the tag is expected to match productInfo "后杠 黑" plus the tag,
            // together with the date range and shift.
            JObject stock = JObject.Parse(new MESClassLibrary.BLL.Stock.StockInBLL().SearchInfo("1", "10", "2021-10-10", "2021-10-11", "甲班", "黑" + t, ""));
            Assert.Equal("后杠 黑" + t, (string)stock["rows"].Single()["productInfo"]);

            Inspect("AN" + t, "OK", DateTime.Now.AddMinutes(-1), "门板" + t);
            Inspect("OLD" + t, "OK", DateTime.Now.AddDays(-2), "门板" + t);
            // Only the inspection from a minute ago is returned; the one from two days ago is left
            // out.
            Assert.Equal(new[] { "AN" + t }, new AnalysisBLL().SearchInfo("门板" + t).Select(r => r.barcode).ToArray());

            // The loading data sits behind the second connection string, so the insert goes
            // through GetConnSting1.
            SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting1(), CommandType.Text, "insert into Paintline_Loadingdata (TimeStamp, Ordernumber, Skid_No) values ('2022-02-02 08:00', @o, 'K1')", new SqlParameter("@o", "OR" + t));
            Assert.Contains(new PaintDownBll().SearchInfoByTime("2022-02-02 00:00", "2022-02-02 23:59").AsEnumerable(), r => r.Field<string>("Ordernumber") == "OR" + t);
        }

        [Fact]
        public void CheckResultsByPositionAndRepair()
        {
            string t = Db.Tag();
            Db.Exec("insert into Repairrecords (InspectionCount) values (1)");
            Db.Exec("insert into BarcodeRelation default values");
            Db.Exec("insert into PartsInfo (Barcode, BarcodeType) values (@b, 'A')", new SqlParameter("@b", "C" + t));
            // One insert is reused for every check row; only barcode, time, result, position and
            // IsBack change.
            string check = "insert into Check_Result (BarcodeName, DateResults, InspectResult, Position, State, IsBack, InspectionCount) values (@b, @t, @r, @p, '*', @back, 1)";
            // C has two front checks, X is a rear check, R is a front check with IsBack 1, and
            // only C is registered in PartsInfo.
            foreach (var row in new[] { new object[] { "C" + t, "08:00", "不合格", "前保检验员", 0 }, new object[] { "C" + t, "09:00", "合格", "前保检验员", 0 },
                new object[] { "X" + t, "09:30", "合格", "后保检验员", 0 }, new object[] { "R" + t, "10:00", "不合格", "前保检验员", 1 },
                new object[] { "Y" + t, "11:00", "合格", "前保检验员", 0 } }) // Y: a part that is not registered is neither listed nor counted
            {
                Db.Exec(check, new SqlParameter("@b", row[0]), new SqlParameter("@t", "2019-03-03 " + row[1]), new SqlParameter("@r", row[2]), new SqlParameter("@p", row[3]), new SqlParameter("@back", row[4]));
            }
            var bll = new MESClassLibrary.BLL.Check.InspectResultBLL();
            JObject front = JObject.Parse(bll.SearchInfo("1", "10", "2019-03-03 00:00", "2019-03-03 23:59", "前保检验员", ""));
            // The "total" is 2 for C's two checks, while the rows hold a single group for C.
            Assert.Equal("2", (string)front["total"]);
            JToken group = front["rows"].Single();
            // The group lists its checks in time order as numbered pairs: the 08:00 failure first,
            // then the 09:00 pass.
            Assert.Equal(new[] { "C" + t, "不合格", "2019-03-03 08:00:00", "合格", "2019-03-03 09:00:00" },
                new[] { "barcode", "inspectResult_1", "createTime_1", "inspectResult_2", "createTime_2" }.Select(k => (string)group[k]));

            // a repair record before the range is neither listed nor counted
            Db.Exec(check, new SqlParameter("@b", "Q" + t), new SqlParameter("@t", "2019-03-02 10:00"), new SqlParameter("@r", "不合格"), new SqlParameter("@p", "前保检验员"), new SqlParameter("@back", 1));
            // The repair search filters on the result 不合格 within the range and lists R.
            JObject repair = JObject.Parse(bll.SearchInfoByRepair("1", "10", "2019-03-03 00:00", "2019-03-03 23:59", "不合格"));
            Assert.Equal("R" + t, (string)repair["rows"].Single()["barcode"]);
            Assert.Equal("1", (string)repair["total"]);
            var excel = bll.SearchInfoByRepairForExcel("2019-03-03 00:00", "2019-03-03 23:59", "不合格");
            // The first export row has ten cells; in the data row the barcode is at 0, the result
            // at 6 and the check time at 9.
            Assert.Equal(10, excel[0].Count);
            Assert.Equal(new[] { "R" + t, "不合格" }, new[] { excel[1][0], excel[1][6] });
            Assert.Equal(new DateTime(2019, 3, 3, 10, 0, 0), Convert.ToDateTime(excel[1][9]));
        }
    }
}

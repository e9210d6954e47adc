/*
 * Integration tests for product master data and the lookups around it: product types, products,
 * BOMs, moulds, paints and buckets, colours, defects, car types, media files, injection counts,
 * plastic records and barcodes. Each test makes tagged rows through the BLL classes and checks
 * duplicate refusal, updates, joined names in JSON pages and deletes. Rows that the BLL only
 * reads, including rows in the PACManage and PMCs databases, are put in directly with Db.Exec
 * first. Two PlasticBLL classes, one in BLL and one in BLL.BasicInfo, work on the same tb_Plastic
 * rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("db")]
    public class ProductBasicInfoTests
    {
        [Fact]
        public void ProductsAreMaintainedAndSearched()
        {
            string t = Db.Tag();
            ProductTypeBLL types = new ProductTypeBLL();
            tb_ProductType type = new tb_ProductType { ProductTypeID = Db.NewId(), ProductTypeNo = "PT" + t, ProductTypeName = "保险杠" };
            Assert.True(types.AddInfo(type));
            // Product types are unique by ProductTypeNo.
            Assert.False(types.AddInfo(new tb_ProductType { ProductTypeID = Db.NewId(), ProductTypeNo = "PT" + t }));

            ProductBLL bll = new ProductBLL();
            tb_Product p = new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, PartNo = "P" + t, ProductName = "前保险杠", ProductTypeID = type.ProductTypeID };
            Assert.True(bll.AddInfo(p));
            // Products are unique by StockNo; the duplicate with only a stock number is refused.
            Assert.False(bll.AddInfo(new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t }));

            p.ProductName = "后保险杠";
            p.CustomerID = "C1";
            Assert.True(bll.UpdateInfo(p));
            // UpdatePDF stores the file name in the product's PicturePath.
            Assert.True(bll.UpdatePDF(p.ProductID, "a.pdf"));
            tb_Product found = bll.SearchInfoByID(p.ProductID);
            Assert.Equal("后保险杠", found.ProductName);
            Assert.Equal("a.pdf", found.PicturePath);

            // The product search filters by stock number and joins the type to show
            // ProductTypeName.
            JObject page = JObject.Parse(bll.SearchInfoAll("1", "10", "S" + t, "", "", ""));
            Assert.Equal("1", (string)page["total"]);
            Assert.Equal("保险杠", (string)page["rows"][0]["ProductTypeName"]);
            JArray combo = JArray.Parse(bll.GetComboboxData("PT" + t));
            // The type's combobox has one entry per product, with the value built as part number,
            // a slash and product name.
            Assert.Equal("P" + t + "/后保险杠", (string)combo.Single()["value"]);

            Assert.True(bll.DeleteInfo(found));
            // After DeleteInfo the product can no longer be found by its ID.
            Assert.Null(bll.SearchInfoByID(p.ProductID));
        }

        [Fact]
        public void ProductLookupsReadTheOtherDatabases()
        {
            string t = Db.Tag();
            // Each lookup below reads a different table, so one row is put in each, with this
            // test's tag.
            Db.Exec("insert into ManageProduct (ProductNameNo, ProductTypeNo, StationNo) values (@n, @t, 'ST1')", new SqlParameter("@n", "N" + t), new SqlParameter("@t", "T" + t));
            Db.Exec("insert into [PACManage].[dbo].[ManageProduct] (ProductNameNo, ProductTypeNo) values (@n, 'x')", new SqlParameter("@n", "N" + t));
            Db.Exec("insert into [PMCs].[dbo].[ManageCar] (PartNo) values (@p)", new SqlParameter("@p", "P" + t));
            Db.Exec("insert into [PMCs].[dbo].[ZhuzheStock] (StockNo, IsImport) values (@s, 1)", new SqlParameter("@s", "S" + t));

            ProductBLL bll = new ProductBLL();
            // SearchInfoByType matches type and station number, so station ST2 finds nothing.
            Assert.Equal(1, bll.SearchInfoByType("T" + t, "ST1").Rows.Count);
            Assert.Equal(0, bll.SearchInfoByType("T" + t, "ST2").Rows.Count);
            // The station argument "none" matches no row's station, yet one row comes back for the
            // name.
            Assert.Equal(1, bll.SearchInfoByName("N" + t, "none").Rows.Count);
            Assert.Equal(1, bll.SearchInfoByPartNo("P" + t).Rows.Count);
            // IsImport is read back as 1 for the tagged stock number.
            Assert.Equal(1, bll.SearchIsImportByStockNo("S" + t).Rows[0].Field<int>("IsImport"));
        }

        [Fact]
        public void BomIsMaintainedWithPartNames()
        {
            string t = Db.Tag();
            // The two products give the BOM search the names to show for both part numbers.
            new ProductBLL().AddInfo(new tb_Product { ProductID = Db.NewId(), StockNo = "S1" + t, PartNo = "A" + t, ProductName = "总成" });
            new ProductBLL().AddInfo(new tb_Product { ProductID = Db.NewId(), StockNo = "S2" + t, PartNo = "B" + t, ProductName = "支架" });
            BomBLL bll = new BomBLL();
            tb_Bom bom = new tb_Bom { BomID = Db.NewId(), PartNo1 = "A" + t, PartNo2 = "X" };
            Assert.True(bll.AddInfo(bom));
            // A second BOM with the same parent part is refused, whatever its child part.
            Assert.False(bll.AddInfo(new tb_Bom { BomID = Db.NewId(), PartNo1 = "A" + t, PartNo2 = "Y" }));
            bom.PartNo2 = "B" + t;
            Assert.True(bll.UpdateInfo(bom));
            // The search joins both part numbers to products: ProductName1 for the parent and
            // ProductName2 for the child.
            JObject page = JObject.Parse(bll.SearchInfoAll("1", "10", "A" + t));
            Assert.Equal("总成", (string)page["rows"][0]["ProductName1"]);
            Assert.Equal("支架", (string)page["rows"][0]["ProductName2"]);
            Assert.Equal("0", (string)JObject.Parse(bll.SearchInfoAll("1", "10", "Z" + t))["total"]);

            // SearchBom reads Md_BOM by the parent part number and returns its quantity.
            Db.Exec("insert into Md_BOM (PartNo, SubPartNo, Qty) values (@p, 'C', 2)", new SqlParameter("@p", "A" + t));
            Assert.Equal(2, bll.SearchBom("A" + t).Rows[0].Field<int>("Qty"));
            Assert.True(bll.DeleteInfo(bom));
        }

        [Fact]
        public void MouldsTheirChangesAndProducts()
        {
            string t = Db.Tag();
            ModelInfoBLL models = new ModelInfoBLL();
            tb_ModelInfo model = new tb_ModelInfo { ID = Db.NewId(), ModelNo = "M" + t, ModelName = "门板模" };
            Assert.True(models.AddInfo(model));
            // Moulds are unique by ModelNo.
            Assert.False(models.AddInfo(new tb_ModelInfo { ID = Db.NewId(), ModelNo = "M" + t }));
            model.BoardCount = 4;
            model.EditOn = new DateTime(2024, 1, 2);
            Assert.True(models.UpdateInfo(model));
            Assert.Equal(4, models.SearchInfoByID(model.ID).BoardCount);
            // The combobox data is a string that includes the mould's name.
            Assert.Contains("门板模", models.GetComboboxData());

            ModelUpdateBLL updates = new ModelUpdateBLL();
            tb_Model_Update change = new tb_Model_Update { ID = Db.NewId(), ModelID = model.ID, Purpose = "换模", AddTime = DateTime.Now };
            // Change records are added by AddUpdateInfo and listed by mould ID.
            Assert.True(updates.AddUpdateInfo(change));
            change.UpdateState = "完成";
            Assert.True(updates.UpdateInfo(change));
            JObject log = JObject.Parse(updates.SearchInfoAll("1", "10", model.ID));
            Assert.Equal("完成", (string)log["rows"][0]["UpdateState"]);

            tb_Product p = new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, PartNo = "P" + t, ProductName = "门板" };
            new ProductBLL().AddInfo(p);
            ModelProductBLL links = new ModelProductBLL();
            // The link's product field is ProuctID, and it points to the product added above.
            Assert.True(links.AddInfo(new tb_Model_Product { ID = Db.NewId(), ModelID = model.ID, ProuctID = p.ProductID }));
            // The link search joins both sides and shows the product name and the mould number.
            JObject page = JObject.Parse(links.SearchInfoAll("1", "10", model.ID, ""));
            Assert.Equal("门板", (string)page["rows"][0]["ProductName"]);
            Assert.Equal("M" + t, (string)page["rows"][0]["ModelNo"]);
            Assert.Equal(1, links.SearchInfo("M" + t, "P" + t).Rows.Count);
            // SearchForExcel filters by product name and mould number.
            var excel = links.SearchForExcel("门板", "M" + t);
            // The entry at index 1 holds product name, part number, mould number and mould name,
            // in that order.
            Assert.Equal(new[] { "门板", "P" + t, "M" + t, "门板模" }, excel[1]);
        }

        [Fact]
        public void PaintsBucketsAndTheirLinks()
        {
            string t = Db.Tag();
            BucketInfoBLL buckets = new BucketInfoBLL();
            tb_BucketInfo bucket = new tb_BucketInfo { ID = Db.NewId(), BucketCode = "B" + t, BucketName = "1号桶", IsUsing = 1 };
            Assert.True(buckets.AddInfo(bucket));
            // a bucket code in use is refused
            Assert.False(buckets.AddInfo(new tb_BucketInfo { ID = Db.NewId(), BucketCode = "B" + t, IsUsing = 1 }));
            bucket.BucketName = "2号桶";
            Assert.True(buckets.UpdateInfo(bucket));
            // The combobox shows the bucket code and name joined by four underscores, so the new
            // name appears.
            Assert.Contains("B" + t + "____2号桶", buckets.GetComboboxData());

            PaintInfoBLL paints = new PaintInfoBLL();
            tb_PaintInfo paint = new tb_PaintInfo { ID = Db.NewId(), PaintCode = "C" + t, PaintName = "珍珠白", IsUsing = 1 };
            Assert.True(paints.AddInfo(paint));
            // Paints in use are unique by PaintCode, like buckets.
            Assert.False(paints.AddInfo(new tb_PaintInfo { ID = Db.NewId(), PaintCode = "C" + t, IsUsing = 1 }));
            paint.CupCount = 3;
            Assert.True(paints.UpdateInfo(paint));
            Assert.Equal(3, paints.SearchInfoByID(paint.ID).CupCount);

            tb_Paint_Bucket link = new tb_Paint_Bucket { ID = Db.NewId(), PaintID = paint.ID, BucketID = bucket.ID };
            Assert.True(paints.AddRelation(link));
            // The same paint and bucket pair is refused a second time.
            Assert.False(paints.AddRelation(new tb_Paint_Bucket { ID = Db.NewId(), PaintID = paint.ID, BucketID = bucket.ID }));
            // The relation search joins the paint and bucket names.
            JObject rel = JObject.Parse(paints.SearchRelation("1", "10", paint.ID, ""));
            Assert.Equal("珍珠白", (string)rel["rows"][0]["PaintName"]);
            Assert.Equal("2号桶", (string)rel["rows"][0]["BucketName"]);
            Assert.True(paints.DeleteRelation(link));
            // With the link removed, the bucket can be deleted.
            Assert.True(buckets.DeleteInfo(bucket));
        }

        [Fact]
        public void PaintColoursOfAStockNumber()
        {
            string t = Db.Tag();
            PaintColorInfoBLL bll = new PaintColorInfoBLL();
            tb_PaintColorInfo md = new tb_PaintColorInfo { ID = Db.NewId(), Color = "红", Paint_No = "PN" + t, StockNo = "S" + t };
            Assert.True(bll.AddInfo(md));
            // IsExist looks up by paint number and is true while the record is there.
            Assert.True(bll.IsExist("PN" + t));
            md.Color = "蓝";
            Assert.True(bll.UpdateInfo(md));
            // The entry at index 1 holds colour, paint number and stock number, in that order.
            Assert.Equal(new[] { "蓝", "PN" + t, "S" + t }, bll.SearchForExcel("PN" + t, "")[1]);
            Assert.Equal("1", (string)JObject.Parse(bll.SearchInfoAll("1", "5", "S" + t, ""))["total"]);

            PaintColorBLL colors = new PaintColorBLL();
            // PaintColorBLL reads the same colour records by stock number.
            Assert.Equal(1, colors.SearchColorByStock("S" + t).Rows.Count);
            // Given a stock number and a colour, paintColor returns the matching paint number.
            Assert.Equal("PN" + t, colors.paintColor("S" + t, "蓝"));
            Assert.True(bll.DeleteInfo(md));
            // After the delete, the paint number no longer exists.
            Assert.False(bll.IsExist("PN" + t));
        }

        [Fact]
        public void ColoursDefectsAndProductColours()
        {
            string t = Db.Tag();
            ColorBLL colors = new ColorBLL();
            tb_Color color = new tb_Color { ID = Db.NewId(), ColorCode = "CC" + t, ColorNo = "01", Des = "白" + t };
            Assert.True(colors.AddInfo(color));
            // Colours are unique by ColorCode.
            Assert.False(colors.AddInfo(new tb_Color { ID = Db.NewId(), ColorCode = "CC" + t }));
            color.Remark = "常用";
            Assert.True(colors.UpdateInfo(color));
            Assert.Equal("常用", colors.SearchInfoByID(color.ID).Remark);
            // The combobox data shows the colour by its Des text.
            Assert.Contains("白" + t, colors.GetComboboxData());
            Db.Exec("insert into Md_Color (Color) values (@c)", new SqlParameter("@c", "白" + t));
            // SearchByName reads Md_Color, so the name is put there directly.
            Assert.Equal(1, colors.SearchByName("白" + t).Rows.Count);

            DefectBLL defects = new DefectBLL();
            tb_Defect defect = new tb_Defect { ID = Db.NewId(), LineID = "L" + t, DefectName = "缩痕" + t };
            Assert.True(defects.AddInfo(defect));
            // Defects are unique by DefectName; the duplicate has no line and is still refused.
            Assert.False(defects.AddInfo(new tb_Defect { ID = Db.NewId(), DefectName = "缩痕" + t }));
            // A blank name with the line ID counts the one defect on this line.
            Assert.Equal("1", (string)JObject.Parse(defects.SearchInfo("1", "10", "", "L" + t))["total"]);
            Db.Exec("insert into Md_Defect (LineID, DefectName) values (@l, 'x')", new SqlParameter("@l", "L" + t));
            // The single-argument SearchInfo reads Md_Defect by line ID.
            Assert.Equal(1, defects.SearchInfo("L" + t).Rows.Count);
            Assert.True(defects.DelInfo(defect));

            tb_Product p = new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, PartNo = "P" + t, ProductName = "格栅" };
            new ProductBLL().AddInfo(p);
            ProductColorBLL pc = new ProductColorBLL();
            Assert.True(pc.AddInfo(new tb_Product_Color { ID = Db.NewId(), ProductID = p.ProductID, ColorID = color.ID }));
            // The same product and colour pair is refused a second time.
            Assert.False(pc.AddInfo(new tb_Product_Color { ID = Db.NewId(), ProductID = p.ProductID, ColorID = color.ID }));
            // the colour may also go with another product, and each pair stays editable
            tb_Product other = new tb_Product { ProductID = Db.NewId(), StockNo = "R" + t, PartNo = "Q" + t, ProductName = "饰条" };
            // The same colour with a different product is a new pair and is accepted.
            new ProductBLL().AddInfo(other);
            tb_Product_Color pair = new tb_Product_Color { ID = Db.NewId(), ProductID = other.ProductID, ColorID = color.ID };
            Assert.True(pc.AddInfo(pair));
            Assert.True(pc.UpdateInfo(pair));
            // Searching by the first product finds its pair, and ColorName comes from the colour's
            // Des.
            JObject page = JObject.Parse(pc.SearchInfoAll("1", "10", p.ProductID, ""));
            Assert.Equal("格栅", (string)page["rows"][0]["ProductName"]);
            Assert.Equal("白" + t, (string)page["rows"][0]["ColorName"]);
        }

        [Fact]
        public void CarTypesWithTheirManufacturer()
        {
            string t = Db.Tag();
            string maker = Db.NewId();
            // The maker is put straight into tb_Manufacturer so the car type search can join its
            // name.
            Db.Exec("insert into tb_Manufacturer (ID, ManufacturerName) values (@id, @n)", new SqlParameter("@id", maker), new SqlParameter("@n", "厂" + t));
            CarTypeBLL bll = new CarTypeBLL();
            tb_CarType car = new tb_CarType { ID = Db.NewId(), CarTypeName = "车" + t, ManufacturerID = maker };
            Assert.True(bll.AddInfo(car));
            // Car types are unique by CarTypeName.
            Assert.False(bll.AddInfo(new tb_CarType { ID = Db.NewId(), CarTypeName = "车" + t }));
            JObject page = JObject.Parse(bll.SearchInfoAll("1", "10", "车" + t, ""));
            Assert.Equal("厂" + t, (string)page["rows"][0]["ManufacturerName"]);
            // The unfiltered DataTable holds the new car type once.
            Assert.Equal(1, bll.SearchInfo().AsEnumerable().Count(r => r.Field<string>("ID") == car.ID));
            Assert.True(bll.DeleteInfo(car));
        }

        [Fact]
        public void PicturesAndVideosBetweenTwoTimes()
        {
            ImgVideoBLL bll = new ImgVideoBLL();
            tb_ImgVideo md = new tb_ImgVideo { ID = Db.NewId(), fileName = "a.mp4", fileUrl = "/v/a.mp4", CreateTime = new DateTime(2019, 3, 4, 10, 0, 0) };
            Assert.True(bll.AddInfo(md));
            md.fileName = "b.mp4";
            Assert.True(bll.UpdateInfo(md));
            // A window from the record's day to the next day includes the record, and the update
            // has changed its file name.
            JObject page = JObject.Parse(bll.SearchInfoAll("1", "10", "2019-03-04", "2019-03-05"));
            Assert.Equal("b.mp4", (string)page["rows"].Single()["fileName"]);
            // A window starting the next day leaves the record out, so the total is 0.
            Assert.Equal("0", (string)JObject.Parse(bll.SearchInfoAll("1", "10", "2019-03-05", "2019-03-06"))["total"]);
        }

        [Fact]
        public void InjectionShiftCountsAddUp()
        {
            string t = Db.Tag();
            ProductOfInjectionBLL bll = new ProductOfInjectionBLL();
            ProductOfInjectionModel md = new ProductOfInjectionModel { ID = Db.NewId(), StationID = "ST" + t, PlanID = "PL", ProductDate = "2024-01-01", ClassName = "白", StockNo = "S", PartNo = "P", ProductCount = 5, BadCount = 0 };
            Assert.True(bll.Add_Info(md));
            // Update_Info adds the 5 to the stored 5 and does not replace it, so the count becomes
            // 10.
            Assert.True(bll.Update_Info(md));
            md.BadCount = 2;
            // The bad count is then saved as 2.
            Assert.True(bll.UpdateBad_Info(md));
            DataRow row = Db.Query("select * from Bas_ProductOfInjection where StationID = @s", new SqlParameter("@s", "ST" + t)).Rows[0];
            Assert.Equal(10, row.Field<int>("ProductCount"));
            Assert.Equal(2, row.Field<int>("BadCount"));
        }

        [Fact]
        public void PlasticStockLimitsAndInjectionBasicData()
        {
            string t = Db.Tag();
            // The station row lets the plastic searches show its StationNo for the station ID.
            Db.Exec("insert into tb_Station (StationID, StationNo) values (@id, @no)", new SqlParameter("@id", "ST" + t), new SqlParameter("@no", "NO" + t));
            tb_Product p = new tb_Product { ProductID = Db.NewId(), StockNo = "S" + t, PartNo = "P" + t, ProductName = "外饰件" };
            new ProductBLL().AddInfo(p);

            MESClassLibrary.BLL.BasicInfo.PlasticBLL limits = new MESClassLibrary.BLL.BasicInfo.PlasticBLL();
            tb_Plastic md = new tb_Plastic { ID = Db.NewId(), ProductID = p.ProductID, StockNo = "S" + t, PartNo = "P" + t, StationID = "ST" + t, LowerLimit = 10, UpperLimit = 50 };
            // the station already holds a record without stock or part number
            Assert.True(limits.AddInfo(new tb_Plastic { ID = Db.NewId(), StationID = "ST" + t }));
            // The full record, with stock and part numbers, is accepted alongside the bare one.
            Assert.True(limits.AddInfo(md));
            md.UpperLimit = 60;
            Assert.True(limits.UpdateInfo(md));
            Assert.Equal(60, limits.SearchInfoByID(md.ID).UpperLimit);
            // The search result, as a string, includes the station number joined from tb_Station.
            Assert.Contains("NO" + t, limits.SearchInfoAll("1", "10", "S" + t, "", "ST" + t));

            // This PlasticBLL, in the BLL namespace, works on the same record as the one in
            // BLL.BasicInfo.
            MESClassLibrary.BLL.PlasticBLL basic = new MESClassLibrary.BLL.PlasticBLL();
            md.CycleTime = 45.5m;
            md.Weight = 1.25;
            // The cycle time and weight are saved through the other class on the same record.
            Assert.True(basic.UpdateInfo(md));
            Assert.Equal(1.25, basic.SearchInfoByID(md.ID).Weight);
            // Searching by part number and station finds only the full record, not the bare one.
            Assert.Equal(1, basic.SearchInfo("P" + t, "ST" + t).Rows.Count);
            Assert.Equal("1", (string)JObject.Parse(basic.SearchInfoAll("1", "10", "", "P" + t, ""))["total"]);
            // A record with only a stock number is accepted at the same station.
            Assert.True(basic.AddInfo(new tb_Plastic { ID = Db.NewId(), StockNo = "T" + t, StationID = "ST" + t }));
            // SearchPartByStation works from the station number and joins the product to show its
            // name.
            Assert.Equal("外饰件", new MESClassLibrary.DAL.BasicInfo.PlasticDAL().SearchPartByStation("NO" + t).Rows[0]["ProductName"]);
            Assert.True(limits.DeleteInfo(md));
        }

        [Fact]
        public void BarcodesAreRecordedAndLookedUp()
        {
            string t = Db.Tag();
            BarCodeBLL bll = new BarCodeBLL();
            BarCodeModel md = new BarCodeModel { ID = Db.NewId(), StationID = "ST" + t, OneBarCode = "2015231" + t, BarCode = "B" + t, StockNo = "S" + t, PrintType = 1, Import = "0", StationID2 = "", PlanID = "PL" };
            Assert.True(bll.Add_Info(md));
            // The pwzt column is set to '1' here, which the lookups below rely on to find the
            // barcode.
            Db.Exec("update Md_BarCode set pwzt = '1' where ID = @id", new SqlParameter("@id", md.ID));
            Assert.Equal(1, bll.SearchInfoByStock("S" + t).Rows.Count);
            Assert.Equal(1, bll.SearchBarCodeByOne("2015231" + t).Rows.Count);
            Assert.Equal(1, bll.SearchInfoByBarCode("B" + t).Rows.Count);
            // After Update_Info, searching by the barcode finds nothing.
            Assert.True(bll.Update_Info(md));
            Assert.Equal(0, bll.SearchInfoByBarCode("B" + t).Rows.Count);
            Assert.True(bll.DelBarCode(md));
            // After DelBarCode, the second-code search finds nothing.
            Assert.Equal(0, bll.SearchBarCodeByTwo("B" + t).Rows.Count);

            BadInjectionBLL bad = new BadInjectionBLL();
            Assert.True(bad.Add_Info(new BadInjectionModel { ID = Db.NewId(), OneBarCode = "O" + t, BarCode = "M" + t, BadPosition = "左", BadReason = "划伤" }));
            // a code with M is a box barcode, any other a part barcode
            Assert.Equal("划伤", bad.SearchByCode("M" + t).Rows[0]["BadReason"]);
            // The code starting with O is matched as a part barcode and gives the position.
            Assert.Equal("左", bad.SearchByCode("O" + t).Rows[0]["BadPosition"]);

            BarcodeBMWBLL bmw = new BarcodeBMWBLL();
            Assert.True(bmw.AddInfo(new tb_BarCode_IXVIVAN { BarCode = "X" + t + "001" }));
            Assert.True(bmw.AddInfo(new tb_BarCode_IXVIVAN { BarCode = "X" + t + "002" }));
            // The search by tag puts the code ending in 002 first, the highest of the two.
            Assert.Equal("X" + t + "002", bmw.SearchSeq(t).Rows[0]["BarCode"]);
        }
    }
}

/*
 * Plain classes holding only public auto-properties, with names that match table names used in
 * this namespace. Nullable types such as DateTime? and int? mark columns that may hold no value.
 * The key property differs in type from class to class: string, int or long.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Holds a skid record with left and right barcodes, layer and color text, and two sides of
    /// twelve barcode slots each, Side_1_BC01 to Side_1_BC12 and Side_2_BC01 to Side_2_BC12. Every
    /// property is a string except CreateTime.
    /// </summary>
    public class tb_SkidInfo_20200904
    {
        public string ID { get; set; }
        public string SkidNo { get; set; }
        public string BarcodeLeft { get; set; }
        public string BarcodeRight { get; set; }
        public string Layer { get; set; }
        public string ColorInfo { get; set; }
        public DateTime? CreateTime { get; set; }
        public string Side_1_BC01 { get; set; }
        public string Side_1_BC02 { get; set; }
        public string Side_1_BC03 { get; set; }
        public string Side_1_BC04 { get; set; }
        public string Side_1_BC05 { get; set; }
        public string Side_1_BC06 { get; set; }
        public string Side_1_BC07 { get; set; }
        public string Side_1_BC08 { get; set; }
        public string Side_1_BC09 { get; set; }
        public string Side_1_BC10 { get; set; }
        public string Side_1_BC11 { get; set; }
        public string Side_1_BC12 { get; set; }
        public string Side_2_BC01 { get; set; }
        public string Side_2_BC02 { get; set; }
        public string Side_2_BC03 { get; set; }
        public string Side_2_BC04 { get; set; }
        public string Side_2_BC05 { get; set; }
        public string Side_2_BC06 { get; set; }
        public string Side_2_BC07 { get; set; }
        public string Side_2_BC08 { get; set; }
        public string Side_2_BC09 { get; set; }
        public string Side_2_BC10 { get; set; }
        public string Side_2_BC11 { get; set; }
        public string Side_2_BC12 { get; set; }
    }

    public class tb_SpcialNotFacStockNo
    {
        public string ID { get; set; }
        public string NotFacStockNo { get; set; }
    }

    public class tb_SpcialStockNo
    {
        public string ID { get; set; }
        public string SpecialStockNo { get; set; }
    }
    
    /// <summary>
    /// IsHigh is an int? rather than a bool, so it may be null as well as any integer.
    /// </summary>
    public class tb_SpecialHybrid
    {
        public int ID { get; set; }
        public string SpecialPartNo { get; set; }
        public int? IsHigh { get; set; }
    }

    public class tb_SpecialVisual
    {
        public int ID { get; set; }
        public string SpecialPartNo { get; set; }
    }
    
    /// <summary>
    /// This class and the next have identical properties. The lower-case names barcode, pass and
    /// createTime differ in casing from the other classes here.
    /// </summary>
    public class tb_StockIn_20200511
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string pass { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string paintCode { get; set; }
        public string ZcCode { get; set; }
    }
    
    public class tb_StockIn_20210322
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string pass { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string paintCode { get; set; }
        public string ZcCode { get; set; }
    }

    /// <summary>
    /// This class and the next share the same five properties with a long key; ToVisual, CreateTime
    /// and FinishTime may all be null.
    /// </summary>
    public class tb_ToVisual_WheelBrow_243
    {
        public long ID { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> ToVisual { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
    }

    public class tb_ToVisual_WheelBrow_247
    {
        public long ID { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> ToVisual { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
    }
    
    /// <summary>
    /// The key is named Id, not ID as in the other classes, and is a long.
    /// </summary>
    public class tb_ToWmsRecord
    {
        public long Id { get; set; }
        public string BarCode { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

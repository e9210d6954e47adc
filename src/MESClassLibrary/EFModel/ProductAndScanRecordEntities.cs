/*
 * Plain data classes whose members are only auto-implemented get/set properties, each shaped as a
 * row for products, product colours, injection figures, scan records or station-to-cylinder links,
 * in a namespace that imports Entity Framework. No class refers to another, so any link between
 * them, such as a shared ProductID or StationID, is made by matching string or int values rather
 * than by navigation properties. The Nullable<int>, Nullable<decimal>, Nullable<double> and
 * Nullable<DateTime> properties can hold null, and so can every string property, so readers must
 * handle missing values on any member.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;

    /// <summary>
    /// Holds the same product properties as tb_Product_bak below except TemplateName and IsHigh.
    /// Neither class derives from the other, so adding or renaming a property in one leaves the
    /// other unchanged.
    /// </summary>
    public class tb_Product_20201105
    {
        public string ProductID { get; set; }
    
        public string ProductTypeID { get; set; }
    
        public string StockNo { get; set; }
    
        public string PartName { get; set; }
    
        public string ProductName { get; set; }
    
        public string ColorName { get; set; }
    
        public string PartNo { get; set; }
    
        public Nullable<int> Rows { get; set; }
    
        public Nullable<int> Cols { get; set; }
    
        public Nullable<int> Layers { get; set; }
    
        public string PicturePath { get; set; }
    
        public string Des { get; set; }
    
        /// <summary>
        /// Flag-like values differ in type. isImport and IsSame are nullable ints, while
        /// IsPrintOneTag, IsPrintPackList, IsSupply, IsOneMore and IsPlating are strings, so each
        /// must be compared in its own form.
        /// </summary>
        public Nullable<int> isImport { get; set; }
    
        public Nullable<int> PackCount { get; set; }
    
        public Nullable<int> OpenFailNum { get; set; }
    
        public string QLevel { get; set; }
    
        public string IsPrintOneTag { get; set; }
    
        public string IsPrintPackList { get; set; }
    
        public string IsSupply { get; set; }
    
        public string IsOneMore { get; set; }
    
        public Nullable<int> BackPlatingNum { get; set; }
    
        public string IsPlating { get; set; }
    
        public string CarTypeID { get; set; }
    
        public Nullable<int> IsSame { get; set; }
    
        public string UserID { get; set; }
    
        public string CustomerNo { get; set; }
    
        public string CarModelCode { get; set; }
    
        public string ColorCodeB { get; set; }
    }

    /// <summary>
    /// Carries every property of tb_Product_20201105 plus TemplateName and IsHigh. Code that copies
    /// between the two classes has to map those two extra properties separately or drop them.
    /// </summary>
    public class tb_Product_bak
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductID { get; set; }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string ProductTypeID { get; set; }
        /// <summary>
        /// 备品料号
        /// </summary>
        public string StockNo { get; set; }
        /// <summary>
        /// 部品编码
        /// </summary>
        public string PartName { get; set; }
        /// <summary>
        /// 品名
        /// </summary>
        public string ProductName { get; set; }
        public string ColorName { get; set; }
        /// <summary>
        /// 部品编号
        /// </summary>
        public string PartNo { get; set; }
        /// <summary>
        /// 行
        /// </summary>
        public Nullable<int> Rows { get; set; }
        /// <summary>
        /// 列
        /// </summary>
        public Nullable<int> Cols { get; set; }
        /// <summary>
        ///层
        /// </summary>
        public Nullable<int> Layers { get; set; }
        /// <summary>
        ///产品效果图
        /// </summary>
        public string PicturePath { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Des { get; set; }
        /// <summary>
        /// 是否允许进口
        /// </summary>
        public Nullable<int> isImport { get; set; }
        /// <summary>
        ///单托产品个数
        /// </summary>
        public Nullable<int> PackCount { get; set; }
        /// <summary>
        /// 开门失败次数
        /// </summary>
        public Nullable<int> OpenFailNum { get; set; }
        /// <summary>
        /// 品质类型
        /// </summary>
        public string QLevel { get; set; }
        /// <summary>
        /// 只打印外箱
        /// </summary>
        public string IsPrintOneTag { get; set; }
        /// <summary>
        /// 是否打印单托外箱清单
        /// </summary>
        public string IsPrintPackList { get; set; }
        /// <summary>
        /// 是否可以补产品
        /// </summary>
        public string IsSupply { get; set; }
        public string IsOneMore { get; set; }
        public Nullable<int> BackPlatingNum { get; set; }
        public string IsPlating { get; set; }
        /// <summary>
        /// IsSame, below, is nullable, so besides the two codes its summary lists it can also be
        /// null, and readers need a rule for that third state.
        /// </summary>
        public string CarTypeID { get; set; }
        /// <summary>
        /// 校验品番是否一致、 1.校验 2.不校验
        /// </summary>
        public Nullable<int> IsSame { get; set; }
        public string UserID { get; set; }
        /// <summary>
        /// 顾客号
        /// </summary>
        public string CustomerNo { get; set; }
        /// <summary>
        /// 车型代码
        /// </summary>
        public string CarModelCode { get; set; }
        /// <summary>
        /// 颜色代码
        /// </summary>
        public string ColorCodeB { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName { get; set; }
        /// <summary>
        /// 是否为高硬度产品
        /// </summary>
        public string IsHigh { get; set; }
    }


    /// <summary>
    /// Pairs a ProductID with a ColorID under its own string ID. This class does not make a
    /// product-colour pair unique, so one product may appear in several rows, even with the same
    /// colour.
    /// </summary>
    public class tb_Product_Color
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductID { get; set; }
        /// <summary>
        /// 颜色ID
        /// </summary>
        public string ColorID { get; set; }
        /// <summary>
        /// 颜色代号
        /// </summary>
        public string UserID { get; set; }
    }
    /// <summary>
    /// RealCycle is decimal while Waste_Weight and JK_Weight are double, so in C# any arithmetic
    /// mixing the cycle with a weight needs an explicit cast. For example, RealCycle * JK_Weight
    /// does not compile without converting one side.
    /// </summary>
    public class tb_Product_Injection_w
    {
        /// <summary>
        /// 品番ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 实际生产周期
        /// </summary>
        public Nullable<decimal> RealCycle { get; set; }
        /// <summary>
        /// 单次流道废料克重
        /// </summary>
        public Nullable<double> Waste_Weight { get; set; }
        /// <summary>
        /// 单次净重克重
        /// </summary>
        public Nullable<double> JK_Weight { get; set; }
    }
    /// <summary>
    /// Unlike the product classes, this class is keyed by an int ID rather than a string.
    /// CreateTime and StationID tie each scanned BarCode to a time and station, and either may be
    /// absent.
    /// </summary>
    public class tb_ScanRecord
    {
        public int ID { get; set; }
        public string BarCode { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string StationID { get; set; }
    }
    /// <summary>
    /// 开门扫描测试
    /// </summary>
    public class tb_ScanRecord_OpenDoor
    {
        public int ID { get; set; }
        public string BarCode { get; set; }
        /// <summary>
        /// IsOk is a nullable int rather than a bool, so it can hold null as well as any numeric
        /// result a writer stores.
        /// </summary>
        public Nullable<int> IsOk { get; set; }
        public Nullable<System.DateTime> ScanTime { get; set; }
    }
    /// <summary>
    /// Stores the station-cylinder link twice, once as StationID/CylinderID and once as
    /// StationNo/CylinderNo, and nothing here keeps the two forms consistent. Time1 and Time2 are
    /// separate nullable timestamps with no order enforced between them.
    /// </summary>
    public class tb_StationAndCylinder_20200930
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string CylinderID { get; set; }
        public Nullable<System.DateTime> Time1 { get; set; }
        public Nullable<System.DateTime> Time2 { get; set; }
        public string StationNo { get; set; }
        public string CylinderNo { get; set; }
    }

}

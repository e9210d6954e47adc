using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 产品
    /// </summary>
    public class tb_Product
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductID { get; set; }
        /// <summary>
        /// 产品类型ID
        /// </summary>
        public string ProductTypeID { get; set; }
        /// <summary>
        /// 存货代码
        /// </summary>
        public string StockNo { get; set; }
        /// <summary>
        /// 零件号
        /// </summary>
        public string PartNo { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 产品图片
        /// </summary>
        public string PicturePath { get; set; }
        /// <summary>
        /// 车型ID
        /// </summary>
        public string CarTypeID { get; set; }
        /// <summary>
        /// 客户
        /// </summary>
        public string CustomerID { get; set; }
        /// <summary>
        /// 客户单位
        /// </summary>
        public string CustomerUnit { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        public int? ProductWidth { get; set; }
        /// <summary>
        /// 高
        /// </summary>
        public int? ProductHeight { get; set; }
        /// <summary>
        /// 背景色
        /// </summary>
        public string BackGroundColor { get; set; }
        /// <summary>
        /// 项目ID
        /// </summary>
        public string ProjectID { get; set; }
        /// <summary>
        /// 程序号
        /// </summary>
        public string ProgramNo { get; set; }
        /// <summary>
        /// 是否为高硬度产品
        /// </summary>
        public string IsHigh { get; set; }
        /// <summary>
        /// 冲孔设备编号
        /// </summary>
        public string DeviceNo { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 条码信息表-备份
    /// </summary>
    public class tb_BarCode_bak
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 生产线体
        /// </summary>
        public string StationID { get; set; }

        /// <summary>
        /// 序列条码
        /// </summary>
        public string OneBarCode { get; set; }

        /// <summary>
        /// 零件条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 库存编码
        /// </summary>
        public string StockNo { get; set; }

        /// <summary>
        /// 零件编号
        /// </summary>
        public string PartNo { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public int? PrintType { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime? PrintTime { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public int? IsDel { get; set; }

        /// <summary>
        /// 是否导入
        /// </summary>
        public string IsImport { get; set; }

        /// <summary>
        /// 第二生产线
        /// </summary>
        public string StationID2 { get; set; }

        /// <summary>
        /// 计划ID
        /// </summary>
        public string PlanID { get; set; }

        /// <summary>
        /// 箱号
        /// </summary>
        public string BoxNo { get; set; }

        /// <summary>
        /// 是否不良件
        /// </summary>
        public int? IsBad { get; set; }

        /// <summary>
        /// 产品性质
        /// 0正常件 1未检验合格
        /// </summary>
        public string ProductNature { get; set; }

        /// <summary>
        /// 备用1
        /// </summary>
        public string Des1 { get; set; }

        /// <summary>
        /// 备用2
        /// </summary>
        public string Des2 { get; set; }

        /// <summary>
        /// 备用3
        /// </summary>
        public string Des3 { get; set; }

        /// <summary>
        /// 备用4
        /// </summary>
        public string Des4 { get; set; }

        /// <summary>
        /// 备用5
        /// </summary>
        public string Des5 { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal? Weight { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }

    }
}

/*
 * Maps injection base data per product and station, keyed by ID by convention.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 注塑基础信息
    /// </summary>
    public class tb_Plastic
    {
        public string ID { get; set; }
        public string ProductID { get; set; }
        public string StockNo { get; set; }
        public string PartNo { get; set; }
        /// <summary>
        /// ProductID, PartNo, StockNo and StationID are plain strings with no EF relation to other
        /// tables.
        /// </summary>
        public string StationID { get; set; }
        /// <summary>
        /// 库存下限
        /// </summary>
        public int? LowerLimit { get; set; }
        /// <summary>
        /// 库存上限
        /// </summary>
        public int? UpperLimit { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// 周期（秒）
        /// </summary>
        public decimal? CycleTime { get; set; }
        public int? IsBackup { get; set; }
        /// <summary>
        /// Weight is double while CycleTime is decimal, so mixing them in arithmetic needs an
        /// explicit conversion.
        /// </summary>
        public double? Weight { get; set; }
        public int? OpenDebugTime { get; set; }
        public string PrinterNo { get; set; }
    }
}

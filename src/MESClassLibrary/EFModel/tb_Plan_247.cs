/*
 * Holds a 247 plan line identified by OrderNo and Item beside its ID key; its counts are
 * independent nullable columns that this class never derives from one another.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 247 计划
    /// </summary>
    public class tb_Plan_247
    {
        public string ID { get; set; }
        public string OrderNo { get; set; }
        public int? Item { get; set; }
        public string PartNo { get; set; }
        public int? OrderCount { get; set; }
        public int? LyCount { get; set; }
        public int? CompleteCount { get; set; }
        public int? RepairCount { get; set; }
        public int? ScrapCount1 { get; set; }
        public int? ScrapCount2 { get; set; }
        public string Des { get; set; }
        public DateTime? CreateTime { get; set; }
        public int? IsFinish { get; set; }
    }
}

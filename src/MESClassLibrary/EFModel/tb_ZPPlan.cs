/*
 * Plain plan row keyed by order number, date and item for a station and part; the counts and
 * IsFinish are nullable ints, while IsOneMore is held as a string.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 装配计划
    /// </summary>
    public class tb_ZPPlan
    {
        public string ID { get; set; }
        public string OrderNo { get; set; }
        public DateTime? OrderDate { get; set; }
        public int? Item { get; set; }
        public string StationID { get; set; }
        public string PartNo { get; set; }
        public int? OrderCount { get; set; }
        public int? ProductCount { get; set; }
        public int? IsFinish { get; set; }
        public int? BadCount { get; set; }
        public DateTime? CreateTime { get; set; }
        public string IsOneMore { get; set; }
    }
}

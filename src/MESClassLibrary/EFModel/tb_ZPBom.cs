/*
 * Plain row tying a station to two product IDs, a mould number and a step number; IsHigh,
 * IsScanCode and IsPhoto are nullable ints, so null stays distinct from zero.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 装配BOM与工步
    /// </summary>
    public class tb_ZPBom
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string ProductID1 { get; set; }
        public string ProductID2 { get; set; }
        public int? IsHigh { get; set; }
        public string MouldNo { get; set; }
        public int? Step { get; set; }
        public int? IsScanCode { get; set; }
        public int? IsPhoto { get; set; }
        public string UserID { get; set; }
        public DateTime? CreateTime { get; set; }
    }
}

/*
 * Records a 247 scan pairing two part numbers; CreateTime1 and CreateTime2 follow the same 1 and 2
 * suffixes, and Flag and Type are nullable ints.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 247 扫描记录
    /// </summary>
    public class tb_Record_247
    {
        public string ID { get; set; }
        public string PartNo1 { get; set; }
        public string PartNo2 { get; set; }
        public string BoxNo { get; set; }
        public string OrderNo { get; set; }
        public DateTime? CreateTime1 { get; set; }
        public DateTime? CreateTime2 { get; set; }
        public int? Flag { get; set; }
        public int? Type { get; set; }
    }
}

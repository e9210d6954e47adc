/*
 * Holds an inspection result for a barcode. Apart from ID and InspectTimes, property names start
 * lowercase; EF maps each name to the column of that name, so renames break the mapping.
 * InspectTimes is text, not a number.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 外检结果
    /// </summary>
    public class tb_InspectResult
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string side { get; set; }
        public string position { get; set; }
        public string stationNo { get; set; }
        public string workClass { get; set; }
        public string inspectResult { get; set; }
        public string damnPosition { get; set; }
        public string defectID { get; set; }
        public string reason { get; set; }
        public string productInfo { get; set; }
        public string productOption { get; set; }
        public DateTime? createTime { get; set; }
        public string InspectTimes { get; set; }
        public string remark1 { get; set; }
        public string remark2 { get; set; }
        public string remark3 { get; set; }
    }
}

/*
 * Records an injection stop; StartTime and EndTime are both nullable, so any duration computed
 * from them must handle a missing value.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 注塑停机记录
    /// </summary>
    public class tb_Injection_DownRecord
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string DownType { get; set; }
        public string DownReason { get; set; }
        public string Des { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
    }
}

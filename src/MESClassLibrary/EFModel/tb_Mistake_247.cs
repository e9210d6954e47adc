/*
 * Pairs two part numbers and names with a pack count and a device number; the 1 and 2 suffixes
 * match PartNo1 and PartNo2 in tb_Record_247.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 247 防错：设备与零件
    /// </summary>
    public class tb_Mistake_247
    {
        public string ID { get; set; }
        public string PartNo1 { get; set; }
        public string PartName1 { get; set; }
        public string PartNo2 { get; set; }
        public string PartName2 { get; set; }
        public int? PackCount { get; set; }
        public string DeviceNo { get; set; }
    }
}

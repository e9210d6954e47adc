/*
 * Sets a maintenance level for a device on KeepDay; DeviceID and KeepLevelID are plain strings
 * with no EF relation.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 保养计划
    /// </summary>
    public class tb_KeepPlan
    {
        public string ID { get; set; }
        public string DeviceID { get; set; }
        public string KeepLevelID { get; set; }
        public DateTime? KeepDay { get; set; }
        public string Des { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}

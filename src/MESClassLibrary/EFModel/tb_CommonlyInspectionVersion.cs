/*
 * Maps an inspection version tied to a device by DeviceID; IsUseing must keep its spelling, since
 * EF maps each property name to the same column name.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 上班前点检版本
    /// </summary>
    public class tb_CommonlyInspectionVersion
    {
        public string ID { get; set; }
        public string DeviceID { get; set; }
        public string Version { get; set; }
        public int? IsUseing { get; set; }
        public string CreateUserID { get; set; }
        public DateTime? CreateTime { get; set; }
    }
}

/*
 * Record keyed by a string GID, with a separate nullable int ID, a device number and a time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class tb_weightRecord
    {
        public string GID { get; set; }
        public Nullable<int> ID { get; set; }
        public string DeviceNo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

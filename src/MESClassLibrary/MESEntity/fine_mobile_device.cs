/*
 * A device record for a username: device name and MAC address, a nullable passed flag, and
 * nullable create and update dates.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_mobile_device
    {
        public string id { get; set; }
        public Nullable<System.DateTime> createDate { get; set; }
        public string deviceName { get; set; }
        public string macAddress { get; set; }
        public Nullable<bool> passed { get; set; }
        public Nullable<System.DateTime> updateDate { get; set; }
        public string username { get; set; }
    }
}

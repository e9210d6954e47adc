/*
 * Holds one check record's fields: device, check content, version, qualified value and creation
 * time, all as plain settable properties.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_CheckItem
    {
        public string Qualified { get; set; }
        /// <summary>
        /// Nullable, so a record can exist without a creation time.
        /// </summary>
        public System.Nullable<System.DateTime> CreateTime { get; set; }
        public string ID { get; set; }
        public string DeviceID { get; set; }
        public string CheckContent { get; set; }
        public string CheckVersion { get; set; }
    }
}

/*
 * Holds an ID, a device number, an address and an item value, all as strings, so no value is
 * parsed as a number here.
 */
namespace MESClassLibrary.Model
{
    public class PunchValueRecordModel
    {
        public string ID { get; set; }

        /// <summary>
        /// 冲床编号
        /// </summary>
        public string DeviceNo { get; set; }
        public string Address { get; set; }
        public string ItemValue { get; set; }
    }
}

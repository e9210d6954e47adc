/*
 * Plain record of a value read at an address on a device. The value is kept as a string, with an
 * optional creation time.
 */
using System;

namespace MESClassLibrary.EFModel
{
	public class tb_PunchValueRecord
    {
        public string ID { get; set; }
        public string DeviceNo { get; set; }
        public string Address { get; set; }
        public string ItemValue { get; set; }
        public DateTime? CreateTime { get; set; }
    }
}

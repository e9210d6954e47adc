/*
 * Plain record holding a device number, a name and Poject text, with no logic.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_PunchDevice
    {
        public string ID { get; set; }
        public string DeviceNo { get; set; }
        public string DeviceName { get; set; }
        public string Poject { get; set; }
    }
}

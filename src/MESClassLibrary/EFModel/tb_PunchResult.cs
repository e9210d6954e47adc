/*
 * Plain record of one station's result for a barcode, with damage position, reason and
 * responsibility kept as free text.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_PunchResult
    {
        public long ID { get; set; }
        public string barcode { get; set; }
        public string stationNo { get; set; }
        public string punchResult { get; set; }
        public string damnPosition { get; set; }
        public string reason { get; set; }
        public string productInfo { get; set; }
        public System.DateTime? createTime { get; set; }
        public string Responsibility { get; set; }
    }
}

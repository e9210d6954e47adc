/*
 * Plain record of a scanned barcode and the time it was scanned.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_PunchRecord
    {
        public string ID { get; set; }
        public string BarCode { get; set; }
        public System.DateTime? ScanTime { get; set; }
    }
}

/*
 * Pairs a record ID with a barcode string.
 */
namespace MESClassLibrary.Model
{
    public class HybridScanRecordModel
    {
        public string ID { get; set; }
        public string BarCode { get; set; }
    }
}

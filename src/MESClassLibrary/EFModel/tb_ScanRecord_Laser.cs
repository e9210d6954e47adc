/*
 * Plain record of a scanned barcode with a long ID and scan time.
 */
using System;

namespace MESClassLibrary.EFModel
{
	public class tb_ScanRecord_Laser
    {
        public long ID { get; set; }
        public string BarCode { get; set; }
        public DateTime? ScanTime { get; set; }
    }
}

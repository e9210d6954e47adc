/*
 * Plain record pairing two barcodes with a ZcCode, plus a creation time and a nullable Flag.
 */
using System;

namespace MESClassLibrary.EFModel
{
	public class tb_Record_Gratings
    {
        public long ID { get; set; }
        public string BarCode1 { get; set; }
        public string BarCode2 { get; set; }
        public string ZcCode { get; set; }
        public DateTime? CreateTime { get; set; }
        public int? Flag { get; set; }
    }
}

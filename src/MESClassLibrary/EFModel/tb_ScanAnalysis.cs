/*
 * Plain record of per-date, per-class quantities with two scan positions, each with its own
 * counted and unscanned quantity. Nothing here checks those against Qty.
 */
using System;

namespace MESClassLibrary.EFModel
{
	public class tb_ScanAnalysis
    {
        public long ID { get; set; }
        public DateTime? ProductDate { get; set; }
        public string workClass { get; set; }
        public int? Qty { get; set; }
        public string ScanPosition1 { get; set; }
        public int? P_Qty1 { get; set; }
        public int? P_UnScanQty1 { get; set; }
        public string ScanPosition2 { get; set; }
        public int? P_Qty2 { get; set; }
        public int? P_UnScanQty2 { get; set; }
    }
}

/*
 * Plain record of a barcode, its plan and an isOK value kept as a string, with an optional
 * creation time.
 */
using System;

namespace MESClassLibrary.EFModel
{
	public class tb_Punch_Code_Record2
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string isOK { get; set; }
        public string planID { get; set; }
        public DateTime? createtime { get; set; }
    }
}

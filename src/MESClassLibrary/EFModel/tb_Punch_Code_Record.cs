/*
 * Plain record tying a barcode to its BcpID, ZcID, order, work class, plan, serial number and
 * station. It also holds creation, finish and print times and several nullable flags.
 */
using System;

namespace MESClassLibrary.EFModel
{
	public class tb_Punch_Code_Record
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string BcpID { get; set; }
        public string ZcID { get; set; }
        public string OrderNo { get; set; }
        public string WorkClass { get; set; }
        public DateTime? CreateTime { get; set; }
        public string PlanID { get; set; }
        public string SerialNo { get; set; }
        public int? ToVisual { get; set; }
        public DateTime? FinishTime { get; set; }
        public DateTime? PrintTime { get; set; }
        public int? IsCheck { get; set; }

        /// <summary>
        /// barCode1 to barCode6 are distinct properties from barcode above, because C# names are
        /// case-sensitive.
        /// </summary>
        public string barCode1 { get; set; }
        public string barCode2 { get; set; }
        public string barCode3 { get; set; }
        public string barCode4 { get; set; }
        public string barCode5 { get; set; }
        public string barCode6 { get; set; }

        public string StationId { get; set; }
        public int? Flag { get; set; }
    }
}

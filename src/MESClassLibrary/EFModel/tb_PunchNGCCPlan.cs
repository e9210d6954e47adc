/*
 * Plain record for one plan line, with no logic. It carries car model, production and item
 * numbers, color, barcode and device, plus a sort order and finish state.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_PunchNGCCPlan
    {
        public int ID { get; set; }
        public string CarModelCode { get; set; }
        public string productionNumber { get; set; }
        public string itemNumber { get; set; }
        public string description { get; set; }
        public System.DateTime? assemblyDate { get; set; }
        public string BillNo { get; set; }
        public string partType { get; set; }
        public string ColorName { get; set; }
        public string BarCode { get; set; }
        public int? Sort { get; set; }
        public string ColorCode { get; set; }
        public System.DateTime? CheckTime { get; set; }
        /// <summary>
        /// IsFinish and IsHigh are nullable ints, so null means unset rather than 0.
        /// </summary>
        public int? IsFinish { get; set; }
        public string DeviceNo { get; set; }
        public int? IsHigh { get; set; }
    }
}

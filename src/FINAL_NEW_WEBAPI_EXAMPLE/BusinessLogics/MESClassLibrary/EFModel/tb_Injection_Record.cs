/*
 * Holds one record as a plain set of properties: text fields plus nullable weights and dates, with
 * no logic or validation of its own.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Injection_Record
    {
        public string TID { get; set; }
        public string StationName { get; set; }
        public string IMO { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Nullable, so a record may carry no update time; check HasValue before reading Value.
        /// </summary>
        public System.Nullable<System.DateTime> UpdateDate { get; set; }
        public string ID { get; set; }
        public string workClass { get; set; }
        public string StationID { get; set; }
        /// <summary>
        /// Null here means no weight was given, which is not the same as 0.
        /// </summary>
        public Nullable<double> JK_Weight { get; set; }
        public Nullable<double> Waste_Weight { get; set; }
        public Nullable<System.DateTime> RecordDate { get; set; }
        public string StockNo { get; set; }
        public string PartNo { get; set; }
        public string PlanID { get; set; }
    }
}

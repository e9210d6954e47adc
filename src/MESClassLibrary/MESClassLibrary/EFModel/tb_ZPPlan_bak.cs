/*
 * Plain record of an order number, date and item for a station and part, with nullable planned,
 * produced and bad counts, an IsFinish flag and a creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class tb_ZPPlan_bak
    {
        public string ID { get; set; }
        public string OrderNo { get; set; }
        public Nullable<System.DateTime> OrderDate { get; set; }
        public Nullable<int> Item { get; set; }
        public string StationID { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> OrderCount { get; set; }
        public Nullable<int> ProductCount { get; set; }
        public Nullable<int> IsFinish { get; set; }
        public Nullable<int> BadCount { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        /// <summary>
        /// IsOneMore is a string, unlike the nullable int IsFinish beside it.
        /// </summary>
        public string IsOneMore { get; set; }
    }
}

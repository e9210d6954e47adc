/*
 * Record linking one station ID to two product IDs and a mould number, with a nullable int IsHigh;
 * it has no logic.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class tb_ZPBom_bak
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string ProductID1 { get; set; }
        public string ProductID2 { get; set; }
        public Nullable<int> IsHigh { get; set; }
        public string MouldNo { get; set; }
    }
}

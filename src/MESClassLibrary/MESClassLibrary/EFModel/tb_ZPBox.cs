/*
 * Record with an int ID, box number and part number, plus a nullable quantity, Flag value and
 * creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class tb_ZPBox
    {
        public int ID { get; set; }
        public string BoxNo { get; set; }
        public string PartNo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public Nullable<int> Flag { get; set; }
        public Nullable<int> Qty { get; set; }
    }
}

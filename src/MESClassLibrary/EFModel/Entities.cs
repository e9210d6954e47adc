/*
 * Plain record of a string ID, a barcode, a pass value and an optional creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.Data.Entity;

    public class tb_StockIn_beif
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string pass { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
    }
}

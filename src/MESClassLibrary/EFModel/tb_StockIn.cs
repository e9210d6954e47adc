/*
 * Holds one stock-in record: a barcode string, a pass string and an optional creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;

    public partial class tb_StockIn
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string pass { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
    }
}

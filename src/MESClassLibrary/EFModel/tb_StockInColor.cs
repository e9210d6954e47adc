/*
 * Holds one record tying a barcode to color information text, with its creator and an optional
 * creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_StockInColor
    {
        public string CreateBy { get; set; }
        public string ID { get; set; }
        public string Barcode { get; set; }
        public string ColorInfo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

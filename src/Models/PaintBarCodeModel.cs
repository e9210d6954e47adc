/*
 * Carries one barcode record as settable properties, linking station and product IDs to two
 * barcode strings, stock number, colour, side and times.
 */
using System;

namespace MESClassLibrary.Model
{
    public class PaintBarCodeModel
    {
        public string ID
        { get; set; }
        public string StationID
        { get; set; }
        public string ProductID
        { get; set; }
        public string OneBarCode
        { get; set; }
        public string BarCode
        { get; set; }
        public string StockNo
        { get; set; }
        public string ColorDes
        { get; set; }
        public string Side
        { get; set; }
        /// <summary>
        /// Both DateTime fields are non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime
        { get; set; }
        public DateTime PrintTime
        { get; set; }
        public string workClass
        { get; set; }
        /// <summary>
        /// Held as a string, unlike the two DateTime fields.
        /// </summary>
        public string ProductDate
        { get; set; }
    }
}

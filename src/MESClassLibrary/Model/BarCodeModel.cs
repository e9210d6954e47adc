/*
 * Plain record gathering two station IDs and a station number, both code strings, stock number,
 * plan, box and optional creation time; PrintType is a nullable int, while IsBad and Import are
 * strings.
 */
using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 条码
    /// </summary>
    public class BarCodeModel
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string StationNo { get; set; }
        public string OneBarCode { get; set; }
        public string BarCode { get; set; }
        public string StockNo { get; set; }
        public int? PrintType { get; set; }
        public string Import { get; set; }
        public string StationID2 { get; set; }
        public string PlanID { get; set; }
        public DateTime? CreateTime { get; set; }
        public string BoxNo { get; set; }
        public string IsBad { get; set; }
        public string Des1 { get; set; }
        public string Remark { get; set; }
    }
}

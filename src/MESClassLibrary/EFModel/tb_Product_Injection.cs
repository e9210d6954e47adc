/*
 * Holds injection output counts per shift. ProductDate and ClassName are strings, so date ranges
 * over ProductDate compare text; the three counts are nullable and independent.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 注塑班次产量
    /// </summary>
    public class tb_Product_Injection
    {
        public string ID { get; set; }
        public string PlanID { get; set; }
        public string StationID { get; set; }
        public string ProductDate { get; set; }
        public string ClassName { get; set; }
        public string StockNo { get; set; }
        public string PartNo { get; set; }
        public int? ProductCount { get; set; }
        public int? BadCount { get; set; }
        public int? MarketCount { get; set; }
    }
}

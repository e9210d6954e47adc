/*
 * Plain print record for a part with batch, colour, tape batch and validity strings; CreateTime
 * and PrintTime are not nullable, so an unset one reads DateTime.MinValue, and an unset Flag reads
 * 0.
 */
using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 装配打印
    /// </summary>
    public class AssemblyModel
    {
        public string ID { get; set; }
        public string PartNo { get; set; }
        public string PartName { get; set; }
        public string BatchNo { get; set; }
        public string Color { get; set; }
        public string ColorNo { get; set; }
        public string PartType { get; set; }
        public string TapeBatchNo { get; set; }
        public string Validity { get; set; }
        public string ValidityDate { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime PrintTime { get; set; }
        public string Des { get; set; }
        public int Flag { get; set; }
    }
}

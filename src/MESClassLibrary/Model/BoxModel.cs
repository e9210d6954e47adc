/*
 * Plain box record with part, batch and validity strings; unlike AssemblyModel, its count, flag
 * and both times are nullable, so unset values read null rather than zero or DateTime.MinValue.
 */
using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 箱
    /// </summary>
    public class BoxModel
    {
        public string ID { get; set; }
        public string BoxNo { get; set; }
        public string PartNo { get; set; }
        public string PartName { get; set; }
        public string BatchNo { get; set; }
        public int? BoxCount { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? PrintTime { get; set; }
        public string Des { get; set; }
        public int? Flag { get; set; }
        public string Validity { get; set; }
        public string ValidityDate { get; set; }
    }
}

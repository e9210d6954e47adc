/*
 * Maps one scanned barcode row keyed by ID with an optional time, held in the property spelled
 * CreatTime.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_HybridScanRecord
    {
        [Key]
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string BarCode { get; set; }

        public DateTime? CreatTime { get; set; }
    }
}

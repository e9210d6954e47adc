/*
 * Maps one record pairing a barcode with a box number and an optional creation time, keyed by a
 * long ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Box_Record
    {
        [Key]
        public long ID { get; set; }

        [StringLength(50)]
        public string BarCode { get; set; }

        [StringLength(50)]
        public string BoxNo { get; set; }

        public DateTime? CreateTime { get; set; }
    }
}

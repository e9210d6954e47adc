/*
 * Maps one scan row keyed by a long ID, with the scanned barcode, scan time, position and a
 * nullable integer result.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_PaintScanRecord
    {
        [Key]
        public long ID { get; set; }

        [StringLength(50)]
        public string OneBarCode { get; set; }

        /// <summary>
        /// ScanTime is nullable, so a row saved without a time holds NULL.
        /// </summary>
        public DateTime? ScanTime { get; set; }

        [StringLength(50)]
        public string ScanPosition { get; set; }

        /// <summary>
        /// 0正常 1返工 2报废 3 险报废
        /// </summary>
        public int? ScanResult { get; set; }
    }
}

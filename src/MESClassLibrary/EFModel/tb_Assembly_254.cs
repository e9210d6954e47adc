/*
 * Maps one part record keyed by ID, with a BarCode and the same part, batch, color, validity and
 * time fields as tb_Assembly_243, but without FinishTime or ToVisual.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Assembly_254
    {
        /// <summary>
        /// [Key] makes ID, at most 36 characters, the primary key, so each record needs a distinct
        /// ID.
        /// </summary>
        [Key]
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string BarCode { get; set; }

        [StringLength(50)]
        public string PartNo { get; set; }

        [StringLength(50)]
        public string PartName { get; set; }

        [StringLength(50)]
        public string BatchNo { get; set; }

        /// <summary>
        /// Color is limited to 5 characters and TapeBatchNo to 8; longer text fails validation on
        /// save.
        /// </summary>
        [StringLength(5)]
        public string Color { get; set; }

        [StringLength(50)]
        public string ColorNo { get; set; }

        [StringLength(10)]
        public string PartType { get; set; }

        [StringLength(8)]
        public string TapeBatchNo { get; set; }

        [StringLength(50)]
        public string Validity { get; set; }

        [StringLength(50)]
        public string ValidityDate { get; set; }

        public DateTime? CreateTime { get; set; }

        public DateTime? PrintTime { get; set; }

        [StringLength(255)]
        public string Des { get; set; }

        public int? Flag { get; set; }
    }
}

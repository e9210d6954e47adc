/*
 * Maps one box record keyed by a long ID, with box number, flag, part and batch text, validity
 * text and a creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Box_WheelBrow
    {
        [Key]
        public long ID { get; set; }

        [StringLength(50)]
        public string BoxNo { get; set; }

        /// <summary>
        /// Flag is nullable, so an unset flag is saved as NULL, not 0.
        /// </summary>
        public int? Flag { get; set; }

        [StringLength(50)]
        public string PartNo { get; set; }

        [StringLength(50)]
        public string PartName { get; set; }

        [StringLength(50)]
        public string BatchNo { get; set; }

        [StringLength(50)]
        public string Validity { get; set; }

        [StringLength(50)]
        public string ValidityDate { get; set; }

        public DateTime? CreateTime { get; set; }
    }
}

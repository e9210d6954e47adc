/*
 * Maps one row keyed by an int ID with a barcode, side text, a creation time, a ToVisual integer
 * and a finish time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_aa
    {
        [Key]
        public int ID { get; set; }

        [StringLength(50)]
        public string barcode { get; set; }

        [StringLength(50)]
        public string side { get; set; }

        public DateTime? createtime { get; set; }

        /// <summary>
        /// ToVisual and FinishTime are nullable, so both may be unset.
        /// </summary>
        public int? ToVisual { get; set; }

        public DateTime? FinishTime { get; set; }
    }
}

/*
 * Maps one plan line with the same columns as tb_Plan_Punch: order number, item, part number, four
 * counts, a description, an IsFinish integer and a creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Plan_Punch_20200509
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(36)]
        public string OrderNo { get; set; }

        public int? Item { get; set; }

        [StringLength(50)]
        public string PartNo { get; set; }

        /// <summary>
        /// Each count is a nullable int; one left unset is stored as NULL rather than 0.
        /// </summary>
        public int? OrderCount { get; set; }

        public int? LyCount { get; set; }

        public int? CompleteCount { get; set; }

        public int? BadCount { get; set; }

        [StringLength(50)]
        public string Des { get; set; }

        public int? IsFinish { get; set; }

        public DateTime? CreateTime { get; set; }
    }
}

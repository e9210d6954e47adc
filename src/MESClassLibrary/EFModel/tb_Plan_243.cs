/*
 * Maps one plan line with order number and item, a part number, order, LyCount, completed, repair
 * and two scrap counts, a description, a creation time and an IsFinish integer.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Plan_243
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(36)]
        public string OrderNo { get; set; }

        public int? Item { get; set; }

        [StringLength(50)]
        public string PartNo { get; set; }

        /// <summary>
        /// Every count here is a nullable int, so an unset count reads as null rather than 0.
        /// </summary>
        public int? OrderCount { get; set; }

        public int? LyCount { get; set; }

        public int? CompleteCount { get; set; }

        public int? RepairCount { get; set; }

        public int? ScrapCount1 { get; set; }

        public int? ScrapCount2 { get; set; }

        [StringLength(50)]
        public string Des { get; set; }

        public DateTime? CreateTime { get; set; }

        public int? IsFinish { get; set; }
    }
}

/*
 * Maps one plan row keyed by ID with product name, color, a planned count, a quantity, an IsFinish
 * integer and a creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_HybridPlan
    {
        [Key]
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string ProductName { get; set; }

        [StringLength(50)]
        public string Color { get; set; }

        /// <summary>
        /// PlanCount, Qty and IsFinish are nullable ints, so each may be saved as NULL rather than
        /// 0.
        /// </summary>
        public int? PlanCount { get; set; }

        public int? Qty { get; set; }

        public int? IsFinish { get; set; }

        public DateTime? CreateTime { get; set; }
    }
}

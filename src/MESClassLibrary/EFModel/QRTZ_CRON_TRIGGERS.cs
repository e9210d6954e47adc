/*
 * Maps one row of a cron-trigger table for Entity Framework, keyed by scheduler name, trigger
 * group and trigger name in that order, with the expression text and an optional time zone.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_CRON_TRIGGERS
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(100)]
        public string SCHED_NAME { get; set; }
        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string TRIGGER_GROUP { get; set; }
        [Key]
        [Column(Order = 2)]
        [StringLength(50)]
        public string TRIGGER_NAME { get; set; }
        /// <summary>
        /// Required makes the column non-nullable, and EF validation on save rejects null or empty
        /// text here.
        /// </summary>
        [Required]
        [StringLength(120)]
        public string CRON_EXPRESSION { get; set; }
        [StringLength(80)]
        public string TIME_ZONE_ID { get; set; }
    }
}

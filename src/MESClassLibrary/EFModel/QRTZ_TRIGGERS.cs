/*
 * Maps one trigger row for Entity Framework, keyed by scheduler name, trigger group and trigger
 * name, and carrying required JOB_GROUP and JOB_NAME values, timing fields and optional job data.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_TRIGGERS
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(100)]
        public string SCHED_NAME { get; set; }
        [Key]
        [Column(Order = 1)]
        [StringLength(150)]
        public string TRIGGER_GROUP { get; set; }
        [Key]
        [Column(Order = 2)]
        [StringLength(150)]
        public string TRIGGER_NAME { get; set; }
        [StringLength(36)]
        public string APPOINT_ID { get; set; }
        [StringLength(200)]
        public string CALENDAR_NAME { get; set; }
        [StringLength(250)]
        public string DESCRIPTION { get; set; }
        /// <summary>
        /// START_TIME and END_TIME are non-nullable decimals over SQL numeric, so an unset value is
        /// saved as 0, while the nullable fire times save as NULL when unset.
        /// </summary>
        [Column(TypeName = "numeric")]
        public decimal END_TIME { get; set; }
        public byte[] JOB_DATA { get; set; }
        [Required]
        [StringLength(150)]
        public string JOB_GROUP { get; set; }
        [Required]
        [StringLength(150)]
        public string JOB_NAME { get; set; }
        public int? MISFIRE_INSTR { get; set; }
        [Column(TypeName = "numeric")]
        public decimal? NEXT_FIRE_TIME { get; set; }
        [Column(TypeName = "numeric")]
        public decimal? PREV_FIRE_TIME { get; set; }
        public int? PRIORITY { get; set; }
        [Column(TypeName = "numeric")]
        public decimal START_TIME { get; set; }
        /// <summary>
        /// TRIGGER_STATE and TRIGGER_TYPE are required; validation rejects null or empty text, and
        /// text over 16 and 8 characters respectively.
        /// </summary>
        [Required]
        [StringLength(16)]
        public string TRIGGER_STATE { get; set; }
        [Required]
        [StringLength(8)]
        public string TRIGGER_TYPE { get; set; }
    }
}

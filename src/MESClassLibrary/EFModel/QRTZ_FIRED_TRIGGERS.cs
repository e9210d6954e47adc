/*
 * Maps one fired-trigger row for Entity Framework; every property except PRIORITY belongs to a
 * twelve-part composite key, and EF does not allow a keyed value to change on a tracked entity.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_FIRED_TRIGGERS
    {
        /// <summary>
        /// Column Order fixes the key order, so DbSet.Find takes the twelve values from order 0 to
        /// 11, ENTRY_ID first and TRIGGER_NAME last.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [StringLength(95)]
        public string ENTRY_ID { get; set; }
        [Key]
        [Column(Order = 1)]
        [StringLength(100)]
        public string SCHED_NAME { get; set; }
        /// <summary>
        /// Held as decimal over SQL numeric; as a key part it must match exactly for a lookup to
        /// find the row.
        /// </summary>
        [Key]
        [Column(Order = 2, TypeName = "numeric")]
        public decimal FIRED_TIME { get; set; }
        [Key]
        [Column(Order = 3)]
        [StringLength(200)]
        public string INSTANCE_NAME { get; set; }
        [Key]
        [Column(Order = 4)]
        public bool IS_NONCONCURRENT { get; set; }
        [Key]
        [Column(Order = 5)]
        [StringLength(150)]
        public string JOB_GROUP { get; set; }
        [Key]
        [Column(Order = 6)]
        [StringLength(150)]
        public string JOB_NAME { get; set; }
        /// <summary>
        /// The only non-key, nullable column; it sits between key parts 6 and 7 in the source, but
        /// key order comes from Column Order, not position.
        /// </summary>
        public int? PRIORITY { get; set; }
        [Key]
        [Column(Order = 7)]
        public bool REQUESTS_RECOVERY { get; set; }
        [Key]
        [Column(Order = 8, TypeName = "numeric")]
        public decimal SCHED_TIME { get; set; }
        [Key]
        [Column(Order = 9)]
        [StringLength(16)]
        public string STATE { get; set; }
        [Key]
        [Column(Order = 10)]
        [StringLength(150)]
        public string TRIGGER_GROUP { get; set; }
        [Key]
        [Column(Order = 11)]
        [StringLength(150)]
        public string TRIGGER_NAME { get; set; }
    }
}

/*
 * Maps one simple-trigger row for Entity Framework; all six properties, including the repeat
 * count, repeat interval and times-triggered counter, form one composite key in the declared
 * order.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_SIMPLE_TRIGGERS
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
        [Key]
        [Column(Order = 3, TypeName = "numeric")]
        public decimal REPEAT_COUNT { get; set; }
        [Key]
        [Column(Order = 4, TypeName = "numeric")]
        public decimal REPEAT_INTERVAL { get; set; }
        /// <summary>
        /// As a key part this counter cannot be changed on a tracked entity, so a new count means
        /// replacing the row rather than updating it.
        /// </summary>
        [Key]
        [Column(Order = 5, TypeName = "numeric")]
        public decimal TIMES_TRIGGERED { get; set; }
    }
}

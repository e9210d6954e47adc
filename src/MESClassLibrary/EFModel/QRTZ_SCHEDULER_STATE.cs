/*
 * Maps one scheduler-state row for Entity Framework with a four-part key that includes both
 * numeric check-in values.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_SCHEDULER_STATE
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(200)]
        public string INSTANCE_NAME { get; set; }
        [Key]
        [Column(Order = 1)]
        [StringLength(100)]
        public string SCHED_NAME { get; set; }
        /// <summary>
        /// Because the interval and last check-in time are key parts, EF cannot change them on a
        /// tracked entity; a new value needs a new entity.
        /// </summary>
        [Key]
        [Column(Order = 2, TypeName = "numeric")]
        public decimal CHECKIN_INTERVAL { get; set; }
        [Key]
        [Column(Order = 3, TypeName = "numeric")]
        public decimal LAST_CHECKIN_TIME { get; set; }
    }
}

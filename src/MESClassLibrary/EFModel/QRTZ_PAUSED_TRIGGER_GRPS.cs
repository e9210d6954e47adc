/*
 * Maps one paused trigger group for Entity Framework; a row exists per scheduler name and trigger
 * group pair and holds nothing beyond that key.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_PAUSED_TRIGGER_GRPS
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(100)]
        public string SCHED_NAME { get; set; }
        [Key]
        [Column(Order = 1)]
        [StringLength(150)]
        public string TRIGGER_GROUP { get; set; }
    }
}

/*
 * Maps one lock row for Entity Framework, identified only by the pair of lock name then scheduler
 * name; the row carries no other data.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_LOCKS
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(40)]
        public string LOCK_NAME { get; set; }
        [Key]
        [Column(Order = 1)]
        [StringLength(100)]
        public string SCHED_NAME { get; set; }
    }
}

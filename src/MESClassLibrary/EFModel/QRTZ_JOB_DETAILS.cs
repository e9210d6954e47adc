/*
 * Maps one job-detail row for Entity Framework, keyed by job group, job name and scheduler name,
 * with a required class name, four flags and an optional binary data field.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_JOB_DETAILS
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(150)]
        public string JOB_GROUP { get; set; }
        [Key]
        [Column(Order = 1)]
        [StringLength(150)]
        public string JOB_NAME { get; set; }
        [Key]
        [Column(Order = 2)]
        [StringLength(100)]
        public string SCHED_NAME { get; set; }
        [StringLength(250)]
        public string DESCRIPTION { get; set; }
        /// <summary>
        /// Required: validation on save rejects null or empty text, and the column is mapped as not
        /// nullable.
        /// </summary>
        [Required]
        [StringLength(250)]
        public string JOB_CLASS_NAME { get; set; }
        public bool IS_DURABLE { get; set; }
        public bool IS_NONCONCURRENT { get; set; }
        public bool IS_UPDATE_DATA { get; set; }
        /// <summary>
        /// byte[] maps to a binary column and may be null.
        /// </summary>
        public byte[] JOB_DATA { get; set; }
        public bool REQUESTS_RECOVERY { get; set; }
    }
}

/*
 * Maps one trigger row of generic typed slots for Entity Framework, keyed by scheduler name,
 * trigger group and trigger name; the rest are three strings, two ints, four numerics and two
 * booleans, all optional.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class QRTZ_SIMPROP_TRIGGERS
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
        /// <summary>
        /// Each string slot may be null; validation on save rejects text over 512 characters.
        /// </summary>
        [StringLength(512)]
        public string STR_PROP_1 { get; set; }
        [StringLength(512)]
        public string STR_PROP_2 { get; set; }
        [StringLength(512)]
        public string STR_PROP_3 { get; set; }
        public int? INT_PROP_1 { get; set; }
        public int? INT_PROP_2 { get; set; }
        /// <summary>
        /// The C# type of the LONG_PROP slots is decimal over SQL numeric, not long, so a long
        /// value is converted when set or read.
        /// </summary>
        [Column(TypeName = "numeric")]
        public decimal? LONG_PROP_1 { get; set; }
        [Column(TypeName = "numeric")]
        public decimal? LONG_PROP_2 { get; set; }
        [Column(TypeName = "numeric")]
        public decimal? DEC_PROP_1 { get; set; }
        [Column(TypeName = "numeric")]
        public decimal? DEC_PROP_2 { get; set; }
        public bool? BOOL_PROP_1 { get; set; }
        public bool? BOOL_PROP_2 { get; set; }
    }
}

/*
 * Maps one row keyed by an int ID that links one ZcPartNo and ZcPartName to two further part
 * numbers, PartNo1 and PartNo2.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Mistake_Gratings
    {
        [Key]
        public int ID { get; set; }

        [StringLength(50)]
        public string ZcPartNo { get; set; }

        [StringLength(50)]
        public string ZcPartName { get; set; }

        [StringLength(50)]
        public string PartNo1 { get; set; }

        [StringLength(50)]
        public string PartNo2 { get; set; }
    }
}

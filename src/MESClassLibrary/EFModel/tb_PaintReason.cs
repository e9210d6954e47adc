/*
 * Maps one row keyed by an int ID that holds a single reason text of up to 50 characters in
 * PrintReason.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_PaintReason
    {
        [Key]
        public int ID { get; set; }

        [StringLength(50)]
        public string PrintReason { get; set; }
    }
}

/*
 * Maps one row keyed by an int ID that holds a single name of up to 50 characters in PrintPerson.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_PaintPerson
    {
        [Key]
        public int ID { get; set; }

        [StringLength(50)]
        public string PrintPerson { get; set; }
    }
}

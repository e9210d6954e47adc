/*
 * Maps one button-type row for Entity Framework: an ID of up to 36 characters, an optional integer
 * type and a name of up to 50 characters.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_AndonButtonType
    {
        [StringLength(36)]
        public string ID { get; set; }

        public int? ButtonType { get; set; }

        [StringLength(50)]
        public string ButtonName { get; set; }
    }
}

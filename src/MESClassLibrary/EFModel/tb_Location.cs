/*
 * Maps one location row with an ID of up to 36 characters, a location name of up to 50 and a
 * description of up to 255.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Location
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string Location { get; set; }

        [StringLength(255)]
        public string Des { get; set; }
    }
}

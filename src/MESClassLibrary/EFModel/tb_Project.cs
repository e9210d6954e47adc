/*
 * Maps one project row with an ID of up to 36 characters, a project name, a location ID held as
 * text, and a description of up to 50 characters.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Project
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string Project { get; set; }

        [StringLength(50)]
        public string LocationID { get; set; }

        [StringLength(50)]
        public string Des { get; set; }
    }
}

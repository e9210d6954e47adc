/*
 * Maps one defect row keyed by ID, linking a line ID to a defect name and a description, each
 * limited to 50 characters.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Defect_bak
    {
        [Key]
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string LineID { get; set; }

        [StringLength(50)]
        public string DefectName { get; set; }

        [StringLength(50)]
        public string Des { get; set; }
    }
}

/*
 * Maps one row with the same columns as tb_Mistake_243: two part numbers with their names, an
 * optional PackCount and a device number.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Mistake_243_bak
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string PartNo1 { get; set; }

        [StringLength(50)]
        public string PartName1 { get; set; }

        [StringLength(50)]
        public string PartNo2 { get; set; }

        [StringLength(50)]
        public string PartName2 { get; set; }

        /// <summary>
        /// PackCount is a nullable int, so an unset count is saved as NULL.
        /// </summary>
        public int? PackCount { get; set; }

        [StringLength(50)]
        public string DeviceNo { get; set; }
    }
}

/*
 * Maps one row keyed by an int ID that ties a device number to an address text, a description and
 * an RW integer.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_PunchAddress
    {
        [Key]
        public int ID { get; set; }

        [StringLength(50)]
        public string DeviceNo { get; set; }

        [StringLength(50)]
        public string Address { get; set; }

        [StringLength(50)]
        public string Des { get; set; }

        /// <summary>
        /// 1 代表可读 2 代表可写
        /// </summary>
        public int? RW { get; set; }
    }
}

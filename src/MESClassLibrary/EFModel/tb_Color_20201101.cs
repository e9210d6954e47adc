/*
 * Maps one color row with the fields of tb_Color_20191008 plus a second code field, creation and
 * update times and an optional OrderNo.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Color_20201101
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string ColorCode { get; set; }

        [StringLength(50)]
        public string ColorNo { get; set; }

        [StringLength(255)]
        public string Des { get; set; }

        public int? Circle { get; set; }

        [StringLength(50)]
        public string ColorQQCode { get; set; }

        [StringLength(50)]
        public string ColorDQCode { get; set; }

        /// <summary>
        /// CreateTime and UpdateTime are nullable and nothing in this class sets them, so they stay
        /// NULL unless assigned.
        /// </summary>
        public DateTime? CreateTime { get; set; }

        public DateTime? UpdateTime { get; set; }

        public int? OrderNo { get; set; }
    }
}

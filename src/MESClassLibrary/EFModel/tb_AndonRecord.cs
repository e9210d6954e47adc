/*
 * Maps one record that refers to a button type by its ID text, with optional start and end times
 * and an interval count.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_AndonRecord
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(36)]
        public string ButtonTypeID { get; set; }

        /// <summary>
        /// StartTime and EndTime are both nullable, so either may be saved as NULL.
        /// </summary>
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
        /// <summary>
        /// 分钟为单位
        /// </summary>
        public int? InterVal { get; set; }
    }
}

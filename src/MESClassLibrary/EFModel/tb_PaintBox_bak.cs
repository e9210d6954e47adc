/*
 * Backup entity for a paint-line box record: box number, part number, nullable pack count and
 * flag, and creation time, keyed by a string ID.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 涂装喷涂箱号记录表-备份
    /// </summary>
    public class tb_PaintBox_bak
    {
        public string ID { get; set; }

        /// <summary>
        /// 箱号
        /// </summary>
        public string boxNum { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        public string partNo { get; set; }

        public int? PackCount { get; set; }

        public int? flag { get; set; }

        public DateTime? createTime { get; set; }

    }
}

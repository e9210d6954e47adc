/*
 * Entity for a backup row of painting-line unloading, linking a barcode to its car type, colour
 * and box number, with a nullable flag and creation time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 涂装下线表-备份
    /// </summary>
    public class tb_ChainDown_bak
    {
        public string ID { get; set; }

        public string barcode { get; set; }

        /// <summary>
        /// 车型ID
        /// </summary>
        public string carType { get; set; }

        /// <summary>
        /// 颜色Id
        /// </summary>
        public string color { get; set; }

        public int? flag { get; set; }

        public DateTime? createTime { get; set; }

        public string boxNum { get; set; }

    }
}

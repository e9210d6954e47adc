/*
 * Entity for a backup row of painting-line loading: a barcode with car type and colour held both
 * as IDs and as descriptions, a nullable flag, a creation time, and IsLast set to 1 for the last
 * car.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 涂装上线表-备份
    /// </summary>
    public class tb_ChainUp_bak
    {
        public string ID { get; set; }

        public string barcode { get; set; }

        /// <summary>
        /// 车型ID
        /// </summary>
        public string carTypeID { get; set; }

        /// <summary>
        /// 车型描述
        /// </summary>
        public string carType { get; set; }

        public string colorID { get; set; }

        public string color { get; set; }

        public int? flag { get; set; }

        /// <summary>
        /// 最后一辆车1 否则0
        /// </summary>
        public int? IsLast { get; set; }

        public DateTime? createTime { get; set; }

    }
}

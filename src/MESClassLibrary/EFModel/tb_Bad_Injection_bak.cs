using System;
using System.ComponentModel.DataAnnotations;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 注塑__终检__记录===备份
    /// </summary>
    public class tb_Bad_Injection_bak
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 序列条码
        /// </summary>
        public string OneBarCode { get; set; }

        /// <summary>
        /// 零件条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 不良位置
        /// </summary>
        public string BadPosition { get; set; }

        /// <summary>
        /// 不良原因
        /// </summary>
        public string BadReason { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 计划ID
        /// </summary>
        public string PlanID { get; set; }

        /// <summary>
        /// 工位号
        /// </summary>
        public string StationID { get; set; }

    }
}

using System;

namespace MESClassLibrary.Model
{
    public class Assembly243Model
    {
        public string ID { get; set; }
        public string PartNo { get; set; }
        public string PartName { get; set; }
        public string BatchNo { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// 颜色图号
        /// </summary>
        public string ColorNo { get; set; }

        /// <summary>
        /// 零件类型
        /// </summary>
        public string PartType { get; set; }

        /// <summary>
        /// 绝缘胶带批次号
        /// </summary>
        public string TapeBatchNo { get; set; }

        /// <summary>
        /// 保质期至
        /// </summary>
        public string Validity { get; set; }

        /// <summary>
        /// 保质期天数
        /// </summary>
        public string ValidityDate { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime PrintTime { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Des { get; set; }

        /// <summary>
        /// 打印标记
        /// </summary>
        public int Flag { get; set; }
    }
}

using System;

namespace MESClassLibrary.Model
{
    public class PunchMFAModel
    {
        public string CarModelCode { get; set; }

        public string productionNumber { get; set; }
        /// <summary>
        /// 料号
        /// </summary>
        public string itemNumber { get; set; }
        /// <summary>
        /// 产品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime assemblyDate { get; set; }
        /// <summary>
        /// 帐期
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 产品类别说明
        /// </summary>
        public string partType { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public string ColorName { get; set; }

        public string BarCode { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 颜色号
        /// </summary>
        public string ColorCode { get; set; }


        /// <summary>
        /// 检查时间
        /// </summary>
        public DateTime CheckTime { get; set; }
        /// <summary>
        /// 冲床编号
        /// </summary>
        public string DeviceNo { get; set; }
    }
}

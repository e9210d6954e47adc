using System;

namespace MESClassLibrary.Model
{
    public class RetrospectModel
    {
        public string OneBarCode { get; set; }

        public string PrintType { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 检验结果
        /// </summary>
        public string InspectionResult1 { get; set; }
        /// <summary>
        /// 不良位置
        /// </summary>
        public string BadPosition1 { get; set; }
        /// <summary>
        /// 不良原因
        /// </summary>
        public string BadReason1 { get; set; }
        /// <summary>
        /// 检验时间
        /// </summary>
        public DateTime CreateTime1 { get; set; }

        /// <summary>
        /// 开门结果
        /// </summary>
        public string OpenDoorResult { get; set; }
        public DateTime CreateTime2 { get; set; }

        /// <summary>
        /// 检验结果
        /// </summary>
        public string InspectionResult2 { get; set; }
        /// <summary>
        /// 不良位置
        /// </summary>
        public string BadPosition2 { get; set; }
        /// <summary>
        /// 不良原因
        /// </summary>
        public string BadReason2 { get; set; }
        /// <summary>
        /// 检验时间
        /// </summary>
        public DateTime CreateTime3 { get; set; }

        public string ZcCode { get; set; }
        public DateTime CreateTime4 { get; set; }
    }
}

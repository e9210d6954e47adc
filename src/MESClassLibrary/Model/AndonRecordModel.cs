using System;

namespace MESClassLibrary.Model
{
    public class AndonRecordModel
    {
        public string ID { get; set; }

        /// <summary>
        /// 报警类型ID
        /// </summary>
        public string ButtonTypeID { get; set; }

        /// <summary>
        /// 触发时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 解除时间
        /// </summary>
        public DateTime EndTime { get; set; }
    }
}

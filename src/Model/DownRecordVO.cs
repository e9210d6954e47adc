namespace MESClassLibrary.Model
{
    /// <summary>
    /// 根据工站和时间查询当前工站的停机记录
    /// </summary>
    public class DownRecordVO
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 工站ID
        /// </summary>
        public string StationID { get; set; }
        /// <summary>
        /// 停机类型
        /// </summary>
        public string DownType { get; set; }
        /// <summary>
        /// 停机原因
        /// </summary>
        public string DownReason { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 备用1
        /// </summary>
        public string Remark1 { get; set; }
    }
}

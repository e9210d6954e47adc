namespace MESClassLibrary.Model
{
    /// <summary>
    /// DownTime is a long with no unit given here. The type and reason are free text.
    /// </summary>
    public class InjectionRecordDownReasonModel
    {
    	/// <summary>
	    /// 计划ID
	    /// </summary>
        public string PlanID { get; set; }
    	/// <summary>
	    /// 停机时间
	    /// </summary>
        public long DownTime { get; set; }
    	/// <summary>
	    /// 停机类型
	    /// </summary>
        public string DownTypeName { get; set; }
    	/// <summary>
	    /// 原因
	    /// </summary>
        public string Reason { get; set; }
	}
}

namespace MESClassLibrary.Model
{
    /// <summary>
    /// This class inherits tb_KeepPlan and adds the level and device names as text.
    /// </summary>
    public class KeepPlanModel:EFModel.tb_KeepPlan
    {
    	/// <summary>
	    /// 保养等级
	    /// </summary>
        public string KeepLevelName { get; set; }
    	/// <summary>
	    /// 设备
	    /// </summary>
        public string DeviceName { get; set; }
	}
}

namespace MESClassLibrary.Model
{
    /// <summary>
    /// This class inherits tb_KeepVersion and adds line, device and usage-state names as strings.
    /// </summary>
    public class KeepVersionModel:EFModel.tb_KeepVersion
    {
    	/// <summary>
	    /// 线体ID
	    /// </summary>
        public string LineID { get; set; }
    	/// <summary>
	    /// 线体
	    /// </summary>
        public string LineName { get; set; }
    	/// <summary>
	    /// 设备
	    /// </summary>
        public string DeviceName { get; set; }
    	/// <summary>
	    /// 使用状态
	    /// </summary>
        public string IsUseingName { get; set; }
	}
}

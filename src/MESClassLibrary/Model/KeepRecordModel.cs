using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// This class stands alone and derives from no entity. Every field, including result, is a
    /// string with no fixed set of values.
    /// </summary>
    public class KeepRecordModel
    {
    	/// <summary>
	    /// 保养级别
	    /// </summary>
        public string KeepLevel { get; set; }
    	/// <summary>
	    /// 设备
	    /// </summary>
        public string DeviceName { get; set; }
    	/// <summary>
	    /// 保养项目
	    /// </summary>
        public string KeepItems { get; set; }
    	/// <summary>
	    /// 检查结果
	    /// </summary>
        public string result { get; set; }
    	/// <summary>
	    /// 保养版本
	    /// </summary>
        public string Version { get; set; }
	}
}

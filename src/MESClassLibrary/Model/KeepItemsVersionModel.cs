namespace MESClassLibrary.Model
{
    /// <summary>
    /// This class inherits tb_KeepItemsVersion and adds VersionName and KeepItems as text.
    /// </summary>
    public class KeepItemsVersionModel:EFModel.tb_KeepItemsVersion
    {
    	/// <summary>
	    /// 保养版本
	    /// </summary>
        public string VersionName { get; set; }
    	/// <summary>
	    /// 保养项目
	    /// </summary>
        public string KeepItems { get; set; }
	}
}

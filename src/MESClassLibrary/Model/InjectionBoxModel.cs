namespace MESClassLibrary.Model
{
    /// <summary>
    /// BoxCount, IsFlag and BoxType are non-nullable ints. An unset value reads as 0 and cannot be
    /// told apart from a real 0.
    /// </summary>
    public class InjectionBoxModel
    {
    	/// <summary>
	/// 列表ID
	/// </summary>
        public string ID { get; set; }
    	/// <summary>
	    /// 箱编号
	    /// </summary>
        public string BoxNo { get; set; }
    	/// <summary>
	    /// 箱数
	    /// </summary>
        public int BoxCount { get; set; }
    	/// <summary>
	    /// 被引用
	    /// </summary>
        public int IsFlag { get; set; }
    	/// <summary>
	    /// 箱类型
	    /// </summary>
        public int BoxType { get; set; }
    }
}

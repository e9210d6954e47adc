namespace MESClassLibrary.EFModel
{

///<summary>
///表tb_ZPTagValue
///</summary>
public class tb_ZPTagValue
{
	
	#region 列名称变量
	/// <summary>
	/// ID is a string key, unlike the int ID of the tag classes.
	/// </summary>
	private string _ID;
	private string _TagName;
	/// <summary>
	/// TagValue is text whatever the tag holds, so numeric use needs parsing. The only link to a
	/// tag is TagName.
	/// </summary>
	private string _TagValue;
	private System.Nullable<System.DateTime> _CreateTime;
	#endregion
	
	#region 构造函数
	/// <summary>
	/// tb_ZPTagValue
	/// </summary>
	public tb_ZPTagValue()
	{
	}
	#endregion
	
	#region 属性
	/// <summary>
	/// PK_IDENTITY
	/// </summary>
	public string ID
	{
		get { return _ID; }
		set { _ID = value; }
	}

	/// <summary>
	/// 标签名称
	/// </summary>
	public string TagName
	{
		get { return _TagName; }
		set { _TagName = value; }
	}

	/// <summary>
	/// 标签值
	/// </summary>
	public string TagValue
	{
		get { return _TagValue; }
		set { _TagValue = value; }
	}

	/// <summary>
	/// 创建时间
	/// </summary>
	public System.Nullable<System.DateTime> CreateTime
	{
		get { return _CreateTime; }
		set { _CreateTime = value; }
	}

	#endregion
}
}

namespace MESClassLibrary.EFModel
{

///<summary>
///表tb_ZPTag
///</summary>
public class tb_ZPTag
{
	
	#region 列名称变量
	/// <summary>
	/// Only this tag class has StationID. The other tag classes shown have the same columns without
	/// it.
	/// </summary>
	private int _ID;
	private string _StationID;
	private string _TagName;
	private string _Des;
	/// <summary>
	/// Flag is a nullable int. Null and 0 are separate states, and no range of values is checked.
	/// </summary>
	private System.Nullable<int> _Flag;
	#endregion
	
	#region 构造函数
	/// <summary>
	/// tb_ZPTag
	/// </summary>
	public tb_ZPTag()
	{
	}
	#endregion
	
	#region 属性
	/// <summary>
	/// PK_IDENTITY
	/// </summary>
	public int ID
	{
		get { return _ID; }
		set { _ID = value; }
	}

	/// <summary>
	/// 工位id
	/// </summary>
	public string StationID
	{
		get { return _StationID; }
		set { _StationID = value; }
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
	/// 描述
	/// </summary>
	public string Des
	{
		get { return _Des; }
		set { _Des = value; }
	}

	/// <summary>
	/// 标签已启用
	/// </summary>
	public System.Nullable<int> Flag
	{
		get { return _Flag; }
		set { _Flag = value; }
	}

	#endregion
}
}

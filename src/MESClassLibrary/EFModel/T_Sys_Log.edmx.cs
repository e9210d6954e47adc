namespace MESClassLibrary.EFModel
{

///<summary>
///表T_Sys_Log
///</summary>
public class T_Sys_Log
{
	
	#region 列名称变量
	/// <summary>
	/// No property validates or converts anything, so whatever is assigned is what gets stored.
	/// </summary>
	private int _ID;
	private string _UserID;
	private string _Op;
	private string _TableName;
	private string _Des;
	/// <summary>
	/// CreateTime is nullable, so a log row may have no time at all and readers must handle null.
	/// </summary>
	private System.Nullable<System.DateTime> _CreateTime;
	#endregion
	
	#region 构造函数
	/// <summary>
	/// T_Sys_Log
	/// </summary>
	public T_Sys_Log()
	{
	}
	#endregion
	
	#region 属性
	/// <summary>
	/// 主键
	/// </summary>
	public int ID
	{
		get { return _ID; }
		set { _ID = value; }
	}

	/// <summary>
	/// 登录账号
	/// </summary>
	public string UserID
	{
		get { return _UserID; }
		set { _UserID = value; }
	}

	/// <summary>
	/// 操作（新增/修改/删除）
	/// </summary>
	public string Op
	{
		// Op is free text. The three operations in its summary are not enforced here.
		get { return _Op; }
		set { _Op = value; }
	}

	/// <summary>
	/// 操作的表名称
	/// </summary>
	public string TableName
	{
		get { return _TableName; }
		set { _TableName = value; }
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

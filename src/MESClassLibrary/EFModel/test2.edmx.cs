namespace MESClassLibrary.EFModel
{

///<summary>
///表test2
///</summary>
public class test2
{
	
	#region 列名称变量
	/// <summary>
	/// This class has an int key, with StationID, ProductDate and ClassName held as text like
	/// test1.
	/// </summary>
	private int _ID;
	private string _PlanID;
	private string _StationID;
	private string _ProductDate;
	private string _ClassName;
	/// <summary>
	/// ProductCount is nullable, and null is not the same as a count of 0. Adding int? values with
	/// + gives null if any term is null.
	/// </summary>
	private System.Nullable<int> _ProductCount;
	#endregion
	
	#region 构造函数
	/// <summary>
	/// test2
	/// </summary>
	public test2()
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
	/// 计划id
	/// </summary>
	public string PlanID
	{
		get { return _PlanID; }
		set { _PlanID = value; }
	}

	/// <summary>
	/// 工站代码
	/// </summary>
	public string StationID
	{
		get { return _StationID; }
		set { _StationID = value; }
	}

	/// <summary>
	/// 产品日期
	/// </summary>
	public string ProductDate
	{
		get { return _ProductDate; }
		set { _ProductDate = value; }
	}

	/// <summary>
	/// 班别
	/// </summary>
	public string ClassName
	{
		get { return _ClassName; }
		set { _ClassName = value; }
	}

	/// <summary>
	/// 生成数量
	/// </summary>
	public System.Nullable<int> ProductCount
	{
		get { return _ProductCount; }
		set { _ProductCount = value; }
	}

	#endregion
}
}

namespace MESClassLibrary.EFModel
{

///<summary>
///表test1
///</summary>
public class test1
{
	
	#region 列名称变量
	/// <summary>
	/// ID is a string, and ProductDate and ClassName are free text rather than DateTime.
	/// </summary>
	private string _ID;
	private string _StationID;
	private string _StockNo;
	/// <summary>
	/// PrintType is a nullable int, and no allowed values are checked here.
	/// </summary>
	private System.Nullable<int> _PrintType;
	private string _OneBarCode;
	private string _PlanID;
	/// <summary>
	/// CreateTime is a DateTime while ProductDate is text, so comparing the two needs parsing. Text
	/// order follows date order only when every value uses one fixed-width format.
	/// </summary>
	private System.Nullable<System.DateTime> _CreateTime;
	private string _ProductName;
	private string _PartNo;
	private string _ProductDate;
	private string _ClassName;
	#endregion
	
	#region 构造函数
	/// <summary>
	/// test1
	/// </summary>
	public test1()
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
	/// 工站ID
	/// </summary>
	public string StationID
	{
		get { return _StationID; }
		set { _StationID = value; }
	}

	/// <summary>
	/// 库位号
	/// </summary>
	public string StockNo
	{
		get { return _StockNo; }
		set { _StockNo = value; }
	}

	/// <summary>
	/// 打印类型
	/// </summary>
	public System.Nullable<int> PrintType
	{
		get { return _PrintType; }
		set { _PrintType = value; }
	}

	/// <summary>
	/// 一级条码
	/// </summary>
	public string OneBarCode
	{
		get { return _OneBarCode; }
		set { _OneBarCode = value; }
	}

	/// <summary>
	/// 生产计划ID
	/// </summary>
	public string PlanID
	{
		get { return _PlanID; }
		set { _PlanID = value; }
	}

	/// <summary>
	/// 生成时间
	/// </summary>
	public System.Nullable<System.DateTime> CreateTime
	{
		get { return _CreateTime; }
		set { _CreateTime = value; }
	}

	/// <summary>
	/// 产品名称
	/// </summary>
	public string ProductName
	{
		get { return _ProductName; }
		set { _ProductName = value; }
	}

	/// <summary>
	/// 产品料号
	/// </summary>
	public string PartNo
	{
		get { return _PartNo; }
		set { _PartNo = value; }
	}

	/// <summary>
	/// 生产日期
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

	#endregion
}
}

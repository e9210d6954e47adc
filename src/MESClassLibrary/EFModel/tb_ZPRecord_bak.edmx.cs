namespace MESClassLibrary.EFModel
{

///<summary>
///表tb_ZPRecord_bak
///</summary>
public class tb_ZPRecord_bak
{
	
	#region 列名称变量
	/// <summary>
	/// The key is a string here, unlike the int ID of tb_ZPStepRecord.
	/// </summary>
	private string _ID;
	private string _OneBarCode;
	/// <summary>
	/// IsOK and PrintType are nullable ints. Null is a separate state from 0, and no allowed values
	/// are checked here.
	/// </summary>
	private System.Nullable<int> _IsOK;
	private System.Nullable<int> _PrintType;
	private System.Nullable<System.DateTime> _CreateTime;
	/// <summary>
	/// PrintTime and CreateTime are independent nullable values, and either may be empty on its
	/// own.
	/// </summary>
	private System.Nullable<System.DateTime> _PrintTime;
	private string _PlanID;
	private string _BarCode;
	/// <summary>
	/// OneBarCode1 is a second, independent barcode column. Nothing keeps it in step with
	/// OneBarCode.
	/// </summary>
	private string _OneBarCode1;
	private string _BoxNo;
	#endregion
	
	#region 构造函数
	/// <summary>
	/// tb_ZPRecord_bak
	/// </summary>
	public tb_ZPRecord_bak()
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
	/// 一级条码
	/// </summary>
	public string OneBarCode
	{
		get { return _OneBarCode; }
		set { _OneBarCode = value; }
	}

	/// <summary>
	/// 是否已打印
	/// </summary>
	public System.Nullable<int> IsOK
	{
		get { return _IsOK; }
		set { _IsOK = value; }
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
	/// 生成时间
	/// </summary>
	public System.Nullable<System.DateTime> CreateTime
	{
		get { return _CreateTime; }
		set { _CreateTime = value; }
	}

	/// <summary>
	/// 打印时间
	/// </summary>
	public System.Nullable<System.DateTime> PrintTime
	{
		get { return _PrintTime; }
		set { _PrintTime = value; }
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
	/// 工位码
	/// </summary>
	public string BarCode
	{
		get { return _BarCode; }
		set { _BarCode = value; }
	}

	/// <summary>
	/// 一级条码1
	/// </summary>
	public string OneBarCode1
	{
		get { return _OneBarCode1; }
		set { _OneBarCode1 = value; }
	}

	/// <summary>
	/// 箱号
	/// </summary>
	public string BoxNo
	{
		get { return _BoxNo; }
		set { _BoxNo = value; }
	}

	#endregion
}
}

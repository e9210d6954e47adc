namespace MESClassLibrary.EFModel
{

///<summary>
///表tb_ZPStepRecord
///</summary>
public class tb_ZPStepRecord
{
	
	#region 列名称变量
	/// <summary>
	/// This class has an int key and a nullable int Step. Ordering rows by Step has to decide where
	/// null steps go.
	/// </summary>
	private int _ID;
	private string _BarCode;
	private string _StationID;
	private System.Nullable<int> _Step;
	private string _MouldNo;
	private string _KeyBarCode;
	/// <summary>
	/// IsOK is a nullable int, so null is a third state beside any number. Reading .Value throws
	/// when it is null.
	/// </summary>
	private System.Nullable<int> _IsOK;
	private System.Nullable<System.DateTime> _CreateTime;
	/// <summary>
	/// PlanID exists here but not in tb_ZPStepRecord_bak, so copying a row into that class drops
	/// it.
	/// </summary>
	private string _PlanID;
	#endregion
	
	#region 构造函数
	/// <summary>
	/// tb_ZPStepRecord
	/// </summary>
	public tb_ZPStepRecord()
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
	/// 一级条码
	/// </summary>
	public string BarCode
	{
		get { return _BarCode; }
		set { _BarCode = value; }
	}

	/// <summary>
	/// 工位代码
	/// </summary>
	public string StationID
	{
		get { return _StationID; }
		set { _StationID = value; }
	}

	/// <summary>
	/// 步骤
	/// </summary>
	public System.Nullable<int> Step
	{
		get { return _Step; }
		set { _Step = value; }
	}

	/// <summary>
	/// 模具号
	/// </summary>
	public string MouldNo
	{
		get { return _MouldNo; }
		set { _MouldNo = value; }
	}

	/// <summary>
	/// 关键条码
	/// </summary>
	public string KeyBarCode
	{
		get { return _KeyBarCode; }
		set { _KeyBarCode = value; }
	}

	/// <summary>
	/// 是否合格
	/// </summary>
	public System.Nullable<int> IsOK
	{
		get { return _IsOK; }
		set { _IsOK = value; }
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
	/// 计划ID
	/// </summary>
	public string PlanID
	{
		get { return _PlanID; }
		set { _PlanID = value; }
	}

	#endregion
}
}

/*
 * Holds plain data classes for production records: injection plans, inspection results, links
 * between stations, cylinders and raw materials, and maintenance item versions. Each class keeps
 * one private field per value behind a public property. Each getter returns its field, and each
 * setter stores the incoming value unchanged, with no checks, conversions or defaults beyond the
 * language's own. The classes share no state and call nothing, so properties can be set in any
 * order. Value-type members that are not nullable start at zero or DateTime.MinValue until set;
 * all other members start null.
 */
namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// One injection plan record in which every member is optional. The text members are strings
    /// and the numbers and dates are Nullable, so a freshly created instance reads null for every
    /// property until something sets it.
    /// </summary>
    public class tb_InjectionPlan_20200901
    {
        ///<summary>
        ///生产计划ID
        ///</summary>
        private string injectionPlanID;
        /// <summary>
        /// The plan key is a plain string; nothing in this class generates it, trims it, or checks
        /// it for null, empty or duplicate values, so any of those reach the caller as given.
        /// </summary>
        public string InjectionPlanID
        {
            get
            {
                return this.injectionPlanID;
            }
            set
            {
                this.injectionPlanID = value;
            }
        }

        ///<summary>
        ///设备ID
        ///</summary>
        private string stationID;
        /// <summary>
        /// Only the station key is stored here, not a station object, so nothing checks that it
        /// matches an existing station.
        /// </summary>
        public string StationID
        {
            get
            {
                return this.stationID;
            }
            set
            {
                this.stationID = value;
            }
        }

        ///<summary>
        ///计划开始时间
        ///</summary>
        private string beginTime;
        /// <summary>
        /// The start and end times are strings, unlike PlanDate and FinishTime, so whatever format
        /// the caller sets is stored as is and no parsing or time check happens in this class.
        /// </summary>
        public string BeginTime
        {
            get
            {
                return this.beginTime;
            }
            set
            {
                this.beginTime = value;
            }
        }

        ///<summary>
        ///模具编号
        ///</summary>
        private string stockNo;
        public string StockNo
        {
            get
            {
                return this.stockNo;
            }
            set
            {
                this.stockNo = value;
            }
        }

        ///<summary>
        ///成品物料编号
        ///</summary>
        private string partNo;
        public string PartNo
        {
            get
            {
                return this.partNo;
            }
            set
            {
                this.partNo = value;
            }
        }

        ///<summary>
        ///计划生产数
        ///</summary>
        private System.Nullable<int> planCount;
        /// <summary>
        /// Nullable, so null is distinct from zero; the class accepts negative numbers as well,
        /// since the setter stores any int.
        /// </summary>
        public System.Nullable<int> PlanCount
        {
            get
            {
                return this.planCount;
            }
            set
            {
                this.planCount = value;
            }
        }

        ///<summary>
        ///计划结束时间
        ///</summary>
        private string endTime;
        /// <summary>
        /// EndTime is independent of BeginTime; nothing checks that it is later or even in the same
        /// format.
        /// </summary>
        public string EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        ///<summary>
        ///计划检索日期
        ///</summary>
        private System.Nullable<System.DateTime> planDate;
        /// <summary>
        /// A full DateTime is kept, time of day included; nothing truncates it to midnight, so any
        /// comparison against a date must allow for that.
        /// </summary>
        public System.Nullable<System.DateTime> PlanDate
        {
            get
            {
                return this.planDate;
            }
            set
            {
                this.planDate = value;
            }
        }

        ///<summary>
        ///完成数
        ///</summary>
        private System.Nullable<int> completeCount;
        /// <summary>
        /// No relation to PlanCount is enforced, so CompleteCount may be larger than the plan, be
        /// negative, or stay null while PlanCount is set.
        /// </summary>
        public System.Nullable<int> CompleteCount
        {
            get
            {
                return this.completeCount;
            }
            set
            {
                this.completeCount = value;
            }
        }

        ///<summary>
        ///是否完成
        ///</summary>
        private System.Nullable<int> isFinish;
        /// <summary>
        /// Held as a nullable int rather than bool, so null, zero and every other number are
        /// distinct values here; this class gives no meaning to any particular number.
        /// </summary>
        public System.Nullable<int> IsFinish
        {
            get
            {
                return this.isFinish;
            }
            set
            {
                this.isFinish = value;
            }
        }

        ///<summary>
        ///完成时间
        ///</summary>
        private System.Nullable<System.DateTime> finishTime;
        /// <summary>
        /// FinishTime is not tied to IsFinish; setting one leaves the other unchanged, so callers
        /// must keep them consistent themselves.
        /// </summary>
        public System.Nullable<System.DateTime> FinishTime
        {
            get
            {
                return this.finishTime;
            }
            set
            {
                this.finishTime = value;
            }
        }

        ///<summary>
        ///其中的注塑机生产周期
        ///</summary>
        private System.Nullable<decimal> realCycle;
        /// <summary>
        /// RealCycle is decimal while the two weight properties below are double. C# has no
        /// implicit conversion between them, so arithmetic that mixes them needs an explicit cast.
        /// </summary>
        public System.Nullable<decimal> RealCycle
        {
            get
            {
                return this.realCycle;
            }
            set
            {
                this.realCycle = value;
            }
        }

        ///<summary>
        ///班次
        ///</summary>
        private string workClassValue;
        /// <summary>
        /// The public name starts in lower case and the backing field is workClassValue. Code that
        /// finds members by name, which is case-sensitive by default, must use workClass exactly.
        /// </summary>
        public string workClass
        {
            get
            {
                return this.workClassValue;
            }
            set
            {
                this.workClassValue = value;
            }
        }

        ///<summary>
        ///标准净塑料重量
        ///</summary>
        private System.Nullable<double> jkWeight;
        /// <summary>
        /// A nullable double, so null means no value was set and is kept apart from 0.0; no unit or
        /// range is enforced.
        /// </summary>
        public System.Nullable<double> JK_Weight
        {
            get
            {
                return this.jkWeight;
            }
            set
            {
                this.jkWeight = value;
            }
        }

        ///<summary>
        ///标准水口料重量
        ///</summary>
        private System.Nullable<double> wasteWeight;
        /// <summary>
        /// Stored independently of JK_Weight; nothing sums them or checks that either is
        /// non-negative.
        /// </summary>
        public System.Nullable<double> Waste_Weight
        {
            get
            {
                return this.wasteWeight;
            }
            set
            {
                this.wasteWeight = value;
            }
        }

        ///<summary>
        ///产品属性
        ///</summary>
        private string productNature;
        /// <summary>
        /// A free-text string; no list of allowed values is checked here.
        /// </summary>
        public string ProductNature
        {
            get
            {
                return this.productNature;
            }
            set
            {
                this.productNature = value;
            }
        }
    }

    /// <summary>
    /// Carries the same plan members with the same types as tb_InjectionPlan_20200901, plus UserID
    /// and MarketCount. The two classes share no base type or interface, so moving a plan from one
    /// to the other means copying each property by hand. The two extra values have no counterpart
    /// in the other class and are lost in that direction.
    /// </summary>
    public class tb_InjectionPlan_IM11
    {
        ///<summary>
        ///生产计划ID
        ///</summary>
        private string injectionPlanID;
        public string InjectionPlanID
        {
            get
            {
                return this.injectionPlanID;
            }
            set
            {
                this.injectionPlanID = value;
            }
        }

        ///<summary>
        ///设备ID
        ///</summary>
        private string stationID;
        /// <summary>
        /// As in the other plan class, only a string key is held and it is not validated.
        /// </summary>
        public string StationID
        {
            get
            {
                return this.stationID;
            }
            set
            {
                this.stationID = value;
            }
        }

        ///<summary>
        ///计划开始时间
        ///</summary>
        private string beginTime;
        /// <summary>
        /// Start and end times are again strings, so the same format caveat applies: the value is
        /// stored exactly as set.
        /// </summary>
        public string BeginTime
        {
            get
            {
                return this.beginTime;
            }
            set
            {
                this.beginTime = value;
            }
        }

        ///<summary>
        ///模具编号
        ///</summary>
        private string stockNo;
        public string StockNo
        {
            get
            {
                return this.stockNo;
            }
            set
            {
                this.stockNo = value;
            }
        }

        ///<summary>
        ///成品物料编号
        ///</summary>
        private string partNo;
        public string PartNo
        {
            get
            {
                return this.partNo;
            }
            set
            {
                this.partNo = value;
            }
        }

        ///<summary>
        ///计划生产数
        ///</summary>
        private System.Nullable<int> planCount;
        public System.Nullable<int> PlanCount
        {
            get
            {
                return this.planCount;
            }
            set
            {
                this.planCount = value;
            }
        }

        ///<summary>
        ///计划结束时间
        ///</summary>
        private string endTime;
        public string EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        ///<summary>
        ///计划检索日期
        ///</summary>
        private System.Nullable<System.DateTime> planDate;
        /// <summary>
        /// Nullable DateTime; the time of day is kept if the caller sets one.
        /// </summary>
        public System.Nullable<System.DateTime> PlanDate
        {
            get
            {
                return this.planDate;
            }
            set
            {
                this.planDate = value;
            }
        }

        ///<summary>
        ///完成数
        ///</summary>
        private System.Nullable<int> completeCount;
        public System.Nullable<int> CompleteCount
        {
            get
            {
                return this.completeCount;
            }
            set
            {
                this.completeCount = value;
            }
        }

        ///<summary>
        ///是否完成
        ///</summary>
        private System.Nullable<int> isFinish;
        /// <summary>
        /// Same nullable int flag as the other plan class; null, zero and other numbers stay
        /// distinct and carry no meaning assigned here.
        /// </summary>
        public System.Nullable<int> IsFinish
        {
            get
            {
                return this.isFinish;
            }
            set
            {
                this.isFinish = value;
            }
        }

        ///<summary>
        ///完成时间
        ///</summary>
        private System.Nullable<System.DateTime> finishTime;
        public System.Nullable<System.DateTime> FinishTime
        {
            get
            {
                return this.finishTime;
            }
            set
            {
                this.finishTime = value;
            }
        }

        ///<summary>
        ///其中的注塑机生产周期
        ///</summary>
        private System.Nullable<decimal> realCycle;
        /// <summary>
        /// The decimal-versus-double split with the weight properties holds here too, so mixed
        /// arithmetic needs explicit casts.
        /// </summary>
        public System.Nullable<decimal> RealCycle
        {
            get
            {
                return this.realCycle;
            }
            set
            {
                this.realCycle = value;
            }
        }

        ///<summary>
        ///班次
        ///</summary>
        private string workClassValue;
        /// <summary>
        /// Lower-case public name backed by workClassValue; any code that looks this member up by
        /// name must match the lower-case spelling.
        /// </summary>
        public string workClass
        {
            get
            {
                return this.workClassValue;
            }
            set
            {
                this.workClassValue = value;
            }
        }

        ///<summary>
        ///标准净塑料重量
        ///</summary>
        private System.Nullable<double> jkWeight;
        public System.Nullable<double> JK_Weight
        {
            get
            {
                return this.jkWeight;
            }
            set
            {
                this.jkWeight = value;
            }
        }

        ///<summary>
        ///标准水口料重量
        ///</summary>
        private System.Nullable<double> wasteWeight;
        public System.Nullable<double> Waste_Weight
        {
            get
            {
                return this.wasteWeight;
            }
            set
            {
                this.wasteWeight = value;
            }
        }

        ///<summary>
        ///产品属性
        ///</summary>
        private string productNature;
        public string ProductNature
        {
            get
            {
                return this.productNature;
            }
            set
            {
                this.productNature = value;
            }
        }

        ///<summary>
        ///计划添加人
        ///</summary>
        private string userID;
        /// <summary>
        /// Holds a user key as a string only; nothing links it to a user record or checks it for
        /// null.
        /// </summary>
        public string UserID
        {
            get
            {
                return this.userID;
            }
            set
            {
                this.userID = value;
            }
        }

        ///<summary>
        ///市场计划量
        ///</summary>
        private System.Nullable<int> marketCount;
        /// <summary>
        /// Kept separate from PlanCount; nothing ties the two values together, and either may be
        /// null or negative.
        /// </summary>
        public System.Nullable<int> MarketCount
        {
            get
            {
                return this.marketCount;
            }
            set
            {
                this.marketCount = value;
            }
        }
    }

    /// <summary>
    /// One inspection result tied to a barcode string. ID is a non-nullable long, so a new instance
    /// reads 0 until set, while the other three members start null.
    /// </summary>
    public class tb_Inspection_tx
    {
        ///<summary>
        ///ID
        ///</summary>
        private long id;
        public long ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        ///<summary>
        ///编号
        ///</summary>
        private string barCode;
        /// <summary>
        /// The barcode is stored as given; no length, format or uniqueness check is made.
        /// </summary>
        public string BarCode
        {
            get
            {
                return this.barCode;
            }
            set
            {
                this.barCode = value;
            }
        }

        ///<summary>
        ///判定结果
        ///</summary>
        private System.Nullable<int> isOK;
        /// <summary>
        /// The result is a nullable int rather than bool, so an unset result (null) stays distinct
        /// from 0. This class gives no meaning to particular numbers.
        /// </summary>
        public System.Nullable<int> IsOK
        {
            get
            {
                return this.isOK;
            }
            set
            {
                this.isOK = value;
            }
        }

        ///<summary>
        ///时间
        ///</summary>
        private System.Nullable<System.DateTime> createTime;
        /// <summary>
        /// CreateTime is not filled in automatically; it stays null unless the caller sets it.
        /// </summary>
        public System.Nullable<System.DateTime> CreateTime
        {
            get
            {
                return this.createTime;
            }
            set
            {
                this.createTime = value;
            }
        }
    }

    /// <summary>
    /// Links a cylinder, a drum barcode and a raw material barcode with two timestamps. ID is a
    /// non-nullable int that reads 0 until set; all other members start null.
    /// </summary>
    public class tb_JbCylinderAndRaw
    {
        ///<summary>
        ///ID
        ///</summary>
        private int id;
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        ///<summary>
        ///集中料筒编号
        ///</summary>
        private string cylinderID;
        /// <summary>
        /// CylinderID, DrumBarCode and BarCode are independent strings; nothing checks that they
        /// refer to existing records or that they belong together.
        /// </summary>
        public string CylinderID
        {
            get
            {
                return this.cylinderID;
            }
            set
            {
                this.cylinderID = value;
            }
        }

        ///<summary>
        ///底料桶编号
        ///</summary>
        private string drumBarCode;
        public string DrumBarCode
        {
            get
            {
                return this.drumBarCode;
            }
            set
            {
                this.drumBarCode = value;
            }
        }

        ///<summary>
        ///原材料编码
        ///</summary>
        private string barCode;
        public string BarCode
        {
            get
            {
                return this.barCode;
            }
            set
            {
                this.barCode = value;
            }
        }

        ///<summary>
        ///投料时间
        ///</summary>
        private System.Nullable<System.DateTime> time1;
        /// <summary>
        /// Time1 and Time2 are independent nullable values; nothing checks that one comes before
        /// the other or that either is set.
        /// </summary>
        public System.Nullable<System.DateTime> Time1
        {
            get
            {
                return this.time1;
            }
            set
            {
                this.time1 = value;
            }
        }

        ///<summary>
        ///记录时间
        ///</summary>
        private System.Nullable<System.DateTime> time2;
        public System.Nullable<System.DateTime> Time2
        {
            get
            {
                return this.time2;
            }
            set
            {
                this.time2 = value;
            }
        }
    }

    /// <summary>
    /// Links a station to a cylinder over a time span, keeping both keys and both display names.
    /// The names are stored separately from the keys, so nothing keeps StationNo in step with
    /// StationID or CylinderNo with CylinderID.
    /// </summary>
    public class tb_JbStationAndCylinder
    {
        ///<summary>
        ///ID
        ///</summary>
        private int id;
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        ///<summary>
        ///设备编号
        ///</summary>
        private string stationID;
        public string StationID
        {
            get
            {
                return this.stationID;
            }
            set
            {
                this.stationID = value;
            }
        }

        ///<summary>
        ///集中料筒编号
        ///</summary>
        private string cylinderID;
        public string CylinderID
        {
            get
            {
                return this.cylinderID;
            }
            set
            {
                this.cylinderID = value;
            }
        }

        ///<summary>
        ///开始生产时间
        ///</summary>
        private System.Nullable<System.DateTime> time1;
        /// <summary>
        /// Time1 and Time2 may each be null; a record with Time1 set and Time2 null is accepted,
        /// and no ordering between them is enforced.
        /// </summary>
        public System.Nullable<System.DateTime> Time1
        {
            get
            {
                return this.time1;
            }
            set
            {
                this.time1 = value;
            }
        }

        ///<summary>
        ///生产完成时间
        ///</summary>
        private System.Nullable<System.DateTime> time2;
        public System.Nullable<System.DateTime> Time2
        {
            get
            {
                return this.time2;
            }
            set
            {
                this.time2 = value;
            }
        }

        ///<summary>
        ///设备名称
        ///</summary>
        private string stationNo;
        /// <summary>
        /// A plain string copy of the station name; changing StationID does not update it.
        /// </summary>
        public string StationNo
        {
            get
            {
                return this.stationNo;
            }
            set
            {
                this.stationNo = value;
            }
        }

        ///<summary>
        ///料筒名称
        ///</summary>
        private string cylinderNo;
        /// <summary>
        /// A plain string copy of the cylinder name; changing CylinderID does not update it.
        /// </summary>
        public string CylinderNo
        {
            get
            {
                return this.cylinderNo;
            }
            set
            {
                this.cylinderNo = value;
            }
        }
    }

    /// <summary>
    /// Ties a version key to a maintenance item key with creation, update and disable details. ID
    /// here is a string, unlike the numeric IDs of the other link classes. CreateTime and IsUseing
    /// are non-nullable value types, so an unset instance reads DateTime.MinValue and 0 for them.
    /// </summary>
    public class tb_KeepItemsVersion
    {
        ///<summary>
        ///ID
        ///</summary>
        private string id;
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        ///<summary>
        ///版本编号
        ///</summary>
        private string versionID;
        /// <summary>
        /// VersionID and KeepItemsID are plain strings; nothing here checks that the pair is
        /// unique.
        /// </summary>
        public string VersionID
        {
            get
            {
                return this.versionID;
            }
            set
            {
                this.versionID = value;
            }
        }

        ///<summary>
        ///保养项目编号
        ///</summary>
        private string keepItemsID;
        public string KeepItemsID
        {
            get
            {
                return this.keepItemsID;
            }
            set
            {
                this.keepItemsID = value;
            }
        }

        ///<summary>
        ///创建时间
        ///</summary>
        private System.DateTime createTime;
        /// <summary>
        /// Non-nullable, unlike UpdateTime and DisableTime. Leaving it unset yields
        /// DateTime.MinValue rather than null, so it should be assigned before use.
        /// </summary>
        public System.DateTime CreateTime
        {
            get
            {
                return this.createTime;
            }
            set
            {
                this.createTime = value;
            }
        }

        ///<summary>
        ///创建用户编号
        ///</summary>
        private string createUserID;
        public string CreateUserID
        {
            get
            {
                return this.createUserID;
            }
            set
            {
                this.createUserID = value;
            }
        }

        ///<summary>
        ///最后更新时间
        ///</summary>
        private System.Nullable<System.DateTime> updateTime;
        /// <summary>
        /// Nullable; it stays null until a caller sets it, and nothing updates it when other
        /// properties change.
        /// </summary>
        public System.Nullable<System.DateTime> UpdateTime
        {
            get
            {
                return this.updateTime;
            }
            set
            {
                this.updateTime = value;
            }
        }

        ///<summary>
        ///更新用户编号
        ///</summary>
        private string updateUserID;
        public string UpdateUserID
        {
            get
            {
                return this.updateUserID;
            }
            set
            {
                this.updateUserID = value;
            }
        }

        ///<summary>
        ///是否使用中
        ///</summary>
        private int isUseing;
        /// <summary>
        /// A non-nullable int, so an unset instance reads 0. The setter accepts any int and no
        /// particular value is treated specially here.
        /// </summary>
        public int IsUseing
        {
            get
            {
                return this.isUseing;
            }
            set
            {
                this.isUseing = value;
            }
        }

        ///<summary>
        ///禁用时间
        ///</summary>
        private System.Nullable<System.DateTime> disableTime;
        /// <summary>
        /// DisableTime and DisableUserID are set independently of IsUseing; changing IsUseing
        /// neither fills nor clears them.
        /// </summary>
        public System.Nullable<System.DateTime> DisableTime
        {
            get
            {
                return this.disableTime;
            }
            set
            {
                this.disableTime = value;
            }
        }

        ///<summary>
        ///禁用用户
        ///</summary>
        private string disableUserID;
        public string DisableUserID
        {
            get
            {
                return this.disableUserID;
            }
            set
            {
                this.disableUserID = value;
            }
        }
    }
}

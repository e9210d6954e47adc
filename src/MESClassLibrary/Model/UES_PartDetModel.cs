using System;

namespace MESClassLibrary.Model
{
    public class TESPartDetModel
    {
        private string gUID;
        /// <summary>
        /// 物料号
        /// </summary>
        private string partCode;
        /// <summary>
        /// 工段
        /// </summary>
        private string site;
        /// <summary>
        /// 物料登记分类
        /// </summary>
        private string abcClass;
        /// <summary>
        /// 批次控制
        /// </summary>
        private string lotControl;
        /// <summary>
        /// 货位
        /// </summary>
        private string location;
        /// <summary>
        /// 存放类型
        /// </summary>
        private string locationType;
        /// <summary>
        /// 自动建批
        /// </summary>
        private string autoMaticLotNumbers;
        /// <summary>
        /// 移动平均间隔
        /// </summary>
        private int averageInterval;
        /// <summary>
        /// 盘点间隔
        /// </summary>
        private int cycleCountInterval;
        /// <summary>
        /// 保质期
        /// </summary>
        private int shelfLife;
        /// <summary>
        /// 关键物料(Y/N)
        /// </summary>
        private string keyPart;
        /// <summary>
        /// 采购订单接收状态
        /// </summary>
        private string poReceiptStatus;
        /// <summary>
        /// 采购订单接收选项
        /// </summary>
        private string rctPoActive;
        /// <summary>
        /// 工单接受状态
        /// </summary>
        private string woReceiptStatus;
        /// <summary>
        /// 工单接受选项
        /// </summary>
        private string rctWoActive;
        /// <summary>
        /// 备忘录类型
        /// </summary>
        private string memoOrderType;
        /// <summary>
        /// 主计划(Y/N)
        /// </summary>
        private string masterSchedule;
        /// <summary>
        /// 计划订单
        /// </summary>
        private string planOrders;
        /// <summary>
        /// 计划范围(天)
        /// </summary>
        private int timeFence;
        /// <summary>
        /// 订单策略
        /// </summary>
        private string orderPolicy;
        /// <summary>
        /// 订单数量
        /// </summary>
        private decimal orderQuantity;
        /// <summary>
        /// 订购周期(天)
        /// </summary>
        private int orderPeriod;
        /// <summary>
        /// 安全库存数量
        /// </summary>
        private decimal safetyStock;
        /// <summary>
        /// 安全库存天数
        /// </summary>
        private decimal safetyTime;
        /// <summary>
        /// 再订购点
        /// </summary>
        private decimal reorderPoint;
        /// <summary>
        /// 计划版本号
        /// </summary>
        private string planningRev;
        /// <summary>
        /// 发放策略
        /// </summary>
        private string issuePolicy;
        /// <summary>
        /// 采购计划员
        /// </summary>
        private string buyerPlanner;
        /// <summary>
        /// 供应商
        /// </summary>
        private string supplier;
        /// <summary>
        /// 采购工厂
        /// </summary>
        private string poSite;
        /// <summary>
        /// 采购/自制
        /// </summary>
        private string purMfg;
        /// <summary>
        /// 配置类型
        /// </summary>
        private string configurationType;
        /// <summary>
        /// 检验地点
        /// </summary>
        private string inspectionLocation;
        /// <summary>
        /// 是否检验
        /// </summary>
        private string inspectionRequired;
        /// <summary>
        /// 检验提前期
        /// </summary>
        private string inspectionLeadTime;
        /// <summary>
        /// 累计提前期
        /// </summary>
        private int cumulativeLeadTime;
        /// <summary>
        /// 生产提前期
        /// </summary>
        private int manufacturingLedaTime;
        /// <summary>
        /// 采购提前期
        /// </summary>
        private int purchaseLeadTime;
        /// <summary>
        /// 承诺库存控制级别
        /// </summary>
        private string atpEnforcementLevel;
        /// <summary>
        /// 家族承诺库存策略
        /// </summary>
        private string familyATP;
        /// <summary>
        /// 家族计划范围(天)
        /// </summary>
        private int atpHorizon;
        /// <summary>
        /// 运行序列1
        /// </summary>
        private string runSeq1;
        /// <summary>
        /// 运行序列2
        /// </summary>
        private string runSeq2;
        /// <summary>
        /// 虚拟制造件
        /// </summary>
        private string phantom;
        /// <summary>
        /// 最小订单数量
        /// </summary>
        private decimal minimumOrder;
        /// <summary>
        /// 最大订单数量
        /// </summary>
        private decimal maximumOrder;
        /// <summary>
        /// 订购倍量
        /// </summary>
        private decimal orderMultiple;
        /// <summary>
        /// 基于作业的成品率
        /// </summary>
        private string operationBasedYield;
        /// <summary>
        /// 成品率%'
        /// </summary>
        private decimal yieldPercent;
        /// <summary>
        /// 运行时间(分钟)
        /// </summary>
        private string runTime;
        /// <summary>
        /// 调试时间
        /// </summary>
        private decimal setupTime;
        /// <summary>
        /// EMT类型
        /// </summary>
        private string emtType;
        /// <summary>
        /// 自动EMT处理
        /// </summary>
        private string automaticEmtProcessing;
        /// <summary>
        /// 网络组
        /// </summary>
        private string netWorkCode;
        /// <summary>
        /// 工艺路线组
        /// </summary>
        private string routingCode;
        /// <summary>
        /// Bom配方组
        /// </summary>
        private string bomFormulaCode;
        /// <summary>
        /// 投料方式
        /// </summary>
        private string replenishmentMethod;
        /// <summary>
        /// 编号
        /// </summary>
        private int uID;
        /// <summary>
        /// 创建人
        /// </summary>
        private string createUser;
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime createTime;
        /// <summary>
        /// 备注
        /// </summary>
        private string remark;
        /// <summary>
        /// 给SAP的任务ID
        /// </summary>
        private string taskID;
        /// <summary>
        /// 操作类型
        /// </summary>
        private string commandType;
        /// <summary>
        /// 对外表数据ID
        /// </summary>
        private string dataID;
        /// <summary>
        /// 域名
        /// </summary>
        private string domain;

        /// <summary>
        /// 物料号
        /// </summary>
        public string PartCode { get => partCode; set => partCode = value; }

        /// <summary>
        /// 工段
        /// </summary>
        public string Site { get => site; set => site = value; }

        /// <summary>
        /// 物料登记分类
        /// </summary>
        public string AbcClass { get => abcClass; set => abcClass = value; }

        /// <summary>
        /// 批次控制
        /// </summary>
        public string LotControl { get => lotControl; set => lotControl = value; }

        /// <summary>
        /// 货位
        /// </summary>
        public string Location { get => location; set => location = value; }

        /// <summary>
        /// 存放类型
        /// </summary>
        public string LocationType { get => locationType; set => locationType = value; }

        /// <summary>
        /// 自动建批
        /// </summary>
        public string AutoMaticLotNumbers { get => autoMaticLotNumbers; set => autoMaticLotNumbers = value; }

        /// <summary>
        /// 移动平均间隔
        /// </summary>
        public int AverageInterval { get => averageInterval; set => averageInterval = value; }

        /// <summary>
        /// 盘点间隔
        /// </summary>
        public int CycleCountInterval { get => cycleCountInterval; set => cycleCountInterval = value; }

        /// <summary>
        /// 保质期
        /// </summary>
        public int ShelfLife { get => shelfLife; set => shelfLife = value; }

        /// <summary>
        /// 关键物料(Y/N)
        /// </summary>
        public string KeyPart { get => keyPart; set => keyPart = value; }

        /// <summary>
        /// 采购订单接收状态
        /// </summary>
        public string PoReceiptStatus { get => poReceiptStatus; set => poReceiptStatus = value; }

        /// <summary>
        /// 采购订单接收选项
        /// </summary>
        public string RctPoActive { get => rctPoActive; set => rctPoActive = value; }

        /// <summary>
        /// 工单接受状态
        /// </summary>
        public string WoReceiptStatus { get => woReceiptStatus; set => woReceiptStatus = value; }

        /// <summary>
        /// 工单接受选项
        /// </summary>
        public string RctWoActive { get => rctWoActive; set => rctWoActive = value; }

        /// <summary>
        /// 备忘录类型
        /// </summary>
        public string MemoOrderType { get => memoOrderType; set => memoOrderType = value; }

        /// <summary>
        /// 主计划(Y/N)
        /// </summary>
        public string MasterSchedule { get => masterSchedule; set => masterSchedule = value; }

        /// <summary>
        /// 计划订单
        /// </summary>
        public string PlanOrders { get => planOrders; set => planOrders = value; }

        /// <summary>
        /// 计划范围(天)
        /// </summary>
        public int TimeFence { get => timeFence; set => timeFence = value; }

        /// <summary>
        /// 订单策略
        /// </summary>
        public string OrderPolicy { get => orderPolicy; set => orderPolicy = value; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal OrderQuantity { get => orderQuantity; set => orderQuantity = value; }

        /// <summary>
        /// 订购周期(天)
        /// </summary>
        public int OrderPeriod { get => orderPeriod; set => orderPeriod = value; }

        /// <summary>
        /// 安全库存数量
        /// </summary>
        public decimal SafetyStock { get => safetyStock; set => safetyStock = value; }

        /// <summary>
        /// 安全库存天数
        /// </summary>
        public decimal SafetyTime { get => safetyTime; set => safetyTime = value; }

        /// <summary>
        /// 再订购点
        /// </summary>
        public decimal ReorderPoint { get => reorderPoint; set => reorderPoint = value; }

        /// <summary>
        /// 计划版本号
        /// </summary>
        public string PlanningRev { get => planningRev; set => planningRev = value; }

        /// <summary>
        /// 发放策略
        /// </summary>
        public string IssuePolicy { get => issuePolicy; set => issuePolicy = value; }

        /// <summary>
        /// 采购计划员
        /// </summary>
        public string BuyerPlanner { get => buyerPlanner; set => buyerPlanner = value; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier { get => supplier; set => supplier = value; }

        /// <summary>
        /// 采购工厂
        /// </summary>
        public string PoSite { get => poSite; set => poSite = value; }

        /// <summary>
        /// 采购/自制
        /// </summary>
        public string PurMfg { get => purMfg; set => purMfg = value; }

        /// <summary>
        /// 配置类型
        /// </summary>
        public string ConfigurationType { get => configurationType; set => configurationType = value; }

        /// <summary>
        /// 检验地点
        /// </summary>
        public string InspectionLocation { get => inspectionLocation; set => inspectionLocation = value; }

        /// <summary>
        /// 是否检验
        /// </summary>
        public string InspectionRequired { get => inspectionRequired; set => inspectionRequired = value; }

        /// <summary>
        /// 检验提前期
        /// </summary>
        public string InspectionLeadTime { get => inspectionLeadTime; set => inspectionLeadTime = value; }

        /// <summary>
        /// 累计提前期
        /// </summary>
        public int CumulativeLeadTime { get => cumulativeLeadTime; set => cumulativeLeadTime = value; }

        /// <summary>
        /// 生产提前期
        /// </summary>
        public int ManufacturingLedaTime { get => manufacturingLedaTime; set => manufacturingLedaTime = value; }

        /// <summary>
        /// 采购提前期
        /// </summary>
        public int PurchaseLeadTime { get => purchaseLeadTime; set => purchaseLeadTime = value; }

        /// <summary>
        /// 承诺库存控制级别
        /// </summary>
        public string AtpEnforcementLevel { get => atpEnforcementLevel; set => atpEnforcementLevel = value; }

        /// <summary>
        /// 家族承诺库存策略
        /// </summary>
        public string FamilyATP { get => familyATP; set => familyATP = value; }

        /// <summary>
        /// 家族计划范围(天)
        /// </summary>
        public int AtpHorizon { get => atpHorizon; set => atpHorizon = value; }

        /// <summary>
        /// 运行序列1
        /// </summary>
        public string RunSeq1 { get => runSeq1; set => runSeq1 = value; }

        /// <summary>
        /// 运行序列2
        /// </summary>
        public string RunSeq2 { get => runSeq2; set => runSeq2 = value; }

        /// <summary>
        /// 虚拟制造件
        /// </summary>
        public string Phantom { get => phantom; set => phantom = value; }

        /// <summary>
        /// 最小订单数量
        /// </summary>
        public decimal MinimumOrder { get => minimumOrder; set => minimumOrder = value; }

        /// <summary>
        /// 最大订单数量
        /// </summary>
        public decimal MaximumOrder { get => maximumOrder; set => maximumOrder = value; }

        /// <summary>
        /// 订购倍量
        /// </summary>
        public decimal OrderMultiple { get => orderMultiple; set => orderMultiple = value; }

        /// <summary>
        /// 基于作业的成品率
        /// </summary>
        public string OperationBasedYield { get => operationBasedYield; set => operationBasedYield = value; }

        /// <summary>
        /// 成品率%'
        /// </summary>
        public decimal YieldPercent { get => yieldPercent; set => yieldPercent = value; }

        /// <summary>
        /// 运行时间(分钟)
        /// </summary>
        public string RunTime { get => runTime; set => runTime = value; }

        /// <summary>
        /// 调试时间
        /// </summary>
        public decimal SetupTime { get => setupTime; set => setupTime = value; }

        /// <summary>
        /// EMT类型
        /// </summary>
        public string EmtType { get => emtType; set => emtType = value; }

        /// <summary>
        /// 自动EMT处理
        /// </summary>
        public string AutomaticEmtProcessing { get => automaticEmtProcessing; set => automaticEmtProcessing = value; }

        /// <summary>
        /// 网络组
        /// </summary>
        public string NetWorkCode { get => netWorkCode; set => netWorkCode = value; }

        /// <summary>
        /// 工艺路线组
        /// </summary>
        public string RoutingCode { get => routingCode; set => routingCode = value; }

        /// <summary>
        /// Bom配方组
        /// </summary>
        public string BomFormulaCode { get => bomFormulaCode; set => bomFormulaCode = value; }

        /// <summary>
        /// 投料方式
        /// </summary>
        public string ReplenishmentMethod { get => replenishmentMethod; set => replenishmentMethod = value; }

        /// <summary>
        /// 编号
        /// </summary>
        public int UID { get => uID; set => uID = value; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUser { get => createUser; set => createUser = value; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get => createTime; set => createTime = value; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get => remark; set => remark = value; }

        /// <summary>
        /// 给SAP的任务ID
        /// </summary>
        public string TaskID { get => taskID; set => taskID = value; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string CommandType { get => commandType; set => commandType = value; }

        /// <summary>
        /// 对外表数据ID
        /// </summary>
        public string DataID { get => dataID; set => dataID = value; }

        /// <summary>
        /// 域名
        /// </summary>
        public string Domain { get => domain; set => domain = value; }

        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get => gUID; set => gUID = value; }
    }
}

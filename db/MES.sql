-- MES database schema (SQL Server T-SQL): the tables, views and procedures that the library's jobs use.
USE [BBMPT]
GO

-- 日志 (MESClassLibrary.DAL.Log)
CREATE TABLE LogErr (
    ID varchar(50) NOT NULL PRIMARY KEY,
    ErrContent nvarchar(max) NULL,
    ErrTime datetime NULL DEFAULT (getdate()),
    ErrSource nvarchar(200) NULL
)
GO
CREATE TABLE LogSys (
    ID varchar(50) NOT NULL PRIMARY KEY,
    SysContent nvarchar(max) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    SysSource nvarchar(200) NULL
)
GO
CREATE TABLE tb_DelData_Log (
    ID varchar(50) NOT NULL PRIMARY KEY,
    TableName varchar(100) NULL,
    KeyId varchar(50) NULL,
    UserID varchar(50) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO

-- 基础信息: 工厂
CREATE TABLE tb_Factory (
    Operator nvarchar(200) NULL,
    FactoryID nvarchar(200) NOT NULL PRIMARY KEY,
    FactoryName nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO

-- 安灯 (MESClassLibrary.DAL.Andon)
CREATE TABLE tb_AndonButtonType (
    ID varchar(50) NOT NULL PRIMARY KEY,
    ButtonName nvarchar(50) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_AndonRecord (
    ID varchar(50) NOT NULL PRIMARY KEY,
    ButtonTypeID varchar(50) NULL,
    StartTime datetime NULL DEFAULT (getdate()),
    EndTime datetime NULL
)
GO

-- 混线 (MESClassLibrary.DAL.Hybrid)
CREATE TABLE tb_HybridPlan (
    ID varchar(50) NOT NULL PRIMARY KEY,
    ProductName nvarchar(100) NULL,
    Color nvarchar(50) NULL,
    PlanCount int NULL,
    Qty int NOT NULL DEFAULT ((0)),
    IsFinish int NOT NULL DEFAULT ((0)),
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_HybridScanRecord (
    ID varchar(50) NOT NULL PRIMARY KEY,
    BarCode varchar(100) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO

-- 数据交换中心 (MESClassLibrary.DAL.ExchangeCenter)
CREATE TABLE GetNewTasks (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TaskState varchar(10) NULL, TaskID varchar(50) NULL, TableName varchar(100) NULL, TableName2 varchar(100) NULL,
    TableName3 varchar(100) NULL, Creator varchar(50) NULL, DataCount int NULL, Subscriber varchar(50) NULL,
    FailedCount int NULL, FailedInfo nvarchar(500) NULL, Domain varchar(50) NULL, Site varchar(50) NULL,
    GUID varchar(50) NULL, UID varchar(50) NULL, CreateUser varchar(50) NULL, CreateTime datetime NULL,
    Remark nvarchar(200) NULL, UpdateUser varchar(50) NULL, UpdateTime datetime NULL, IsChecked varchar(10) NULL
)
GO
CREATE TABLE t_mes08_part_mstr (
    GUID varchar(50) NOT NULL PRIMARY KEY,
    PartCode varchar(50) NULL, Desc1 nvarchar(100) NULL, Desc2 nvarchar(100) NULL, Um varchar(10) NULL,
    ProdLine varchar(50) NULL, AddDate datetime NULL, PartType varchar(50) NULL, Status varchar(20) NULL,
    Qgrade varchar(20) NULL, InventoryCode varchar(50) NULL, UID varchar(50) NULL, Remark nvarchar(200) NULL,
    TaskID varchar(50) NULL, Domain varchar(50) NULL, Site varchar(50) NULL
)
GO
CREATE TABLE t_mes08_tes_bom (
    GUID varchar(50) NOT NULL PRIMARY KEY,
    ParentPart varchar(50) NULL, ComponentPart varchar(50) NULL, Reference varchar(50) NULL, StartEffective datetime NULL,
    QuantityPer decimal(18, 4) NULL, StructureType varchar(20) NULL, EndEffective datetime NULL, Remarks nvarchar(200) NULL,
    Scrap decimal(18, 4) NULL, LeadTimeOffset int NULL, Operation varchar(20) NULL, SequenceNumber varchar(20) NULL,
    FporecastPercent decimal(18, 4) NULL, OptionGroup varchar(20) NULL, Process varchar(50) NULL, UID varchar(50) NULL,
    CreateUser varchar(50) NULL, CreateTime datetime NULL, Remark nvarchar(200) NULL, TaskID varchar(50) NULL,
    CommandType varchar(20) NULL, DataID varchar(50) NULL, Domain varchar(50) NULL, Site varchar(50) NULL
)
GO
CREATE TABLE tb_PartRecord (
    ID varchar(50) NOT NULL PRIMARY KEY,
    PartNo varchar(50) NULL, TaskID varchar(50) NULL, CommandType varchar(20) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE TES_PART_DET (
    GUID varchar(50) NOT NULL PRIMARY KEY,
    PartCode varchar(50) NULL, Site varchar(50) NULL, KeyPart varchar(10) NULL, SetupTime decimal(18, 4) NULL,
    UID int NULL, CreateUser varchar(50) NULL, CreateTime datetime NULL, Remark nvarchar(200) NULL,
    TaskID varchar(50) NULL, CommandType varchar(20) NULL, DataID varchar(50) NULL, Domain varchar(50) NULL
)
GO

-- 货车箱 (MESClassLibrary.BLL.TruckBox)
CREATE TABLE tb_BarCode (
    ID varchar(50) NOT NULL PRIMARY KEY,
    StationID varchar(50) NULL,
    OneBarCode varchar(100) NULL,
    BarCode varchar(100) NULL,
    StockNo varchar(50) NULL,
    PrintType int NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    PrintTime datetime NULL,
    IsDel int NULL DEFAULT ((0)),
    IsImport varchar(10) NULL,
    StationID2 varchar(50) NULL,
    PlanID varchar(50) NULL,
    BoxNo varchar(100) NULL
)
GO
CREATE TABLE tb_AddPartInfo (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartName nvarchar(100) NULL, BatchNo varchar(50) NULL, Des1 nvarchar(100) NULL, Des2 nvarchar(100) NULL, Des3 nvarchar(100) NULL
)
GO
CREATE TABLE tb_Address_tx (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Address varchar(50) NULL, Des nvarchar(100) NULL, Location varchar(50) NULL, Flag int NULL, RealValue varchar(100) NULL
)
GO
CREATE TABLE tb_Inspection_tx (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BarCode varchar(100) NULL, IsOK int NULL, CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_ScanRecord_OpenDoor (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BarCode varchar(100) NULL, IsOk int NULL, ScanTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_TightenInfo (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BarCode varchar(100) NULL,
    IsOK int NULL, IsOK1 int NULL, IsOK2 int NULL, IsOK3 int NULL, IsOK4 int NULL, IsOK5 int NULL, IsOK6 int NULL, IsOK7 int NULL,
    Torque1 float NULL, Torque2 float NULL, Torque3 float NULL, Torque4 float NULL, Torque5 float NULL, Torque6 float NULL, Torque7 float NULL,
    Angle1 float NULL, Angle2 float NULL, Angle3 float NULL, Angle4 float NULL, Angle5 float NULL, Angle6 float NULL, Angle7 float NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_Box_tx (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BoxNo varchar(50) NULL, CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_Weight (
    ID varchar(50) NOT NULL PRIMARY KEY,
    ProductID varchar(50) NULL, LowerWeight decimal(18, 2) NULL, UpperWeight decimal(18, 2) NULL
)
GO
CREATE TABLE tb_weightRecord (
    GID varchar(50) NOT NULL PRIMARY KEY,
    ID int NULL, DeviceNo varchar(50) NULL, CreateTime datetime NULL DEFAULT (getdate())
)
GO
-- 条码追溯: 打印, 检验, 开门
CREATE PROCEDURE proc_BarCodeSearch
    @barCode varchar(100),
    @startTime varchar(50),
    @endTime varchar(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT b.OneBarCode, CAST(b.PrintType AS varchar(10)) AS PrintType, b.CreateTime,
        (SELECT TOP 1 CASE i.IsOK WHEN 1 THEN 'OK' ELSE 'NG' END FROM tb_Inspection_tx i WHERE i.BarCode = b.OneBarCode ORDER BY i.ID) AS InspectionResult1,
        (SELECT TOP 1 i.CreateTime FROM tb_Inspection_tx i WHERE i.BarCode = b.OneBarCode ORDER BY i.ID) AS CreateTime1,
        (SELECT TOP 1 CASE o.IsOk WHEN 1 THEN 'OK' ELSE 'NG' END FROM tb_ScanRecord_OpenDoor o WHERE o.BarCode = b.OneBarCode ORDER BY o.ID DESC) AS OpenDoorResult,
        (SELECT TOP 1 o.ScanTime FROM tb_ScanRecord_OpenDoor o WHERE o.BarCode = b.OneBarCode ORDER BY o.ID DESC) AS CreateTime2
    FROM tb_BarCode b
    WHERE (ISNULL(@barCode, '') = '' OR b.OneBarCode LIKE @barCode + '%')
        AND (ISNULL(@startTime, '') = '' OR b.CreateTime >= @startTime)
        AND (ISNULL(@endTime, '') = '' OR b.CreateTime <= @endTime)
    ORDER BY b.CreateTime
END
GO

-- 基础信息: 产品, 零件, 颜色, 油漆, 模具, 条码 (MESClassLibrary.BLL.BasicInfo)
CREATE TABLE tb_Product (
    ProductID nvarchar(200) NOT NULL PRIMARY KEY,
    ProductTypeID nvarchar(200) NULL,
    StockNo nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    ProductName nvarchar(200) NULL,
    PicturePath nvarchar(200) NULL,
    CarTypeID nvarchar(200) NULL,
    CustomerID nvarchar(200) NULL,
    CustomerUnit nvarchar(200) NULL,
    ProductWidth int NULL,
    ProductHeight int NULL,
    BackGroundColor nvarchar(200) NULL,
    ProjectID nvarchar(200) NULL,
    ProgramNo nvarchar(200) NULL,
    IsHigh nvarchar(200) NULL,
    DeviceNo nvarchar(200) NULL
)
GO
CREATE TABLE tb_ProductType (
    ProductTypeID nvarchar(200) NOT NULL PRIMARY KEY,
    ProductTypeNo nvarchar(200) NULL,
    ProductTypeName nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    IsClosed int NULL
)
GO
CREATE TABLE tb_ModelInfo (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    ModelNo nvarchar(200) NULL,
    ModelName nvarchar(200) NULL,
    Version nvarchar(200) NULL,
    ModelLevel nvarchar(200) NULL,
    TransType nvarchar(200) NULL,
    BoardCount int NULL,
    IsCheckCollect int NULL,
    IsCheckProduct int NULL,
    Remark nvarchar(200) NULL,
    PartName nvarchar(200) NULL,
    EditUser nvarchar(200) NULL,
    EditOn datetime NULL
)
GO
CREATE TABLE tb_Model_Product (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    ModelID nvarchar(200) NULL,
    ProuctID nvarchar(200) NULL
)
GO
CREATE TABLE tb_Bom (
    BomID nvarchar(200) NOT NULL PRIMARY KEY,
    PartNo1 nvarchar(200) NULL,
    PartNo2 nvarchar(200) NULL
)
GO
CREATE TABLE tb_BucketInfo (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    BucketCode nvarchar(200) NULL,
    BucketName nvarchar(200) NULL,
    IsUsing int NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UserID nvarchar(200) NULL
)
GO
CREATE TABLE tb_PaintInfo (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PaintCode nvarchar(200) NULL,
    PaintName nvarchar(200) NULL,
    PaintModel nvarchar(200) NULL,
    UnitCode nvarchar(200) NULL,
    CarModelCode nvarchar(200) NULL,
    IsUsing int NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UserID nvarchar(200) NULL,
    IsPaint int NULL,
    Remarks nvarchar(200) NULL,
    CupCount int NULL
)
GO
CREATE TABLE tb_Paint_Bucket (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PaintID nvarchar(200) NULL,
    BucketID nvarchar(200) NULL
)
GO
CREATE TABLE tb_PaintColorInfo (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    Color nvarchar(200) NULL,
    Paint_No nvarchar(200) NULL,
    StockNo nvarchar(200) NULL,
    UserID nvarchar(200) NULL,
    PaintID nvarchar(200) NULL
)
GO
CREATE TABLE tb_Color (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    ColorCode nvarchar(200) NULL,
    ColorNo nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    Circle int NULL,
    ColorQQCode nvarchar(200) NULL,
    ColorDQCode nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL,
    OrderNo int NULL,
    Remark nvarchar(200) NULL,
    CreatedBy nvarchar(200) NULL
)
GO
CREATE TABLE tb_Plastic (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    ProductID nvarchar(200) NULL,
    StockNo nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    StationID nvarchar(200) NULL,
    LowerLimit int NULL,
    UpperLimit int NULL,
    Remarks nvarchar(200) NULL,
    CycleTime decimal(18, 4) NULL,
    IsBackup int NULL,
    Weight float NULL,
    OpenDebugTime int NULL,
    PrinterNo nvarchar(200) NULL
)
GO
CREATE TABLE tb_Station (
    StationID nvarchar(200) NOT NULL PRIMARY KEY,
    StationNo nvarchar(200) NULL,
    LineID nvarchar(200) NULL,
    IsClosed int NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_CarType (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    CarTypeName nvarchar(200) NULL,
    ManufacturerID nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL,
    IsShow int NULL,
    UserID nvarchar(200) NULL
)
GO
CREATE TABLE tb_Manufacturer (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    ManufacturerName nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL,
    UserID nvarchar(200) NULL
)
GO
CREATE TABLE tb_ImgVideo (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    fileUrl nvarchar(200) NULL,
    fileName nvarchar(200) NULL,
    fileType nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL
)
GO
CREATE TABLE tb_Product_Color (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    ProductID nvarchar(200) NULL,
    ColorID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO
CREATE TABLE tb_Defect (
    Code nvarchar(200) NULL,
    Name nvarchar(200) NULL,
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    LineID nvarchar(200) NULL,
    DefectName nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    Remark nvarchar(200) NULL
)
GO
CREATE TABLE tb_Model_Update (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    Purpose nvarchar(200) NULL,
    State nvarchar(200) NULL,
    Supplier nvarchar(200) NULL,
    Remarks nvarchar(200) NULL,
    AddTime datetime NULL,
    ModelID nvarchar(200) NULL,
    UpdateState nvarchar(200) NULL,
    UpdateRemark nvarchar(200) NULL,
    EditUser nvarchar(200) NULL,
    EditOn datetime NULL,
    MesNo nvarchar(200) NULL
)
GO
CREATE TABLE tb_BarCode_IXVIVAN (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BarCode nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE ManageProduct (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ProductNameNo nvarchar(100) NULL, ProductTypeNo varchar(50) NULL, StationNo varchar(50) NULL, StockNo varchar(50) NULL, PartNo varchar(50) NULL,
    Coordinate varchar(50) NULL
)
GO
CREATE TABLE Bas_ProductOfInjection (
    ID varchar(50) NOT NULL PRIMARY KEY,
    StationID varchar(50) NULL, PlanID varchar(50) NULL, ProductDate varchar(20) NULL, ClassName nvarchar(20) NULL,
    StockNo varchar(50) NULL, PartNo varchar(50) NULL, ProductCount int NULL, BadCount int NULL
)
GO
CREATE TABLE Md_BarCode (
    ID varchar(50) NOT NULL PRIMARY KEY,
    StationID varchar(50) NULL, OneBarCode varchar(100) NULL, BarCode varchar(100) NULL, StockNo varchar(50) NULL,
    PrintType int NULL, Import text NULL, StationID2 varchar(50) NULL, PlanID varchar(50) NULL, transationfalg varchar(10) NULL,
    pwzt varchar(10) NULL, Station varchar(50) NULL, stationno2 varchar(50) NULL, code varchar(100) NULL,
    connecttime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE yw_jiaoyan1 (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    barcode varchar(100) NULL, jiaoyanjieguo varchar(10) NULL
)
GO
CREATE TABLE md_productionplan (
    orderno varchar(50) NOT NULL PRIMARY KEY,
    status int NULL
)
GO
CREATE TABLE md_v_productionline (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    orderno varchar(50) NULL, linetype int NULL, stationno varchar(50) NULL, station varchar(50) NULL
)
GO
CREATE SCHEMA ywymUser
GO
CREATE TABLE ywymUser.v_serialno_onlyin (
    code varchar(100) NOT NULL PRIMARY KEY,
    DType varchar(10) NULL, RealWorkTime datetime NULL
)
GO
CREATE TABLE Md_BadInjection (
    ID varchar(50) NOT NULL PRIMARY KEY,
    OneBarCode varchar(100) NULL, BarCode varchar(100) NULL, BadPosition nvarchar(100) NULL, BadReason nvarchar(100) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE Md_BOM (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartNo varchar(50) NULL, SubPartNo varchar(50) NULL, Qty int NULL
)
GO
CREATE TABLE Md_Color (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Color nvarchar(50) NULL, ColorCode varchar(50) NULL
)
GO
CREATE TABLE Md_Defect (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LineID varchar(50) NULL, DefectName nvarchar(100) NULL
)
GO
CREATE TABLE tb_Line (
    Remark nvarchar(200) NULL,
    LineID nvarchar(200) NOT NULL PRIMARY KEY,
    PlaceID nvarchar(200) NULL,
    LineName nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO

-- 基础信息: 工厂, 工位, 设备, 人员, 计划 (MESClassLibrary.BLL.BasicInfo)
CREATE TABLE tb_Location (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    Location nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_Project (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    Project nvarchar(200) NULL,
    LocationID nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_CheckItem (
    Qualified nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceID nvarchar(200) NULL,
    CheckContent nvarchar(200) NULL,
    CheckVersion nvarchar(200) NULL
)
GO
CREATE TABLE tb_Operator (
    OperatorID nvarchar(200) NOT NULL PRIMARY KEY,
    OperatorNo nvarchar(200) NULL,
    StationID nvarchar(200) NULL,
    OperatorName nvarchar(200) NULL,
    Psw nvarchar(200) NULL
)
GO
CREATE TABLE tb_Device (
    DeviceID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(200) NULL,
    DeviceName nvarchar(200) NULL,
    StationID nvarchar(200) NULL,
    Remark nvarchar(200) NULL,
    IP nvarchar(200) NULL
)
GO
CREATE TABLE tb_InjectionPlan (
    InjectionPlanID nvarchar(200) NOT NULL PRIMARY KEY,
    StationID nvarchar(200) NULL,
    BeginTime nvarchar(200) NULL,
    StockNo nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    ProductName nvarchar(200) NULL,
    PlanCount int NULL,
    EndTime nvarchar(200) NULL,
    PlanDate datetime NULL,
    CompleteCount int NULL,
    FinishCount int NULL,
    IsFinish int NULL,
    FinishTime datetime NULL,
    RealCycle decimal(18, 4) NULL,
    workClass nvarchar(200) NULL,
    JK_Weight float NULL,
    Waste_Weight float NULL,
    ProductNature nvarchar(200) NULL
)
GO
CREATE TABLE tb_ZPPlan (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(200) NULL,
    OrderDate datetime NULL,
    Item int NULL,
    StationID nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    OrderCount int NULL,
    ProductCount int NULL,
    IsFinish int NULL,
    BadCount int NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    IsOneMore nvarchar(200) NULL
)
GO
CREATE TABLE T_Sys_Log (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserID nvarchar(200) NULL,
    Op nvarchar(200) NULL,
    TableName nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE T_Sys_Users (
    UserID uniqueidentifier NOT NULL PRIMARY KEY,
    UserName nvarchar(200) NULL,
    Password nvarchar(200) NULL,
    IsEnabled nvarchar(200) NULL,
    RealName nvarchar(200) NULL,
    Sex nvarchar(200) NULL,
    Tel nvarchar(200) NULL,
    LastLoginTime datetime NULL,
    LastLoginIP nvarchar(200) NULL,
    DepartmentID uniqueidentifier NULL,
    OpName nvarchar(200) NULL,
    OpTime datetime NULL,
    Department nvarchar(200) NULL
)
GO
CREATE TABLE TA_DEPT (
    CreateUserName nvarchar(200) NULL,
    GUID uniqueidentifier NOT NULL PRIMARY KEY,
    DeptCode nvarchar(200) NULL,
    DeptName nvarchar(200) NULL,
    CreateUser nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateUser nvarchar(200) NULL,
    UpdateTime datetime NULL,
    Remark nvarchar(200) NULL,
    UID int NULL,
    Enable bit NULL,
    Domain nvarchar(200) NULL,
    Site nvarchar(200) NULL
)
GO
CREATE TABLE tb_Place (
    Remarks nvarchar(200) NULL,
    PlaceID nvarchar(200) NOT NULL PRIMARY KEY,
    FactoryID nvarchar(200) NULL,
    PlaceName nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_Machine (
    Remark nvarchar(200) NULL,
    MachineID nvarchar(200) NOT NULL PRIMARY KEY,
    MachineNo nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_A_PackageSize (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PackageSize nvarchar(50) NULL, Des nvarchar(100) NULL
)
GO
CREATE TABLE tb_Config (
    name varchar(50) NOT NULL PRIMARY KEY,
    value nvarchar(200) NULL
)
GO
CREATE TABLE ManageOperator (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OperatorName nvarchar(50) NULL, StationNo varchar(50) NULL, OperatorPsw varchar(50) NULL
)
GO
CREATE TABLE Bas_Station (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Station varchar(50) NULL, StationName nvarchar(100) NULL
)
GO
CREATE TABLE ZX_zhuzhePlan (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BillNo varchar(50) NULL, StationID varchar(50) NULL, StockNo varchar(50) NULL, PlanCount int NULL, State varchar(10) NULL
)
GO
CREATE TABLE zhuzhePlan_20170524 (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StationID varchar(50) NULL, StockNo varchar(50) NULL, ProductTypeNo varchar(50) NULL, PartNo varchar(50) NULL,
    PartRev varchar(10) NULL, minutesPerCar int NULL, CountTime int NULL, State int NULL
)
GO
CREATE TABLE ManageCar (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartNo varchar(50) NULL, PartRev varchar(10) NULL, CarType nvarchar(50) NULL
)
GO
CREATE TABLE ManageItem (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ProductTypeNo varchar(50) NULL, StationNo varchar(50) NULL, ManageName nvarchar(50) NULL, ItemName nvarchar(100) NULL, ItemTime int NULL
)
GO
CREATE VIEW vwManageProductTypeNoToItemForProject AS
SELECT ProductTypeNo, StationNo, ManageName, ItemName, ItemTime FROM ManageItem
GO
CREATE VIEW v_ZPPlan AS
SELECT p.ID, p.OrderNo, p.OrderDate, p.Item, p.StationID, s.StationNo, p.PartNo, p.OrderCount, p.ProductCount, p.IsFinish, p.BadCount, p.CreateTime
FROM tb_ZPPlan p LEFT OUTER JOIN tb_Station s ON p.StationID = s.StationID
GO

-- 装配 (MESClassLibrary.BLL.ZPPlan)
CREATE TABLE tb_ZPBom (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    StationID nvarchar(200) NULL,
    ProductID1 nvarchar(200) NULL,
    ProductID2 nvarchar(200) NULL,
    IsHigh int NULL,
    MouldNo nvarchar(200) NULL,
    Step int NULL,
    IsScanCode int NULL,
    IsPhoto int NULL,
    UserID nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_ZPRecord (
    ID nvarchar(200) NOT NULL PRIMARY KEY DEFAULT (newid()),
    OneBarCode nvarchar(200) NULL,
    IsOK int NULL DEFAULT ((1)),
    PrintType int NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    PrintTime datetime NULL,
    PlanID nvarchar(200) NULL,
    BarCode nvarchar(200) NULL,
    OneBarCode1 nvarchar(200) NULL,
    BoxNo nvarchar(200) NULL
)
GO
CREATE TABLE tb_ZPStepRecord (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BarCode nvarchar(200) NULL,
    StationID nvarchar(200) NULL,
    Step int NULL,
    MouldNo nvarchar(200) NULL,
    KeyBarCode nvarchar(200) NULL,
    IsOK int NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    PlanID nvarchar(200) NULL
)
GO
CREATE TABLE tb_ScanRecord (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BarCode nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    StationID nvarchar(200) NULL
)
GO
CREATE TABLE tb_Bad_ZP (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PlanID nvarchar(200) NULL,
    BadPosition nvarchar(200) NULL,
    BadReason nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_ZPTag (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StationID varchar(50) NULL, TagName varchar(100) NULL, Address varchar(50) NULL, Flag int NULL, Des nvarchar(100) NULL
)
GO
CREATE TABLE tb_ZPTagValue (
    ID varchar(50) NOT NULL PRIMARY KEY,
    TagName varchar(100) NULL, TagValue nvarchar(200) NULL, CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_ZPBox (
    ID varchar(50) NOT NULL PRIMARY KEY,
    BoxNo varchar(50) NULL, PartNo varchar(50) NULL, Flag int NOT NULL DEFAULT ((0)), CreateTime datetime NULL DEFAULT (getdate())
)
GO

-- 冲孔焊接 (MESClassLibrary.BLL.PunchAndWeld)
CREATE TABLE tb_Plan_Punch (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(200) NULL,
    Item int NULL,
    PartNo nvarchar(200) NULL,
    OrderCount int NULL,
    LyCount int NULL,
    CompleteCount int NULL,
    BadCount int NULL,
    Des nvarchar(200) NULL,
    IsFinish int NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_Plan_Punch_214 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(200) NULL,
    Item int NULL,
    StationId nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    OrderCount int NULL,
    LyCount int NULL,
    CompleteCount int NULL,
    BadCount int NULL,
    Des nvarchar(200) NULL,
    IsFinish int NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_PunchAndStation (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    StationID nvarchar(200) NULL,
    ProductID1 nvarchar(200) NULL,
    ProductID2 nvarchar(200) NULL,
    Qty2 nvarchar(200) NULL,
    ProductID3 nvarchar(200) NULL,
    Qty3 nvarchar(200) NULL,
    ProductID4 nvarchar(200) NULL,
    Qty4 nvarchar(200) NULL,
    ProductID5 nvarchar(200) NULL,
    Qty5 nvarchar(200) NULL,
    ProductID9 nvarchar(200) NULL,
    Qty9 nvarchar(200) NULL,
    ProductID10 nvarchar(200) NULL,
    Qty10 nvarchar(200) NULL,
    ProductID11 nvarchar(200) NULL,
    Qty11 nvarchar(200) NULL,
    CreateTine datetime NULL,
    DeviceNo nvarchar(200) NULL,
    IsCheck int NULL,
    AddressNo int NULL,
    PortName nvarchar(200) NULL,
    CheckDone int NULL,
    ProductID6 nvarchar(200) NULL,
    Qty6 nvarchar(200) NULL,
    ProductID7 nvarchar(200) NULL,
    Qty7 nvarchar(200) NULL,
    ProductID8 nvarchar(200) NULL,
    Qty8 nvarchar(200) NULL,
    ProductID12 nvarchar(200) NULL,
    Qty12 nvarchar(200) NULL,
    ProductID13 nvarchar(200) NULL,
    Qty13 nvarchar(200) NULL,
    ProductID14 nvarchar(200) NULL,
    Qty14 nvarchar(200) NULL
)
GO
CREATE TABLE tb_PunchDevice (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(200) NULL,
    DeviceName nvarchar(200) NULL,
    Poject nvarchar(200) NULL
)
GO
CREATE TABLE tb_PunchMFAPlan (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CarModelCode nvarchar(200) NULL,
    productionNumber nvarchar(200) NULL,
    itemNumber nvarchar(200) NULL,
    description nvarchar(200) NULL,
    assemblyDate datetime NULL,
    BillNo nvarchar(200) NULL,
    partType nvarchar(200) NULL,
    ColorName nvarchar(200) NULL,
    BarCode nvarchar(200) NULL,
    Sort int NULL,
    ColorCode nvarchar(200) NULL,
    CheckTime datetime NULL,
    IsFinish int NULL DEFAULT ((0)),
    DeviceNo nvarchar(200) NULL,
    IsHigh int NULL
)
GO
CREATE TABLE tb_PunchNGCCPlan (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CarModelCode nvarchar(200) NULL,
    productionNumber nvarchar(200) NULL,
    itemNumber nvarchar(200) NULL,
    description nvarchar(200) NULL,
    assemblyDate datetime NULL,
    BillNo nvarchar(200) NULL,
    partType nvarchar(200) NULL,
    ColorName nvarchar(200) NULL,
    BarCode nvarchar(200) NULL,
    Sort int NULL,
    ColorCode nvarchar(200) NULL,
    CheckTime datetime NULL,
    IsFinish int NULL DEFAULT ((0)),
    DeviceNo nvarchar(200) NULL,
    IsHigh int NULL
)
GO
CREATE TABLE tb_PunchPlan (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(200) NULL,
    ProductID nvarchar(200) NULL,
    PlanCount int NULL,
    CompleteCount int NULL DEFAULT ((0)),
    BadCount int NULL DEFAULT ((0)),
    IsFinish int NULL DEFAULT ((0)),
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_PunchRecord (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    BarCode nvarchar(200) NULL,
    ScanTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_PunchValueRecord (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(200) NULL,
    Address nvarchar(200) NULL,
    ItemValue nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_PunchAddress (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DeviceNo varchar(50) NULL, Address varchar(50) NULL, RW int NULL, Des nvarchar(100) NULL
)
GO

-- 保养与上班前点检 (MESClassLibrary.BLL.Keep, MESClassLibrary.BLL.Inspection)
CREATE TABLE tb_KeepPlan (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceID nvarchar(200) NULL,
    KeepLevelID nvarchar(200) NULL,
    KeepDay datetime NULL,
    Des nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL
)
GO
CREATE TABLE tb_KeepLevel (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    KeepLevel nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL
)
GO
CREATE TABLE tb_KeepItems (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    KeepLevelID nvarchar(200) NULL,
    KeepItems nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL
)
GO
CREATE TABLE tb_DeviceKeepItems (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceID nvarchar(200) NULL,
    KeepItemsID nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL
)
GO
CREATE TABLE tb_KeepRecord (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    KeepPlanID nvarchar(200) NULL,
    KeepItemsVersionID nvarchar(200) NULL,
    Result nvarchar(200) NULL,
    CheckUser nvarchar(200) NULL,
    CheckDate datetime NULL,
    ConfirmUser nvarchar(200) NULL,
    ConfirmUserDate datetime NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateTime datetime NULL
)
GO
CREATE TABLE tb_CommonlyInspectionVersion (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceID nvarchar(200) NULL,
    Version nvarchar(200) NULL,
    IsUseing int NULL,
    CreateUserID nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_CommonlyInspection (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    VersionID nvarchar(200) NULL,
    InspectionContentID nvarchar(200) NULL,
    IsUseing int NULL,
    CreateUserID nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_CommonlyInspectionRecord (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    CommonlyInspectionID nvarchar(200) NULL,
    CheckResult nvarchar(200) NULL,
    CheckUser nvarchar(200) NULL,
    CheckDate datetime NULL,
    CheckType nvarchar(200) NULL,
    ErrMes nvarchar(200) NULL,
    ConfirmUser nvarchar(200) NULL,
    ConfirmUserDate datetime NULL,
    IsUseing int NULL,
    CreateUserID nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    UpdateUserID nvarchar(200) NULL,
    UpdateTime datetime NULL
)
GO
CREATE TABLE tb_KeepVersion (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DeviceID nvarchar(200) NULL,
    Version nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    CreateUserID nvarchar(200) NULL,
    UpdateTime datetime NULL,
    UpdateUserID nvarchar(200) NULL,
    IsUseing int NULL,
    Operation nvarchar(200) NULL,
    DisableTime datetime NULL,
    DisableUserID nvarchar(200) NULL,
    Description nvarchar(200) NULL
)
GO
CREATE TABLE tb_KeepItemsVersion (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    VersionID nvarchar(200) NULL,
    KeepItemsID nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    CreateUserID nvarchar(200) NULL,
    UpdateTime datetime NULL,
    UpdateUserID nvarchar(200) NULL,
    IsUseing int NULL,
    DisableTime datetime NULL,
    DisableUserID nvarchar(200) NULL
)
GO

-- 报表与用户 (MESClassLibrary.BLL.Report, MESClassLibrary.BLL.User)
CREATE TABLE T_Sys_Role (
    RoleID uniqueidentifier NOT NULL PRIMARY KEY,
    RoleName nvarchar(200) NULL,
    Description nvarchar(200) NULL,
    OpName nvarchar(200) NULL,
    OpTime datetime NULL
)
GO
CREATE TABLE T_Sys_UserRole (
    UserID uniqueidentifier NOT NULL,
    RoleID uniqueidentifier NOT NULL,
    OpTime datetime NULL,
    OpName nvarchar(200) NULL,
    PRIMARY KEY (UserID, RoleID)
)
GO
CREATE TABLE T_Sys_NavMenu (
    MenuID uniqueidentifier NOT NULL PRIMARY KEY,
    MenuName nvarchar(200) NULL,
    URLStr nvarchar(200) NULL,
    ItemPic nvarchar(200) NULL,
    PowerID uniqueidentifier NULL,
    ParentMenuID uniqueidentifier NULL,
    IsEnabled nvarchar(200) NULL,
    OrderNum nvarchar(200) NULL
)
GO
CREATE TABLE T_Sys_Buttons (
    BtnID uniqueidentifier NOT NULL PRIMARY KEY,
    BtnName nvarchar(200) NULL,
    ItemPic nvarchar(200) NULL,
    PowerID uniqueidentifier NULL,
    MenuID uniqueidentifier NULL,
    MenuName nvarchar(200) NULL,
    IsEnabled nvarchar(200) NULL,
    BtnCode nvarchar(200) NULL
)
GO
CREATE TABLE T_Sys_Power (
    PowerID uniqueidentifier NOT NULL PRIMARY KEY,
    PowerCode nvarchar(200) NULL,
    PowerName nvarchar(200) NULL,
    OpName nvarchar(200) NULL,
    OpTime datetime NULL
)
GO
CREATE TABLE T_Sys_RoleLinkPower (
    RoleID uniqueidentifier NOT NULL,
    PowerID uniqueidentifier NOT NULL,
    OpTime datetime NULL,
    OpName nvarchar(200) NULL,
    PRIMARY KEY (RoleID, PowerID)
)
GO
CREATE TABLE T_Sys_Users_NavMenu (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserID uniqueidentifier NULL,
    MenuID uniqueidentifier NULL
)
GO
CREATE TABLE tb_Report_FiveScreen (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    name nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    DownInspectionTimeA nvarchar(200) NULL,
    QCOutaPassFPYSumDayBoxNumA nvarchar(200) NULL,
    SFCOutaPassFPYSumDayBoxNumA nvarchar(200) NULL,
    SFCOutaPassFPYSumDayHourNumA nvarchar(200) NULL,
    SFCOutaPassFPYQualifiedSumBoxNumA nvarchar(200) NULL,
    SFCOutaPassFPYQualifiedSumHourNumA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumBoxNumA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumProblemA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumStationA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumPersonA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumOverhaulA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumInspectionA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumMaterialsA nvarchar(200) NULL,
    SFCOutaPassFPYNotQualifiedSumHourNumOtherA nvarchar(200) NULL,
    TechnicalStandardsStipulateSumA nvarchar(200) NULL,
    TechnicalStandardsIllegalSumA nvarchar(200) NULL,
    TechnicalStandardsIllegalContentA nvarchar(200) NULL,
    TechnicalStandardsIllegalImprovementSumA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumProblemA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumStationA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumPersonA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumOverhaulA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumInspectionA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumMaterialsA nvarchar(200) NULL,
    SFCOutNonstandardOutSumPieceNumOtherA nvarchar(200) NULL,
    CoordinateValueXA nvarchar(200) NULL,
    CoordinateValueYA nvarchar(200) NULL,
    ProBufferRateA nvarchar(200) NULL,
    ProBufferContentA nvarchar(200) NULL,
    ProBufferCarAllTimeA nvarchar(200) NULL,
    ProBufferCarFillingTimeA nvarchar(200) NULL,
    LineSizeA nvarchar(200) NULL,
    LineMoveA nvarchar(200) NULL,
    ReadyPackageCoordinateXA nvarchar(200) NULL,
    ReadyPackageCoordinateYA nvarchar(200) NULL,
    ReadyPackageCapacityA nvarchar(200) NULL,
    ReadyPackageOccupationA nvarchar(200) NULL,
    ReadyPackageStayTimeA nvarchar(200) NULL,
    ReadyPackageTransferTimeA nvarchar(200) NULL,
    ReadyPackageContentA nvarchar(200) NULL,
    ReadyPackageInLineCoordinateXA nvarchar(200) NULL,
    ReadyPackageInLineCoordinateYA nvarchar(200) NULL
)
GO
CREATE TABLE tb_Report_FiveScreenLast (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    StationID nvarchar(200) NULL,
    FK_ModelID nvarchar(200) NULL,
    CreateBy nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    Remark nvarchar(200) NULL
)
GO
CREATE TABLE tb_Report_FiveScreenStandard (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    Alpha decimal(18, 4) NULL,
    Beta decimal(18, 4) NULL,
    Gamma decimal(18, 4) NULL,
    A decimal(18, 4) NULL,
    AlphaGamma decimal(18, 4) NULL,
    SA decimal(18, 4) NULL,
    SAG decimal(18, 4) NULL,
    SR30 decimal(18, 4) NULL,
    SR82 decimal(18, 4) NULL,
    R30 decimal(18, 4) NULL,
    R82 decimal(18, 4) NULL,
    Remark nvarchar(200) NULL,
    Revision nvarchar(200) NULL
)
GO

-- 注塑 (MESClassLibrary.BLL.Injection)
CREATE TABLE tb_Injection_Record (
    TID nvarchar(200) NULL,
    StationName nvarchar(200) NULL,
    IMO nvarchar(200) NULL,
    Remark nvarchar(200) NULL,
    UpdateDate datetime NULL,
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    workClass nvarchar(200) NULL,
    StationID nvarchar(200) NULL,
    JK_Weight float NULL,
    Waste_Weight float NULL,
    RecordDate datetime NULL,
    StockNo nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    PlanID nvarchar(200) NULL
)
GO
CREATE TABLE tb_Injection_DownRecord (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    StationID nvarchar(200) NULL,
    StartTime datetime NULL,
    EndTime datetime NULL,
    DownType nvarchar(200) NULL,
    DownReason nvarchar(200) NULL,
    Des nvarchar(200) NULL,
    Remark1 nvarchar(200) NULL,
    Remark2 nvarchar(200) NULL
)
GO
CREATE TABLE tb_Injection_DownType (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    DownTypeName nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_Inhection_DownReason (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    Reason nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_PLC_Break (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Address nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_PLC_Mould (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Address nvarchar(200) NULL,
    Des nvarchar(200) NULL
)
GO
CREATE TABLE tb_Product_Injection (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PlanID nvarchar(200) NULL,
    StationID nvarchar(200) NULL,
    ProductDate nvarchar(200) NULL,
    ClassName nvarchar(200) NULL,
    StockNo nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    ProductCount int NULL,
    BadCount int NULL,
    MarketCount int NULL
)
GO
CREATE VIEW v_Code AS
SELECT ID, StationID, OneBarCode, BarCode, StockNo, PrintType, CreateTime, PrintTime, IsDel, BoxNo FROM tb_BarCode
GO
CREATE TABLE tb_BarCodeUnique (
    OneBarCode varchar(100) NOT NULL PRIMARY KEY,
    AddTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_BillNo (
    ID numeric(18, 0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    type varchar(100) NULL,
    value int NULL,
    ch int NULL
)
GO
-- 取流水号: 按类型加一并返回
CREATE PROCEDURE p_GetBillNo
    @type varchar(100)
AS
BEGIN
    SET NOCOUNT ON
    IF NOT EXISTS (SELECT * FROM tb_BillNo WHERE type = @type)
        INSERT INTO tb_BillNo (type, value) VALUES (@type, 0)
    UPDATE tb_BillNo SET value = value + 1 WHERE type = @type
    SELECT value FROM tb_BillNo WHERE type = @type
END
GO
CREATE TABLE tb_Injectionn_Interface (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PackageCode varchar(100) NULL, OneBarCode varchar(100) NULL, BarCode varchar(100) NULL, Remark nvarchar(200) NULL,
    QaRst varchar(10) NULL, Describe nvarchar(200) NULL, BadReason nvarchar(200) NULL, Station varchar(50) NULL,
    WmsRead int NOT NULL DEFAULT ((0)), CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE UNIQUE INDEX IX_Injectionn_Interface_OneBarCode ON tb_Injectionn_Interface (OneBarCode)
GO
CREATE TABLE tb_Injection_BoxRecord (
    ID varchar(50) NOT NULL PRIMARY KEY,
    BoxNo varchar(100) NULL, BoxCount int NULL, IsFlag int NULL, BoxType int NULL, CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE t_cfg02_stop_time (
    ID varchar(50) NOT NULL PRIMARY KEY,
    StationID varchar(50) NULL, DownType varchar(50) NULL, DownReason nvarchar(100) NULL, Des nvarchar(200) NULL,
    StartTime datetime NULL, EndTime datetime NULL,
    DownTime AS (DATEDIFF(second, StartTime, EndTime))
)
GO
CREATE TABLE t_cfg02_name (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TYPE nvarchar(50) NULL, IsRepair nvarchar(10) NULL
)
GO
CREATE TABLE t_cfg02_down_time (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NumberName varchar(50) NULL, ModuleName nvarchar(50) NULL, DownReason nvarchar(50) NULL, DataStarTime datetime NULL,
    StartTime datetime NULL, EndTime datetime NULL, DownTime int NULL, RepairPnser nvarchar(50) NULL, Unit nvarchar(50) NULL
)
GO
CREATE TABLE t_cfg02_model_counter (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ModelId varchar(50) NULL, MODELNO varchar(50) NULL, NumberName varchar(50) NULL, StartTime datetime NULL, DownTime int NULL,
    EmployeeName nvarchar(50) NULL, Nomould varchar(50) NULL, Remark2 varchar(50) NULL, Times datetime NULL
)
GO
CREATE TABLE t_cfg02_model_counter_his (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ModelId varchar(50) NULL, MODELNO varchar(50) NULL, NumberName varchar(50) NULL, StartTime datetime NULL, DownTime int NULL,
    EmployeeName nvarchar(50) NULL, Nomould varchar(50) NULL, Remark2 varchar(50) NULL, Times datetime NULL
)
GO

-- 防错 243/247 与格栅 (MESClassLibrary.BLL.Mistake243, Mistake247, MistakeGratings)
CREATE TABLE tb_Mistake_243 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PartNo1 nvarchar(200) NULL,
    PartName1 nvarchar(200) NULL,
    PartNo2 nvarchar(200) NULL,
    PartName2 nvarchar(200) NULL,
    PackCount int NULL,
    DeviceNo nvarchar(200) NULL
)
GO
CREATE TABLE tb_Mistake_247 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PartNo1 nvarchar(200) NULL,
    PartName1 nvarchar(200) NULL,
    PartNo2 nvarchar(200) NULL,
    PartName2 nvarchar(200) NULL,
    PackCount int NULL,
    DeviceNo nvarchar(200) NULL
)
GO
CREATE TABLE tb_Plan_243 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(200) NULL,
    Item int NULL,
    PartNo nvarchar(200) NULL,
    OrderCount int NULL,
    LyCount int NULL,
    CompleteCount int NULL,
    RepairCount int NULL,
    ScrapCount1 int NULL,
    ScrapCount2 int NULL,
    Des nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    IsFinish int NULL
)
GO
CREATE TABLE tb_Plan_247 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(200) NULL,
    Item int NULL,
    PartNo nvarchar(200) NULL,
    OrderCount int NULL,
    LyCount int NULL,
    CompleteCount int NULL,
    RepairCount int NULL,
    ScrapCount1 int NULL,
    ScrapCount2 int NULL,
    Des nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    IsFinish int NULL
)
GO
CREATE TABLE tb_Record_243 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PartNo1 nvarchar(200) NULL,
    PartNo2 nvarchar(200) NULL,
    BoxNo nvarchar(200) NULL,
    OrderNo nvarchar(200) NULL,
    CreateTime1 datetime NULL DEFAULT (getdate()),
    CreateTime2 datetime NULL,
    Flag int NULL DEFAULT ((0)),
    Type int NULL
)
GO
CREATE TABLE tb_Record_247 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    PartNo1 nvarchar(200) NULL,
    PartNo2 nvarchar(200) NULL,
    BoxNo nvarchar(200) NULL,
    OrderNo nvarchar(200) NULL,
    CreateTime1 datetime NULL DEFAULT (getdate()),
    CreateTime2 datetime NULL,
    Flag int NULL DEFAULT ((0)),
    Type int NULL
)
GO
CREATE TABLE tb_Mistake_Gratings (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ZcPartNo nvarchar(200) NULL,
    ZcPartName nvarchar(200) NULL,
    PartNo1 nvarchar(200) NULL,
    PartNo2 nvarchar(200) NULL
)
GO
CREATE TABLE tb_Record_Gratings (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BarCode1 nvarchar(200) NULL,
    BarCode2 nvarchar(200) NULL,
    ZcCode nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    Flag int NULL
)
GO
CREATE TABLE tb_Box_243 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    BoxNo nvarchar(200) NULL,
    PartNo nvarchar(200) NULL,
    PartName nvarchar(200) NULL,
    BatchNo nvarchar(200) NULL,
    BoxCount int NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    PrintTime datetime NULL,
    Des nvarchar(200) NULL,
    Flag int NULL,
    Validity nvarchar(200) NULL,
    ValidityDate nvarchar(200) NULL
)
GO
CREATE TABLE tb_Assembly_243 (
    ID varchar(50) NOT NULL PRIMARY KEY,
    PartNo varchar(100) NULL, PartName nvarchar(100) NULL, BatchNo varchar(50) NULL, Color nvarchar(50) NULL, ColorNo varchar(50) NULL,
    PartType varchar(50) NULL, TapeBatchNo varchar(50) NULL, Validity varchar(50) NULL, ValidityDate varchar(50) NULL,
    CreateTime datetime NULL DEFAULT (getdate()), PrintTime datetime NULL, Des nvarchar(200) NULL, Flag int NULL DEFAULT ((0))
)
GO
CREATE TABLE TbAssemblyPart (
    ID varchar(50) NOT NULL PRIMARY KEY,
    PartNo varchar(100) NULL, PartName nvarchar(100) NULL, BatchNo varchar(50) NULL, Color nvarchar(50) NULL, ColorNo varchar(50) NULL,
    PartType varchar(50) NULL, TapeBatchNo varchar(50) NULL, Validity varchar(50) NULL, ValidityDate varchar(50) NULL,
    CreateTime datetime NULL DEFAULT (getdate()), PrintTime datetime NULL, Des nvarchar(200) NULL, PrintFlag int NULL DEFAULT ((0))
)
GO
CREATE TABLE tb_ToVisual_WheelBrow_243 (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartNo varchar(100) NULL, ToVisual int NOT NULL DEFAULT ((0)), CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_ToVisual_WheelBrow_247 (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartNo varchar(100) NULL, ToVisual int NOT NULL DEFAULT ((0)), CreateTime datetime NULL DEFAULT (getdate())
)
GO

-- 喷涂, 外检与入库 (MESClassLibrary.BLL.Painting, Check, Show, PaintDown, Stock)
CREATE TABLE tb_InspectResult (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    barcode nvarchar(200) NULL,
    side nvarchar(200) NULL,
    position nvarchar(200) NULL,
    stationNo nvarchar(200) NULL,
    workClass nvarchar(200) NULL,
    inspectResult nvarchar(200) NULL,
    damnPosition nvarchar(200) NULL,
    defectID nvarchar(200) NULL,
    reason nvarchar(200) NULL,
    productInfo nvarchar(200) NULL,
    productOption nvarchar(200) NULL,
    createTime datetime NULL,
    InspectTimes nvarchar(200) NULL,
    remark1 nvarchar(200) NULL,
    remark2 nvarchar(200) NULL,
    remark3 nvarchar(200) NULL
)
GO
-- 外检结果 (MESClassLibrary.DAL.Check.InspectResultDAL)
CREATE TABLE Check_Result (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SampleNumber nvarchar(100) NULL, BarcodeName nvarchar(100) NULL, PaintName0 nvarchar(100) NULL, DateResults datetime NULL,
    Remark3 nvarchar(100) NULL, InspectResult nvarchar(50) NULL, InspectPeople nvarchar(50) NULL, InspectionCount int NULL,
    Position nvarchar(100) NULL, State nvarchar(10) NULL, IsBack int NOT NULL DEFAULT ((0)), IsChecked int NOT NULL DEFAULT ((0))
)
GO
CREATE TABLE PartsInfo (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Barcode nvarchar(100) NULL, BarcodeType nvarchar(50) NULL
)
GO
CREATE TABLE Repairrecords (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    InspectionCount int NULL
)
GO
CREATE TABLE BarcodeRelation (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE tb_ChainUp (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    barcode nvarchar(200) NULL,
    carTypeID nvarchar(200) NULL,
    carType nvarchar(200) NULL,
    colorID nvarchar(200) NULL,
    color nvarchar(200) NULL,
    productName nvarchar(200) NULL,
    flag int NULL,
    IsLast int NULL,
    createTime datetime NULL
)
GO
CREATE TABLE tb_ChainDown (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    barcode nvarchar(200) NULL,
    carType nvarchar(200) NULL,
    color nvarchar(200) NULL,
    productName nvarchar(200) NULL,
    flag int NULL,
    createTime datetime NULL,
    boxNum nvarchar(200) NULL
)
GO
CREATE TABLE tb_StockIn (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    barcode nvarchar(200) NULL,
    pass nvarchar(200) NULL,
    createTime datetime NULL
)
GO
CREATE TABLE tb_StockInColor (
    CreateBy nvarchar(200) NULL,
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    Barcode nvarchar(200) NULL,
    ColorInfo nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE tb_AddColorRecord (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PaintCode nvarchar(200) NULL,
    BucketCode nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    State int NULL
)
GO
CREATE TABLE tb_PaintScanRecord (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OneBarCode nvarchar(200) NULL,
    ScanTime datetime NULL,
    ScanPosition nvarchar(200) NULL,
    ScanResult int NULL
)
GO
CREATE TABLE tb_Punch_Code_Record (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    barcode nvarchar(200) NULL,
    BcpID nvarchar(200) NULL,
    ZcID nvarchar(200) NULL,
    OrderNo nvarchar(200) NULL,
    WorkClass nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    PlanID nvarchar(200) NULL,
    SerialNo nvarchar(200) NULL,
    ToVisual int NULL,
    FinishTime datetime NULL,
    PrintTime datetime NULL,
    IsCheck int NULL,
    barCode1 nvarchar(200) NULL,
    barCode2 nvarchar(200) NULL,
    barCode3 nvarchar(200) NULL,
    barCode4 nvarchar(200) NULL,
    barCode5 nvarchar(200) NULL,
    barCode6 nvarchar(200) NULL,
    StationId nvarchar(200) NULL,
    Flag int NULL
)
GO
CREATE TABLE tb_Punch_Code_Record_DoorSill_214 (
    ID nvarchar(200) NOT NULL PRIMARY KEY,
    barcode nvarchar(200) NULL,
    BcpID nvarchar(200) NULL,
    ZcID nvarchar(200) NULL,
    OrderNo nvarchar(200) NULL,
    WorkClass nvarchar(200) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    PlanID nvarchar(200) NULL,
    SerialNo nvarchar(200) NULL,
    ToVisual int NULL,
    FinishTime datetime NULL,
    PrintTime datetime NULL,
    IsCheck int NULL,
    barCode1 nvarchar(200) NULL,
    barCode2 nvarchar(200) NULL,
    barCode3 nvarchar(200) NULL,
    barCode4 nvarchar(200) NULL,
    barCode5 nvarchar(200) NULL,
    barCode6 nvarchar(200) NULL,
    StationId nvarchar(200) NULL,
    Flag int NULL,
    IsIndia int NULL
)
GO
CREATE TABLE tb_PaintPerson (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(50) NULL, Des nvarchar(100) NULL
)
GO
CREATE TABLE tb_PaintReason (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Reason nvarchar(100) NULL, Des nvarchar(100) NULL
)
GO
CREATE TABLE tmp_barCode (
    barCode varchar(100) NOT NULL
)
GO

-- 称重数据库: 秤的读数
USE [WEIGH]
GO
CREATE TABLE Table1 (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Weight decimal(18, 2) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO

-- 包装管理数据库
USE [PACManage]
GO
CREATE TABLE ManageProduct (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ProductNameNo nvarchar(100) NULL, ProductTypeNo varchar(50) NULL, StockNo varchar(50) NULL
)
GO

-- 生产管理数据库
USE [PMCs]
GO
CREATE TABLE ManageProduct (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ProductNameNo nvarchar(100) NULL, ProductTypeNo varchar(50) NULL, StockNo varchar(50) NULL
)
GO
CREATE TABLE ManageCar (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartNo varchar(50) NULL, CarName nvarchar(100) NULL
)
GO
CREATE TABLE ZhuzheStock (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StockNo varchar(50) NULL, IsImport int NULL
)
GO

-- 生产数据库 (SqlHelper.GetConnSting1)
USE [PRODUCTION_DATA]
GO
CREATE TABLE t_JIS_Assemble (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CarModelCode varchar(50) NULL, productionNumber varchar(50) NULL, itemNumber varchar(50) NULL, description nvarchar(100) NULL,
    assemblyDate datetime NULL, BillNo varchar(50) NULL, partType varchar(50) NULL, ColorName nvarchar(50) NULL, BarCode varchar(100) NULL,
    Sort int NULL, ColorCode varchar(50) NULL, CheckTime datetime NULL, IsCheck int NULL, PreCheck int NULL, IsOnline int NULL
)
GO

CREATE TABLE Paintline_Loadingdata (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TimeStamp datetime NULL,
    Ordernumber nvarchar(50) NULL,
    Skid_No nvarchar(50) NULL,
    Setvalue_BC_Color_No nvarchar(50) NULL,
    Setvalue_CC_Color_No nvarchar(50) NULL,
    Setvalue_PR_Color_No nvarchar(50) NULL,
    Side_1_BC01 nvarchar(50) NULL,
    Side_1_BC02 nvarchar(50) NULL,
    Side_1_BC03 nvarchar(50) NULL,
    Side_1_BC04 nvarchar(50) NULL,
    Side_1_BC05 nvarchar(50) NULL,
    Side_1_BC06 nvarchar(50) NULL,
    Side_1_BC07 nvarchar(50) NULL,
    Side_1_BC08 nvarchar(50) NULL,
    Side_1_BC09 nvarchar(50) NULL,
    Side_1_BC10 nvarchar(50) NULL,
    Side_1_BC11 nvarchar(50) NULL,
    Side_1_BC12 nvarchar(50) NULL,
    Side_2_BC01 nvarchar(50) NULL,
    Side_2_BC02 nvarchar(50) NULL,
    Side_2_BC03 nvarchar(50) NULL,
    Side_2_BC04 nvarchar(50) NULL,
    Side_2_BC05 nvarchar(50) NULL,
    Side_2_BC06 nvarchar(50) NULL,
    Side_2_BC07 nvarchar(50) NULL,
    Side_2_BC08 nvarchar(50) NULL,
    Side_2_BC09 nvarchar(50) NULL,
    Side_2_BC10 nvarchar(50) NULL,
    Side_2_BC11 nvarchar(50) NULL,
    Side_2_BC12 nvarchar(50) NULL
)
GO

-- JIS 数据库 (SqlHelper.GetConnSting2)
USE [JIS]
GO
CREATE TABLE t_JIS_Assemble (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CarModelCode varchar(50) NULL, productionNumber varchar(50) NULL, itemNumber varchar(50) NULL, description nvarchar(100) NULL,
    assemblyDate datetime NULL, BillNo varchar(50) NULL, partType varchar(50) NULL, ColorName nvarchar(50) NULL, BarCode varchar(100) NULL,
    Sort int NULL, ColorCode varchar(50) NULL, CheckTime datetime NULL, IsCheck int NULL, PreCheck int NULL, IsOnline int NULL
)
GO

-- IMES 数据库 (SystemParameter.M_IMES_Database)
USE [IMES]
GO
CREATE TABLE T_BOX (
    ID varchar(50) NOT NULL PRIMARY KEY,
    BoxNo varchar(100) NULL, PartNo varchar(100) NULL, PartName nvarchar(100) NULL, BatchNo varchar(50) NULL,
    BoxCount int NULL, Des nvarchar(200) NULL, CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE T_UserDevice (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DeviceNo varchar(50) NULL, UserName nvarchar(50) NULL
)
GO
CREATE TABLE t_partAndStationMap (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartNo varchar(100) NULL, DeviceNo varchar(50) NULL
)
GO
CREATE TABLE T_RouteCard (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PartNo varchar(100) NULL, deviceNo varchar(50) NULL, StartDate datetime NULL
)
GO
CREATE TABLE T_PartInfo (
    PartNo varchar(100) NOT NULL PRIMARY KEY,
    PartName nvarchar(100) NULL
)
GO
CREATE TABLE t_inspectResult (
    ID varchar(50) NOT NULL PRIMARY KEY,
    barcode varchar(100) NULL, side nvarchar(20) NULL, stationNo varchar(50) NULL, workClass nvarchar(20) NULL,
    inspectResult nvarchar(50) NULL, productInfo nvarchar(100) NULL, productOption nvarchar(100) NULL,
    InspectTimes varchar(10) NULL, createTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE t_PaintBarCode (
    ID varchar(50) NOT NULL PRIMARY KEY,
    StationID varchar(50) NULL, ProductID varchar(50) NULL, OneBarCode varchar(100) NULL, BarCode varchar(100) NULL,
    StockNo varchar(50) NULL, ColorDes nvarchar(50) NULL, workClass nvarchar(20) NULL, Side nvarchar(20) NULL,
    CreateTime datetime NULL, PrintTime datetime NULL, productDate datetime NULL
)
GO

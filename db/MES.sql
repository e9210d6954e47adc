-- MES database schema (SQL Server T-SQL): the tables, views and procedures that the library's jobs use.
USE [MES]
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
    FactoryID varchar(50) NOT NULL PRIMARY KEY,
    FactoryName nvarchar(50) NULL,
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
    PlanID varchar(50) NULL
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

-- 称重数据库: 秤的读数
USE [WEIGH]
GO
CREATE TABLE Table1 (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Weight decimal(18, 2) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO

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

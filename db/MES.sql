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

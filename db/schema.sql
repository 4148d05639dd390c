-- 固定资产模块: tables and the rows the pages need (MariaDB stands in for SQL Server).
create database if not exists FixedAssets character set utf8mb4 collate utf8mb4_general_ci;
use FixedAssets;

create table S_Department (
    SD_DepID int auto_increment primary key,
    SD_DepName varchar(50) not null
);

create table S_Users (
    SU_UserID varchar(50) primary key,
    SU_RealName varchar(50) not null
);

-- the page codes each user may use
create table S_UserPermission (
    SUP_UserID varchar(50) not null,
    SUP_PageCode varchar(20) not null,
    primary key (SUP_UserID, SUP_PageCode)
);

create table B_DropDownFiled (
    BDD_DropFiledID int auto_increment primary key,
    BDD_DropFiledName varchar(50) not null,
    BDD_DropFiledValue varchar(50) not null,
    BDD_IsOrder int not null default 0
);

-- the list page reads quantity, original value and net value as columns 6, 7 and 8
create table B_FixedAssets (
    BFA_FixedAssetsID int auto_increment primary key,
    BFA_FixedAssetsNo varchar(50) not null,
    BFA_FixedAssetsName varchar(80) not null,
    BFA_GuiGeXingHao varchar(80),
    BFA_ChaiWuBianHao varchar(50),
    BFA_FixedAssetsType varchar(50),
    BFA_ShuLiang int not null default 1,
    BFA_YuanZhi decimal(18,2) not null default 0,
    BFA_JingZhi decimal(18,2) not null default 0,
    BFA_ShiYongNianXian int not null default 1,
    BFA_GouJianRiQi datetime,
    BFA_ShiYongPuMeng varchar(50),
    BFA_ShiYongRen varchar(50),
    BFA_ShiYongQingKuang varchar(50),
    BFA_CunFanWeiZhi varchar(100),
    BFA_ShuoMing varchar(1000),
    BFA_Created datetime not null,
    BFA_CreatedBy varchar(50),
    BFA_Modified datetime not null,
    BFA_ModifiedBy varchar(50)
);

create table B_FixedAssetsHistory (
    BFAH_FixedAssetsID int auto_increment primary key,
    BFAH_FixedAssetsNo varchar(50) not null,
    BFAH_FixedAssetsName varchar(80),
    BFAH_GuiGeXingHao varchar(80),
    BFAH_ChaiWuBianHao varchar(50),
    BFAH_FixedAssetsType varchar(50),
    BFAH_ShuLiang int,
    BFAH_YuanZhi decimal(18,2),
    BFAH_JingZhi decimal(18,2),
    BFAH_ShiYongNianXian int,
    BFAH_GouJianRiQi datetime,
    BFAH_ShiYongPuMeng varchar(50),
    BFAH_ShiYongRen varchar(50),
    BFAH_ShiYongQingKuang varchar(50),
    BFAH_CunFanWeiZhi varchar(100),
    BFAH_ShuoMing varchar(1000),
    BFAH_Created datetime,
    BFAH_CreatedBy varchar(50),
    BFAH_TimeZhuanYi datetime,
    BFAH_WhyZhuanYi varchar(200),
    BFAH_XinShiYongPuMeng varchar(50),
    BFAH_XinShiYongRen varchar(50),
    BFAH_XinWeiZhi varchar(100)
);

create table S_Logs (
    SL_LogID int auto_increment primary key,
    SL_UserID varchar(50),
    SL_Description varchar(1000),
    SL_IP varchar(50),
    SL_Page varchar(500),
    SL_CreateTime datetime
);

insert into S_Department (SD_DepName) values ('行政部'), ('财务部'), ('技术部');
insert into S_Users (SU_UserID, SU_RealName) values ('admin', '张三'), ('guest', '李四'), ('wangwu', '王五');
-- admin holds register, edit, delete, export and change; guest holds none
insert into S_UserPermission (SUP_UserID, SUP_PageCode) values
    ('admin', 'S003M007F001'), ('admin', 'S003M007F002'), ('admin', 'S003M007F003'), ('admin', 'S003M007F005'), ('admin', 'S003M007F006');
insert into B_DropDownFiled (BDD_DropFiledName, BDD_DropFiledValue, BDD_IsOrder) values
    ('资产类别', '电子设备', 1), ('资产类别', '办公家具', 2), ('资产类别', '运输工具', 3),
    ('资产状况', '在用', 1), ('资产状况', '闲置', 2), ('资产状况', '报废', 3);

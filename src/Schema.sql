-- 药房数据库结构（SQLite，代替原来的 Access 数据库）。日期列只存日期（时间为 0 点）。
-- 拆零药品的条形码（中药为 ID）以 * 结尾。

-- 用户
create table UserInfo (Name text primary key);

-- 系统配置：是否经营西药、中药
create table SysDisposition (Medicine bit not null, MedicineChinese bit not null);
insert into SysDisposition values (1, 1);

-- 编码。NodeType：SC 生产厂商，GY 供应厂商，CD 产地，JS 付款方式；MdcType：X 西药，Z 中药
create table ChsCode (Code text primary key, Name text not null, NodeType text not null, MdcType text not null);

-- 药品
create table Mdc (BarCode text primary key, Type text, Name text, Unit text, LicenseTitle text, Standards text,
    ProductionFactoryCode text, MinStorage int, MaxStorage int, IsFraction bit, IsDiscount bit, IsUnSell bit,
    FractionBase decimal, Discount int, OutPrice decimal);

-- 药品当前库存，一批一条
create table MdcBatch (ID integer primary key, BarCode text, BatchNumber text, ProductionDate datetime,
    EffectiveDate datetime, SupplyFactoryCode text, InStorageDate datetime, InPrice decimal, Count int, Worker text);

-- 药品入库历史（记下入库时的药品信息）
create table InStorageHistory (BarCode text, Type text, Name text, Unit text, LicenseTitle text, Standards text,
    ProductionFactoryCode text, BatchNumber text, ProductionDate datetime, EffectiveDate datetime,
    SupplyFactoryCode text, Count int, Price decimal, InDate datetime, InStorageDate datetime, Worker text);

-- 中药
create table MdcChs (ID text primary key, Type text, Name text, Unit text, Standards text, ProductionAreaCode text,
    MinStorage int, MaxStorage int, IsFraction bit, IsDiscount bit, IsUnSell bit, FractionBase decimal,
    Discount int, OutPrice decimal);

-- 中药当前库存，一种中药一条
create table MdcChsBatch (ID text primary key, SupplyFactoryCode text, InStorageDate datetime, InPrice decimal,
    Count int, Worker text);

-- 中药入库历史（记下入库时的中药信息）
create table InChsStorageHistory (ChsMdcID text, Type text, Name text, Unit text, Standards text,
    ProductionAreaCode text, SupplyFactoryCode text, Count int, Price decimal, InDate datetime,
    InStorageDate datetime, Worker text);

-- 消费单
create table Consumption (ID text primary key, Worker text, PayWay text);

-- 药品零售
create table Retail (ConsumptionID text, BarCode text, MdcBatchID int, Count int, InPrice0 decimal,
    OutPrice decimal, Discount int, RetailDate datetime);

-- 中药零售
create table RetailChs (ConsumptionID text, ChsMdcID text, IsPrescribe bit, Count int, InPrice0 decimal,
    OutPrice decimal, Discount int, RetailDate datetime);

-- CoalManager tables that the RL repositories query (plain CREATE TABLE, for SQL Server too).
CREATE TABLE 供应标识信息 (
    编号 INT NOT NULL PRIMARY KEY,
    名称 NVARCHAR(100) NOT NULL
);

CREATE TABLE 收样明细表 (
    编号 INT NOT NULL PRIMARY KEY,
    供应识别号 INT NOT NULL,
    一次编号 NVARCHAR(50) NOT NULL,
    三次编号 NVARCHAR(50) NULL
);

CREATE TABLE 全水样 (
    编号 INT NOT NULL PRIMARY KEY,
    供应识别号 INT NOT NULL,
    一次编号 NVARCHAR(50) NOT NULL
);

CREATE TABLE 进煤表 (
    收样编号 INT NOT NULL,
    全水收样编号 INT NOT NULL
);

CREATE TABLE 全水表 (
    操作员 NVARCHAR(50) NULL,
    二次编号 NVARCHAR(50) NOT NULL,
    日期 DATETIME NULL,
    化验编号 INT NOT NULL,
    时间 DATETIME NULL
);

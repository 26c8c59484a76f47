-- RLWeb tables that SamplePreparationRecRepository queries (plain CREATE TABLE, for SQL Server too).
CREATE TABLE HY_SamplePreparationRec (
    Id BIGINT NOT NULL PRIMARY KEY,
    MachineCode NVARCHAR(50) NULL,
    AtuoSmapleFlag INT NOT NULL DEFAULT 0,
    SampleID NVARCHAR(50) NULL,
    PackCode NVARCHAR(50) NULL,
    ZYWeight INT NOT NULL DEFAULT 0,
    ZYType INT NOT NULL DEFAULT 0,
    SampleType INT NOT NULL DEFAULT 0,
    Size INT NOT NULL DEFAULT 0,
    Water INT NOT NULL DEFAULT 0,
    StartTime DATETIME NOT NULL,
    EndTime DATETIME NOT NULL,
    SampleWeight INT NOT NULL DEFAULT 0,
    UserName NVARCHAR(50) NULL
);

CREATE TABLE People (
    Name NVARCHAR(50) NULL
);

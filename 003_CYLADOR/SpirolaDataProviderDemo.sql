-- The demo database that the demo data-provider plug-in (004) opens, SpirolaDataProviderDemo.mdb in
-- the program's folder: an SQLite file for the MS Access stand-in (see README) with the tables and
-- columns that the plug-in's Provider.Init lists.
CREATE TABLE Participants (
    Id INTEGER NOT NULL,
    First_Name VARCHAR(50),
    Middle_Initial VARCHAR(1),
    Last_Name VARCHAR(50),
    Sex VARCHAR(1),
    Race VARCHAR(20),
    BirthDate DATETIME,
    Height SMALLINT,
    CONSTRAINT Participants_PK PRIMARY KEY (Id)
);
CREATE TABLE TestResults (
    Id INTEGER NOT NULL,
    TestDate DATETIME NOT NULL,
    FEV1 REAL,
    FVC REAL,
    FEV12 REAL,
    FVC2 REAL,
    QFEV1 VARCHAR(1),
    QFVC VARCHAR(1),
    Oper VARCHAR(50),
    CONSTRAINT TestResults_PK PRIMARY KEY (Id, TestDate),
    CONSTRAINT Participants_TestResults FOREIGN KEY (Id) REFERENCES Participants (Id) ON UPDATE CASCADE ON DELETE CASCADE
);

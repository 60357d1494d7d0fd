-- The empty dataset database (an SQLite file for the MS Access stand-in, see README) that File >
-- Create > Empty MS Access Database copies: one table with the standard spirometry columns, one
-- row per test, as the program opens a spirometry table. Template Files/SPIROLA_Full.xls, the empty
-- Excel file, holds the same columns on its sheet SPIROLA_Full.
CREATE TABLE SPIROLA_Full (
    ID VARCHAR(20) NOT NULL,
    First_Name VARCHAR(50),
    Middle_Initial VARCHAR(1),
    Last_Name VARCHAR(50),
    Sex VARCHAR(1),
    Race VARCHAR(20),
    BirthDate DATETIME,
    Height SMALLINT,
    Age SMALLINT,
    FEV1 REAL,
    FVC REAL,
    TestDate DATETIME,
    FEV12 REAL,
    FVC2 REAL,
    QFEV1 VARCHAR(1),
    QFVC VARCHAR(1),
    QTest VARCHAR(1),
    Oper VARCHAR(50),
    Provider VARCHAR(50)
);

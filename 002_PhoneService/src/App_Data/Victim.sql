-- Table dbo.Victim of the epicData database, with the columns of Victim.designer.cs.
-- SQLite has no schema "dbo", and its identity column is INTEGER PRIMARY KEY AUTOINCREMENT.
CREATE TABLE Victim (
    VictimId INTEGER PRIMARY KEY AUTOINCREMENT,
    FirstName NCHAR(10) NOT NULL,
    LastName NCHAR(10) NOT NULL,
    Age NCHAR(10) NOT NULL,
    Gender NCHAR(10) NOT NULL,
    Location NCHAR(10) NOT NULL,
    Country NCHAR(10) NOT NULL,
    Anemia BIT NOT NULL,
    BloodInStool BIT NOT NULL,
    Diarrhea BIT NOT NULL,
    Fever BIT NOT NULL,
    Vomiting BIT NOT NULL,
    Dehydration BIT
);

-- The library's database, in T-SQL: a table for each table class, named as its lite Table
-- attribute, with a column for each [Column] property and the key of its DBModule Table attribute.
-- Batches are separated by GO lines.

CREATE TABLE Announce (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Subject nvarchar(100),
    AddUser uniqueidentifier,
    AddTime datetime,
    Content nvarchar(16),
    ClickedCount int,
    IsOnTop bit,
    SendDeptId uniqueidentifier,
    AddUserName nvarchar(200)
)
GO

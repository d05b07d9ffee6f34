-- The library's database, in T-SQL: a table for each table class, named as its lite Table
-- attribute, with a column for each [Column] property and the key of its DBModule Table attribute;
-- the users and departments the views name; a view for each view class over those tables.
-- Batches are separated by GO lines.

CREATE TABLE Accessories (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100),
    Attach image,
    Path nvarchar(500),
    AccessoriesType int
)
GO

CREATE TABLE Announce (
    ID uniqueidentifier NOT NULL PRIMARY KEY, -- key
    Subject nvarchar(100), -- subject
    AddUser uniqueidentifier, -- author
    AddTime datetime, -- time written
    Content text, -- text
    ClickedCount int, -- times read
    IsOnTop bit, -- pinned
    SendDeptId uniqueidentifier, -- sending department
    AddUserName nvarchar(200) -- author's name
)
GO

CREATE TABLE AnnounceAccessories (
    AttachID uniqueidentifier NOT NULL PRIMARY KEY,
    AnnounceID uniqueidentifier,
    ID uniqueidentifier,
    Name nvarchar(100),
    Attach image,
    Path nvarchar(500),
    AccessoriesType int
)
GO

CREATE TABLE AnnounceDepartment (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DeptID uniqueidentifier,
    AnnounceID uniqueidentifier
)
GO

CREATE TABLE DatHistoryMessagePool (
    MPoolID uniqueidentifier NOT NULL PRIMARY KEY,
    MsgID uniqueidentifier,
    ReceiverID uniqueidentifier,
    SendTime datetime,
    SendState nvarchar(1),
    AddTime datetime
)
GO

CREATE TABLE DatHistoryMessageQueue (
    MsgID uniqueidentifier NOT NULL PRIMARY KEY,
    Title nvarchar(30),
    ViewName nvarchar(30),
    MsgTemplate nvarchar(50),
    MsgContent nvarchar(1000),
    MessageType nvarchar(1),
    ExpectTime datetime,
    PushTime datetime,
    PushState nvarchar(1),
    QueryID uniqueidentifier,
    AddUser uniqueidentifier,
    AddTime datetime,
    Priority int,
    IsEmphasis bit,
    SysType ntext
)
GO

CREATE TABLE DatMessagePool (
    MPoolID uniqueidentifier NOT NULL PRIMARY KEY,
    MsgID uniqueidentifier,
    ReceiverID uniqueidentifier,
    SendTime datetime,
    SendState ntext
)
GO

CREATE TABLE DatMessageQueue (
    MsgID uniqueidentifier NOT NULL PRIMARY KEY,
    Title nvarchar(30),
    MsgTemplate nvarchar(50),
    ViewName ntext,
    MsgContent nvarchar(1000),
    MessageType ntext,
    ExpectTime datetime,
    PushTime datetime,
    PushState ntext,
    QueryID uniqueidentifier,
    AddUser uniqueidentifier,
    AddTime datetime,
    Priority int,
    IsEmphasis bit,
    SysType ntext
)
GO

CREATE TABLE DatMessageReceiver (
    MsItemID uniqueidentifier NOT NULL PRIMARY KEY,
    MsgID uniqueidentifier,
    ReceiverID uniqueidentifier,
    ReceiverType ntext
)
GO

CREATE TABLE DatPhraseClass (
    ClassID uniqueidentifier NOT NULL PRIMARY KEY,
    ClassValue nvarchar(50),
    ClassName nvarchar(50),
    IsLock bit,
    Description nvarchar(100),
    IsPause bit
)
GO

CREATE TABLE DatPhraseDetail (
    PhraseID uniqueidentifier NOT NULL PRIMARY KEY,
    PhraseText nvarchar(100),
    PhraseValue nvarchar(50),
    ClassID uniqueidentifier,
    IsPause bit,
    IsLock bit,
    Seq int,
    IsDefault bit
)
GO

CREATE TABLE MmsBack (
    mmbid uniqueidentifier NOT NULL PRIMARY KEY,
    bphone nvarchar(20),
    bcontent nvarchar(200),
    kuozhan nvarchar(20),
    backtime datetime
)
GO

CREATE TABLE MmsMessage (
    mmid uniqueidentifier NOT NULL PRIMARY KEY,
    mtitle nvarchar(100),
    purtimes nvarchar(500),
    AddUser uniqueidentifier,
    AddTime datetime
)
GO

CREATE TABLE MmsSend (
    mmsid uniqueidentifier NOT NULL PRIMARY KEY,
    AddUser uniqueidentifier,
    AddTime datetime,
    mmid uniqueidentifier,
    sendphone nvarchar(20),
    sendXML nvarchar(50),
    backtxt nvarchar(50),
    sendstatus nvarchar(20),
    pici nvarchar(20)
)
GO

CREATE TABLE MQ400Main (
    mq4id uniqueidentifier NOT NULL PRIMARY KEY,
    comeintime datetime,
    comename nvarchar(100),
    comerole nvarchar(100),
    company nvarchar(100),
    cphone nvarchar(100),
    cfrom nvarchar(100),
    crequery nvarchar(1000),
    creqtype nvarchar(100),
    recname nvarchar(100),
    addtime datetime,
    adduser uniqueidentifier,
    procdeptid uniqueidentifier,
    procdept nvarchar(100),
    procid uniqueidentifier,
    procphone nvarchar(100),
    procname nvarchar(100),
    procdate nvarchar(100),
    stepresult nvarchar(1000),
    overresult nvarchar(100),
    typeid nvarchar(50),
    typename nvarchar(50)
)
GO

CREATE TABLE MQAccount (
    MQAID uniqueidentifier NOT NULL PRIMARY KEY,
    MQtype nvarchar(10),
    Aname nvarchar(50),
    Aobject nvarchar(500),
    Acount nvarchar(50),
    Apwd nvarchar(50),
    Adetail ntext,
    IsValue nvarchar(1),
    Remark nvarchar(100),
    AddUser uniqueidentifier,
    AddTime datetime
)
GO

CREATE TABLE MQMessage (
    mbid uniqueidentifier NOT NULL PRIMARY KEY,
    content nvarchar(200),
    Mphone nvarchar(20),
    sendtime datetime,
    mstatus int,
    mtype int,
    AddUser uniqueidentifier,
    AddTime datetime
)
GO

CREATE TABLE MQModel (
    mqmid uniqueidentifier NOT NULL PRIMARY KEY,
    Mtitle nvarchar(100),
    Mcontent nvarchar(300),
    AddUser uniqueidentifier,
    AddTime datetime
)
GO

CREATE TABLE MQOrgBody (
    obid uniqueidentifier NOT NULL PRIMARY KEY,
    Xing nvarchar(10),
    Ming nvarchar(10),
    NiCheng nvarchar(20),
    ShengRi datetime,
    ShouJi nvarchar(50),
    email nvarchar(100),
    qq int,
    msn nvarchar(100),
    weibo nvarchar(100),
    AiHao nvarchar(100),
    GongSi nvarchar(100),
    ZhiYe nvarchar(50),
    TongXinDiZhi nvarchar(100),
    YouBian nvarchar(10),
    AddUser uniqueidentifier,
    AddTime datetime
)
GO

CREATE TABLE MQOrgType (
    otid uniqueidentifier NOT NULL PRIMARY KEY,
    otname nvarchar(20),
    remark nvarchar(200),
    AddUser uniqueidentifier,
    AddTime datetime,
    TPID uniqueidentifier
)
GO

CREATE TABLE MQOTB (
    otbid uniqueidentifier NOT NULL PRIMARY KEY,
    obid uniqueidentifier,
    otid uniqueidentifier
)
GO

CREATE TABLE MQReback (
    mrid uniqueidentifier NOT NULL PRIMARY KEY,
    ShouJi nvarchar(20),
    neirong nvarchar(200),
    kuozhanhao nvarchar(20),
    JieShouShi datetime,
    IsDafu ntext,
    DafuID uniqueidentifier
)
GO

CREATE TABLE Set_Table (
    TableID uniqueidentifier NOT NULL PRIMARY KEY,
    TableName nvarchar(128),
    Notes nvarchar(200)
)
GO

CREATE TABLE Set_TableField (
    TableFieldID uniqueidentifier NOT NULL PRIMARY KEY,
    TableID uniqueidentifier,
    TableName ntext,
    Is_PrimaryKey ntext,
    Is_ForeignKey ntext,
    FieldName ntext,
    FiledType ntext,
    Length ntext,
    Is_CustomDefine ntext,
    Is_Null ntext,
    Notes ntext
)
GO

CREATE TABLE SysChartReport (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MenuId uniqueidentifier,
    SeqNum int,
    ChartType nvarchar(30),
    XY int,
    SQL nvarchar(2000),
    ChartTitle nvarchar(100),
    Width int,
    Height int,
    Color nvarchar(20),
    Angle nvarchar(20)
)
GO

CREATE TABLE SysCustomDefineForm (
    FormID uniqueidentifier NOT NULL PRIMARY KEY,
    FormName ntext,
    MasterTableName ntext,
    TemplateName ntext,
    MasterJson ntext,
    DetailsJson ntext,
    HtmlString ntext,
    State ntext,
    Version int,
    Patch int,
    AddUser uniqueidentifier,
    Addtime datetime
)
GO

CREATE TABLE SysDepartment (
    DeptID uniqueidentifier NOT NULL PRIMARY KEY,
    DeptName nvarchar(50),
    ParentID uniqueidentifier
)
GO

CREATE TABLE SysDesktopTemplate (
    DeskTopTempID uniqueidentifier NOT NULL PRIMARY KEY,
    DeskTopTempName nvarchar(100),
    Src nvarchar(500),
    Height nvarchar(50),
    EntityName nvarchar(50),
    Parameter nvarchar(150),
    Sort int,
    PageType int,
    PowerType int,
    TabTools ntext,
    Region ntext,
    More ntext
)
GO

CREATE TABLE SysFieldDataSource (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    FormID uniqueidentifier,
    TableName ntext,
    Caption ntext,
    FieldName ntext,
    DefualtValue ntext,
    DataSourceType ntext,
    DataSource ntext,
    IsRequire int,
    ControlsType ntext
)
GO

CREATE TABLE SysModuleHelp (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    FunctionID uniqueidentifier,
    Title nvarchar(100),
    HelpContent ntext,
    AddUser uniqueidentifier,
    AddTime datetime
)
GO

CREATE TABLE SysReportQueryParameter (
    ChartReportId uniqueidentifier,
    ParameterName ntext,
    DisplayName ntext,
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ControlType int,
    RecID int,
    DefaultValue ntext
)
GO

CREATE TABLE SysRoleDesktop (
    RoleDesktopID uniqueidentifier NOT NULL PRIMARY KEY,
    DeskTopTempID uniqueidentifier,
    DeskTopName nvarchar(100),
    Src ntext,
    Height nvarchar(50),
    RoleId uniqueidentifier,
    Sort int,
    PageType int,
    PowerType int,
    Region ntext,
    TabTools ntext,
    More ntext
)
GO

CREATE TABLE SysUser (
    UserID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier,
    CustomerID uniqueidentifier,
    LoginName nvarchar(100),
    DeptID uniqueidentifier,
    Name nvarchar(20),
    Email nvarchar(255),
    Password nvarchar(50),
    CreateDate datetime,
    IsOutsite bit,
    EffectDate datetime,
    ExpireDate datetime,
    IsExpire bit,
    IkeySN nvarchar(50),
    IsOnKey bit,
    DeptIds ntext,
    Mobile nvarchar(129),
    mphone nvarchar(16)
)
GO

CREATE TABLE SysUserDesktop (
    UserDesktopID uniqueidentifier NOT NULL PRIMARY KEY,
    RoleDesktopID uniqueidentifier,
    Region nvarchar(50),
    Sort int,
    AddUser uniqueidentifier,
    AddTime datetime
)
GO

-- The tables of this schema, for the form designer
INSERT INTO Set_Table (TableID, TableName) SELECT NEWID(), name FROM sysobjects WHERE xtype = 'U'
GO

-- Top-level departments, and the departments under one, as Name and Value
CREATE PROCEDURE sp_GetOrganizeAll
AS
SELECT DeptName AS Name, DeptID AS Value FROM SysDepartment WHERE ParentID IS NULL
GO

CREATE PROCEDURE sp_GetDepartmentByPost @DeptID uniqueidentifier
AS
SELECT DeptName AS Name, DeptID AS Value FROM SysDepartment WHERE ParentID = @DeptID
GO

-- Views

CREATE VIEW V_Announce AS
SELECT ID, Subject, AddUser, AddTime, Content, ClickedCount, IsOnTop, SendDeptId, AddUserName
FROM Announce
GO

CREATE VIEW V_DatMessageQueue AS
SELECT q.MsgID, q.Title, q.MsgTemplate, q.ViewName, q.MsgContent, q.MessageType AS MessageTypeName,
    q.ExpectTime, q.PushTime, q.PushState, q.QueryID, q.AddUser, q.AddTime, u.Name AS UName
FROM DatMessageQueue q
LEFT JOIN SysUser u ON u.UserID = q.AddUser
GO

CREATE VIEW V_MessagePool AS
SELECT p.MPoolID, p.MsgID, q.Title, q.MsgTemplate, q.MsgContent, q.MessageType, p.ReceiverID,
    r.Name, q.QueryID, q.ViewName, a.Name AS AddUserName, p.SendTime
FROM DatMessagePool p
JOIN DatMessageQueue q ON q.MsgID = p.MsgID
LEFT JOIN SysUser r ON r.UserID = p.ReceiverID
LEFT JOIN SysUser a ON a.UserID = q.AddUser
GO

CREATE VIEW V_HistoryMessagePool AS
SELECT p.MPoolID, p.MsgID, q.Title, q.MsgTemplate, q.MsgContent, q.MessageType, p.ReceiverID,
    r.Name, q.QueryID, q.ViewName, a.Name AS AddUserName, p.SendTime, p.SendState
FROM DatHistoryMessagePool p
JOIN DatHistoryMessageQueue q ON q.MsgID = p.MsgID
LEFT JOIN SysUser r ON r.UserID = p.ReceiverID
LEFT JOIN SysUser a ON a.UserID = q.AddUser
GO

CREATE VIEW V_AllMessage AS
SELECT MPoolID, MsgID, Title, MsgTemplate, MsgContent, MessageType, ReceiverID, Name, QueryID, ViewName, AddUserName, SendTime
FROM V_MessagePool
UNION ALL
SELECT MPoolID, MsgID, Title, MsgTemplate, MsgContent, MessageType, ReceiverID, Name, QueryID, ViewName, AddUserName, SendTime
FROM V_HistoryMessagePool
GO

CREATE VIEW V_Message AS
SELECT p.MPoolID, p.MsgID, q.Title, q.MsgTemplate, q.MsgContent, q.MessageType, q.AddUser, r.Name,
    q.QueryID, q.ViewName, a.Name AS AddUserName, p.SendTime, q.PushState, q.IsEmphasis, q.SysType,
    q.Priority AS priority
FROM DatMessagePool p
JOIN DatMessageQueue q ON q.MsgID = p.MsgID
LEFT JOIN SysUser r ON r.UserID = p.ReceiverID
LEFT JOIN SysUser a ON a.UserID = q.AddUser
GO

CREATE VIEW V_MyMessage AS
SELECT p.MPoolID, p.MsgID, q.Title, q.MsgTemplate, q.MsgContent, q.MessageType, r.Name, q.QueryID,
    q.ViewName, a.Name AS AddUserName, p.SendTime, q.PushState, q.IsEmphasis, q.SysType,
    q.Priority AS priority, q.AddUser, q.AddTime
FROM DatMessagePool p
JOIN DatMessageQueue q ON q.MsgID = p.MsgID
LEFT JOIN SysUser r ON r.UserID = p.ReceiverID
LEFT JOIN SysUser a ON a.UserID = q.AddUser
GO

CREATE VIEW V_MessageHistory AS
SELECT p.MPoolID, p.MsgID, q.MessageType, q.AddUser, q.Title, q.MsgTemplate, q.MsgContent, r.Name,
    q.QueryID, q.ViewName, a.Name AS AddUserName, p.SendTime, p.SendState, q.IsEmphasis, q.SysType,
    q.Priority AS priority
FROM DatHistoryMessagePool p
JOIN DatHistoryMessageQueue q ON q.MsgID = p.MsgID
LEFT JOIN SysUser r ON r.UserID = p.ReceiverID
LEFT JOIN SysUser a ON a.UserID = q.AddUser
GO

CREATE VIEW V_MyMessageHistory AS
SELECT p.MPoolID, p.MsgID, q.MessageType, q.Title, q.MsgTemplate, q.MsgContent, r.Name, q.QueryID,
    q.ViewName, a.Name AS AddUserName, p.SendTime, p.SendState, q.IsEmphasis, q.SysType,
    q.Priority AS priority, q.AddUser, q.AddTime
FROM DatHistoryMessagePool p
JOIN DatHistoryMessageQueue q ON q.MsgID = p.MsgID
LEFT JOIN SysUser r ON r.UserID = p.ReceiverID
LEFT JOIN SysUser a ON a.UserID = q.AddUser
GO

CREATE VIEW V_MmsMessage AS
SELECT m.mmid, m.mtitle, m.purtimes, m.AddUser, m.AddTime, u.Name AS UName, u.LoginName
FROM MmsMessage m
LEFT JOIN SysUser u ON u.UserID = m.AddUser
GO

CREATE VIEW V_MmsSend AS
SELECT s.mmsid, s.AddUser, s.AddTime, s.mmid, s.sendphone, s.sendstatus, s.pici, m.mtitle,
    u.Name AS UName, u.LoginName, s.sendXML, s.backtxt, m.purtimes
FROM MmsSend s
JOIN MmsMessage m ON m.mmid = s.mmid
LEFT JOIN SysUser u ON u.UserID = s.AddUser
GO

CREATE VIEW V_MQ400Main AS
SELECT m.mq4id, m.comeintime, m.comename, m.comerole, m.company, m.cphone, m.cfrom, m.crequery,
    m.recname, m.addtime, m.adduser, m.procdeptid, m.procdept, m.procid, m.procname, m.procdate,
    m.stepresult, m.overresult, m.typeid, m.typename, m.procphone, m.creqtype, u.Name AS UName
FROM MQ400Main m
LEFT JOIN SysUser u ON u.UserID = m.adduser
GO

CREATE VIEW V_MQAccount AS
SELECT a.MQAID, a.MQtype, a.Aname, a.Aobject, a.Acount, a.Apwd, a.Adetail, a.IsValue, a.Remark,
    a.AddUser, a.AddTime, u.Name AS UName
FROM MQAccount a
LEFT JOIN SysUser u ON u.UserID = a.AddUser
GO

CREATE VIEW V_MQMessage AS
SELECT m.mbid, m.content, m.Mphone, m.sendtime, m.mstatus, m.mtype, m.AddUser, m.AddTime, b.obid,
    b.Xing, b.ShouJi, b.NiCheng, b.Ming, u.Name AS UName
FROM MQMessage m
LEFT JOIN MQOrgBody b ON b.ShouJi = m.Mphone
LEFT JOIN SysUser u ON u.UserID = m.AddUser
GO

CREATE VIEW V_MQModel AS
SELECT m.mqmid, m.Mtitle, m.Mcontent, m.AddUser, m.AddTime, u.Name AS UName
FROM MQModel m
LEFT JOIN SysUser u ON u.UserID = m.AddUser
GO

CREATE VIEW V_MQOrgBody AS
SELECT b.obid, b.Xing, b.Ming, b.NiCheng, b.ShengRi, b.ShouJi, b.email, b.qq, b.msn, b.weibo, b.AiHao,
    b.GongSi, b.ZhiYe, b.TongXinDiZhi, b.YouBian, b.AddUser, b.AddTime, t.otid, u.Name AS UName,
    u.Mobile
FROM MQOrgBody b
LEFT JOIN MQOTB t ON t.obid = b.obid
LEFT JOIN SysUser u ON u.UserID = b.AddUser
GO

CREATE VIEW V_MQOrgType AS
SELECT t.otid, t.otname, t.remark, t.AddUser AS adduser, t.AddTime AS addtime, u.Name AS UName,
    (SELECT COUNT(*) FROM MQOTB b WHERE b.otid = t.otid) AS bodycount
FROM MQOrgType t
LEFT JOIN SysUser u ON u.UserID = t.AddUser
GO

CREATE VIEW V_MQReback AS
SELECT r.mrid, r.ShouJi, r.neirong, r.kuozhanhao, r.JieShouShi, u.Name AS UName, b.NiCheng, r.IsDafu,
    r.DafuID
FROM MQReback r
LEFT JOIN MQOrgBody b ON b.ShouJi = r.ShouJi
LEFT JOIN SysUser u ON u.UserID = r.DafuID
GO

CREATE VIEW V_SysCustomDefineFormList AS
SELECT FormID, FormName, MasterTableName, State, Version, Patch
FROM SysCustomDefineForm
GO

CREATE VIEW V_UserMq400 AS
SELECT u.UserID, u.EmpID, u.CustomerID, u.LoginName, u.DeptID, u.Name, u.Email, u.Password,
    u.CreateDate, u.IsOutsite, u.EffectDate, u.ExpireDate, u.IsExpire, u.IkeySN, u.IsOnKey,
    d.DeptName, u.DeptIds, u.Mobile, u.mphone
FROM SysUser u
LEFT JOIN SysDepartment d ON d.DeptID = u.DeptID
GO

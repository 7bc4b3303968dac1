-- The database of the site: tables, the seed row and every stored procedure that the data layer
-- (VelreBex.WebGame.SqlServer) calls, for Microsoft SQL Server. Batches end with GO.

CREATE TABLE D_Admin (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50),
    UserPwd nvarchar(50),
    TempPwd nvarchar(50) DEFAULT (N''),
    UserPower bit NOT NULL DEFAULT (0),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    LoginTime datetime NOT NULL DEFAULT (GETDATE()),
    LoginNum int NOT NULL DEFAULT (0),
    LastIp nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_Ads (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Titles nvarchar(255),
    PicUrl nvarchar(255),
    locality int NOT NULL DEFAULT (0)
)
GO

CREATE TABLE D_Configure (
    Id int IDENTITY(1,1) PRIMARY KEY,
    WebSiteName nvarchar(255) DEFAULT (N''),
    WebUrl nvarchar(255) DEFAULT (N''),
    Contact nvarchar(255) DEFAULT (N''),
    TelPhone nvarchar(255) DEFAULT (N''),
    Fax nvarchar(255) DEFAULT (N''),
    WebIcp nvarchar(255) DEFAULT (N''),
    Email nvarchar(255) DEFAULT (N''),
    WebTitle nvarchar(255) DEFAULT (N''),
    KeyWords nvarchar(255) DEFAULT (N''),
    Generator nvarchar(255) DEFAULT (N''),
    DEscription nvarchar(255) DEFAULT (N''),
    Author nvarchar(255) DEFAULT (N''),
    Compay nvarchar(255) DEFAULT (N''),
    OfficeAdd nvarchar(255) DEFAULT (N''),
    PostCode nvarchar(255) DEFAULT (N''),
    Mobile nvarchar(255) DEFAULT (N''),
    CreateHtml bit NOT NULL DEFAULT (0),
    StartLanguage nvarchar(50) DEFAULT (N''),
    DefaultSkin int NOT NULL DEFAULT (0),
    Visitors int NOT NULL DEFAULT (0),
    Associators int NOT NULL DEFAULT (0),
    HotKeyWord nvarchar(255) DEFAULT (N'')
)
GO

CREATE TABLE D_Downs (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Titles nvarchar(255),
    FileUrl nvarchar(255),
    ClassId int NOT NULL DEFAULT (0),
    ClassName nvarchar(50),
    Vists int NOT NULL DEFAULT (0)
)
GO

CREATE TABLE D_Formula (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Formulary nvarchar(255),
    FormularyPic nvarchar(255),
    GoodsOne nvarchar(255),
    GoodsTwo nvarchar(255),
    GoodsThree nvarchar(255),
    GoodsFour nvarchar(255),
    GoodsFive nvarchar(255),
    GoodsSix nvarchar(255),
    GoodsSeven nvarchar(255),
    GoodsEight nvarchar(255),
    GoodsNine nvarchar(255),
    GoodsTen nvarchar(255),
    PicUrlOne nvarchar(255),
    PicUrlTwo nvarchar(255),
    PicUrlThree nvarchar(255),
    PicUrlFour nvarchar(255),
    PicUrlFive nvarchar(255),
    PicUrlSix nvarchar(255),
    PicUrlSeven nvarchar(255),
    PicUrlEight nvarchar(255),
    PicUrlNine nvarchar(255),
    PicUrlTen nvarchar(255),
    ClassId int NOT NULL DEFAULT (0),
    ClassName nvarchar(50)
)
GO

CREATE TABLE D_Links (
    Id int IDENTITY(1,1) PRIMARY KEY,
    LinkName nvarchar(255),
    LinkUrl nvarchar(255),
    LinkICO nvarchar(255),
    LinkState bit NOT NULL DEFAULT (0),
    State bit NOT NULL DEFAULT (1)
)
GO

CREATE TABLE D_Message (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ByName nvarchar(50),
    MirName nvarchar(50),
    TencentQQ nvarchar(50),
    MirUrl nvarchar(255),
    Telphone nvarchar(50),
    Email nvarchar(255),
    Content nvarchar(max),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    Revert nvarchar(max) DEFAULT (N''),
    HostIp nvarchar(50),
    State bit NOT NULL DEFAULT (0)
)
GO

CREATE TABLE D_Musci (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Title nvarchar(255),
    Singer nvarchar(255),
    FilePath nvarchar(255)
)
GO

CREATE TABLE D_News (
    Id int IDENTITY(1,1) PRIMARY KEY,
    NewsTitle nvarchar(255),
    Content nvarchar(max),
    Vists int NOT NULL DEFAULT (0),
    FileName nvarchar(50) DEFAULT (N''),
    ClassName nvarchar(50),
    ClassId int NOT NULL DEFAULT (0),
    State bit NOT NULL DEFAULT (1),
    Commend bit NOT NULL DEFAULT (0),
    CreateTime datetime NOT NULL DEFAULT (GETDATE())
)
GO

CREATE TABLE D_Pictures (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Title nvarchar(255),
    PicUrl nvarchar(255),
    ViewNum int NOT NULL DEFAULT (0),
    ClassId int NOT NULL DEFAULT (0),
    ClassName nvarchar(50)
)
GO

CREATE TABLE D_Service (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Titles nvarchar(255),
    QQ nvarchar(50),
    Msn nvarchar(50),
    Mobile nvarchar(50),
    Telphone nvarchar(50),
    Fax nvarchar(50)
)
GO

CREATE TABLE D_MapCategory (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    State bit NOT NULL DEFAULT (1),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    ICO nvarchar(255) DEFAULT (N''),
    FileName nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_MonsterCategory (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    State bit NOT NULL DEFAULT (1),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    ICO nvarchar(255) DEFAULT (N''),
    FileName nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_PropertyCategory (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    State bit NOT NULL DEFAULT (1),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    ICO nvarchar(255) DEFAULT (N''),
    FileName nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_BlackartCategory (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    State bit NOT NULL DEFAULT (1),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    ICO nvarchar(255) DEFAULT (N''),
    FileName nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_NewsGategory (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    State bit NOT NULL DEFAULT (1),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    ICO nvarchar(255) DEFAULT (N''),
    FileName nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_FormulaCategory (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    State bit NOT NULL DEFAULT (1),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    ICO nvarchar(255) DEFAULT (N''),
    FileName nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_PicturesCategory (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    State bit NOT NULL DEFAULT (1),
    CreateTime datetime NOT NULL DEFAULT (GETDATE()),
    ICO nvarchar(255) DEFAULT (N''),
    FileName nvarchar(50) DEFAULT (N'')
)
GO

CREATE TABLE D_Map (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Property nvarchar(255),
    Picture nvarchar(255),
    Attributes nvarchar(max),
    Remark nvarchar(max) DEFAULT (N''),
    State int NOT NULL DEFAULT (0),
    ClassName nvarchar(50),
    ClassId int NOT NULL DEFAULT (0)
)
GO

CREATE TABLE D_Monster (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Property nvarchar(255),
    Picture nvarchar(255),
    Attributes nvarchar(max),
    Remark nvarchar(max) DEFAULT (N''),
    State int NOT NULL DEFAULT (0),
    ClassName nvarchar(50),
    ClassId int NOT NULL DEFAULT (0)
)
GO

CREATE TABLE D_Blackart (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Property nvarchar(255),
    Picture nvarchar(255),
    Attributes nvarchar(max),
    Remark nvarchar(max) DEFAULT (N''),
    State int NOT NULL DEFAULT (0),
    ClassName nvarchar(50),
    ClassId int NOT NULL DEFAULT (0)
)
GO

CREATE TABLE D_Property (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Property nvarchar(255),
    Picture nvarchar(255),
    Attributes nvarchar(max),
    Remark nvarchar(max) DEFAULT (N''),
    State int NOT NULL DEFAULT (0),
    ClassName nvarchar(50),
    ClassId int NOT NULL DEFAULT (0)
)
GO

INSERT INTO D_Configure (WebSiteName, WebUrl, Contact, Email, WebTitle, KeyWords, Generator, DEscription, Author, Compay, StartLanguage, HotKeyWord)
VALUES (N'网游网站', N'http://localhost:8080/', N'管理员', N'admin@localhost', N'网游网站', N'网游,地图,怪物,装备', N'VelreBex', N'网游资料站', N'VelreBex', N'样例工作室', N'zh-cn', N'地图,怪物')
GO

CREATE PROCEDURE D_Admin_Create @UserName nvarchar(50) = NULL, @UserPwd nvarchar(50) = NULL, @UserPower bit = NULL, @LastIp nvarchar(50) = NULL
AS
INSERT INTO D_Admin (UserName, UserPwd, UserPower, LastIp) VALUES (@UserName, @UserPwd, @UserPower, @LastIp)
GO

CREATE PROCEDURE D_Admin_Update @Id int, @UserName nvarchar(50) = NULL, @UserPwd nvarchar(50) = NULL, @UserPower bit = NULL, @LastIp nvarchar(50) = NULL
AS
UPDATE D_Admin SET UserName = @UserName, UserPwd = @UserPwd, UserPower = @UserPower, LastIp = @LastIp WHERE Id = @Id
GO

CREATE PROCEDURE D_Admin_Del @Id int
AS
DELETE FROM D_Admin WHERE Id = @Id
GO

CREATE PROCEDURE D_Admin_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Admin WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Admin_GetInfoById @Id int
AS
SELECT * FROM D_Admin WHERE Id = @Id
GO

CREATE PROCEDURE D_Ads_Create @Titles nvarchar(255) = NULL, @PicUrl nvarchar(255) = NULL, @locality int = NULL
AS
INSERT INTO D_Ads (Titles, PicUrl, locality) VALUES (@Titles, @PicUrl, @locality)
GO

CREATE PROCEDURE D_Ads_Update @Id int, @Titles nvarchar(255) = NULL, @PicUrl nvarchar(255) = NULL, @locality int = NULL
AS
UPDATE D_Ads SET Titles = @Titles, PicUrl = @PicUrl, locality = @locality WHERE Id = @Id
GO

CREATE PROCEDURE D_Ads_Del @Id int
AS
DELETE FROM D_Ads WHERE Id = @Id
GO

CREATE PROCEDURE D_Ads_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Ads WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Ads_GetInfoById @Id int
AS
SELECT * FROM D_Ads WHERE Id = @Id
GO

CREATE PROCEDURE D_Configure_Update @Id int, @WebSiteName nvarchar(255) = NULL, @WebUrl nvarchar(255) = NULL, @Contact nvarchar(255) = NULL, @TelPhone nvarchar(255) = NULL, @Fax nvarchar(50) = NULL, @WebIcp nvarchar(255) = NULL, @Email nvarchar(255) = NULL, @WebTitle nvarchar(255) = NULL, @KeyWords nvarchar(255) = NULL, @Generator nvarchar(255) = NULL, @DEscription nvarchar(255) = NULL, @Author nvarchar(255) = NULL, @Compay nvarchar(255) = NULL, @OfficeAdd nvarchar(255) = NULL, @PostCode nvarchar(255) = NULL, @Mobile nvarchar(50) = NULL, @CreateHtml bit = NULL, @StartLanguage nvarchar(50) = NULL, @DefaultSkin int = NULL, @Visitors int = NULL, @Associators int = NULL, @HotKeyWord nvarchar(255) = NULL
AS
UPDATE D_Configure SET WebSiteName = @WebSiteName, WebUrl = @WebUrl, Contact = @Contact, TelPhone = @TelPhone, Fax = @Fax, WebIcp = @WebIcp, Email = @Email, WebTitle = @WebTitle, KeyWords = @KeyWords, Generator = @Generator, DEscription = @DEscription, Author = @Author, Compay = @Compay, OfficeAdd = @OfficeAdd, PostCode = @PostCode, Mobile = @Mobile, CreateHtml = @CreateHtml, StartLanguage = @StartLanguage, DefaultSkin = @DefaultSkin, Visitors = @Visitors, Associators = @Associators, HotKeyWord = @HotKeyWord WHERE Id = @Id
GO

CREATE PROCEDURE D_Configure_GetInfoById @Id int
AS
SELECT * FROM D_Configure WHERE Id = @Id
GO

CREATE PROCEDURE D_Downs_Create @Titles nvarchar(255) = NULL, @FileUrl nvarchar(255) = NULL, @ClassId int = NULL, @ClassName nvarchar(50) = NULL
AS
INSERT INTO D_Downs (Titles, FileUrl, ClassId, ClassName) VALUES (@Titles, @FileUrl, @ClassId, @ClassName)
GO

CREATE PROCEDURE D_Downs_Update @Id int, @Titles nvarchar(255) = NULL, @FileUrl nvarchar(255) = NULL, @ClassId int = NULL, @ClassName nvarchar(50) = NULL
AS
UPDATE D_Downs SET Titles = @Titles, FileUrl = @FileUrl, ClassId = @ClassId, ClassName = @ClassName WHERE Id = @Id
GO

CREATE PROCEDURE D_Downs_Del @Id int
AS
DELETE FROM D_Downs WHERE Id = @Id
GO

CREATE PROCEDURE D_Downs_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Downs WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Downs_GetInfoById @Id int
AS
SELECT * FROM D_Downs WHERE Id = @Id
GO

CREATE PROCEDURE D_Formula_Create @Formulary nvarchar(255) = NULL, @FormularyPic nvarchar(255) = NULL, @GoodsOne nvarchar(255) = NULL, @GoodsTwo nvarchar(255) = NULL, @GoodsThree nvarchar(255) = NULL, @GoodsFour nvarchar(255) = NULL, @GoodsFive nvarchar(255) = NULL, @GoodsSix nvarchar(255) = NULL, @GoodsSeven nvarchar(255) = NULL, @GoodsEight nvarchar(255) = NULL, @GoodsNine nvarchar(255) = NULL, @GoodsTen nvarchar(255) = NULL, @PicUrlOne nvarchar(255) = NULL, @PicUrlTwo nvarchar(255) = NULL, @PicUrlThree nvarchar(255) = NULL, @PicUrlFour nvarchar(255) = NULL, @PicUrlFive nvarchar(255) = NULL, @PicUrlSix nvarchar(255) = NULL, @PicUrlSeven nvarchar(255) = NULL, @PicUrlEight nvarchar(255) = NULL, @PicUrlNine nvarchar(255) = NULL, @PicUrlTen nvarchar(255) = NULL, @ClassId int = NULL, @ClassName nvarchar(50) = NULL
AS
INSERT INTO D_Formula (Formulary, FormularyPic, GoodsOne, GoodsTwo, GoodsThree, GoodsFour, GoodsFive, GoodsSix, GoodsSeven, GoodsEight, GoodsNine, GoodsTen, PicUrlOne, PicUrlTwo, PicUrlThree, PicUrlFour, PicUrlFive, PicUrlSix, PicUrlSeven, PicUrlEight, PicUrlNine, PicUrlTen, ClassId, ClassName) VALUES (@Formulary, @FormularyPic, @GoodsOne, @GoodsTwo, @GoodsThree, @GoodsFour, @GoodsFive, @GoodsSix, @GoodsSeven, @GoodsEight, @GoodsNine, @GoodsTen, @PicUrlOne, @PicUrlTwo, @PicUrlThree, @PicUrlFour, @PicUrlFive, @PicUrlSix, @PicUrlSeven, @PicUrlEight, @PicUrlNine, @PicUrlTen, @ClassId, @ClassName)
GO

CREATE PROCEDURE D_Formula_Update @Id int, @Formulary nvarchar(255) = NULL, @FormularyPic nvarchar(255) = NULL, @GoodsOne nvarchar(255) = NULL, @GoodsTwo nvarchar(255) = NULL, @GoodsThree nvarchar(255) = NULL, @GoodsFour nvarchar(255) = NULL, @GoodsFive nvarchar(255) = NULL, @GoodsSix nvarchar(255) = NULL, @GoodsSeven nvarchar(255) = NULL, @GoodsEight nvarchar(255) = NULL, @GoodsNine nvarchar(255) = NULL, @GoodsTen nvarchar(255) = NULL, @PicUrlOne nvarchar(255) = NULL, @PicUrlTwo nvarchar(255) = NULL, @PicUrlThree nvarchar(255) = NULL, @PicUrlFour nvarchar(255) = NULL, @PicUrlFive nvarchar(255) = NULL, @PicUrlSix nvarchar(255) = NULL, @PicUrlSeven nvarchar(255) = NULL, @PicUrlEight nvarchar(255) = NULL, @PicUrlNine nvarchar(255) = NULL, @PicUrlTen nvarchar(255) = NULL, @ClassId int = NULL, @ClassName nvarchar(50) = NULL
AS
UPDATE D_Formula SET Formulary = @Formulary, FormularyPic = @FormularyPic, GoodsOne = @GoodsOne, GoodsTwo = @GoodsTwo, GoodsThree = @GoodsThree, GoodsFour = @GoodsFour, GoodsFive = @GoodsFive, GoodsSix = @GoodsSix, GoodsSeven = @GoodsSeven, GoodsEight = @GoodsEight, GoodsNine = @GoodsNine, GoodsTen = @GoodsTen, PicUrlOne = @PicUrlOne, PicUrlTwo = @PicUrlTwo, PicUrlThree = @PicUrlThree, PicUrlFour = @PicUrlFour, PicUrlFive = @PicUrlFive, PicUrlSix = @PicUrlSix, PicUrlSeven = @PicUrlSeven, PicUrlEight = @PicUrlEight, PicUrlNine = @PicUrlNine, PicUrlTen = @PicUrlTen, ClassId = @ClassId, ClassName = @ClassName WHERE Id = @Id
GO

CREATE PROCEDURE D_Formula_Del @Id int
AS
DELETE FROM D_Formula WHERE Id = @Id
GO

CREATE PROCEDURE D_Formula_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Formula WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Formula_GetInfoById @Id int
AS
SELECT * FROM D_Formula WHERE Id = @Id
GO

CREATE PROCEDURE D_Links_Create @LinkName nvarchar(255) = NULL, @LinkUrl nvarchar(255) = NULL, @LinkICO nvarchar(255) = NULL, @LinkState bit = NULL, @State bit = NULL
AS
INSERT INTO D_Links (LinkName, LinkUrl, LinkICO, LinkState, State) VALUES (@LinkName, @LinkUrl, @LinkICO, @LinkState, @State)
GO

CREATE PROCEDURE D_Links_Update @Id int, @LinkName nvarchar(255) = NULL, @LinkUrl nvarchar(255) = NULL, @LinkICO nvarchar(255) = NULL, @LinkState bit = NULL, @State bit = NULL
AS
UPDATE D_Links SET LinkName = @LinkName, LinkUrl = @LinkUrl, LinkICO = @LinkICO, LinkState = @LinkState, State = @State WHERE Id = @Id
GO

CREATE PROCEDURE D_Links_Del @Id int
AS
DELETE FROM D_Links WHERE Id = @Id
GO

CREATE PROCEDURE D_Links_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Links WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Links_GetInfoById @Id int
AS
SELECT * FROM D_Links WHERE Id = @Id
GO

CREATE PROCEDURE D_Message_Create @ByName nvarchar(50) = NULL, @MirName nvarchar(50) = NULL, @TencentQQ nvarchar(50) = NULL, @MirUrl nvarchar(255) = NULL, @Telphone nvarchar(50) = NULL, @Email nvarchar(255) = NULL, @Content nvarchar(max) = NULL, @HostIp nvarchar(50) = NULL
AS
INSERT INTO D_Message (ByName, MirName, TencentQQ, MirUrl, Telphone, Email, Content, HostIp) VALUES (@ByName, @MirName, @TencentQQ, @MirUrl, @Telphone, @Email, @Content, @HostIp)
GO

CREATE PROCEDURE D_Message_Update @Id int, @Revert nvarchar(max) = NULL
AS
UPDATE D_Message SET Revert = @Revert WHERE Id = @Id
GO

CREATE PROCEDURE D_Message_Del @Id int
AS
DELETE FROM D_Message WHERE Id = @Id
GO

CREATE PROCEDURE D_Message_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Message WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Message_GetInfoById @Id int
AS
SELECT * FROM D_Message WHERE Id = @Id
GO

CREATE PROCEDURE D_Musci_Create @Title nvarchar(255) = NULL, @Singer nvarchar(255) = NULL, @FilePath nvarchar(255) = NULL
AS
INSERT INTO D_Musci (Title, Singer, FilePath) VALUES (@Title, @Singer, @FilePath)
GO

CREATE PROCEDURE D_Musci_Update @Id int, @Title nvarchar(255) = NULL, @Singer nvarchar(255) = NULL, @FilePath nvarchar(255) = NULL
AS
UPDATE D_Musci SET Title = @Title, Singer = @Singer, FilePath = @FilePath WHERE Id = @Id
GO

CREATE PROCEDURE D_Musci_Del @Id int
AS
DELETE FROM D_Musci WHERE Id = @Id
GO

CREATE PROCEDURE D_Musci_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Musci WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Musci_GetInfoById @Id int
AS
SELECT * FROM D_Musci WHERE Id = @Id
GO

CREATE PROCEDURE D_News_Create @NewsTitle nvarchar(255) = NULL, @Content nvarchar(max) = NULL, @FileName nvarchar(50) = NULL, @ClassName nvarchar(50) = NULL, @ClassId int = NULL, @State bit = NULL, @Commend bit = NULL
AS
INSERT INTO D_News (NewsTitle, Content, FileName, ClassName, ClassId, State, Commend) VALUES (@NewsTitle, @Content, @FileName, @ClassName, @ClassId, @State, @Commend)
GO

CREATE PROCEDURE D_News_Update @Id int, @NewsTitle nvarchar(255) = NULL, @Content nvarchar(max) = NULL, @FileName nvarchar(50) = NULL, @ClassName nvarchar(50) = NULL, @ClassId int = NULL, @State bit = NULL, @Commend bit = NULL
AS
UPDATE D_News SET NewsTitle = @NewsTitle, Content = @Content, FileName = @FileName, ClassName = @ClassName, ClassId = @ClassId, State = @State, Commend = @Commend WHERE Id = @Id
GO

CREATE PROCEDURE D_News_Del @Id int
AS
DELETE FROM D_News WHERE Id = @Id
GO

CREATE PROCEDURE D_News_Dels @Id nvarchar(4000)
AS
DELETE FROM D_News WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_News_GetInfoById @Id int
AS
SELECT * FROM D_News WHERE Id = @Id
GO

CREATE PROCEDURE D_Pictures_Create @Title nvarchar(255) = NULL, @PicUrl nvarchar(255) = NULL, @ClassId int = NULL, @ClassName nvarchar(50) = NULL
AS
INSERT INTO D_Pictures (Title, PicUrl, ClassId, ClassName) VALUES (@Title, @PicUrl, @ClassId, @ClassName)
GO

CREATE PROCEDURE D_Pictures_Update @Id int, @Title nvarchar(255) = NULL, @PicUrl nvarchar(255) = NULL, @ClassId int = NULL, @ClassName nvarchar(50) = NULL
AS
UPDATE D_Pictures SET Title = @Title, PicUrl = @PicUrl, ClassId = @ClassId, ClassName = @ClassName WHERE Id = @Id
GO

CREATE PROCEDURE D_Pictures_Del @Id int
AS
DELETE FROM D_Pictures WHERE Id = @Id
GO

CREATE PROCEDURE D_Pictures_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Pictures WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Pictures_GetInfoById @Id int
AS
SELECT * FROM D_Pictures WHERE Id = @Id
GO

CREATE PROCEDURE D_Service_Create @Titles nvarchar(255) = NULL, @QQ nvarchar(50) = NULL, @Msn nvarchar(50) = NULL, @Mobile nvarchar(50) = NULL, @Telphone nvarchar(50) = NULL, @Fax nvarchar(50) = NULL
AS
INSERT INTO D_Service (Titles, QQ, Msn, Mobile, Telphone, Fax) VALUES (@Titles, @QQ, @Msn, @Mobile, @Telphone, @Fax)
GO

CREATE PROCEDURE D_Service_Update @Id int, @Titles nvarchar(255) = NULL, @QQ nvarchar(50) = NULL, @Msn nvarchar(50) = NULL, @Mobile nvarchar(50) = NULL, @Telphone nvarchar(50) = NULL, @Fax nvarchar(50) = NULL
AS
UPDATE D_Service SET Titles = @Titles, QQ = @QQ, Msn = @Msn, Mobile = @Mobile, Telphone = @Telphone, Fax = @Fax WHERE Id = @Id
GO

CREATE PROCEDURE D_Service_Del @Id int
AS
DELETE FROM D_Service WHERE Id = @Id
GO

CREATE PROCEDURE D_Service_Dels @Id nvarchar(4000)
AS
DELETE FROM D_Service WHERE CHARINDEX(N',' + CAST(Id AS nvarchar(20)) + N',', N',' + @Id + N',') > 0
GO

CREATE PROCEDURE D_Service_GetInfoById @Id int
AS
SELECT * FROM D_Service WHERE Id = @Id
GO

CREATE PROCEDURE D_Admin_GetInfoByName @UserName nvarchar(50)
AS
SELECT * FROM D_Admin WHERE UserName = @UserName
GO

CREATE PROCEDURE D_Admin_Power @Id int
AS
UPDATE D_Admin SET UserPower = CASE WHEN UserPower = 1 THEN 0 ELSE 1 END WHERE Id = @Id
GO

CREATE PROCEDURE D_Admin_Temp @Id int, @TempPwd nvarchar(50) = NULL
AS
UPDATE D_Admin SET TempPwd = ISNULL(@TempPwd, N'') WHERE Id = @Id
GO

CREATE PROCEDURE D_Message_State @Id int
AS
UPDATE D_Message SET State = CASE WHEN State = 1 THEN 0 ELSE 1 END WHERE Id = @Id
GO

CREATE PROCEDURE D_Message_Updates @Id int
AS
UPDATE D_Message SET State = 1 WHERE Id = @Id
GO

-- The category procedures serve the seven category tables, the property procedures the four
-- property tables: @TableName names the table.

CREATE PROCEDURE D_Category_Create @ClassName nvarchar(50) = NULL, @ICO nvarchar(255) = NULL, @State bit = 1, @TableName sysname, @FileName nvarchar(50) = NULL
AS
-- A FileName that another category of the table already has is refused: no row is added.
DECLARE @sql nvarchar(max) = N'IF ISNULL(@FileName, N'''') = N'''' OR NOT EXISTS (SELECT 1 FROM ' + QUOTENAME(@TableName) + N' WHERE FileName = @FileName) INSERT INTO ' + QUOTENAME(@TableName) + N' (ClassName, ICO, State, FileName) VALUES (@ClassName, @ICO, @State, @FileName)'
EXEC sp_executesql @sql, N'@ClassName nvarchar(50), @ICO nvarchar(255), @State bit, @FileName nvarchar(50)', @ClassName, @ICO, @State, @FileName
GO

CREATE PROCEDURE D_Category_Update @Id int, @ClassName nvarchar(50) = NULL, @ICO nvarchar(255) = NULL, @State bit = 1, @TableName sysname, @FileName nvarchar(50) = NULL
AS
DECLARE @sql nvarchar(max) = N'IF ISNULL(@FileName, N'''') = N'''' OR NOT EXISTS (SELECT 1 FROM ' + QUOTENAME(@TableName) + N' WHERE FileName = @FileName AND Id <> @Id) UPDATE ' + QUOTENAME(@TableName) + N' SET ClassName = @ClassName, ICO = @ICO, State = @State, FileName = @FileName WHERE Id = @Id'
EXEC sp_executesql @sql, N'@Id int, @ClassName nvarchar(50), @ICO nvarchar(255), @State bit, @FileName nvarchar(50)', @Id, @ClassName, @ICO, @State, @FileName
GO

CREATE PROCEDURE D_Category_Del @Id int, @TableName sysname
AS
DECLARE @sql nvarchar(max) = N'DELETE FROM ' + QUOTENAME(@TableName) + N' WHERE Id = @Id'
EXEC sp_executesql @sql, N'@Id int', @Id
GO

CREATE PROCEDURE D_Category_Dels @Id nvarchar(4000), @TableName sysname
AS
DECLARE @sql nvarchar(max) = N'DELETE FROM ' + QUOTENAME(@TableName) + N' WHERE CHARINDEX(N'','' + CAST(Id AS nvarchar(20)) + N'','', N'','' + @Id + N'','') > 0'
EXEC sp_executesql @sql, N'@Id nvarchar(4000)', @Id
GO

CREATE PROCEDURE D_Category_GetInfoById @Id int, @TableName sysname
AS
DECLARE @sql nvarchar(max) = N'SELECT * FROM ' + QUOTENAME(@TableName) + N' WHERE Id = @Id'
EXEC sp_executesql @sql, N'@Id int', @Id
GO

CREATE PROCEDURE D_property_Create @Property nvarchar(255) = NULL, @Picture nvarchar(255) = NULL, @Attributes nvarchar(max) = NULL, @ClassName nvarchar(50) = NULL, @ClassId int = 0, @TableName sysname
AS
DECLARE @sql nvarchar(max) = N'INSERT INTO ' + QUOTENAME(@TableName) + N' (Property, Picture, Attributes, ClassName, ClassId) VALUES (@Property, @Picture, @Attributes, @ClassName, @ClassId)'
EXEC sp_executesql @sql, N'@Property nvarchar(255), @Picture nvarchar(255), @Attributes nvarchar(max), @ClassName nvarchar(50), @ClassId int', @Property, @Picture, @Attributes, @ClassName, @ClassId
GO

CREATE PROCEDURE D_property_Update @Id int, @Property nvarchar(255) = NULL, @Picture nvarchar(255) = NULL, @Attributes nvarchar(max) = NULL, @ClassName nvarchar(50) = NULL, @ClassId int = 0, @TableName sysname
AS
DECLARE @sql nvarchar(max) = N'UPDATE ' + QUOTENAME(@TableName) + N' SET Property = @Property, Picture = @Picture, Attributes = @Attributes, ClassName = @ClassName, ClassId = @ClassId WHERE Id = @Id'
EXEC sp_executesql @sql, N'@Id int, @Property nvarchar(255), @Picture nvarchar(255), @Attributes nvarchar(max), @ClassName nvarchar(50), @ClassId int', @Id, @Property, @Picture, @Attributes, @ClassName, @ClassId
GO

CREATE PROCEDURE D_property_GetInfoById @Id int, @TableName sysname
AS
DECLARE @sql nvarchar(max) = N'SELECT * FROM ' + QUOTENAME(@TableName) + N' WHERE Id = @Id'
EXEC sp_executesql @sql, N'@Id int', @Id
GO

-- The lists: TopNum (" Top 20"), FieldList, Conditions (" And ClassId=5") and OrderBy are SQL text
-- that the code writes.

CREATE PROCEDURE D_Condition @TableName sysname, @TopNum nvarchar(50) = N'', @FieldList nvarchar(1000) = N'*', @Conditions nvarchar(4000) = N'', @OrderBy nvarchar(200) = N''
AS
DECLARE @sql nvarchar(max) = N'SELECT ' + ISNULL(@TopNum, N'') + N' ' + ISNULL(@FieldList, N'*') + N' FROM ' + QUOTENAME(@TableName)
    + N' WHERE 1=1 ' + ISNULL(@Conditions, N'') + CASE WHEN ISNULL(@OrderBy, N'') = N'' THEN N'' ELSE N' ORDER BY ' + @OrderBy END
EXEC sp_executesql @sql
GO

CREATE PROCEDURE D_Pagination @TableName sysname, @PKey sysname = N'Id', @FieldList nvarchar(1000) = N'*', @Condition nvarchar(4000) = N'', @OrderBy nvarchar(200) = N'',
    @Sql nvarchar(4000) = N'', @SqlGetRC nvarchar(4000) = N'', @CurrPage int = 1, @PageSize int = 10, @RecordCount int = 0
AS
-- Two result sets: the rows of page CurrPage (below 1 reads as 1), then RecordCount and PageCount.
IF @CurrPage < 1 SET @CurrPage = 1
IF ISNULL(@OrderBy, N'') = N'' SET @OrderBy = @PKey
DECLARE @where nvarchar(max) = N' WHERE 1=1 ' + ISNULL(@Condition, N'')
DECLARE @skip int = (@CurrPage - 1) * @PageSize
DECLARE @sql nvarchar(max) = N'SELECT ' + ISNULL(@FieldList, N'*') + N' FROM ' + QUOTENAME(@TableName) + @where
    + N' ORDER BY ' + @OrderBy + N' OFFSET @skip ROWS FETCH NEXT @take ROWS ONLY'
EXEC sp_executesql @sql, N'@skip int, @take int', @skip, @PageSize
SET @sql = N'SELECT @rc = COUNT(*) FROM ' + QUOTENAME(@TableName) + @where
EXEC sp_executesql @sql, N'@rc int OUTPUT', @RecordCount OUTPUT
SELECT @RecordCount AS RecordCount, (@RecordCount + @PageSize - 1) / @PageSize AS PageCount
GO

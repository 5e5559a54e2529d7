-- Tables of an environment database (scheme version 18, see SqlDataAccessor.CurrentDatabaseVersion).
-- Ids are Guids stored as CHAR(36); 00000000-0000-0000-0000-000000000000 (Guid.Empty) in a
-- UserId column marks data shared by all users. The script may run again on an existing database.

CREATE TABLE IF NOT EXISTS Users (
    UserId CHAR(36) NOT NULL PRIMARY KEY,
    Name VARCHAR(255) NOT NULL DEFAULT '',
    Domain VARCHAR(255) NOT NULL DEFAULT '',
    Type INT NOT NULL DEFAULT 0,
    Sid VARCHAR(255) NOT NULL DEFAULT '',
    ExtraTag TEXT NULL
);

CREATE TABLE IF NOT EXISTS SecurityGroups (
    GroupId CHAR(36) NOT NULL PRIMARY KEY,
    Groupname VARCHAR(255) NOT NULL DEFAULT '',
    Description TEXT NULL,
    ExtraTag TEXT NULL
);

CREATE TABLE IF NOT EXISTS SecurityGroupUsers (
    Id CHAR(36) NOT NULL PRIMARY KEY,
    GroupId CHAR(36) NOT NULL,
    Sid VARCHAR(255) NOT NULL DEFAULT '',
    Domain VARCHAR(255) NOT NULL DEFAULT '',
    Username VARCHAR(255) NOT NULL DEFAULT '',
    UserType INT NOT NULL DEFAULT 0,
    INDEX IX_SecurityGroupUsers_GroupId (GroupId)
);

-- One row per security ident a group holds on an item; an empty ident records the assignment of
-- a group without rights.
CREATE TABLE IF NOT EXISTS SecurityAssignments (
    ItemId CHAR(36) NOT NULL,
    GroupId CHAR(36) NOT NULL,
    SecurityIdent VARCHAR(255) NOT NULL DEFAULT '',
    INDEX IX_SecurityAssignments_Item (ItemId, GroupId)
);

CREATE TABLE IF NOT EXISTS BaseItems (
    ItemId CHAR(36) NOT NULL PRIMARY KEY,
    ParentItemId CHAR(36) NOT NULL,
    UserId CHAR(36) NOT NULL,
    Text VARCHAR(1024) NOT NULL DEFAULT '',
    NodeTypeId CHAR(36) NOT NULL,
    Description TEXT NULL,
    ExternalId VARCHAR(1024) NULL,
    ImageId CHAR(36) NULL,
    Private BOOLEAN NOT NULL DEFAULT 0,
    INDEX IX_BaseItems_Parent (ParentItemId)
);

-- Per user: whether the item's children are sorted alphabetically, and the item's position.
CREATE TABLE IF NOT EXISTS BaseItemUserSettings (
    ItemId CHAR(36) NOT NULL,
    UserId CHAR(36) NOT NULL,
    Sort BOOLEAN NULL,
    Sequence INT NULL,
    PRIMARY KEY (ItemId, UserId)
);

CREATE TABLE IF NOT EXISTS BaseItemRoles (
    ItemId CHAR(36) NOT NULL,
    RoleId CHAR(36) NOT NULL,
    PRIMARY KEY (ItemId, RoleId)
);

CREATE TABLE IF NOT EXISTS Properties (
    ItemId CHAR(36) NOT NULL,
    UserId CHAR(36) NOT NULL,
    RolePropertyId CHAR(36) NOT NULL,
    Data LONGTEXT NULL,
    PRIMARY KEY (ItemId, UserId, RolePropertyId)
);

CREATE TABLE IF NOT EXISTS PropertiesUsage (
    ItemId CHAR(36) NOT NULL,
    UserId CHAR(36) NOT NULL,
    RolePropertyId CHAR(36) NOT NULL,
    `Usage` INT NOT NULL DEFAULT 0,
    PRIMARY KEY (ItemId, UserId, RolePropertyId)
);

-- Timestamps are UTC.
CREATE TABLE IF NOT EXISTS Logs (
    LogId CHAR(36) NOT NULL PRIMARY KEY,
    LogType INT NOT NULL,
    Timestamp DATETIME(3) NOT NULL,
    Username VARCHAR(255) NOT NULL DEFAULT '',
    ItemId CHAR(36) NULL,
    ItemName VARCHAR(1024) NULL,
    Computer VARCHAR(255) NULL,
    Details LONGTEXT NULL,
    INDEX IX_Logs_Type_Time (LogType, Timestamp),
    INDEX IX_Logs_Item (ItemId)
);

CREATE TABLE IF NOT EXISTS ItemStates (
    ItemId CHAR(36) NOT NULL,
    StateType INT NOT NULL,
    UserId CHAR(36) NOT NULL,
    StartTime DATETIME(3) NULL,
    EndTime DATETIME(3) NULL,
    Comment TEXT NULL,
    AutoCheckin BOOLEAN NOT NULL DEFAULT 0,
    ExtraTag TEXT NULL,
    INDEX IX_ItemStates_Item (ItemId)
);

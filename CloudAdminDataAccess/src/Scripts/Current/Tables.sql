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

CREATE TABLE IF NOT EXISTS ItemProperties (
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

-- The fixed root folders of the tree (credentials, connections, applications, favorites and the
-- layouts), shared by all users, in this order.
INSERT IGNORE INTO BaseItems (ItemId, ParentItemId, UserId, Text, NodeTypeId, ImageId, Private) VALUES
    ('16c28a47-16ad-42b9-85ba-9de886e1a1c9', '00000000-0000-0000-0000-000000000000', '00000000-0000-0000-0000-000000000000', 'Credentials', '06952e90-f9e1-4243-ba07-632c56ab05dc', 'cfec3ad2-3fd8-4f43-b0eb-de71e2c5949f', 0),
    ('a49ec8a7-829d-4f7b-93cc-45212e2c2a0c', '00000000-0000-0000-0000-000000000000', '00000000-0000-0000-0000-000000000000', 'Connections', '09edda48-3dd6-42d6-861c-9d34ed72497d', '5ce4f004-5d7b-41cc-92c6-b5f44fb3d0db', 0),
    ('547f8066-bb00-45c0-85b7-98b4f73b9477', '00000000-0000-0000-0000-000000000000', '00000000-0000-0000-0000-000000000000', 'Applications', '0bc4cb7e-1f94-438f-9777-628a28260bd1', '4372b065-0e1c-488f-a913-c353c1e16431', 0),
    ('dd8f83d8-5f59-4f4d-a164-71d47fd8abf2', '00000000-0000-0000-0000-000000000000', '00000000-0000-0000-0000-000000000000', 'Favorites', '0c754856-e7d5-4620-8eed-dbc9279956d1', 'cebe0c92-edfe-420e-b861-39abd9bbdb15', 0),
    ('6ea85799-307e-47ea-8150-d9addf5fbfa4', '00000000-0000-0000-0000-000000000000', '00000000-0000-0000-0000-000000000000', 'Layouts', 'fd701679-e848-4a6a-8990-27f3094ad72b', '7cf680f8-281b-46e3-b48f-233b9ecf7778', 0);
INSERT IGNORE INTO BaseItemUserSettings (ItemId, UserId, Sort, Sequence) VALUES
    ('16c28a47-16ad-42b9-85ba-9de886e1a1c9', '00000000-0000-0000-0000-000000000000', 0, 0),
    ('a49ec8a7-829d-4f7b-93cc-45212e2c2a0c', '00000000-0000-0000-0000-000000000000', 0, 1),
    ('547f8066-bb00-45c0-85b7-98b4f73b9477', '00000000-0000-0000-0000-000000000000', 0, 2),
    ('dd8f83d8-5f59-4f4d-a164-71d47fd8abf2', '00000000-0000-0000-0000-000000000000', 0, 3),
    ('6ea85799-307e-47ea-8150-d9addf5fbfa4', '00000000-0000-0000-0000-000000000000', 0, 4);

-- Stored procedures SqlDataAccessor calls (stored procedure version 6, see
-- SqlDataAccessor.CurrentStoredProcVersion). Parameter names are the ones SqlDataAccessor passes
-- (MySqlConnector binds them by name). Inside a procedure a bare name means the parameter, so
-- table columns are always written with their table alias. An empty Guid in a filter parameter
-- means "any"; rows with an empty UserId are shared by all users.

DELIMITER $$

CREATE OR REPLACE PROCEDURE ConnectionTest()
BEGIN
    SELECT COUNT(*) FROM Users u WHERE 1 = 0;
END$$

-- Users

CREATE OR REPLACE PROCEDURE UserAdd(IN UserId CHAR(36), IN Name VARCHAR(255), IN Domain VARCHAR(255), IN `Type` INT, IN Sid VARCHAR(255))
BEGIN
    INSERT INTO Users (UserId, Name, Domain, Type, Sid) VALUES (UserId, Name, Domain, `Type`, Sid)
    ON DUPLICATE KEY UPDATE Name = VALUES(Name), Domain = VALUES(Domain), Type = VALUES(Type), Sid = VALUES(Sid);
END$$

-- Finds the user by SID (or by name, domain and type when no SID is given) and adds it when it
-- is not known yet.
CREATE OR REPLACE PROCEDURE UserGetId(IN Name VARCHAR(255), IN Domain VARCHAR(255), IN `Type` INT, IN Sid VARCHAR(255), IN ExtraTag TEXT)
BEGIN
    DECLARE foundId CHAR(36) DEFAULT NULL;
    SELECT u.UserId INTO foundId FROM Users u
        WHERE (Sid <> '' AND u.Sid = Sid) OR (Sid = '' AND u.Name = Name AND u.Domain = Domain AND u.Type = `Type`)
        LIMIT 1;
    IF foundId IS NULL THEN
        SET foundId = UUID();
        INSERT INTO Users (UserId, Name, Domain, Type, Sid, ExtraTag) VALUES (foundId, Name, Domain, `Type`, Sid, ExtraTag);
    END IF;
    SELECT u.UserId, u.ExtraTag FROM Users u WHERE u.UserId = foundId;
END$$

CREATE OR REPLACE PROCEDURE UserGetAll()
BEGIN
    SELECT u.UserId, u.Type, u.Name, u.Domain, u.Sid, u.ExtraTag FROM Users u ORDER BY u.Domain, u.Name;
END$$

CREATE OR REPLACE PROCEDURE UserCheckUpdate(IN Name VARCHAR(255), IN Domain VARCHAR(255), IN Sid VARCHAR(255), IN `Type` INT)
BEGIN
    SELECT CAST(COUNT(*) AS SIGNED INTEGER) AS UserCount FROM Users u
        WHERE (Sid <> '' AND u.Sid = Sid) OR (u.Name = Name AND u.Domain = Domain AND u.Type = `Type`);
END$$

CREATE OR REPLACE PROCEDURE UserUpdate(IN UserId CHAR(36), IN Domain VARCHAR(255), IN Sid VARCHAR(255), IN Name VARCHAR(255), IN `Type` INT)
BEGIN
    UPDATE Users u SET u.Domain = Domain, u.Sid = Sid, u.Name = Name, u.Type = `Type` WHERE u.UserId = UserId;
END$$

CREATE OR REPLACE PROCEDURE UserSetTwoFa(IN UserId CHAR(36), IN ExtraTag TEXT)
BEGIN
    UPDATE Users u SET u.ExtraTag = ExtraTag WHERE u.UserId = UserId;
END$$

CREATE OR REPLACE PROCEDURE UserGetSingleUsernames()
BEGIN
    SELECT DISTINCT u.Name FROM Users u ORDER BY u.Name;
END$$

-- Removes the user with everything stored for that user only.
CREATE OR REPLACE PROCEDURE UserRemove(IN UserId CHAR(36))
BEGIN
    DELETE p FROM ItemProperties p WHERE p.UserId = UserId;
    DELETE pu FROM PropertiesUsage pu WHERE pu.UserId = UserId;
    DELETE s FROM BaseItemUserSettings s WHERE s.UserId = UserId;
    DELETE u FROM Users u WHERE u.UserId = UserId;
END$$

-- Security groups

CREATE OR REPLACE PROCEDURE SecurityGroupGetAll()
BEGIN
    SELECT g.GroupId, g.Groupname, g.Description, g.ExtraTag, gu.Id, gu.Domain, gu.Sid, gu.Username, gu.UserType
        FROM SecurityGroups g LEFT JOIN SecurityGroupUsers gu ON gu.GroupId = g.GroupId
        ORDER BY g.Groupname, g.GroupId, gu.Username;
END$$

CREATE OR REPLACE PROCEDURE SecurityGroupAdd(IN GroupId CHAR(36), IN Groupname VARCHAR(255), IN Description TEXT)
BEGIN
    INSERT INTO SecurityGroups (GroupId, Groupname, Description) VALUES (GroupId, Groupname, Description);
END$$

CREATE OR REPLACE PROCEDURE SecurityGroupSet(IN GroupId CHAR(36), IN Groupname VARCHAR(255), IN Description TEXT, IN ExtraTag TEXT)
BEGIN
    INSERT INTO SecurityGroups (GroupId, Groupname, Description, ExtraTag) VALUES (GroupId, Groupname, Description, ExtraTag)
    ON DUPLICATE KEY UPDATE Groupname = VALUES(Groupname), Description = VALUES(Description), ExtraTag = VALUES(ExtraTag);
END$$

CREATE OR REPLACE PROCEDURE SecurityGroupRemove(IN GroupId CHAR(36))
BEGIN
    DELETE a FROM SecurityAssignments a WHERE a.GroupId = GroupId;
    DELETE gu FROM SecurityGroupUsers gu WHERE gu.GroupId = GroupId;
    DELETE g FROM SecurityGroups g WHERE g.GroupId = GroupId;
END$$

-- Members whose group no longer exists.
CREATE OR REPLACE PROCEDURE SecurityGroupUsersInvalidGroups()
BEGIN
    SELECT gu.Id, gu.GroupId, gu.Domain, gu.Sid, gu.Username, gu.UserType FROM SecurityGroupUsers gu
        WHERE NOT EXISTS (SELECT 1 FROM SecurityGroups g WHERE g.GroupId = gu.GroupId);
END$$

-- Id comes back with the id of the new member row (a new one when none was given).
CREATE OR REPLACE PROCEDURE SecurityGroupUsersAdd(INOUT Id CHAR(36), IN GroupId CHAR(36), IN Sid VARCHAR(255), IN Domain VARCHAR(255), IN Username VARCHAR(255), IN UserType INT)
BEGIN
    IF Id IS NULL OR Id = '00000000-0000-0000-0000-000000000000' THEN
        SET Id = UUID();
    END IF;
    INSERT INTO SecurityGroupUsers (Id, GroupId, Sid, Domain, Username, UserType) VALUES (Id, GroupId, Sid, Domain, Username, UserType)
    ON DUPLICATE KEY UPDATE GroupId = VALUES(GroupId), Sid = VALUES(Sid), Domain = VALUES(Domain), Username = VALUES(Username), UserType = VALUES(UserType);
END$$

CREATE OR REPLACE PROCEDURE SecurityGroupUsersDelete(IN GroupId CHAR(36), IN Id CHAR(36))
BEGIN
    DELETE gu FROM SecurityGroupUsers gu WHERE gu.GroupId = GroupId AND gu.Id = Id;
END$$

CREATE OR REPLACE PROCEDURE SecuritySelectGroupsForSids(IN Sids TEXT)
BEGIN
    -- Sids is a list of quoted SIDs: 'S-1-…','S-1-…'
    SELECT DISTINCT gu.GroupId FROM SecurityGroupUsers gu WHERE FIND_IN_SET(gu.Sid, REPLACE(Sids, '''', '')) > 0;
END$$

-- Username is DOMAIN\name, or the bare name of a member without a domain.
CREATE OR REPLACE PROCEDURE SecuritySelectGroupsForUsername(IN Username VARCHAR(255))
BEGIN
    SELECT DISTINCT gu.GroupId FROM SecurityGroupUsers gu
        WHERE IF(gu.Domain = '', gu.Username, CONCAT(gu.Domain, '\\', gu.Username)) = Username;
END$$

-- Security assignments of groups on items

-- Replaces the idents of the group on the item; Idents is a comma separated list (a trailing
-- comma is allowed).
CREATE OR REPLACE PROCEDURE SecurityIdentsOfGroupSet(IN ItemId CHAR(36), IN GroupId CHAR(36), IN Idents TEXT)
BEGIN
    DECLARE rest TEXT DEFAULT IFNULL(Idents, '');
    DECLARE ident VARCHAR(255);
    DECLARE added INT DEFAULT 0;
    DELETE a FROM SecurityAssignments a WHERE a.ItemId = ItemId AND a.GroupId = GroupId;
    WHILE rest <> '' DO
        SET ident = TRIM(SUBSTRING_INDEX(rest, ',', 1));
        SET rest = IF(LOCATE(',', rest) > 0, SUBSTRING(rest, LOCATE(',', rest) + 1), '');
        IF ident <> '' THEN
            INSERT INTO SecurityAssignments (ItemId, GroupId, SecurityIdent) VALUES (ItemId, GroupId, ident);
            SET added = added + 1;
        END IF;
    END WHILE;
    IF added = 0 THEN
        INSERT INTO SecurityAssignments (ItemId, GroupId, SecurityIdent) VALUES (ItemId, GroupId, '');
    END IF;
END$$

CREATE OR REPLACE PROCEDURE SecurityIdentsOfGroupRemove(IN ItemId CHAR(36), IN GroupId CHAR(36))
BEGIN
    DELETE a FROM SecurityAssignments a WHERE a.ItemId = ItemId AND a.GroupId = GroupId;
END$$

CREATE OR REPLACE PROCEDURE SecurityGroupAssignmentsForAllItemsGet()
BEGIN
    SELECT a.ItemId, a.GroupId, a.SecurityIdent FROM SecurityAssignments a ORDER BY a.ItemId, a.GroupId, a.SecurityIdent;
END$$

CREATE OR REPLACE PROCEDURE SecurityIdentsOfGroupGet(IN ItemId CHAR(36), IN GroupId CHAR(36))
BEGIN
    SELECT a.SecurityIdent FROM SecurityAssignments a WHERE a.ItemId = ItemId AND a.GroupId = GroupId ORDER BY a.SecurityIdent;
END$$

CREATE OR REPLACE PROCEDURE SecurityGroupAssignmentsRemoveOne(IN GroupId CHAR(36), IN ItemId CHAR(36))
BEGIN
    DELETE a FROM SecurityAssignments a WHERE a.GroupId = GroupId AND a.ItemId = ItemId;
END$$

CREATE OR REPLACE PROCEDURE SecurityGroupAssignmentsRemove(IN ItemId CHAR(36))
BEGIN
    DELETE a FROM SecurityAssignments a WHERE a.ItemId = ItemId;
END$$

-- Properties (XML data per item, property page and user) and their usage

CREATE OR REPLACE PROCEDURE PropertiesSet(IN UserId CHAR(36), IN RolePropertyId CHAR(36), IN ItemId CHAR(36), IN Data LONGTEXT)
BEGIN
    INSERT INTO ItemProperties (ItemId, UserId, RolePropertyId, Data) VALUES (ItemId, UserId, RolePropertyId, Data)
    ON DUPLICATE KEY UPDATE Data = VALUES(Data);
END$$

CREATE OR REPLACE PROCEDURE PropertiesRemove(IN ItemId CHAR(36), IN UserId CHAR(36), IN RolePropertyId CHAR(36))
BEGIN
    DELETE p FROM ItemProperties p WHERE p.ItemId = ItemId AND p.UserId = UserId AND p.RolePropertyId = RolePropertyId;
END$$

-- The user's own rows and the shared rows; for one item and page the user's own row comes first.
CREATE OR REPLACE PROCEDURE PropertiesGet(IN ItemId CHAR(36), IN UserId CHAR(36), IN RolePropertyId CHAR(36))
BEGIN
    SELECT p.ItemId, p.RolePropertyId, p.UserId, p.Data FROM ItemProperties p
        WHERE (ItemId = '00000000-0000-0000-0000-000000000000' OR p.ItemId = ItemId)
          AND (RolePropertyId = '00000000-0000-0000-0000-000000000000' OR p.RolePropertyId = RolePropertyId)
          AND (p.UserId = UserId OR p.UserId = '00000000-0000-0000-0000-000000000000')
        ORDER BY p.ItemId, p.RolePropertyId, (p.UserId = UserId) DESC;
END$$

-- ItemIdList: comma separated item ids.
CREATE OR REPLACE PROCEDURE PropertiesGetByList(IN UserId CHAR(36), IN ItemIdList LONGTEXT)
BEGIN
    SELECT p.ItemId, p.RolePropertyId, p.UserId, p.Data FROM ItemProperties p
        WHERE FIND_IN_SET(p.ItemId, ItemIdList) > 0
          AND (p.UserId = UserId OR p.UserId = '00000000-0000-0000-0000-000000000000')
        ORDER BY p.ItemId, p.RolePropertyId, (p.UserId = UserId) DESC;
END$$

CREATE OR REPLACE PROCEDURE PropertiesGetAllUsers(IN ItemId CHAR(36), IN RolePropertyId CHAR(36))
BEGIN
    SELECT p.ItemId, p.RolePropertyId, p.UserId, p.Data FROM ItemProperties p
        WHERE p.ItemId = ItemId AND p.RolePropertyId = RolePropertyId
        ORDER BY p.UserId;
END$$

CREATE OR REPLACE PROCEDURE PropertiesUsageSet(IN ItemId CHAR(36), IN UserId CHAR(36), IN RolePropertyId CHAR(36), IN `Usage` INT)
BEGIN
    INSERT INTO PropertiesUsage (ItemId, UserId, RolePropertyId, `Usage`) VALUES (ItemId, UserId, RolePropertyId, `Usage`)
    ON DUPLICATE KEY UPDATE `Usage` = VALUES(`Usage`);
END$$

CREATE OR REPLACE PROCEDURE PropertiesUsageRemove(IN ItemId CHAR(36), IN UserId CHAR(36), IN RolePropertyId CHAR(36))
BEGIN
    DELETE pu FROM PropertiesUsage pu WHERE pu.ItemId = ItemId AND pu.UserId = UserId AND pu.RolePropertyId = RolePropertyId;
END$$

-- SqlDataAccessor keeps the last row of an item and page, so the user's own row comes last.
CREATE OR REPLACE PROCEDURE PropertiesUsageGet(IN ItemId CHAR(36), IN UserId CHAR(36), IN RolePropertyId CHAR(36))
BEGIN
    SELECT pu.ItemId, pu.RolePropertyId, pu.UserId, pu.`Usage` FROM PropertiesUsage pu
        WHERE (ItemId = '00000000-0000-0000-0000-000000000000' OR pu.ItemId = ItemId)
          AND (RolePropertyId = '00000000-0000-0000-0000-000000000000' OR pu.RolePropertyId = RolePropertyId)
          AND (pu.UserId = UserId OR pu.UserId = '00000000-0000-0000-0000-000000000000')
        ORDER BY pu.ItemId, pu.RolePropertyId, (pu.UserId = UserId);
END$$

CREATE OR REPLACE PROCEDURE PropertiesUsageGetByList(IN UserId CHAR(36), IN ItemIdList LONGTEXT)
BEGIN
    SELECT pu.ItemId, pu.RolePropertyId, pu.UserId, pu.`Usage` FROM PropertiesUsage pu
        WHERE FIND_IN_SET(pu.ItemId, ItemIdList) > 0
          AND (pu.UserId = UserId OR pu.UserId = '00000000-0000-0000-0000-000000000000')
        ORDER BY pu.ItemId, pu.RolePropertyId, (pu.UserId = UserId);
END$$

-- Base items (the tree)

CREATE OR REPLACE PROCEDURE BaseItemSet(IN ItemId CHAR(36), IN ParentItemId CHAR(36), IN UserId CHAR(36), IN Text VARCHAR(1024), IN NodeTypeId CHAR(36),
    IN Description TEXT, IN ExternalId VARCHAR(1024), IN ImageId CHAR(36), IN Private BOOLEAN)
BEGIN
    INSERT INTO BaseItems (ItemId, ParentItemId, UserId, Text, NodeTypeId, Description, ExternalId, ImageId, Private)
        VALUES (ItemId, ParentItemId, UserId, Text, NodeTypeId, Description, ExternalId, ImageId, Private)
    ON DUPLICATE KEY UPDATE ParentItemId = VALUES(ParentItemId), UserId = VALUES(UserId), Text = VALUES(Text), NodeTypeId = VALUES(NodeTypeId),
        Description = VALUES(Description), ExternalId = VALUES(ExternalId), ImageId = VALUES(ImageId), Private = VALUES(Private);
END$$

CREATE OR REPLACE PROCEDURE BaseItemSortSet(IN ItemId CHAR(36), IN UserId CHAR(36), IN Sort BOOLEAN)
BEGIN
    INSERT INTO BaseItemUserSettings (ItemId, UserId, Sort) VALUES (ItemId, UserId, Sort)
    ON DUPLICATE KEY UPDATE Sort = VALUES(Sort);
END$$

CREATE OR REPLACE PROCEDURE BaseItemOrderSet(IN ItemId CHAR(36), IN UserId CHAR(36), IN Sequence INT)
BEGIN
    INSERT INTO BaseItemUserSettings (ItemId, UserId, Sequence) VALUES (ItemId, UserId, Sequence)
    ON DUPLICATE KEY UPDATE Sequence = VALUES(Sequence);
END$$

-- Removes the item with its properties, usages, roles, assignments, states and user settings.
CREATE OR REPLACE PROCEDURE BaseItemRemove(IN ItemId CHAR(36))
BEGIN
    DELETE p FROM ItemProperties p WHERE p.ItemId = ItemId;
    DELETE pu FROM PropertiesUsage pu WHERE pu.ItemId = ItemId;
    DELETE r FROM BaseItemRoles r WHERE r.ItemId = ItemId;
    DELETE a FROM SecurityAssignments a WHERE a.ItemId = ItemId;
    DELETE st FROM ItemStates st WHERE st.ItemId = ItemId;
    DELETE s FROM BaseItemUserSettings s WHERE s.ItemId = ItemId;
    DELETE b FROM BaseItems b WHERE b.ItemId = ItemId;
END$$

-- Copies the item ItemId as CopyItemId below CopyParentItemId, with its properties, usages,
-- roles, assignments and user settings.
CREATE OR REPLACE PROCEDURE ItemCopy(IN ItemId CHAR(36), IN CopyItemId CHAR(36), IN CopyParentItemId CHAR(36))
BEGIN
    INSERT INTO BaseItems (ItemId, ParentItemId, UserId, Text, NodeTypeId, Description, ExternalId, ImageId, Private)
        SELECT CopyItemId, CopyParentItemId, b.UserId, b.Text, b.NodeTypeId, b.Description, b.ExternalId, b.ImageId, b.Private
        FROM BaseItems b WHERE b.ItemId = ItemId;
    INSERT INTO ItemProperties (ItemId, UserId, RolePropertyId, Data)
        SELECT CopyItemId, p.UserId, p.RolePropertyId, p.Data FROM ItemProperties p WHERE p.ItemId = ItemId;
    INSERT INTO PropertiesUsage (ItemId, UserId, RolePropertyId, `Usage`)
        SELECT CopyItemId, pu.UserId, pu.RolePropertyId, pu.`Usage` FROM PropertiesUsage pu WHERE pu.ItemId = ItemId;
    INSERT INTO BaseItemRoles (ItemId, RoleId)
        SELECT CopyItemId, r.RoleId FROM BaseItemRoles r WHERE r.ItemId = ItemId;
    INSERT INTO SecurityAssignments (ItemId, GroupId, SecurityIdent)
        SELECT CopyItemId, a.GroupId, a.SecurityIdent FROM SecurityAssignments a WHERE a.ItemId = ItemId;
    INSERT INTO BaseItemUserSettings (ItemId, UserId, Sort, Sequence)
        SELECT CopyItemId, s.UserId, s.Sort, s.Sequence FROM BaseItemUserSettings s WHERE s.ItemId = ItemId;
END$$

CREATE OR REPLACE PROCEDURE BaseItemRolesAdd(IN ItemId CHAR(36), IN RoleId CHAR(36))
BEGIN
    INSERT IGNORE INTO BaseItemRoles (ItemId, RoleId) VALUES (ItemId, RoleId);
END$$

CREATE OR REPLACE PROCEDURE BaseItemRolesRemove(IN ItemId CHAR(36), IN RoleId CHAR(36))
BEGIN
    DELETE r FROM BaseItemRoles r WHERE r.ItemId = ItemId AND r.RoleId = RoleId;
END$$

-- An empty ItemId gives the roles of every item.
CREATE OR REPLACE PROCEDURE BaseItemRolesGet(IN ItemId CHAR(36))
BEGIN
    SELECT r.ItemId, r.RoleId FROM BaseItemRoles r
        WHERE ItemId = '00000000-0000-0000-0000-000000000000' OR r.ItemId = ItemId
        ORDER BY r.ItemId;
END$$

-- Items the user may see (shared ones and the user's private ones) with the user's sort flag,
-- the parent's sort flag and the user's position.
CREATE OR REPLACE PROCEDURE BaseItemGetAll(IN UserId CHAR(36))
BEGIN
    SELECT b.ItemId, b.ParentItemId, b.UserId, b.NodeTypeId, b.ImageId, b.Text, b.Description, b.ExternalId, b.Private,
           COALESCE(s.Sort, ds.Sort) AS Sort, COALESCE(ps.Sort, dps.Sort) AS ParentSort, COALESCE(s.Sequence, ds.Sequence) AS Sequence
        FROM BaseItems b
        LEFT JOIN BaseItemUserSettings s ON s.ItemId = b.ItemId AND s.UserId = UserId
        LEFT JOIN BaseItemUserSettings ps ON ps.ItemId = b.ParentItemId AND ps.UserId = UserId
        LEFT JOIN BaseItemUserSettings ds ON ds.ItemId = b.ItemId AND ds.UserId = '00000000-0000-0000-0000-000000000000'
        LEFT JOIN BaseItemUserSettings dps ON dps.ItemId = b.ParentItemId AND dps.UserId = '00000000-0000-0000-0000-000000000000'
        WHERE b.Private = 0 OR b.UserId = UserId
        ORDER BY b.ParentItemId, Sequence, b.Text;
END$$

CREATE OR REPLACE PROCEDURE BaseItemGetChilds(IN ParentItemId CHAR(36), IN UserId CHAR(36))
BEGIN
    SELECT b.ItemId, b.ParentItemId, b.UserId, b.NodeTypeId, b.ImageId, b.Text, b.Description, b.ExternalId, b.Private,
           COALESCE(s.Sort, ds.Sort) AS Sort, COALESCE(ps.Sort, dps.Sort) AS ParentSort, COALESCE(s.Sequence, ds.Sequence) AS Sequence
        FROM BaseItems b
        LEFT JOIN BaseItemUserSettings s ON s.ItemId = b.ItemId AND s.UserId = UserId
        LEFT JOIN BaseItemUserSettings ps ON ps.ItemId = b.ParentItemId AND ps.UserId = UserId
        LEFT JOIN BaseItemUserSettings ds ON ds.ItemId = b.ItemId AND ds.UserId = '00000000-0000-0000-0000-000000000000'
        LEFT JOIN BaseItemUserSettings dps ON dps.ItemId = b.ParentItemId AND dps.UserId = '00000000-0000-0000-0000-000000000000'
        WHERE b.ParentItemId = ParentItemId AND (b.Private = 0 OR b.UserId = UserId)
        ORDER BY Sequence, b.Text;
END$$

CREATE OR REPLACE PROCEDURE BaseItemGet(IN ItemId CHAR(36), IN UserId CHAR(36))
BEGIN
    SELECT b.ItemId, b.ParentItemId, b.UserId, b.NodeTypeId, b.ImageId, b.Text, b.Description, b.ExternalId, b.Private,
           COALESCE(s.Sort, ds.Sort) AS Sort, COALESCE(ps.Sort, dps.Sort) AS ParentSort, COALESCE(s.Sequence, ds.Sequence) AS Sequence
        FROM BaseItems b
        LEFT JOIN BaseItemUserSettings s ON s.ItemId = b.ItemId AND s.UserId = UserId
        LEFT JOIN BaseItemUserSettings ps ON ps.ItemId = b.ParentItemId AND ps.UserId = UserId
        LEFT JOIN BaseItemUserSettings ds ON ds.ItemId = b.ItemId AND ds.UserId = '00000000-0000-0000-0000-000000000000'
        LEFT JOIN BaseItemUserSettings dps ON dps.ItemId = b.ParentItemId AND dps.UserId = '00000000-0000-0000-0000-000000000000'
        WHERE b.ItemId = ItemId AND (b.Private = 0 OR b.UserId = UserId);
END$$

-- Logs (timestamps in UTC)

-- Without Timestamp the server's current UTC time is taken; without LogId a new one.
CREATE OR REPLACE PROCEDURE LogsAdd(IN LogId CHAR(36), IN LogType INT, IN Username VARCHAR(255), IN ItemName VARCHAR(1024), IN Computer VARCHAR(255),
    IN ItemId CHAR(36), IN Details LONGTEXT, IN `Timestamp` DATETIME(3))
BEGIN
    IF LogId IS NULL OR LogId = '00000000-0000-0000-0000-000000000000' THEN
        SET LogId = UUID();
    END IF;
    INSERT INTO Logs (LogId, LogType, Timestamp, Username, ItemId, ItemName, Computer, Details)
        VALUES (LogId, LogType, IFNULL(`Timestamp`, UTC_TIMESTAMP(3)), Username, ItemId, ItemName, Computer, Details);
END$$

-- An empty LogId removes every log of the type for the item; an empty ItemId as well every log
-- of the type.
CREATE OR REPLACE PROCEDURE LogsRemove(IN ItemId CHAR(36), IN LogType INT, IN LogId CHAR(36))
BEGIN
    DELETE l FROM Logs l
        WHERE l.LogType = LogType
          AND (ItemId = '00000000-0000-0000-0000-000000000000' OR l.ItemId = ItemId)
          AND (LogId = '00000000-0000-0000-0000-000000000000' OR l.LogId = LogId);
END$$

-- Days > 0 removes the logs of the type older than that many days; Count > 0 keeps only the
-- newest Count logs of the type.
CREATE OR REPLACE PROCEDURE LogsRemoveByDaysAndCount(IN LogType INT, IN Days INT, IN `Count` INT)
BEGIN
    DECLARE cutoff DATETIME(3);
    IF Days > 0 THEN
        DELETE l FROM Logs l WHERE l.LogType = LogType AND l.Timestamp < UTC_TIMESTAMP(3) - INTERVAL Days DAY;
    END IF;
    IF `Count` > 0 THEN
        SELECT l.Timestamp INTO cutoff FROM Logs l WHERE l.LogType = LogType ORDER BY l.Timestamp DESC LIMIT 1 OFFSET `Count`;
        IF cutoff IS NOT NULL THEN
            DELETE l FROM Logs l WHERE l.LogType = LogType AND l.Timestamp <= cutoff;
        END IF;
    END IF;
END$$

-- Empty filter values match everything; the text filters match parts of the text. A date of
-- 9999-12-31 (DateTime.MaxValue) leaves that end of the range open.
CREATE OR REPLACE PROCEDURE LogsGet(IN LogType INT, IN ItemId CHAR(36), IN WhereDateStart DATETIME(3), IN WhereDateEnd DATETIME(3),
    IN WhereItemName VARCHAR(1024), IN WhereUsername VARCHAR(255), IN WhereComputer VARCHAR(255))
BEGIN
    SELECT l.LogId, l.LogType, l.Timestamp, l.Username, l.ItemId, l.ItemName, l.Computer, l.Details FROM Logs l
        WHERE l.LogType = LogType
          AND (ItemId = '00000000-0000-0000-0000-000000000000' OR l.ItemId = ItemId)
          AND (WhereDateStart >= '9999-12-31' OR l.Timestamp >= WhereDateStart)
          AND (WhereDateEnd >= '9999-12-31' OR l.Timestamp < WhereDateEnd)
          AND (IFNULL(WhereItemName, '') = '' OR l.ItemName LIKE CONCAT('%', WhereItemName, '%'))
          AND (IFNULL(WhereUsername, '') = '' OR l.Username LIKE CONCAT('%', WhereUsername, '%'))
          AND (IFNULL(WhereComputer, '') = '' OR l.Computer LIKE CONCAT('%', WhereComputer, '%'))
        ORDER BY l.Timestamp DESC;
END$$

-- Item states (check-out and the like)

CREATE OR REPLACE PROCEDURE ItemStateGet(IN ItemId CHAR(36))
BEGIN
    SELECT st.ItemId, st.StateType, st.UserId, st.StartTime, st.EndTime, st.Comment, st.AutoCheckin, st.ExtraTag FROM ItemStates st
        WHERE st.ItemId = ItemId ORDER BY st.StartTime;
END$$

-- One state per item and state type.
CREATE OR REPLACE PROCEDURE ItemStateSet(IN ItemId CHAR(36), IN StateType INT, IN UserId CHAR(36), IN StartTime DATETIME(3), IN EndTime DATETIME(3),
    IN Comment TEXT, IN AutoCheckin BOOLEAN, IN ExtraTag TEXT)
BEGIN
    DELETE st FROM ItemStates st WHERE st.ItemId = ItemId AND st.StateType = StateType;
    INSERT INTO ItemStates (ItemId, StateType, UserId, StartTime, EndTime, Comment, AutoCheckin, ExtraTag)
        VALUES (ItemId, StateType, UserId, StartTime, EndTime, Comment, AutoCheckin, ExtraTag);
END$$

CREATE OR REPLACE PROCEDURE ItemStateRemove(IN ItemId CHAR(36))
BEGIN
    DELETE st FROM ItemStates st WHERE st.ItemId = ItemId;
END$$

-- Removes all items with their properties, usages, roles, assignments, states and user settings,
-- and all logs (before an old environment is imported). Users and security groups stay, so the
-- current user (CurrentUserId) keeps its login.
CREATE OR REPLACE PROCEDURE ClearAll(IN CurrentUserId CHAR(36))
BEGIN
    DELETE FROM ItemProperties;
    DELETE FROM PropertiesUsage;
    DELETE FROM BaseItemRoles;
    DELETE FROM SecurityAssignments;
    DELETE FROM ItemStates;
    DELETE FROM BaseItemUserSettings;
    DELETE FROM BaseItems;
    DELETE FROM Logs;
END$$

DELIMITER ;

using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;

namespace CloudAdminDataAccess
{
    /// <summary>
    /// Everything a file environment holds, serialized as one XML document. Properties, usages
    /// and roles sit on each BaseItem since scheme version 4; the flat lists remain for older
    /// files and for exported user and environment settings.
    /// </summary>
    public class XmlDataStruct
    {
        public List<BaseItem> BaseItems = new List<BaseItem>();
        public List<PropertiesItemData> Properties = new List<PropertiesItemData>();
        public List<PropertiesItemUsage> PropertiesUsage = new List<PropertiesItemUsage>();
        public List<BaseItemRoleAssignments> Roles = new List<BaseItemRoleAssignments>();
        public List<LogItem> Logs = new List<LogItem>();
        public List<SecurityGroup> SecurityGroups = new List<SecurityGroup>();
        public List<SecurityGroupAssignments> SecurityGroupAssignments = new List<SecurityGroupAssignments>();
        public List<Guid> AssignedGroups = new List<Guid>();
        public ConsoleUser User;

        public BaseItem GlobalSettingsBaseItem;
        public BaseItem GlobalDefaultConnectionBaseItem;
        public BaseItem GlobalQuickConnectBaseItem;
        public BaseItem GlobalSecurityBaseItem = new BaseItem();
    }
}

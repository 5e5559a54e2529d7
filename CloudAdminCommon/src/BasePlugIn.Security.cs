using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.Security;

namespace CloudAdminCommon
{
    public partial class BasePlugIn : IPlugInSecurityTypes
    {
        /// <summary>
        /// The standard rights of the folders and items of the navigation trees, and the global
        /// rights (node type Guid.Empty), one per SecurityIdents constant.
        /// </summary>
        public List<ItemSecurityType> GetPlugInSecurityTypes()
        {
            List<ItemSecurityType> types = new List<ItemSecurityType>();
            foreach (Guid nodeTypeId in new[] { NodeTypeIds.FolderConnections, NodeTypeIds.Connection, NodeTypeIds.FolderApplications, NodeTypeIds.Application, NodeTypeIds.FolderCredentials, NodeTypeIds.Credential })
                SecurityTypesAccessor.AddStandardIdents(nodeTypeId, types);
            int sortOrder = 0;
            foreach (FieldInfo field in typeof(SecurityIdents).GetFields(BindingFlags.Public | BindingFlags.Static))
                types.Add(new ItemSecurityType(Guid.Empty, (string)field.GetValue(null), Regex.Replace(field.Name, "(?<=[a-z])(?=[A-Z])", " "), sortOrder += 10, "Global", 1, false));
            return types;
        }
    }
}

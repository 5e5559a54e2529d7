/*
 * Read-only description of one properties page for a node role. It gives the node types the page
 * applies to, its data object and data type, and the control that edits it. It also carries rules
 * on usage, visibility and creation.
 */
using CloudAdminAPI.DataObjects;
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface INodeRoleProperties
    {
        Guid RolePropertiesId { get; }
        Guid NodeTypeId { get; }
        List<Guid> NodeTypeIdList { get; }
        Guid NodeRoleId { get; }
        string Text { get; }
        object PropertyDataObject { get; }
        Type PropertyDataType { get; }
        /// <summary>
        /// The full type name and the assembly name are given as strings alongside the
        /// PropertyControl instance below.
        /// </summary>
        string PropertyControlFullname { get; }
        string PropertyControlAssemblyName { get; }
        IPropertiesControl PropertyControl { get; }
        PropertiesAllowedUsageTypes AllowedUsageType { get; }
        bool ShowAlways { get; }
        int HelpTopicId { get; }
        int AllowedEnvironmentTypes { get; }
        bool NotSelectable { get; }
        Guid ShowOnParentNodeRoleId { get; }
        Guid CreateDataOnParentNodeRoleId { get; }
        Guid DoNotShowOnParentNodeRoleId { get; }
        bool DoNotShowOnRootNode { get; }
        bool OnlyUseForAll { get; }
        bool AllowConnectionPropertiesOverride { get; }
        bool CreateAlwaysProperties { get; }
    }
}

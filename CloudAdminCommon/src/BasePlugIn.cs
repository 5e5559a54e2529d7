/*
 * Supplies the built-in catalogue through the plug-in interfaces: the node types, the relations
 * that decide what can be created where, the general roles and the property pages. Each getter
 * builds new lists on every call, so a caller can keep or change what it receives without
 * affecting later calls. Property pages are made by the Page helper, which applies the settings
 * common to all of them, and the settings pages are appended last through the partial
 * AddSettingsPages.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.Utils.Svg;

namespace CloudAdminCommon
{
    /// <summary>
    /// What the program offers without any plug-in: the node types of the navigation tree and
    /// which of them may be created below which, the general roles, and the property pages of
    /// connections, folders, credentials, external applications, layouts, views and the global
    /// settings. PlugInAccessor.Initialize registers it before the plug-ins of the folder.
    /// </summary>
    public partial class BasePlugIn : IPlugIn, IPlugInNodeTypes, IPlugInNodeRelations, IPlugInNodeRoles, IPlugInNodeRoleProperties
    {
        public const string AssemblyFileName = "CloudAdminCommon.dll";

        public string PlugInName
        {
            get { return "Base"; }
        }

        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.Base; }
        }

        /// <summary>
        /// Reports false, so this plug-in is not offered for disabling.
        /// </summary>
        public bool PlugInDisableAllowed
        {
            get { return false; }
        }

        public SvgImage PlugInImage
        {
            get { return null; }
        }

        public List<INodeType> GetPlugInNodeTypes()
        {
            // Several folder types share the text "Folder" but have a separate id per tree, so
            // relations and pages can tell connection folders from credential or application
            // folders. Favorites reuse the connection image, and layout and view folders use the
            // root images.
            return new List<INodeType>
            {
                new NodeType { NodeTypeId = NodeTypeIds.Settings, Text = "Settings", ImageId = ImageIds.Settings },
                new NodeType { NodeTypeId = NodeTypeIds.FolderConnections, Text = "Folder", ImageId = ImageIds.Folder },
                new NodeType { NodeTypeId = NodeTypeIds.Connection, Text = "Connection", ImageId = ImageIds.Connection },
                new NodeType { NodeTypeId = NodeTypeIds.Session, Text = "Session", ImageId = ImageIds.Session },
                new NodeType { NodeTypeId = NodeTypeIds.FolderApplications, Text = "Folder", ImageId = ImageIds.Folder },
                new NodeType { NodeTypeId = NodeTypeIds.Application, Text = "External application", ImageId = ImageIds.Application },
                new NodeType { NodeTypeId = NodeTypeIds.FolderCredentials, Text = "Folder", ImageId = ImageIds.Folder },
                new NodeType { NodeTypeId = NodeTypeIds.Credential, Text = "Credential", ImageId = ImageIds.Credential },
                new NodeType { NodeTypeId = NodeTypeIds.KeyFile, Text = "Key file", ImageId = ImageIds.KeyFile },
                new NodeType { NodeTypeId = NodeTypeIds.FolderFavorites, Text = "Favorites folder", ImageId = ImageIds.Folder },
                new NodeType { NodeTypeId = NodeTypeIds.FavoritesLink, Text = "Favorite", ImageId = ImageIds.Connection },
                new NodeType { NodeTypeId = NodeTypeIds.FolderLink, Text = "Linked folder", ImageId = ImageIds.Folder },
                new NodeType { NodeTypeId = NodeTypeIds.FolderLayouts, Text = "Folder", ImageId = ImageIds.RootLayouts },
                new NodeType { NodeTypeId = NodeTypeIds.Layout, Text = "Layout", ImageId = ImageIds.Layout },
                new NodeType { NodeTypeId = NodeTypeIds.FolderViews, Text = "Folder", ImageId = ImageIds.RootViews },
                new NodeType { NodeTypeId = NodeTypeIds.View, Text = "View", ImageId = ImageIds.View }
            };
        }

        /// <summary>
        /// What the "New" menu of a node offers: folders and their items in each tree; favorites
        /// are added from the items themselves, so their relations are read-only.
        /// </summary>
        public List<INodeRelation> GetPlugInNodeRelations()
        {
            // Sequence orders the entries of the New menu under one parent: folders take 0, items
            // 1 and links 2. Only sequence 1 becomes the default entry, as Relation derives it, so
            // a connection folder defaults to a new connection. Layout and view folders, whose
            // only entry has sequence 0, have no default.
            return new List<INodeRelation>
            {
                Relation(NodeTypeIds.FolderConnections, NodeTypeIds.FolderConnections, 0, false),
                Relation(NodeTypeIds.FolderConnections, NodeTypeIds.Connection, 1, false),
                Relation(NodeTypeIds.FolderCredentials, NodeTypeIds.FolderCredentials, 0, false),
                Relation(NodeTypeIds.FolderCredentials, NodeTypeIds.Credential, 1, false),
                Relation(NodeTypeIds.FolderApplications, NodeTypeIds.FolderApplications, 0, false),
                Relation(NodeTypeIds.FolderApplications, NodeTypeIds.Application, 1, false),
                Relation(NodeTypeIds.FolderFavorites, NodeTypeIds.FolderFavorites, 0, false),
                Relation(NodeTypeIds.FolderFavorites, NodeTypeIds.FavoritesLink, 1, true),
                Relation(NodeTypeIds.FolderFavorites, NodeTypeIds.FolderLink, 2, true),
                Relation(NodeTypeIds.FolderLayouts, NodeTypeIds.Layout, 0, false),
                Relation(NodeTypeIds.FolderViews, NodeTypeIds.View, 0, false)
            };
        }

        private static NodeTypeRelation Relation(Guid parentTypeId, Guid typeId, int sequence, bool readOnlyNew)
        {
            // DefaultNew is derived, not passed: it is true exactly for sequence 1, so changing a
            // sequence also changes which entry is the default.
            return new NodeTypeRelation { NodeParentTypeId = parentTypeId, NodeTypeId = typeId, Sequence = sequence, DefaultNew = sequence == 1, ReadOnlyNew = readOnlyNew };
        }

        public List<INodeRole> GetPlugInNodeRoles()
        {
            // All base roles are always shown and kept out of quick connect; each settings role
            // has its own role group, while General and Credentials share one.
            return new List<INodeRole>
            {
                new NodeRole { NodeRoleId = NodeRoleIds.General, NodeRoleGroupId = NodeRoleGroupIds.General, Text = "General", ImageId = ImageIds.Settings, ShowAlways = true, NotForQuickConnect = true },
                new NodeRole { NodeRoleId = NodeRoleIds.Credentials, NodeRoleGroupId = NodeRoleGroupIds.General, Text = "Credentials", ImageId = ImageIds.Credential, ShowAlways = true, NotForQuickConnect = true },
                new NodeRole { NodeRoleId = NodeRoleIds.UserSettings, NodeRoleGroupId = NodeRoleGroupIds.UserSettings, Text = "User settings", ImageId = ImageIds.Category_UserSettings, ShowAlways = true, NotForQuickConnect = true },
                new NodeRole { NodeRoleId = NodeRoleIds.EnvironmentSettings, NodeRoleGroupId = NodeRoleGroupIds.EnvironmentSettings, Text = "Environment settings", ImageId = ImageIds.Category_EnvironmentSettings, ShowAlways = true, NotForQuickConnect = true },
                new NodeRole { NodeRoleId = NodeRoleIds.ProfileSettings, NodeRoleGroupId = NodeRoleGroupIds.ProfileSettings, Text = "Profile settings", ImageId = ImageIds.Category_ProfileSettings, ShowAlways = true, NotForQuickConnect = true }
            };
        }

        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            // One list instance goes to several pages and, having two entries, becomes each page's
            // NodeTypeIdList, so changing it for one page changes it for all of them.
            List<Guid> connectionTypes = new List<Guid> { NodeTypeIds.Connection, NodeTypeIds.FolderConnections };
            List<INodeRoleProperties> pages = new List<INodeRoleProperties>
            {
                Page(NodeRolePropertyIds.BaseProperties, null, NodeRoleIds.General, "General", "CloudAdminCommon.BaseProperties", new BaseItem()),
                Page(NodeRolePropertyIds.BaseRoles, new List<Guid> { NodeTypeIds.Connection, NodeTypeIds.FolderConnections, NodeTypeIds.FolderCredentials }, NodeRoleIds.General, "Roles", "CloudAdminCommon.BaseRoles", new List<Guid>()),
                Page(NodeRolePropertyIds.BaseSecurity, null, NodeRoleIds.General, "Security", "CloudAdminCommon.Controls.BaseSecurityControl", new List<CloudAdminAPI.Security.SecurityGroupAssignments>()),
                Page(NodeRolePropertyIds.ConnectionProperties, connectionTypes, NodeRoleIds.General, "Connection", "CloudAdminCommon.Controls.ConnectionPropertiesControl", new ConnectionProperties()),
                Page(NodeRolePropertyIds.FolderConnection, new List<Guid> { NodeTypeIds.FolderConnections }, NodeRoleIds.General, "Folder", "CloudAdminCommon.Controls.FolderConnectionControl", new FolderConnectionProperties()),
                Page(NodeRolePropertyIds.CredAssignment, connectionTypes, NodeRoleIds.General, "Credentials", "CloudAdminCommon.Controls.CredAssignmentControl", new AssignedCredentialsProperties(), PropertiesAllowedUsageTypes.PersonalAndInherited),
                Page(NodeRolePropertyIds.ConnectionPrePostApp, connectionTypes, NodeRoleIds.General, "Pre/post applications", "CloudAdminCommon.Controls.ConnectionPrePostAppControl", new ConnectionPrePostAppProperties()),
                Page(NodeRolePropertyIds.BaseDisplay, connectionTypes, NodeRoleIds.General, "Display", "CloudAdminCommon.Controls.BaseDisplayControl", new DisplayProperties()),
                Page(NodeRolePropertyIds.BaseSizePosition, connectionTypes, NodeRoleIds.General, "Size and position", "CloudAdminCommon.Controls.BaseSizePositionControl", new SizeAndPositionProperties(), PropertiesAllowedUsageTypes.OnlyPersonal),
                Page(NodeRolePropertyIds.CredentialProperties, new List<Guid> { NodeTypeIds.Credential }, NodeRoleIds.Credentials, "Credential", "CloudAdminCommon.Controls.CredentialPropertiesControl", new CredentialsProperties()),
                Page(NodeRolePropertyIds.Layout_General, new List<Guid> { NodeTypeIds.Layout }, NodeRoleIds.General, "Layout", "CloudAdminCommon.Controls.LayoutPropertiesControl", new LayoutProperties()),
                Page(NodeRolePropertyIds.ExtAppProperties, new List<Guid> { NodeTypeIds.Application }, NodeRoleIds.General, "Application", "CloudAdminCommon.Controls.ExtAppPropertiesControl", new ExtAppProperties())
            };
            // The settings pages come after all item pages; without an implementing part, the call
            // would compile away and no settings pages would appear.
            AddSettingsPages(pages);
            return pages;
        }

        /// <summary>The pages of the global settings item (BasePlugIn.Settings.cs).</summary>
        partial void AddSettingsPages(List<INodeRoleProperties> pages);

        /// <summary>allowedUsage: personal credentials of a connection, the window position per user.</summary>
        private static NodeRoleProperties Page(Guid pageId, List<Guid> nodeTypeIds, Guid roleId, string text, string controlName, object dataObject, PropertiesAllowedUsageTypes allowedUsage = PropertiesAllowedUsageTypes.DefaultInherit)
        {
            NodeRoleProperties page = new NodeRoleProperties();
            page.RolePropertiesId = pageId;
            // an empty NodeTypeId makes the page global, so a list keeps its first type there too
            if (nodeTypeIds != null)
                page.NodeTypeId = nodeTypeIds[0];
            // Example: connectionTypes gives NodeTypeId Connection and a NodeTypeIdList of both
            // types, while a list holding only Layout sets NodeTypeId and no list.
            if (nodeTypeIds != null && nodeTypeIds.Count > 1)
                page.NodeTypeIdList = nodeTypeIds;
            page.NodeRoleId = roleId;
            page.Text = text;
            page.PropertyControlFullname = controlName;
            // Every base page names its control in the file this assembly was loaded from, so
            // controlName has to be a type defined in this assembly.
            page.PropertyControlAssemblyName = typeof(BasePlugIn).Assembly.Location;
            // The data object gives the page its data type and default values, and each call
            // passes a new one, so pages share no data.
            page.PropertyDataObject = dataObject;
            // Every base page is always shown.
            page.ShowAlways = true;
            page.AllowedUsageType = allowedUsage;
            return page;
        }
    }
}

/*
 * Adds the pages of the global settings node to the list built in GetPlugInNodeRoleProperties, in
 * the order they are to appear: the user pages first, then the environment pages. Each page has an
 * id from NodeRolePropertyIds, a title shown to the user, and an editor control under
 * CloudAdminCommon.Controls. It carries a fresh settings object with default values as its data,
 * so no two pages share an instance.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon
{
    public partial class BasePlugIn
    {
        /// <summary>
        /// One page per settings object that ConfigDataAccessor reads from the global settings
        /// item: the user's own settings are kept per user, the environment's for all users.
        /// </summary>
        partial void AddSettingsPages(List<INodeRoleProperties> pages)
        {
            // User pages belong to the UserSettings role and are marked personal-only, so each
            // user keeps their own values and nothing is inherited.
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_Application, "Application", "ApplicationSettingsControl", new ApplicationSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_Connections, "Connections", "ConnectionSettingsControl", new ConnectionSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_Layout, "Layout", "LayoutSettingsControl", new LayoutSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_FilterFind, "Filter and find", "FilterSettingsControl", new FilterSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_Media, "Screenshots and videos", "MediaSettingsControl", new MediaSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_ContextMenu, "Context menu", "ContextMenuSettingsControl", new ContextMenuSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_QuickConnect, "Quick connect", "QuickConnectSettingsControl", new QuickConnectSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_QuickSearch, "Quick search", "QuickSearchSettingsControl", new QuickSearchSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_StartupCache, "Startup cache", "StartupCacheSettingsControl", new StartupCacheSettings()));
            pages.Add(UserPage(NodeRolePropertyIds.UserSettings_Favorites, "Favorites", "FavoritesSettingsControl", new FavoritesSettings()));
            // Environment pages belong to the EnvironmentSettings role and keep Page's default
            // inheriting usage type, so one value applies to every user.
            pages.Add(EnvironmentPage(NodeRolePropertyIds.EnvironmentSettings_Common, "Common", "CommonEnvSettingsControl", new CommonEnvSettings()));
            pages.Add(EnvironmentPage(NodeRolePropertyIds.EnvironmentSettings_Logs, "Logs", "LogSettingsControl", new LogSettings()));
            pages.Add(EnvironmentPage(NodeRolePropertyIds.EnvironmentSettings_Permissions, "Permissions", "PermissionsSettingsControl", new PermissionsSettings()));
            pages.Add(EnvironmentPage(NodeRolePropertyIds.EnvironmentSettings_Tfa, "Two-factor authentication", "TfaSettingsControl", new TfaSettings()));
            pages.Add(EnvironmentPage(NodeRolePropertyIds.EnvironmentSettings_Okta, "Okta", "OktaSettingsControl", new OktaSettings()));
            pages.Add(EnvironmentPage(NodeRolePropertyIds.EnvironmentSettings_CustomFields, "Custom fields", "CustomFieldsSettingsControl", new ConnectionCustomFieldsSettings()));
            pages.Add(EnvironmentPage(NodeRolePropertyIds.EnvironmentSettings_LockStatus, "Lock status", "LockStatusSettingsControl", new LockStatusSettings()));
        }

        /// <summary>A page of the user's own settings (stored per user, as ConfigDataAccessor saves them).</summary>
        private static NodeRoleProperties UserPage(Guid pageId, string text, string control, object dataObject)
        {
            // With a single node type, Page sets only NodeTypeId and no NodeTypeIdList; the short
            // control name is completed to its full type name here.
            NodeRoleProperties page = Page(pageId, new List<Guid> { NodeTypeIds.Settings }, NodeRoleIds.UserSettings, text, "CloudAdminCommon.Controls." + control, dataObject);
            // Set after Page returns, because Page has already assigned the default usage type and
            // this overrides it.
            page.AllowedUsageType = PropertiesAllowedUsageTypes.OnlyPersonal;
            return page;
        }

        private static NodeRoleProperties EnvironmentPage(Guid pageId, string text, string control, object dataObject)
        {
            // No usage type is passed, so the page gets
            // PropertiesAllowedUsageTypes.DefaultInherit.
            return Page(pageId, new List<Guid> { NodeTypeIds.Settings }, NodeRoleIds.EnvironmentSettings, text, "CloudAdminCommon.Controls." + control, dataObject);
        }
    }
}

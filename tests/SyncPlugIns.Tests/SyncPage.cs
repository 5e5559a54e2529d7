using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using prileno.vSIT2;
using Xunit;
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using CommonHelper.License;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// A sync folder's property page, opened from the navigation tree as the user opens it.
    /// </summary>
    internal static class SyncPage
    {
        /// <summary>
        /// The runner's folder is the process's start-up folder, so PlugInAccessor loads the
        /// plug-ins from the folder of the program's assemblies, as it does for the PowerShell module.
        /// </summary>
        static SyncPage()
        {
            PlugInAccessor.InitializeForPS();
        }

        /// <summary>Opens the main window (MainWindow.Open) with the sync plug-ins loaded.</summary>
        public static void Open(string name, Action<Desktop> steps)
        {
            MainWindow.Open(name, steps);
        }

        /// <summary>
        /// Stands behind the licence check: the licence object a passed check leaves in memory,
        /// with the product type the job needs.
        /// </summary>
        public static void Licence(ProductType type)
        {
            LicenseClass licence = new LicenseClass("Tests", string.Empty, string.Empty, DateTime.Now, string.Empty, type, int.MaxValue, DateTime.MaxValue, false, null);
            typeof(ConfigDataAccessor).GetField("m_License", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, licence);
            typeof(ConfigDataAccessor).GetField("m_LicenseSource", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ConfigDataAccessor.LicenseText);
        }

        /// <summary>
        /// Opens the item's properties on the page, runs the steps on it and closes the dialog
        /// with OK (saving the page) or Cancel.
        /// </summary>
        public static void Open(Desktop desktop, Guid itemId, Guid rolePropertiesId, Action<Control> steps, bool save = true)
        {
            desktop.RefreshTreeLists();
            MainWindow.Select(desktop.NavigationTreeList, itemId);
            OnPage(rolePropertiesId, steps, save, () => MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty));
        }

        /// <summary>Opens Tools > Settings on the page, as Open does for an item.</summary>
        public static void Settings(Desktop desktop, Guid rolePropertiesId, Action<Control> steps, bool save = true)
        {
            OnPage(rolePropertiesId, steps, save, () => MainWindow.Call(desktop, "barButtonItemSettings_ItemClick", null, null));
        }

        /// <summary>
        /// Opens the properties of a new item of the type below the parent, as New in the tree's
        /// menu does, runs the steps on the dialog and closes it with OK.
        /// </summary>
        public static void New(Desktop desktop, Guid parentId, Guid nodeTypeId, Action<CustomPropertiesDialog> steps)
        {
            desktop.RefreshTreeLists();
            MainWindow.Select(desktop.NavigationTreeList, parentId);
            OnDialog(steps, true, () => MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl").NewItemClick(NodeTypesAccessor.GetNodeType(nodeTypeId)));
        }

        /// <summary>Shows the dialog's page (a visible entry of its page tree) and returns it.</summary>
        public static Control Page(CustomPropertiesDialog dialog, Guid rolePropertiesId)
        {
            TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
            pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => node.Visible && (node.Tag as INodeRoleProperties)?.RolePropertiesId == rolePropertiesId);
            return MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0];
        }

        private static void OnPage(Guid rolePropertiesId, Action<Control> steps, bool save, Action open)
        {
            OnDialog(dialog => steps(Page(dialog, rolePropertiesId)), save, open);
        }

        private static void OnDialog(Action<CustomPropertiesDialog> steps, bool save, Action open)
        {
            Exception failure = null;
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                try
                {
                    steps(dialog);
                }
                catch (Exception ex) { failure = ex; }
                finally { MainWindow.Field<SimpleButton>(dialog, failure == null && save ? "simpleButtonOK" : "simpleButtonCancel").PerformClick(); }
            });
            open();
            if (failure != null)
                throw new TargetInvocationException(failure);
        }

        /// <summary>Clicks the page's button and returns the texts of the message boxes it showed.</summary>
        public static string[] Click(Desktop desktop, Guid itemId, Guid rolePropertiesId, string button)
        {
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
            {
                Open(desktop, itemId, rolePropertiesId, page => MainWindow.Field<SimpleButton>(page, button).PerformClick());
                return boxes.Texts.ToArray();
            }
        }

        /// <summary>
        /// A sync folder whose role is picked on its Roles page, with the page's properties stored
        /// as the page stores them.
        /// </summary>
        public static BaseItem AddFolder(Guid parentId, Guid nodeTypeId, Guid roleId, string text, Guid propertiesId, object properties)
        {
            BaseItem item = MainWindow.AddItem(parentId, nodeTypeId, text);
            Open((Desktop)DesktopAccessor.DesktopInterface, item.ItemId, NodeRolePropertyIds.BaseRoles, page => MainWindow.PickRole(page, roleId));
            Assert.True(DataAccessor.PropertiesSet(item, new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) }));
            return item;
        }

        /// <summary>The sync properties stored on the folder.</summary>
        public static T Stored<T>(Guid folderId)
        {
            return (T)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folderId), NodeTypeIds.FolderCredentials), typeof(T));
        }

        /// <summary>Names of the items below the folder (all levels), sorted.</summary>
        public static string[] Below(Guid folderId)
        {
            return DataAccessor.BaseItemGetAllChilds(folderId).Select(child => child.Text).OrderBy(text => text).ToArray();
        }

        /// <summary>The clear-text password of the credential below the folder.</summary>
        public static string Password(Guid folderId, string name)
        {
            IBaseItem item = DataAccessor.BaseItemGetAllChilds(folderId).Single(child => child.Text == name && child.NodeTypeId == NodeTypeIds.Credential);
            return vSecureIT2.GetClearTextPassword(StandardItemHelper.GetCredentials(item.ItemId).CredentialsProperties.Password);
        }

        /// <summary>
        /// Connects a new connection that uses the credential below the folder, as a double click
        /// does; returns the credential the connect resolved.
        /// </summary>
        public static CredentialsProperties ConnectWith(Guid folderId, string credential)
        {
            IBaseItem item = DataAccessor.BaseItemGetAllChilds(folderId).Single(child => child.Text == credential && child.NodeTypeId == NodeTypeIds.Credential);
            BaseItem connection = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "srv-" + credential, NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = item.ItemId });
            ConnectionParameter parameters = StandardItemHelper.GetConnection(connection.ItemId, false);
            using (new MessageBoxes(DialogResult.Yes))
                ConnectionManagerAccessor.ConnectionManager.Connect(parameters, new ConnectionOptions(), null);
            return parameters.CredentialsParameter.CredentialsProperties;
        }

        /// <summary>
        /// Runs a command-line sync of the folder, as Program.Main does for -SyncAction/-SyncId
        /// (an empty id and excluded ids: -SyncAll -SyncExcludeIds).
        /// </summary>
        public static int CommandLine(string syncType, Guid folderId, string outputFile, params Guid[] excludeIds)
        {
            ConfigDataAccessor.RunInSilentMode = true;
            ConfigDataAccessor.SilentModeOutputFile = outputFile;
            try
            {
                return PlugInAccessor.SyncSilent(folderId, syncType, new Dictionary<string, string>(), new List<Guid>(excludeIds));
            }
            finally
            {
                ConfigDataAccessor.RunInSilentMode = false;
                ConfigDataAccessor.SilentModeOutputFile = null;
            }
        }
    }
}

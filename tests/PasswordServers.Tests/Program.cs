using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using CommonHelper.License;
using DevExpress.XtraTreeList;
using Newtonsoft.Json;
using prileno.vSIT2;

namespace PasswordServers.Tests
{
    /// <summary>
    /// The steps the tests take through the program, as a user or the command line does (the
    /// password-server and the cloud vault tests: CloudVaultPlugIns.Tests links this file).
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Opens the main window with the plug-ins loaded by PlugInAccessor from the folder of
        /// CloudAdminCommon (the test's folder, where the plug-ins are copied).
        /// </summary>
        public static void Open(string name, Action<Desktop> steps)
        {
            MainWindow.OpenWithPlugIns(name, steps);
        }

        /// <summary>
        /// Stands behind the licence check of a sync page: ConfigDataAccessor gets the licence
        /// object a passed check leaves in memory (an enterprise licence).
        /// </summary>
        public static void BehindLicenceCheck()
        {
            MainWindow.PassedLicense(ProductType.Enterprise);
        }

        /// <summary>
        /// Opens the properties of the item from the tree (the settings of the environment when
        /// itemId is empty), answers the page and closes the dialog with OK.
        /// </summary>
        public static void OnPage(Desktop desktop, Guid itemId, Guid pageId, Action<Control> answer)
        {
            Exception failure = null;
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                try
                {
                    TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                    pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == pageId);
                    answer(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0]);
                }
                catch (Exception ex) { failure = ex; }
                finally { MainWindow.Field<DevExpress.XtraEditors.SimpleButton>(dialog, failure == null ? "simpleButtonOK" : "simpleButtonCancel").PerformClick(); }
            });
            if (itemId == Guid.Empty)
            {
                MainWindow.Call(desktop, "barButtonItemSettings_ItemClick", null, null);
            }
            else
            {
                desktop.RefreshTreeLists();
                MainWindow.Select(desktop.NavigationTreeList, itemId);
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
            }
            if (failure != null)
                throw new TargetInvocationException(failure);
        }

        /// <summary>Gives the item its role on the item's Roles page.</summary>
        public static void Role(Guid itemId, Guid roleId)
        {
            OnPage((Desktop)CloudAdminAPI.Access.DesktopAccessor.DesktopInterface, itemId, NodeRolePropertyIds.BaseRoles, page => MainWindow.PickRole(page, roleId));
        }

        /// <summary>
        /// Runs the sync as "CloudAdminConsole -SyncAction:type -SyncId:id" does (Program.Main):
        /// on the test's thread without the window's synchronization context, after the plug-ins
        /// are made there as Program.Main makes them; the messages go to the output file.
        /// </summary>
        public static int CommandLineSync(string type, Guid id, string outputFile = null)
        {
            System.Threading.SynchronizationContext window = System.Threading.SynchronizationContext.Current;
            ConfigDataAccessor.RunInSilentMode = true;
            ConfigDataAccessor.SilentModeOutputFile = outputFile;
            try
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                foreach (IPlugIn plugIn in (List<IPlugIn>)typeof(PlugInAccessor).GetField("m_PlugIns", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                    Activator.CreateInstance(plugIn.GetType());
                return PlugInAccessor.SyncSilent(id, type, new Dictionary<string, string>(), new List<Guid>());
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(window);
                ConfigDataAccessor.RunInSilentMode = false;
                ConfigDataAccessor.SilentModeOutputFile = null;
            }
        }

        /// <summary>A stored credential (e.g. the one a plug-in signs in with).</summary>
        public static Guid Credential(string name, string username, string password)
        {
            return MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, name, NodeRolePropertyIds.CredentialProperties,
                new CredentialsProperties { Username = username, Password = vSecureIT2.SetClearTextPassword(password) }).ItemId;
        }

        /// <summary>
        /// Connects a new connection that uses the credential, as a double click does (the RDP
        /// client finds no such computer and keeps its tab open); returns the connection as it was connected.
        /// </summary>
        public static ConnectionParameter ConnectWith(Guid credentialId, string destination = "srv01")
        {
            BaseItem connection = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, destination, NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = credentialId });
            ConnectionParameter connParams = StandardItemHelper.GetConnection(connection.ItemId, false);
            connParams.ConnectionProperties.Destination = destination;
            using (new MessageBoxes())
                ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), null);
            return connParams;
        }

        public static string Password(CredentialsProperties credential)
        {
            return vSecureIT2.GetClearTextPassword(credential.Password);
        }

        /// <summary>The credential (all levels) below the folder.</summary>
        public static CredentialsProperties CredentialBelow(Guid folderId, string name)
        {
            IBaseItem item = DataAccessor.BaseItemGetAllChilds(folderId).Single(child => child.Text == name && child.NodeTypeId == NodeTypeIds.Credential);
            return StandardItemHelper.GetCredentials(item.ItemId).CredentialsProperties;
        }

        /// <summary>Names of the items below the folder (all levels), sorted.</summary>
        public static string[] Below(Guid folderId)
        {
            return DataAccessor.BaseItemGetAllChilds(folderId).Select(child => child.Text).OrderBy(text => text, StringComparer.Ordinal).ToArray();
        }
    }
}

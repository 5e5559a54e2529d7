using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Builds a folder with two connections, plus two credentials under the credentials root, then
    /// assigns credentials through the properties dialog opened from the tree menu. Assigning to
    /// the folder must reach both connections by inheritance. A later assignment on one connection
    /// overrides only that connection.
    /// </summary>
    public class CredentialAssignmentTests
    {
        /// <summary>
        /// Opens the item's properties from the tree and picks the credential on its Credentials
        /// page with the item's own values.
        /// </summary>
        private static void AssignCredential(Desktop desktop, Guid itemId, Guid credentialId)
        {
            // The navigation control owns the properties menu handler; the tree item is selected
            // before that handler runs.
            NavigationControl navigation = MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl");
            MainWindow.Select(desktop.NavigationTreeList, itemId);
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                // The credentials page is found by its role-properties id among all page nodes,
                // not by position; First fails if no such page exists.
                pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == NodeRolePropertyIds.CredAssignment);
                // the item's own values instead of the inherited ones
                MainWindow.Call(dialog, "dropDownButtonDefault_Click", null, EventArgs.Empty);
                // The page control is the first child of the detail panel once its page is
                // focused.
                Control page = MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0];
                // EditValue takes the credential's item id.
                MainWindow.Field<ImageComboBoxEdit>(page, "m_Credentials").EditValue = credentialId;
                MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
            });
            // The steps registered with WhenShown above run when this handler opens the properties
            // dialog.
            MainWindow.Call(navigation, "MenuItemProperties_Click", null, EventArgs.Empty);
        }

        private static Guid CredentialOf(Guid connectionId)
        {
            // A missing credentials parameter gives Guid.Empty, so an absent assignment fails the
            // comparison instead of throwing.
            return StandardItemHelper.GetConnection(connectionId, false).CredentialsParameter?.BaseItem.ItemId ?? Guid.Empty;
        }

        [Fact]
        public void ACredentialOfAFolderIsInheritedByItsConnectionsUnlessOneHasItsOwn()
        {
            MainWindow.Open("Credentials", desktop =>
            {
                BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Servers");
                BaseItem web = MainWindow.AddItem(folder.ItemId, NodeTypeIds.Connection, "web01");
                BaseItem db = MainWindow.AddItem(folder.ItemId, NodeTypeIds.Connection, "db01");
                BaseItem admin = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "Admin");
                BaseItem dba = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "DBA");
                // The tree is refreshed and expanded so the newly added items have nodes to
                // select.
                desktop.RefreshTreeLists();
                desktop.NavigationTreeList.ExpandAll();

                AssignCredential(desktop, folder.ItemId, admin.ItemId);
                Assert.Equal(admin.ItemId, CredentialOf(web.ItemId));
                Assert.Equal(admin.ItemId, CredentialOf(db.ItemId));

                // The second assignment goes on db01 only, and web01 must still inherit the
                // folder's credential.
                AssignCredential(desktop, db.ItemId, dba.ItemId);
                Assert.Equal(dba.ItemId, CredentialOf(db.ItemId));
                Assert.Equal(admin.ItemId, CredentialOf(web.ItemId));
            });
        }
    }
}

/*
 * Tests for permissions administration that all run inside one console window. OpenWithPermissions
 * creates a "Servers" folder, switches permissions on through the settings dialog, and hands the
 * window and the folder id to the test body. The steps for each dialog are registered with
 * WhenShown before the menu or button handler that opens it is called. Results are read back
 * through DataAccessor rather than from the UI. Group looks a security group up by name in the
 * stored data, and Type commits an in-place tree edit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs.BrowseAD;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Security;
using CloudAdminUI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class SecurityTests
    {
        /// <summary>
        /// Once permissions are turned on (no restart), the administrator creates a group, renames
        /// it, adds a local account and removes it again, gives the group a global right and a
        /// right on a folder, and deletes the group.
        /// </summary>
        [Fact]
        public void SecurityGroupsAreAdministeredFromTheMenu()
        {
            OpenWithPermissions("security-groups", (desktop, folder) =>
            {
                GroupsDialog(desktop, (dialog, groups) =>
                {
                    // Adding a group opens a cell editor on the new node, and Type fills and
                    // commits it. The rename button then opens it again for the second name.
                    MainWindow.Call(dialog, "BarButtonItemSecurityGroup_ItemClick", null, null);
                    Type(groups, "Ops");
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonRename").PerformClick();
                    Type(groups, "Operators");
                    // Steps for the users dialog are set up before BarButtonItemADUser_ItemClick
                    // opens it.
                    MainWindow.WhenShown<DialogUsersAndGroups>(users =>
                    {
                        MainWindow.Field<ListView>(users, "m_Available").Items.Cast<ListViewItem>().First(listItem => listItem.Text == "root").Selected = true;
                        MainWindow.Field<SimpleButton>(users, "m_ButtonAdd").PerformClick();
                        MainWindow.Field<SimpleButton>(users, "m_ButtonOK").PerformClick();
                    });
                    MainWindow.Call(dialog, "BarButtonItemADUser_ItemClick", null, null);
                    // The member list is read from storage, so this proves the dialog's OK was
                    // saved.
                    Assert.Equal(new[] { "root" }, Group("Operators").GroupUsers.Select(user => user.Username));
                    // The group's first child is the member just added, which is the only one at
                    // this point.
                    MainWindow.Select(groups, groups.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("Name") == "Operators").Nodes[0]);
                    // Removing asks for confirmation, so Yes is arranged before the click that
                    // asks.
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonRemove").PerformClick();
                    Assert.Empty(Group("Operators").GroupUsers);

                    // With the group node selected again, Details opens the global rights of the
                    // group rather than those of a member.
                    MainWindow.Select(groups, groups.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("Name") == "Operators"));
                    MainWindow.WhenShown<SecurityGlobalAssignments>(rights =>
                    {
                        TreeList tree = MainWindow.Field<TreeList>(rights, "treeList1");
                        // AllNodes reaches nested nodes, so the QuickConnect right is found at any
                        // depth of the tree.
                        MainWindow.AllNodes(tree.Nodes).First(node => (node.Tag as ItemSecurityType)?.SecurityIdent == SecurityIdents.QuickConnect).Checked = true;
                        MainWindow.Field<SimpleButton>(rights, "simpleButtonOK").PerformClick();
                    });
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonDetails").PerformClick();
                });
                Guid operators = Group("Operators").GroupId;
                // Global rights are stored against GlobalSecurityBaseItem, and exactly
                // QuickConnect must be there.
                Assert.Equal(new[] { SecurityIdents.QuickConnect }, DataAccessor.SecurityAssignmentsGroupItemGet(operators, DataAccessor.GlobalSecurityBaseItem));

                // The folder must be the selected node, because the Properties handler opens the
                // dialog for the current selection.
                MainWindow.Select(desktop.NavigationTreeList, folder);
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    TreeList pages = MainWindow.Field<TreeList>(dialog, "treeList1");
                    // Focusing the BaseSecurity page loads its control into the detail panel,
                    // which is why Controls[0] is read only after this line.
                    pages.FocusedNode = MainWindow.AllNodes(pages.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == NodeRolePropertyIds.BaseSecurity);
                    CheckedListBox rights = MainWindow.Field<CheckedListBox>(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0], "m_Rights");
                    // FindIndex returns -1 if "Operators: Read" is missing, and SetItemChecked
                    // then throws, which stops the test here.
                    rights.SetItemChecked(rights.Items.Cast<object>().ToList().FindIndex(entry => entry.ToString() == "Operators: Read"), true);
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
                // For this folder the group must hold exactly READ and nothing else.
                Assert.Equal(new[] { StandardSecurityIdents.READ }, DataAccessor.GetSecurityIdentsForItem(DataAccessor.BaseItemGet(folder), operators));

                GroupsDialog(desktop, (dialog, groups) =>
                {
                    MainWindow.Select(groups, groups.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("Name") == "Operators"));
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonRemove").PerformClick();
                });
                // Find returns null when no group matches, so the deletion is shown in the stored
                // data.
                Assert.Null(DataAccessor.SecurityGroupGetAll().Find(group => group.Groupname == "Operators"));
            });
        }

        /// <summary>
        /// The administrator hands the administrators group to a local account and leaves it: at
        /// once the reloaded tree lacks the folder without a right for the user, and after a
        /// restart the Security groups and Quick connect menu items are disabled.
        /// </summary>
        [Fact]
        public void TreeAndMenusFollowTheUsersRights()
        {
            // Kept outside the lambdas because the restart block needs the folder id.
            Guid folder = Guid.Empty;
            OpenWithPermissions("security-rights", (desktop, servers) =>
            {
                folder = servers;
                // Before any change the folder is visible to the user.
                Assert.NotNull(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, folder));
                GroupsDialog(desktop, (dialog, groups) =>
                {
                    // The administrators group is found by its fixed id, independent of its
                    // display name.
                    TreeListNode administrators = groups.Nodes.Cast<TreeListNode>().Single(node => ((SecurityGroup)node.Tag).GroupId == SecurityGroup.AdminGroupId);
                    MainWindow.Select(groups, administrators);
                    MainWindow.WhenShown<DialogUsersAndGroups>(users =>
                    {
                        MainWindow.Field<ListView>(users, "m_Available").Items.Cast<ListViewItem>().First(listItem => listItem.Text == "root").Selected = true;
                        MainWindow.Field<SimpleButton>(users, "m_ButtonAdd").PerformClick();
                        MainWindow.Field<SimpleButton>(users, "m_ButtonOK").PerformClick();
                    });
                    MainWindow.Call(dialog, "BarButtonItemADUser_ItemClick", null, null);
                    // After root is added, the current user's own membership is removed, leaving
                    // root as the only member.
                    MainWindow.Select(groups, administrators.Nodes.Cast<TreeListNode>().Single(node => ((SecurityGroupUsers)node.Tag).Username == "alice"));
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonRemove").PerformClick();
                });
                // Reloading the tree applies the new rights at once, and the folder carries no
                // right for the user, so its node disappears.
                desktop.RefreshTreeLists(true);
                Assert.Null(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, folder));
            });
            MainWindow.Restart(desktop =>
            {
                // After the restart the folder stays hidden, and the menu items that need rights
                // are disabled.
                Assert.Null(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, folder));
                Assert.False(MainWindow.Field<BarButtonItem>(desktop, "barButtonItemSecurityGroups").Enabled);
                Assert.False(MainWindow.Field<BarButtonItem>(desktop, "barButtonItemQuickConnect").Enabled);
            });
        }

        /// <summary>
        /// A new environment with the folder "Servers" whose window turns permissions on; the steps
        /// run on in the same window with the folder's id.
        /// </summary>
        internal static void OpenWithPermissions(string name, Action<Desktop, Guid> steps)
        {
            MainWindow.Open(name, desktop =>
            {
                // The folder is added while permissions are still off, before TurnPermissionsOn
                // runs.
                Guid folder = MainWindow.AddItem(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeIds.FolderConnections, "Servers").ItemId;
                TurnPermissionsOn(desktop);
                steps(desktop, folder);
            });
        }

        /// <summary>
        /// Tools > Settings, page Permissions: "Activate Permissions" on, OK. It takes effect at
        /// once: the Security groups menu item is enabled, and the reloaded tree made the user the
        /// administrators group's first member.
        /// </summary>
        private static void TurnPermissionsOn(Desktop desktop)
        {
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                TreeList pages = MainWindow.Field<TreeList>(dialog, "treeList1");
                pages.FocusedNode = MainWindow.AllNodes(pages.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == NodeRolePropertyIds.EnvironmentSettings_Permissions);
                MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0].Controls.OfType<CheckEdit>().Single(checkEdit => checkEdit.Text == "Activate Permissions").Checked = true;
                MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
            });
            // The settings handler opens the dialog whose steps were registered above.
            MainWindow.Call(desktop, "barButtonItemSettings_ItemClick", null, null);
            // Pending messages are processed so the dialog's changes are applied before the
            // asserts run.
            Application.DoEvents();
            Assert.True(ConfigDataAccessor.PermissionsSettings.ActivatePermissions);
            Assert.True(MainWindow.Field<BarButtonItem>(desktop, "barButtonItemSecurityGroups").Enabled);
            // Exactly one member, the current user, shows the reloaded tree added it.
            Assert.Equal(new[] { "alice" }, Group("Administrators").GroupUsers.Select(user => user.Username));
        }

        /// <summary>Administration > Security groups; the steps run on the open dialog, then it is closed.</summary>
        private static void GroupsDialog(Desktop desktop, Action<SecurityGroupsAdministration, TreeList> steps)
        {
            // The close click runs after the steps, so every caller's steps see the dialog still
            // open.
            MainWindow.WhenShown<SecurityGroupsAdministration>(dialog =>
            {
                steps(dialog, MainWindow.Field<TreeList>(dialog, "treeList1"));
                MainWindow.Field<SimpleButton>(dialog, "simpleButtonClose").PerformClick();
            });
            MainWindow.Call(desktop, "barButtonItemSecurityGroups_ItemClick", null, null);
        }

        /// <summary>
        /// Single throws when no group, or more than one group, has the name.
        /// </summary>
        private static SecurityGroup Group(string name)
        {
            return DataAccessor.SecurityGroupGetAll().Single(group => group.Groupname == name);
        }

        /// <summary>Types the name into the open cell editor and presses Enter.</summary>
        private static void Type(TreeList tree, string text)
        {
            // CloseEditor is invoked with true, which commits the typed value the way Enter does.
            tree.ActiveEditor.EditValue = text;
            MainWindow.Call(tree, "CloseEditor", true);
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using CommonHelper.Helper;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class NewItemTests
    {
        /// <summary>
        /// Selects the parent in the navigation tree, clicks the type in its "New" menu and answers
        /// CustomPropertiesDialog: the name on the General page, then the type's own page is filled.
        /// </summary>
        private static IBaseItem NewItem(Desktop desktop, Guid parentId, Guid typeId, string name, Guid pageId, Action<Control> fill)
        {
            TreeList tree = desktop.NavigationTreeList;
            tree.FocusedNode = TreeListHelper.GetNodeById(tree.Nodes, parentId);
            NavigationControl navigation = MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl");
            MainWindow.Call(navigation, "TreeList_PopupMenuShowing", tree, new PopupMenuShowingEventArgs(new TreeListMenu(tree), TreeListMenuType.Node, Point.Empty));
            DXSubMenuItem menuNew = MainWindow.Field<DXSubMenuItem>(navigation, "menuItemNew");
            Guid created = Guid.Empty;
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                Panel pages = MainWindow.Field<Panel>(dialog, "panelDetailControl");
                MainWindow.Field<TextEdit>(pages.Controls[0], "m_Name").Text = name;
                TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == pageId);
                fill(pages.Controls[0]);
                created = dialog.LastCreatedGuid;
                MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
            });
            menuNew.Items.OfType<DXMenuItem>().First(menuEntry => ((INodeType)menuEntry.Tag).NodeTypeId == typeId).PerformClick();
            IBaseItem item = DataAccessor.BaseItemGet(created);
            Assert.Equal(parentId, item.ParentItemId);
            Assert.Equal(name, item.Text);
            return item;
        }

        private static Guid Root(Guid nodeTypeId)
        {
            return DataAccessor.BaseItemGetAll().First(item => item.ParentItemId == Guid.Empty && item.NodeTypeId == nodeTypeId).ItemId;
        }

        private static T Stored<T>(IBaseItem item, Guid pageId)
        {
            return (T)SerializerFunctions.GetObjectFromXmlString(typeof(T), DataAccessor.PropertiesGet(item, item.NodeTypeId, pageId));
        }

        [Fact]
        public void NewItemsFromTheTreeMenuAreStoredWithTheirProperties()
        {
            MainWindow.Open("newitems", desktop =>
            {
                IBaseItem folder = NewItem(desktop, Root(NodeTypeIds.FolderConnections), NodeTypeIds.FolderConnections, "Servers", NodeRolePropertyIds.FolderConnection,
                    page => MainWindow.Field<ImageComboBoxEdit>(page, "m_Protocol").EditValue = ConnectionProtocols.SSH);
                Assert.Equal(ConnectionProtocols.SSH, Stored<FolderConnectionProperties>(folder, NodeRolePropertyIds.FolderConnection).Protocol);

                // the new connection takes the folder's protocol and its name as destination
                IBaseItem connection = NewItem(desktop, folder.ItemId, NodeTypeIds.Connection, "web01", NodeRolePropertyIds.ConnectionProperties,
                    page => MainWindow.Field<TextEdit>(page, "m_IpAddress").Text = "10.0.0.5");
                ConnectionProperties connectionProperties = Stored<ConnectionProperties>(connection, NodeRolePropertyIds.ConnectionProperties);
                Assert.Equal(new object[] { "web01", ConnectionProtocols.SSH, "10.0.0.5" }, new object[] { connectionProperties.Destination, connectionProperties.Protocol, connectionProperties.IpAddress });

                IBaseItem credential = NewItem(desktop, Root(NodeTypeIds.FolderCredentials), NodeTypeIds.Credential, "admin", NodeRolePropertyIds.CredentialProperties, page =>
                {
                    MainWindow.Field<TextEdit>(page, "m_Username").Text = "root";
                    MainWindow.Field<TextEdit>(page, "m_Password").Text = "secret";
                });
                CredentialsProperties credentialsProperties = Stored<CredentialsProperties>(credential, NodeRolePropertyIds.CredentialProperties);
                Assert.Equal("root", credentialsProperties.Username);
                Assert.Equal("secret", prileno.vSIT2.vSecureIT2.GetClearTextPassword(credentialsProperties.Password));

                IBaseItem application = NewItem(desktop, Root(NodeTypeIds.FolderApplications), NodeTypeIds.Application, "PuTTY", NodeRolePropertyIds.ExtAppProperties,
                    page => MainWindow.Field<TextEdit>(page, "m_Filename").Text = "putty.exe");
                Assert.Equal("putty.exe", Stored<ExtAppProperties>(application, NodeRolePropertyIds.ExtAppProperties).Filename);
            });
        }

        [Fact]
        public void ANewConnectionInAFolderWithAProtocolLeavesTheDefaultConnectionAsItWas()
        {
            MainWindow.Open("newitems-defaults", desktop =>
            {
                DataAccessor.PropertiesSet(DataAccessor.GlobalDefaultConnectionBaseItem, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.ConnectionProperties,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), new ConnectionProperties { Protocol = ConnectionProtocols.VNC, Custom1 = "default" }) });
                IBaseItem folder = NewItem(desktop, Root(NodeTypeIds.FolderConnections), NodeTypeIds.FolderConnections, "Servers", NodeRolePropertyIds.FolderConnection,
                    page => MainWindow.Field<ImageComboBoxEdit>(page, "m_Protocol").EditValue = ConnectionProtocols.SSH);
                IBaseItem connection = NewItem(desktop, folder.ItemId, NodeTypeIds.Connection, "web01", NodeRolePropertyIds.ConnectionProperties, page => { });

                Assert.Equal(ConnectionProtocols.SSH, Stored<ConnectionProperties>(connection, NodeRolePropertyIds.ConnectionProperties).Protocol);
                ConnectionProperties defaults = Stored<ConnectionProperties>(DataAccessor.GlobalDefaultConnectionBaseItem, NodeRolePropertyIds.ConnectionProperties);
                Assert.Equal(new object[] { string.Empty, ConnectionProtocols.VNC, "default" }, new object[] { defaults.Destination, defaults.Protocol, defaults.Custom1 });
                Assert.All(DataAccessor.GlobalDefaultConnectionBaseItem.PropertiesData, data => Assert.Equal(GlobalIds.ID_DEFAULT_CONNECTION, data.ItemId));
            });
        }
    }
}

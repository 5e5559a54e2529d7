/*
 * A dialog that lets the user choose which 1Password vaults take part in a sync. Setting
 * Properties copies the stored vault selection into a working dictionary. It then signs in through
 * the command-line tool, lists the vaults and shows them as checkable tree nodes, restoring their
 * earlier check states. OK rebuilds the selection from the tree and writes it back to
 * Properties.SyncVaultIds, and Cancel leaves Properties untouched. Properties must be set after
 * construction and before the dialog is used, because the read and the OK handler both depend on
 * it.
 */
using CommonHelper.Helper;
using CloudAdminAPI.Access;
using CloudAdminCommon.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using PlugIn1Password.DataObjects;
using PlugIn1Password.DataObjects.Version1x;
using PlugIn1Password.DataObjects.Version2x;
using PlugIn1Password.Helper;
using PlugIn1Password.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows.Forms;

#pragma warning disable CS8618

namespace PlugIn1Password.Dialogs
{
    public partial class BrowseSyncFolders : XtraForm
    {
        #region Member
        /// <summary>
        /// Working copy of the selection, keyed by vault id, so edits in the tree reach the caller
        /// only when OK is clicked.
        /// </summary>
        private SerializableDictionary<string, CheckState> m_SyncVaultIds = new SerializableDictionary<string, CheckState>();
        private OnePasswordSyncProperties? m_Properties;
        /// <summary>
        /// Taken from the configuration accessor at construction; ReadFolders uses its Version to
        /// choose the syncer.
        /// </summary>
        private OnePasswordSettings      m_Settings;
        private List<FolderItem>?        m_Items = new List<FolderItem>();
        private String                   m_ResText = string.Empty;
        TreeListCustomizer               treeListHelper = new TreeListCustomizer();
        #endregion
        #region Construct
        public BrowseSyncFolders()
        {
            InitializeComponent();

            LocalizeControls();

            treeListHelper.SetBrowsePasswordManagerFolder(treeList1);
            m_Settings = OnePasswordConfigDataAccessor.OnePasswordSettings;
        }
        #endregion
        #region Properties
        public OnePasswordSyncProperties? Properties
        {
            get { return m_Properties; }
            // The value must not be null; its SyncVaultIds entries are copied one by one into a
            // new dictionary, so the caller's dictionary is not changed before OK.
            set
            {
                m_Properties   = value;
                m_SyncVaultIds = new SerializableDictionary<string, CheckState>();

                foreach (string key in m_Properties!.SyncVaultIds!.Keys)
                {
                    m_SyncVaultIds!.Add( key, m_Properties.SyncVaultIds![key]);
                }

                // The setter itself runs the sign-in and vault listing, so assigning Properties
                // blocks the UI thread until the tool answers.
                ReadFolders();
            }
        }
        #endregion
        #region LocalizeControls
        private void LocalizeControls()
        {
            this.Text = Resources.BrowseSyncFolders_Title;

            simpleButtonOK.Text     = CloudAdminResources.Resources.ButtonOK;
            simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ResText               = Resources.BrowseSyncFolders_StatusInfo;
        }
        #endregion
        #region ReadFolders
        /// <summary>
        /// Signs in through the command-line tool in a new PowerShell session, fetches only the
        /// vaults and signs off. OK is re-enabled only by ShowFoldersInTreeView.
        /// </summary>
        private void ReadFolders()
        {
            // Setting both the form cursor and Cursor.Current shows the wait cursor at once, even
            // though the thread stays busy until the read ends.
            this.Cursor = Cursors.WaitCursor;
            Cursor.Current = Cursors.WaitCursor;

            // Both buttons stay disabled during the read. On failure only Cancel comes back, so OK
            // cannot save the selection from an empty tree, which would be empty.
            simpleButtonOK.Enabled     = false;
            simpleButtonCancel.Enabled = false;

            var credentials = StandardItemHelper.GetCredentials(m_Properties!.CredentialsId);
            var items       = new List<FolderItem>();

            try
            {
                using (Runspace runSpace = RunspaceFactory.CreateRunspace())
                {
                    runSpace.Open();

                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        using (var sync = new OnePasswordSync(m_Properties))
                        {
                            SyncHelper syncer;

                            // Any Version other than Version1x falls through to the 2.x syncer.
                            if (m_Settings.Version == OnePasswordCliVersion.Version1x)
                            {
                                syncer = new SyncVersion1x(this, powerShell, m_Settings, m_Properties, null);
                            }
                            else
                            {
                                syncer = new SyncVersion2x(this, powerShell, m_Settings, m_Properties, null);
                            }

                            // When sign-in fails, the method only lets the user cancel; the tree
                            // stays empty and OK stays disabled.
                            if (!syncer.Logon1Password())
                            {
                                simpleButtonCancel.Enabled = true;
                                this.Cursor = Cursors.Default;
                                Cursor.Current = Cursors.Default;
                                return;
                            }

                            // GetVaultsOnly fills the list through ref; sign-off follows only
                            // after the vaults have been read.
                            syncer.GetVaultsOnly(ref items);
                            sync.Logoff1Password(powerShell);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during sign-in, listing or sign-off is reported through the
                // message service, and the dialog is left in the same cancel-only state as a
                // failed sign-in.
                MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, Resources.SyncErrorReadingFrom1Password, ex);
                simpleButtonCancel.Enabled = true;
                this.Cursor = Cursors.Default;
                Cursor.Current = Cursors.Default;
                return;
            }

            // The vaults are added as top-level nodes; this call is also what enables OK again.
            ShowFoldersInTreeView(treeList1.Nodes, items);

            // Expand treelist nodes
            treeList1.ExpandAll();

            this.Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region ShowFoldersInTreeView
        /// <summary>
        /// Adds one top-level node per item, showing Text and keeping the FolderItem in Tag so
        /// ReadCheckStates can recover its id. An item with Id "-1" gets image 1, and any other id
        /// gets image 0. If the id is in the working dictionary, its saved state is restored;
        /// otherwise the node keeps the tree's default state. A null list returns before OK is
        /// enabled.
        /// </summary>
        private void ShowFoldersInTreeView(TreeListNodes? nodes, List<FolderItem>? items)
        {
            if (items == null)
            {
                return;
            }

            foreach (FolderItem item in items)
            {
                var node = nodes!.Add(new object[] { item.Text });

                node.Tag = item;

                if (item.Id == "-1")
                {
                    node.ImageIndex = 1;
                }
                else
                {
                    node.ImageIndex = 0;
                }

                // The selected image is set to the same index so that the icon does not change
                // when the node is selected.
                node.SelectImageIndex = node.ImageIndex;

                if (m_SyncVaultIds!.Keys.Contains(item.Id!))
                {
                    node.CheckState = m_SyncVaultIds[item.Id!];
                }
            }

            // OK is enabled only here, after a read that succeeded, even if it returned no vaults.
            simpleButtonOK.Enabled     = true;
            simpleButtonCancel.Enabled = true;
        }
        #endregion
        #region ReadCheckStates
        /// <summary>
        /// Walks the tree depth-first and records every node that is not unchecked. The key starts
        /// as "-1" and is replaced by the vault id, uuid or FolderItem.Id, depending on the Tag's
        /// type. The FolderItem check comes last, so it decides for FolderItem tags. Add throws if
        /// two recorded nodes yield the same key, for example two untagged nodes that both fall
        /// back to "-1", or if a FolderItem has a null Id.
        /// </summary>
        private void ReadCheckStates(TreeListNodes? nodes)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (TreeListNode node in nodes)
            {
                var key = "-1";

                if (node.Tag is global::PlugIn1Password.DataObjects.Version1x.Vault version1xVault)
                {
                    key = version1xVault.uuid!;
                }

                if (node.Tag is global::PlugIn1Password.DataObjects.Version2x.Vault version2xVault)
                {
                    key = version2xVault.id!;
                }

                if (node.Tag is FolderItem folderItem)
                {
                    key = folderItem.Id;
                }

                // Unchecked nodes are left out, so a missing key is read back as unchecked the
                // next time the tree is filled.
                if (node.CheckState != CheckState.Unchecked)
                {
                    m_SyncVaultIds!.Add(key!, node.CheckState);
                }

                if (node.Nodes.Count > 0)
                {
                    ReadCheckStates(node.Nodes);
                }
            }
        }
        #endregion

        #region UI Events
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // A fresh dictionary makes the result reflect only what the tree shows now, and not
            // states copied in by the Properties setter.
            m_SyncVaultIds = new SerializableDictionary<string, CheckState>();
            
            ReadCheckStates(treeList1.Nodes);

            // A new dictionary object is assigned rather than changing the old one, so clones made
            // earlier keep their previous selection. The designer sets DialogResult.OK on this
            // button, so the form closes after this handler returns.
            m_Properties!.SyncVaultIds = m_SyncVaultIds;
        }
        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // The designer also sets DialogResult.Cancel on this button, and m_Properties is not
            // changed on this path.
            this.Close();
        }
        #endregion
    }
}

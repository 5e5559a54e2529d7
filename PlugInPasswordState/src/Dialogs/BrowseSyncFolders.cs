/*
 * Lets the user check which Passwordstate folders and password lists to sync, shown as a tree. A
 * caller first assigns Properties, which copies the saved check states, shows the wait cursor and
 * disables OK. The caller then calls ReadFolders, which gets credentials if needed, loads folders
 * and lists under a root item and draws the tree. Clicking OK rebuilds the check-state map from
 * the tree and stores it in that same properties object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using PlugInPasswordstate.DataObjects;
using PlugInPasswordstate.Helper;
using PlugInPasswordstate.Properties;
using RestSharp;

namespace PlugInPasswordstate.Dialogs
{
	// ReSharper disable once RedundantExtendsListEntry
	public partial class BrowseSyncFolders : XtraForm
	{
		#region Private Fields

		private PasswordstateSyncProperties m_Properties;
		private readonly PasswordstateSettings m_Settings;
		/// <summary>
		/// A working copy of the check states keyed by FolderItem.Id. The tree reads its states
		/// from here, and OK rebuilds it.
		/// </summary>
		private SerializableDictionary<int, CheckState> m_SyncFolderIds = new SerializableDictionary<int, CheckState>();
		private List<FolderItem> m_Items = new List<FolderItem>();
		private readonly TreeListCustomizer treeListHelper = new TreeListCustomizer();

		#endregion

		#region Constructor

		public BrowseSyncFolders()
		{
			InitializeComponent();
			m_Settings = PasswordstateConfigDataAccessor.PasswordstateSettings;
			// The root item uses Id -1 and Path "\". Every loaded folder and list is added beneath
			// its SubFolders.
			FolderItem root = new FolderItem() { Text = "Root", Id = -1, Path = @"\", SubFolders = new List<FolderItem>() };
			m_Items.Add(root);

			LocalizeControls();
			treeListHelper.SetBrowsePasswordManagerFolder(this.treeList1);
		}

		#endregion

		#region Public Methods

		public bool ReadFolders()
		{
			CredentialsParameter passwordstateCredentials = null;
			labelInfo.Text = Resources.BrowseSyncFolders_Info;

			// Windows authentication needs stored credentials. With API key authentication,
			// passwordstateCredentials stays null when passed to CreateRestClient.
			if (this.m_Properties.AuthType == PasswordstateAuthTypes.Windows)
			{
				passwordstateCredentials = StandardItemHelper.GetCredentials(this.m_Properties.CredentialsId);
				if (passwordstateCredentials == null)
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information,
									 CloudAdminResources.Resources.Sync_SaveFailedTitle,
									CloudAdminResources.Resources.SyncErrorReadingCreds);
					return false;
				}
				else if (passwordstateCredentials.CredentialsProperties.AlwaysPromptForPassword)
				{
					using (PasswordDialog passwordDialog = new PasswordDialog(false) { CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, passwordstateCredentials.BaseItem.Text) })
					{
						DialogResult result = passwordDialog.ShowDialog(this);
						if (result != DialogResult.OK)
							return false;
						// The password goes into CredPwd, which is kept out of XML, and
						// CreateRestClient below receives m_Properties.
						this.m_Properties.CredPwd = passwordDialog.Password;
					}
				}
			}
			try
			{
				RestClient client = PasswordstateSync.CreateRestClient(m_Settings.ServerUrl, m_Properties, passwordstateCredentials);
				PasswordstateSync passwordStateSync = new PasswordstateSync();
				// Both loads take the root's SubFolders by ref, so they may add to the list or
				// replace it.
				passwordStateSync.ReadAllFolders(client, ref this.m_Items[0].SubFolders);
				passwordStateSync.ReadAllPasswordLists(client, ref this.m_Items[0].SubFolders);
				this.ShowFoldersInTreeView(this.treeList1.Nodes, this.m_Items);
				this.treeList1.ExpandAll();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			this.simpleButtonOK.Enabled = true;
			this.simpleButtonCancel.Enabled = true;
			this.Cursor = Cursors.Default;
			return true;
		}

		public PasswordstateSyncProperties Properties
		{
			get { return this.m_Properties; }
			set
			{
				this.m_Properties = value;
				// A copy, so checking nodes changes nothing in the caller's dictionary until OK is
				// clicked.
				this.m_SyncFolderIds = new SerializableDictionary<int, CheckState>();
				foreach (int id in this.m_Properties.SyncFolderIds.Keys)
				{
					this.m_SyncFolderIds.Add(id, this.m_Properties.SyncFolderIds[id]);
				}
				this.Cursor = Cursors.WaitCursor;
				this.simpleButtonOK.Enabled = false;
			}
		}

		#endregion

		#region Private Methods

		private void LocalizeControls()
		{
			this.Text = Resources.BrowseSyncFolders_Title;
			this.labelInfo.Text = string.Empty;
			this.simpleButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
			this.simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
		}

		/// <summary>
		/// Adds one node per item and recurses into SubFolders. Each node gets its icon and its
		/// saved check state, looked up by Id.
		/// </summary>
		private void ShowFoldersInTreeView(TreeListNodes nodes, List<FolderItem> items)
		{
			if (items == null)
				return;

			foreach (FolderItem child in items)
			{
				TreeListNode childNode = nodes.Add(new object[] { child.Text });
				childNode.Tag = child;
				// Icon choice: the root (Id -1) gets 1, an item whose Tag is a
				// PasswordstatePasswordlist gets 2, and any other item gets 0.
				if (child.Id == -1)
					childNode.ImageIndex = 1;
				else
					childNode.ImageIndex = child.Tag is PasswordstatePasswordlist ? 2 : 0;
				childNode.SelectImageIndex = childNode.ImageIndex;
				if (this.m_SyncFolderIds.Keys.Contains(child.Id))
				{
					childNode.CheckState = this.m_SyncFolderIds[child.Id];
				}

				if (child.SubFolders != null)
					this.ShowFoldersInTreeView(childNode.Nodes, child.SubFolders);
			}
		}

		/// <summary>
		/// Walks the tree depth first and records every node whose state is Checked or
		/// Indeterminate. A node whose Tag is not a FolderItem is stored under -1, and Add throws
		/// if an id appears twice.
		/// </summary>
		private void ReadCheckStates(TreeListNodes nodes)
		{
			if (nodes == null)
				return;

			foreach (TreeListNode child in nodes)
			{
				int id = -1;
				FolderItem folderItem = child.Tag as FolderItem;
				if (folderItem != null)
					id = folderItem.Id;
				if(child.CheckState != CheckState.Unchecked)
					this.m_SyncFolderIds.Add(id, child.CheckState);
				if (child.Nodes.Count > 0)
					this.ReadCheckStates(child.Nodes);
			}
		}

		#endregion

		#region Event Handler

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			// Starts from an empty map, so nodes that are now unchecked drop out. The map is then
			// assigned into m_Properties, which is the object the caller passed in.
			this.m_SyncFolderIds = new SerializableDictionary<int, CheckState>();
			this.ReadCheckStates(this.treeList1.Nodes);
			this.m_Properties.SyncFolderIds = this.m_SyncFolderIds;
		}

		/// <summary>
		/// Does nothing. The button's DialogResult closes the form, and m_Properties.SyncFolderIds
		/// stays as it was.
		/// </summary>
		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
		}

		#endregion
	}
}

/*
 * Keeps SSH key files as XML in global settings: a shared list, plus a per-user private list
 * outside the Standard environment, both shown in one read-only grid. ShowItems reloads both lists
 * and rebuilds the combined list the grid is bound to. Each button handler changes the shared or
 * private list, then SaveData writes the lists back and ShowItems refreshes the grid. Upload reads
 * a file's bytes into a new item, and Download writes an item's bytes to disk. Sync does both
 * against key paths named in a registry session tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;
using PlugInSSHTelnet.DataObjects;
using PlugInSSHTelnet.Properties;

namespace PlugInSSHTelnet.Dialogs;

public class KeyFilesDialog : XtraForm
{
	/// <summary>
	/// Combined list of m_KeyFiles followed by m_KeyFilesPrivate, rebuilt by ShowItems; grid rows
	/// and GetSelectedKeyFile lookups refer to it, while edits go to the two source lists.
	/// </summary>
	private List<KeyFileItem> m_AllKeyFiles = new List<KeyFileItem>();

	/// <summary>
	/// Shared key files, saved with an empty user id so they are not tied to one user.
	/// </summary>
	private List<KeyFileItem> m_KeyFiles;

	/// <summary>
	/// Current user's private key files, read and saved with the personal usage type, but only
	/// outside the Standard environment.
	/// </summary>
	private List<KeyFileItem> m_KeyFilesPrivate;

	private IContainer components;

	private SimpleButton simpleButtonClose;

	private SimpleButton simpleButtonSync;

	private SimpleButton simpleButtonRemove;

	private SimpleButton simpleButtonDownload;

	private SimpleButton simpleButtonUpload;

	private LabelControl labelInfo;

	private DevExpress.XtraGrid.GridControl gridControl1;

	private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

	private DevExpress.XtraGrid.Columns.GridColumn gridColumnKeyFileName;

	private DevExpress.XtraGrid.Columns.GridColumn gridColumnKeyFilePath;

	private DevExpress.XtraGrid.Columns.GridColumn gridColumnPrivate;

	private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

	private CheckEdit checkEditPrivate;

	public KeyFilesDialog()
	{
		InitializeComponent();
		// Captions are set after InitializeComponent, replacing the designer's placeholder texts.
		LocalizeControls();
		// Subscribed before ShowItems binds the grid, so the button state follows the focused row
		// from the first load.
		gridView1.FocusedRowChanged += GridView1_FocusedRowChanged;
		// The Standard environment stores no private list, so the checkbox is disabled and uploads
		// go to the shared list.
		if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Standard)
		{
			checkEditPrivate.Enabled = false;
		}
		ShowItems();
		base.HelpButtonClicked += KeyFilesDialog_HelpButtonClicked;
		base.HelpRequested += KeyFilesDialog_HelpRequested;
	}

	private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
	{
		// A handle below zero means no data row is focused, such as in an empty grid, so Download
		// and Remove, which need a selected item, are disabled.
		bool enabled = e.FocusedRowHandle > -1;
		simpleButtonDownload.Enabled = enabled;
		simpleButtonRemove.Enabled = enabled;
	}

	private void KeyFilesDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
	{
		// F1 takes the same path as the title-bar help button; the null arguments skip the Cancel
		// step.
		KeyFilesDialog_HelpButtonClicked(null, null);
	}

	private void KeyFilesDialog_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		if (e != null)
		{
			// Cancelling keeps the form from entering its own help mode after the topic opens.
			e.Cancel = true;
		}
		HelpFileCaller.OpenHelpTopic(HelpTopicIds.Menu_PlugInSSHSettings_KeyFiles);
	}

	private void LocalizeControls()
	{
		Text = Resources.KeyFiles_Title;
		base.IconOptions.SvgImage = CloudAdminResources.SvgImages.Security_Key;
		labelInfo.Text = Resources.KeyFiles_Info;
		simpleButtonDownload.Text = Resources.KeyFiles_Download;
		simpleButtonUpload.Text = Resources.KeyFiles_Upload;
		simpleButtonSync.Text = Resources.KeyFiles_Sync;
		simpleButtonRemove.Text = CloudAdminResources.Resources.ButtonRemove;
		simpleButtonClose.Text = CloudAdminResources.Resources.ButtonClose;
		gridColumnKeyFileName.Caption = Resources.KeyFiles_ColumnKeyFileName;
		gridColumnKeyFilePath.Caption = Resources.KeyFiles_ColumnKeyFilePath;
		gridColumnPrivate.Caption = Resources.KeyFiles_ColumnKeyFilePrivate;
		checkEditPrivate.Text = Resources.KeyFiles_PrivateUse;
	}

	private void ShowItems()
	{
		// The shared list comes from the global settings node, and a null result becomes an empty
		// list.
		m_KeyFiles = (List<KeyFileItem>)SerializerFunctions.GetObjectFromXmlString(typeof(List<KeyFileItem>), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.EnvironmentSettings_KeyFiles));
		if (m_KeyFiles == null)
		{
			m_KeyFiles = new List<KeyFileItem>();
		}
		if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.Standard)
		{
			// The same property read with the personal usage type gives the current user's list.
			m_KeyFilesPrivate = (List<KeyFileItem>)SerializerFunctions.GetObjectFromXmlString(typeof(List<KeyFileItem>), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.EnvironmentSettings_KeyFiles, PropertiesUsageTypes.Personal));
		}
		if (m_KeyFilesPrivate == null)
		{
			m_KeyFilesPrivate = new List<KeyFileItem>();
		}
		if (m_AllKeyFiles == null)
		{
			m_AllKeyFiles = new List<KeyFileItem>();
		}
		else
		{
			m_AllKeyFiles.Clear();
		}
		// Shared items come first and private ones after, which sets the row order in the grid.
		foreach (KeyFileItem keyFile in m_KeyFiles)
		{
			m_AllKeyFiles.Add(keyFile);
		}
		foreach (KeyFileItem keyFilePrivate in m_KeyFilesPrivate)
		{
			m_AllKeyFiles.Add(keyFilePrivate);
		}
		// The grid binds to a DataTable built from the items, so GetSelectedKeyFile reads row
		// values back by column name.
		DataTable dataTable = ExtDataTableHelper.ToDataTable(m_AllKeyFiles);
		gridControl1.DataSource = dataTable;
		if (m_AllKeyFiles.Count == 0)
		{
			// With no rows, the handler is called directly with handle -1 so Download and Remove
			// end up disabled.
			GridView1_FocusedRowChanged(null, new FocusedRowChangedEventArgs(-1, -1));
		}
	}

	/// <summary>
	/// Looks up the item by file name and private flag, so a shared and a private key with the same
	/// name are told apart.
	/// </summary>
	private KeyFileItem GetSelectedKeyFile()
	{
		DataRow focusedDataRow = gridView1.GetFocusedDataRow();
		// Values are read through the grid field names KeyFileName and Private.
		string name = focusedDataRow["KeyFileName"].ToString();
		bool isPrivate = Convert.ToBoolean(focusedDataRow["Private"]);
		// Find returns the first match, or null when none matches.
		return m_AllKeyFiles.Find((KeyFileItem keyFile) => keyFile.KeyFileName == name && keyFile.Private == isPrivate);
	}

	private List<string> GetKeyFilesFromRegistry()
	{
		List<string> list = new List<string>();
		// Each saved session under the current user's registry session tree is read; if the tree
		// is missing, the list stays empty.
		RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\SimonTatham\\PuTTY\\Sessions");
		if (registryKey != null)
		{
			string[] subKeyNames = registryKey.GetSubKeyNames();
			registryKey?.Close();
			if (subKeyNames != null)
			{
				foreach (string name in subKeyNames)
				{
					RegistryKey sessionKey = Registry.CurrentUser.OpenSubKey($"Software\\SimonTatham\\PuTTY\\Sessions\\{name}");
					if (sessionKey != null)
					{
						// Only sessions with a non-empty PublicKeyFile value add a path, and the
						// same path named by several sessions is added once for each.
						string publicKeyFile = sessionKey.GetValue("PublicKeyFile")?.ToString();
						if (!string.IsNullOrEmpty(publicKeyFile))
						{
							list.Add(publicKeyFile);
						}
					}
				}
			}
		}
		return list;
	}

	private void SaveData()
	{
		// The shared list is saved on every call, with an empty user id.
		PropertiesItemData propertiesItemData = new PropertiesItemData
		{
			ItemId = ConfigDataAccessor.SettingsId,
			UserId = Guid.Empty,
			PropertiesId = NodeRolePropertyIds.EnvironmentSettings_KeyFiles,
			XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<KeyFileItem>), m_KeyFiles)
		};
		DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, propertiesItemData);
		if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.Standard)
		{
			// The private list is saved under the current user's id only outside the Standard
			// environment, matching the read in ShowItems.
			propertiesItemData = new PropertiesItemData
			{
				ItemId = ConfigDataAccessor.SettingsId,
				UserId = DataAccessor.UserId,
				PropertiesId = NodeRolePropertyIds.EnvironmentSettings_KeyFiles,
				XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<KeyFileItem>), m_KeyFilesPrivate)
			};
			DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, propertiesItemData);
		}
	}

	/// <summary>
	/// Throws when the file cannot be read, so the caller reports the error and stores no item.
	/// </summary>
	private byte[] GetBytesFromFile(string filename)
	{
		Stream stream = null;
		BinaryReader binaryReader = null;
		try
		{
			stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
			binaryReader = new BinaryReader(stream);
			// Reads the whole file in one call; Convert.ToInt32 throws for files longer than
			// Int32.MaxValue bytes, and UploadFile reports that throw.
			return binaryReader.ReadBytes(Convert.ToInt32(stream.Length));
		}
		finally
		{
			binaryReader?.Close();
			stream?.Close();
		}
	}

	private void UploadFile(string filename)
	{
		try
		{
			// Name and directory are stored separately so Sync can rebuild the full path with
			// Path.Combine.
			FileInfo fileInfo = new FileInfo(filename);
			KeyFileItem keyFileItem = new KeyFileItem
			{
				Data = GetBytesFromFile(filename),
				KeyFileName = fileInfo.Name,
				KeyFilePath = fileInfo.DirectoryName,
				Private = checkEditPrivate.Checked
			};
			// The checkbox picks the target list, and a private item also carries the uploading
			// user's id.
			if (keyFileItem.Private)
			{
				keyFileItem.UserId = DataAccessor.UserId;
				m_KeyFilesPrivate.Add(keyFileItem);
			}
			else
			{
				m_KeyFiles.Add(keyFileItem);
			}
		}
		catch (Exception ex)
		{
			// On any exception, such as a missing or locked file, no item is added and the error
			// goes to the message list.
			MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, string.Format(Resources.ErrorUploadKeyFile, filename), ex);
		}
	}

	private void DownloadFile(string filename, byte[] data)
	{
		try
		{
			FileInfo fileInfo = new FileInfo(filename);
			try
			{
				// Missing parent folders are created; a failure here is ignored, and it surfaces
				// when the file stream opens below.
				if (!Directory.Exists(fileInfo.Directory.FullName))
				{
					Directory.CreateDirectory(fileInfo.Directory.FullName);
				}
			}
			catch (Exception)
			{
			}
			// Clearing the attributes first lets the write below replace a read-only file; any
			// error here is ignored.
			try
			{
				// Flag tests, so a file with ReadOnly or Archive set among other attributes is
				// reset to Normal.
				if (File.Exists(filename) && (File.GetAttributes(filename) & (FileAttributes.ReadOnly | FileAttributes.Archive)) != 0)
				{
					File.SetAttributes(filename, FileAttributes.Normal);
				}
			}
			catch (Exception)
			{
			}
			using FileStream output = new FileStream(filename, FileMode.Create, FileAccess.Write);
			// FileMode.Create truncates an existing file, so the stored bytes replace its whole
			// content; a null data array throws and is reported as a write error.
			BinaryWriter binaryWriter = new BinaryWriter(output);
			binaryWriter.Write(data, 0, data.Length);
			binaryWriter.Flush();
			binaryWriter.Close();
			// The success message is posted only after the write finished without throwing.
			MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, string.Format(Resources.SuccessWriteKeyFile, filename));
		}
		catch (Exception ex)
		{
			MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, string.Format(Resources.ErrorWriteKeyFile, filename), ex);
		}
	}

	private void simpleButtonClose_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void simpleButtonSync_Click(object sender, EventArgs e)
	{
		// Two passes: stored keys missing on disk are restored first, then registry-named keys not
		// yet stored are uploaded.
		base.Cursor = Cursors.WaitCursor;
		int uploadedCount = 0;
		int downloadedCount = 0;
		List<string> keyFilesFromRegistry = GetKeyFilesFromRegistry();
		// Every stored key, shared or private, whose full path is absent is written back to its
		// saved location.
		foreach (KeyFileItem keyFile in m_AllKeyFiles)
		{
			string keyFilePath = Path.Combine(keyFile.KeyFilePath, keyFile.KeyFileName);
			if (!File.Exists(keyFilePath))
			{
				DownloadFile(keyFilePath, keyFile.Data);
				downloadedCount++;
			}
		}
		bool anyUploaded = false;
		foreach (string item in keyFilesFromRegistry)
		{
			bool isNewKey = true;
			// Only the shared list is checked, and string.Equals compares case-sensitively, so a
			// path that differs only in case counts as new.
			foreach (KeyFileItem sharedKeyFile in m_KeyFiles)
			{
				string sharedKeyFilePath = Path.Combine(sharedKeyFile.KeyFilePath, sharedKeyFile.KeyFileName);
				if (item.Equals(sharedKeyFilePath))
				{
					isNewKey = false;
				}
			}
			// A new path is uploaded only if the file exists; UploadFile uses the private checkbox
			// to choose the list.
			if (isNewKey && File.Exists(item))
			{
				UploadFile(item);
				uploadedCount++;
				anyUploaded = true;
			}
		}
		// Saving and reloading happen only when something was uploaded; for example, 2 restored
		// and 0 uploaded gives the no-action message.
		if (anyUploaded)
		{
			SaveData();
			MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, Resources.KeyFileSyncTitle, string.Format(Resources.KeyFileSyncActionReport, downloadedCount, uploadedCount));
			ShowItems();
		}
		else
		{
			MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, Resources.KeyFileSyncTitle, Resources.KeyFileSyncNoAction);
		}
		base.Cursor = Cursors.Default;
	}

	private void simpleButtonRemove_Click(object sender, EventArgs e)
	{
		// Remove is enabled only while a row is focused, so a selected item is expected here.
		KeyFileItem selectedKeyFile = GetSelectedKeyFile();
		if (XtraMessageBox.Show(this, string.Format(Resources.RemoveKeyFile, selectedKeyFile.KeyFileName), "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
		{
			// The item leaves the list it was loaded from, then both lists are saved and the grid
			// is rebuilt.
			if (selectedKeyFile.Private)
			{
				m_KeyFilesPrivate.Remove(selectedKeyFile);
			}
			else
			{
				m_KeyFiles.Remove(selectedKeyFile);
			}
			SaveData();
			ShowItems();
		}
	}

	private void simpleButtonDownload_Click(object sender, EventArgs e)
	{
		base.Cursor = Cursors.WaitCursor;
		KeyFileItem selectedKeyFile = GetSelectedKeyFile();
		using (SaveFileDialog saveFileDialog = new SaveFileDialog())
		{
			saveFileDialog.RestoreDirectory = true;
			// The dialog opens on the stored name and directory, so confirming it unchanged writes
			// the key back to its original place.
			saveFileDialog.FileName = selectedKeyFile.KeyFileName;
			saveFileDialog.Filter = "PuTTY Private Key Files|*.ppk|All Files|*.*";
			saveFileDialog.InitialDirectory = selectedKeyFile.KeyFilePath;
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				DownloadFile(saveFileDialog.FileName, selectedKeyFile.Data);
			}
		}
		base.Cursor = Cursors.Default;
	}

	private void simpleButtonUpload_Click(object sender, EventArgs e)
	{
		base.Cursor = Cursors.WaitCursor;
		using (OpenFileDialog openFileDialog = new OpenFileDialog())
		{
			openFileDialog.RestoreDirectory = true;
			openFileDialog.Filter = "PuTTY Private Key Files|*.ppk|All Files|*.*";
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// A single upload saves and refreshes at once, while Sync saves once after all its
				// uploads.
				UploadFile(openFileDialog.FileName);
				SaveData();
				ShowItems();
			}
		}
		base.Cursor = Cursors.Default;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The grid columns bind by FieldName to the DataTable columns and all three are read-only;
	/// Close is also the CancelButton, so Escape closes the dialog.
	/// </summary>
	private void InitializeComponent()
	{
		this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
		this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
		this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
		this.simpleButtonDownload = new DevExpress.XtraEditors.SimpleButton();
		this.simpleButtonUpload = new DevExpress.XtraEditors.SimpleButton();
		this.labelInfo = new DevExpress.XtraEditors.LabelControl();
		this.gridControl1 = new DevExpress.XtraGrid.GridControl();
		this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.gridColumnKeyFileName = new DevExpress.XtraGrid.Columns.GridColumn();
		this.gridColumnKeyFilePath = new DevExpress.XtraGrid.Columns.GridColumn();
		this.gridColumnPrivate = new DevExpress.XtraGrid.Columns.GridColumn();
		this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
		this.checkEditPrivate = new DevExpress.XtraEditors.CheckEdit();
		((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.checkEditPrivate.Properties)).BeginInit();
		this.SuspendLayout();
		// 
		// simpleButtonClose
		// 
		this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.simpleButtonClose.Location = new System.Drawing.Point(602, 324);
		this.simpleButtonClose.Margin = new System.Windows.Forms.Padding(2);
		this.simpleButtonClose.Name = "simpleButtonClose";
		this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
		this.simpleButtonClose.TabIndex = 6;
		this.simpleButtonClose.Text = "Close";
		this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
		// 
		// simpleButtonSync
		// 
		this.simpleButtonSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.simpleButtonSync.Location = new System.Drawing.Point(248, 324);
		this.simpleButtonSync.Margin = new System.Windows.Forms.Padding(2);
		this.simpleButtonSync.Name = "simpleButtonSync";
		this.simpleButtonSync.Size = new System.Drawing.Size(75, 23);
		this.simpleButtonSync.TabIndex = 5;
		this.simpleButtonSync.Text = "Sync";
		this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
		// 
		// simpleButtonRemove
		// 
		this.simpleButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.simpleButtonRemove.Location = new System.Drawing.Point(169, 324);
		this.simpleButtonRemove.Margin = new System.Windows.Forms.Padding(2);
		this.simpleButtonRemove.Name = "simpleButtonRemove";
		this.simpleButtonRemove.Size = new System.Drawing.Size(75, 23);
		this.simpleButtonRemove.TabIndex = 4;
		this.simpleButtonRemove.Text = "Remove";
		this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
		// 
		// simpleButtonDownload
		// 
		this.simpleButtonDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.simpleButtonDownload.Location = new System.Drawing.Point(12, 324);
		this.simpleButtonDownload.Margin = new System.Windows.Forms.Padding(2);
		this.simpleButtonDownload.Name = "simpleButtonDownload";
		this.simpleButtonDownload.Size = new System.Drawing.Size(75, 23);
		this.simpleButtonDownload.TabIndex = 2;
		this.simpleButtonDownload.Text = "Download";
		this.simpleButtonDownload.Click += new System.EventHandler(this.simpleButtonDownload_Click);
		// 
		// simpleButtonUpload
		// 
		this.simpleButtonUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.simpleButtonUpload.Location = new System.Drawing.Point(91, 324);
		this.simpleButtonUpload.Margin = new System.Windows.Forms.Padding(2);
		this.simpleButtonUpload.Name = "simpleButtonUpload";
		this.simpleButtonUpload.Size = new System.Drawing.Size(75, 23);
		this.simpleButtonUpload.TabIndex = 3;
		this.simpleButtonUpload.Text = "Upload";
		this.simpleButtonUpload.Click += new System.EventHandler(this.simpleButtonUpload_Click);
		// 
		// labelInfo
		// 
		this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.labelInfo.Appearance.Options.UseTextOptions = true;
		this.labelInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.labelInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		this.labelInfo.Location = new System.Drawing.Point(12, 8);
		this.labelInfo.Margin = new System.Windows.Forms.Padding(2);
		this.labelInfo.Name = "labelInfo";
		this.labelInfo.Size = new System.Drawing.Size(665, 49);
		this.labelInfo.TabIndex = 0;
		this.labelInfo.Text = "Info";
		// 
		// gridControl1
		// 
		this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.gridControl1.Location = new System.Drawing.Point(12, 62);
		this.gridControl1.MainView = this.gridView1;
		this.gridControl1.Name = "gridControl1";
		this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
		this.gridControl1.Size = new System.Drawing.Size(665, 229);
		this.gridControl1.TabIndex = 7;
		this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
		// 
		// gridView1
		// 
		this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
		this.gridView1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
		this.gridView1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
		this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
		this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
		this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
		this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnKeyFileName,
            this.gridColumnKeyFilePath,
            this.gridColumnPrivate});
		this.gridView1.GridControl = this.gridControl1;
		this.gridView1.Name = "gridView1";
		this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
		this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.gridView1.OptionsView.ShowGroupPanel = false;
		this.gridView1.OptionsView.ShowIndicator = false;
		// 
		// gridColumnKeyFileName
		// 
		this.gridColumnKeyFileName.Caption = "KeyFileName";
		this.gridColumnKeyFileName.FieldName = "KeyFileName";
		this.gridColumnKeyFileName.Name = "gridColumnKeyFileName";
		this.gridColumnKeyFileName.OptionsColumn.ReadOnly = true;
		this.gridColumnKeyFileName.Visible = true;
		this.gridColumnKeyFileName.VisibleIndex = 0;
		this.gridColumnKeyFileName.Width = 171;
		// 
		// gridColumnKeyFilePath
		// 
		this.gridColumnKeyFilePath.Caption = "KeyFilePath";
		this.gridColumnKeyFilePath.FieldName = "KeyFilePath";
		this.gridColumnKeyFilePath.Name = "gridColumnKeyFilePath";
		this.gridColumnKeyFilePath.OptionsColumn.ReadOnly = true;
		this.gridColumnKeyFilePath.Visible = true;
		this.gridColumnKeyFilePath.VisibleIndex = 1;
		this.gridColumnKeyFilePath.Width = 352;
		// 
		// gridColumnPrivate
		// 
		this.gridColumnPrivate.Caption = "Private";
		this.gridColumnPrivate.ColumnEdit = this.repositoryItemCheckEdit1;
		this.gridColumnPrivate.FieldName = "Private";
		this.gridColumnPrivate.Name = "gridColumnPrivate";
		this.gridColumnPrivate.OptionsColumn.ReadOnly = true;
		this.gridColumnPrivate.Visible = true;
		this.gridColumnPrivate.VisibleIndex = 2;
		this.gridColumnPrivate.Width = 140;
		// 
		// repositoryItemCheckEdit1
		// 
		this.repositoryItemCheckEdit1.AutoHeight = false;
		this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
		// 
		// checkEditPrivate
		// 
		this.checkEditPrivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.checkEditPrivate.Location = new System.Drawing.Point(12, 297);
		this.checkEditPrivate.Name = "checkEditPrivate";
		this.checkEditPrivate.Properties.AutoWidth = true;
		this.checkEditPrivate.Properties.Caption = "Import Key Files for private use only";
		this.checkEditPrivate.Size = new System.Drawing.Size(197, 20);
		this.checkEditPrivate.TabIndex = 8;
		// 
		// KeyFilesDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.simpleButtonClose;
		this.ClientSize = new System.Drawing.Size(690, 361);
		this.Controls.Add(this.checkEditPrivate);
		this.Controls.Add(this.gridControl1);
		this.Controls.Add(this.labelInfo);
		this.Controls.Add(this.simpleButtonUpload);
		this.Controls.Add(this.simpleButtonDownload);
		this.Controls.Add(this.simpleButtonRemove);
		this.Controls.Add(this.simpleButtonSync);
		this.Controls.Add(this.simpleButtonClose);
		this.DoubleBuffered = true;
		this.HelpButton = true;
		this.IconOptions.ShowIcon = false;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "KeyFilesDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "KeyFilesDialog";
		((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.checkEditPrivate.Properties)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}

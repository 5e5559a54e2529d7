/*
 * Provides a WinForms editor for one SSH connection's settings: port, compression, PuTTY session,
 * remote command file, pseudo-terminal flag, log file and log mode. A caller assigns a connection
 * object through Properties, and SetProperties pushes its values into the editors. GetProperties
 * copies the editors back into m_Properties, once on every child control's focus loss and again on
 * each Properties read. ReadOnly switches the editors on or off, except for the key-file button,
 * which follows a permission check. The buttons open PuTTY dialogs or the PuTTY executable and
 * then refill the session combo, keeping the chosen session.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using PlugInSSHTelnet.DataObjects;
using PlugInSSHTelnet.Helper;
using PlugInHttp.Helper;
using PlugInSSHTelnet.Dialogs;
using PlugInSSHTelnet.Properties;

namespace PlugInSSHTelnet.Controls
{
	/// <summary>
	/// Editor for one SSH connection's settings. Edits go to a private copy, which the Properties
	/// getter hands back.
	/// </summary>
	public class SSHConnectionPropertiesControl : UserControl, IPropertiesControl
	{
		/// <summary>
		/// Null from each Properties assignment until the next GetProperties call creates it.
		/// </summary>
		private SSHConnectionProperties m_Properties;
		/// <summary>
		/// Only fed to SetProperties. Editor changes are never written back into it.
		/// </summary>
		private SSHConnectionProperties m_OrgProperties;
		/// <summary>
		/// Written only by the ReadOnly setter and read only by CustomizeControls. It defaults to
		/// false, so the editors stay editable until ReadOnly is assigned.
		/// </summary>
		private bool m_ReadOnly;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelGeneral;
		private DevExpress.Utils.Layout.TablePanel tablePanel1;
		private DevExpress.XtraEditors.ButtonEdit buttonEditRemoteCommand;
		private DevExpress.XtraEditors.ButtonEdit buttonEditLogfile;
		private DevExpress.XtraEditors.LabelControl labelLogfile;
		/// <summary>
		/// These check boxes are hidden in InitializeComponent and carry "MultiEdit:" tags naming a
		/// setting. No code in this class reads them.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit checkEdit8;
		private DevExpress.XtraEditors.CheckEdit checkEdit7;
		private DevExpress.XtraEditors.CheckEdit checkEdit6;
		private DevExpress.XtraEditors.CheckEdit checkEdit5;
		private DevExpress.XtraEditors.CheckEdit checkEdit4;
		private DevExpress.XtraEditors.CheckEdit checkEdit3;
		private DevExpress.XtraEditors.LabelControl labelLogSettings;
		private DevExpress.XtraEditors.TextEdit textEditPort;
		private DevExpress.XtraEditors.CheckEdit checkEditPseudoTerminal;
		private DevExpress.XtraEditors.CheckEdit checkEditCompression;
		private DevExpress.XtraEditors.LabelControl labelSession;
		private DevExpress.XtraEditors.LabelControl labelRemoteCommand;
		private DevExpress.XtraEditors.LabelControl labelPutty;
		private DevExpress.XtraEditors.LabelControl labelPort;
		private DevExpress.XtraEditors.SimpleButton simpleButtonKeyFiles;
		private DevExpress.XtraEditors.SimpleButton simpleButtonPuttyStore;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSession;
		private DevExpress.XtraEditors.SimpleButton simpleButtonConfigure;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLogMode;
		private DevExpress.XtraEditors.LabelControl labelControlLogMode;
		private DevExpress.XtraEditors.CheckEdit checkEdit1;

		/// <summary>
		/// The session combo is filled before any Properties assignment, so SetProperties can
		/// select the stored session.
		/// </summary>
		public SSHConnectionPropertiesControl()
		{
			InitializeComponent();
			LocalizeControls();
			PuttyHelper.FillPuTTYSessionCombo(comboBoxEditSession);

			// Register focus change handlers for all child controls
			RegisterFocusLostHandlers(this.Controls);

			buttonEditLogfile.ButtonClick += ButtonEditLogfile_ButtonClick;
			buttonEditRemoteCommand.ButtonClick += ButtonEditRemoteCommand_ButtonClick;
		}

		/// <summary>
		/// Walks the tree depth-first, so the editors inside tablePanel1 and their own inner
		/// controls are all hooked. Controls added after the constructor runs get no handler.
		/// </summary>
		private void RegisterFocusLostHandlers(ControlCollection controls)
		{
			foreach(Control control in controls)
			{
				// Recursively register handlers for child controls
				RegisterFocusLostHandlers(control.Controls);

				// Register handler for this control = every time the control looses focus, notify parent
				control.LostFocus += ValueChanged;
			}
		}
		
		/// <summary>
		/// Each focus loss copies the editors into m_Properties, so the object stays current
		/// without an explicit save.
		/// </summary>
		private void ValueChanged(object sender, EventArgs e)
		{
			GetProperties();
		}

		private void LocalizeControls()
		{
			labelGeneral.Text = Resources.Properties_General_Caption;
			labelPutty.Text = Resources.Properties_Putty_Caption;
			labelPort.Text = Resources.Properties_Port;
			labelSession.Text = Resources.Properties_Session;
			checkEditCompression.Text = Resources.Properties_Compression;
			labelLogfile.Text = Resources.Properties_Logfile;
			labelRemoteCommand.Text = Resources.Properties_RemoteCommand;
			labelLogSettings.Text = Resources.Properties_Log_Caption;
			simpleButtonConfigure.Text = Resources.Properties_ConfigurePutty;
			simpleButtonPuttyStore.Text = Resources.Properties_PuttyStore;
			simpleButtonKeyFiles.Text = Resources.Properties_KeyFiles;
			labelControlLogMode.Text = Resources.Properties_LogMode;
			// The ampersand marks the keyboard mnemonic in the caption. It is removed so screen
			// readers get plain text.
			comboBoxEditLogMode.Properties.AccessibleName = Resources.Properties_LogMode.Replace("&", string.Empty);

			// The item order must match SSHLogMode, because the mode is stored and restored as the
			// combo index.
			comboBoxEditLogMode.Properties.Items.Clear();
			comboBoxEditLogMode.Properties.Items.Add(Resources.Properties_LogMode_SessionLog);
			comboBoxEditLogMode.Properties.Items.Add(Resources.Properties_LogMode_SSHLog);
			comboBoxEditLogMode.Properties.Items.Add(Resources.Properties_LogMode_SSHRawLog);
		}

		public object Properties
		{
			get
			{
				// Re-reads the editors so the returned object reflects edits that have not yet
				// lost focus.
				GetProperties();
				return m_Properties; 
			}
			set
			{
				if(value is SSHConnectionProperties)
				{
					// The clone keeps edits from touching the caller's object. Null or any other
					// type falls back to defaults.
					m_OrgProperties = (SSHConnectionProperties)((SSHConnectionProperties)value).Clone();
				}
				else
				{
					// A fresh default object, so the editors show default values.
					m_OrgProperties = new SSHConnectionProperties();
				}

				// Forces GetProperties to build a new instance, so an object returned before this
				// assignment is not changed by later edits.
				m_Properties = null;
				SetProperties(m_OrgProperties);
			}
		}

		private void SetProperties(SSHConnectionProperties props)
		{
			checkEditCompression.Checked = props.Compression;
			textEditPort.Text = props.Port;
			// The helper matches the stored session name against the combo items filled in the
			// constructor.
			PuttyHelper.SelectPuttySessionItem(comboBoxEditSession, props.PuTTYSession);
			buttonEditLogfile.Text = props.Logfile;
			buttonEditRemoteCommand.Text = props.RemoteCommand;
			checkEditPseudoTerminal.Checked = props.PseudoTerminal;
			// Relies on LogMode values 0, 1 and 2 lining up with the three items added in
			// LocalizeControls.
			comboBoxEditLogMode.SelectedIndex = (int)props.LogMode;
		}

		private void GetProperties()
		{
			// Created once per assigned connection and then reused, so every Properties read returns
			// the same instance until the next assignment.
			if(m_Properties == null)
			{
				m_Properties = new SSHConnectionProperties();
			}

			m_Properties.Compression = checkEditCompression.Checked;
			// The designer mask "#####" allows up to five digits and clears to null on delete, so
			// Port can be an empty string.
			m_Properties.Port = textEditPort.Text;
			// Requires an item to be selected in the session combo.
			m_Properties.PuTTYSession = ((PuttySessionComboItem)comboBoxEditSession.SelectedItem).Value;
			m_Properties.Logfile = buttonEditLogfile.Text;
			m_Properties.RemoteCommand = buttonEditRemoteCommand.Text;
			m_Properties.PseudoTerminal = checkEditPseudoTerminal.Checked;
			// Example: index 1, the second item added in LocalizeControls, becomes SSHLogMode
			// value 1. C# enum casts are unchecked, so an index of -1 becomes -1.
			m_Properties.LogMode = (SSHConnectionProperties.SSHLogMode)comboBoxEditLogMode.SelectedIndex;
		}

		public bool ReadOnly
		{
			set
			{
				// Each assignment reapplies the whole enabled/read-only state rather than just
				// toggling it.
				m_ReadOnly = value;
				CustomizeControls();
			}
		}

		private void CustomizeControls()
		{
			// Enable/disable depending on ReadOnly setting
			labelPort.Enabled = !m_ReadOnly;
			labelSession.Enabled = !m_ReadOnly;
			checkEditCompression.Enabled = !m_ReadOnly;

			// The text editors become read-only rather than disabled, while the labels, check
			// boxes and combos are disabled.
			textEditPort.ReadOnly = m_ReadOnly;
			comboBoxEditSession.Enabled = !m_ReadOnly;

			labelLogfile.Enabled = !m_ReadOnly;
			labelRemoteCommand.Enabled = !m_ReadOnly;
			checkEditPseudoTerminal.Enabled = !m_ReadOnly;
			labelControlLogMode.Enabled = !m_ReadOnly;
			comboBoxEditLogMode.Enabled = !m_ReadOnly;

			buttonEditRemoteCommand.ReadOnly = m_ReadOnly;
			// Buttons[0] is the single editor button added in InitializeComponent. Disabling it
			// stops the file dialogs from opening.
			buttonEditRemoteCommand.Properties.Buttons[0].Enabled = !m_ReadOnly;
			buttonEditLogfile.ReadOnly = m_ReadOnly;
			buttonEditLogfile.Properties.Buttons[0].Enabled = !m_ReadOnly;

			// This follows the key-file admin permission rather than ReadOnly, so read-only users
			// may still open key files if allowed.
			simpleButtonKeyFiles.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SSHSecurityIdents.KeyFileAdmin);
		}

		/// <summary>
		/// A save dialog lets the user name a log file that does not exist yet. Only the editor
		/// text changes, and m_Properties picks it up on the next focus loss or Properties read.
		/// </summary>
		private void ButtonEditLogfile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// select logfile before saving
            if(e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
			{
				using(DevExpress.XtraEditors.XtraSaveFileDialog dlg = new DevExpress.XtraEditors.XtraSaveFileDialog())
				{
					dlg.RestoreDirectory = true;
					dlg.Filter = "*.log|*.log";
					if(dlg.ShowDialog(this) == DialogResult.OK)
					{
						buttonEditLogfile.Text = dlg.FileName;
					}
				}
			}
		}

		private void simpleButtonPuttyStore_Click(object sender, EventArgs e)
		{
			// Refilling the combo clears the selection, so the current session is captured first
			// and reselected afterwards.
			string session = ((PuttySessionComboItem)comboBoxEditSession.SelectedItem).Value;
			using(PuttyStoreDialog dlg = new PuttyStoreDialog())
			{
				// The dialog result is ignored, so the combo is refreshed however the dialog
				// closes.
				dlg.ShowDialog(this);
			}
			PuttyHelper.FillPuTTYSessionCombo(comboBoxEditSession);
			PuttyHelper.SelectPuttySessionItem(comboBoxEditSession, session);
		}

		/// <summary>
		/// Modal. Nothing in this control is refreshed afterwards.
		/// </summary>
		private void simpleButtonKeyFiles_Click(object sender, EventArgs e)
		{
			using(KeyFilesDialog dlg = new KeyFilesDialog())
			{
				dlg.ShowDialog(this);
			}
		}

		private void simpleButtonConfigure_Click(object sender, EventArgs e)
		{
			// No arguments are set, so the executable starts without naming a session.
			ProcessStartInfo startInfo = new ProcessStartInfo();
			// The "CAC" setting runs the client from the putty-cac subfolder; otherwise the one
			// beside the application is used.
			if (SSHConfigDataAccessor.SSHSettings.PuTTYControl == SSHSettings.PUTTY_CAC)
				startInfo.FileName = System.IO.Path.Combine(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "putty-cac"), "putty.exe");
			else
				startInfo.FileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "putty.exe");

			// If the executable is missing, an error message is posted and nothing is started.
			if(!System.IO.File.Exists(startInfo.FileName))
			{
				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Resources.PuttyNotInstalled_Info);
				return;
			}

			// Read before the process starts so the same session can be reselected after the
			// refill.
			string session = ((PuttySessionComboItem)comboBoxEditSession.SelectedItem).Value;

			// This blocks the UI thread until the client exits, so the refill below sees any
			// sessions saved there.
			Process.Start(startInfo).WaitForExit();

			PuttyHelper.FillPuTTYSessionCombo(comboBoxEditSession);
			PuttyHelper.SelectPuttySessionItem(comboBoxEditSession, session);
		}

		/// <summary>
		/// Uses an open dialog, so an existing command file is chosen. The "*.txt" filter shows
		/// only .txt files.
		/// </summary>
		private void ButtonEditRemoteCommand_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// select remote command file
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
			{
				using(DevExpress.XtraEditors.XtraOpenFileDialog dlg = new DevExpress.XtraEditors.XtraOpenFileDialog())
				{
					dlg.RestoreDirectory = true;
					dlg.Filter = "*.txt|*.txt";
					if(dlg.ShowDialog(this) == DialogResult.OK)
					{
						buttonEditRemoteCommand.Text = dlg.FileName;
					}
				}
			}
		}

		/// <summary>
		/// Disposes the designer container only when called with disposing true, then lets the base
		/// class release the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays the controls out in tablePanel1, which has five columns: 24-pixel margins at both
		/// ends and three relative columns weighted 30.35, 54.93 and 69.72. Its twelve rows run
		/// General heading (0), port (1), PuTTY heading (2), compression (3), remote command (4),
		/// pseudo-terminal (5), session and Configure (6), store and key-file buttons (7), log
		/// heading (8), log file (9) and log mode (10), followed by an auto-size row. Heading rows
		/// are 33 pixels high and the other fixed rows 26. The hidden tagged check boxes sit in
		/// column 0 beside the rows they name. The BeginInit/EndInit and SuspendLayout/ResumeLayout
		/// pairs bracket the setup, so layout runs once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
			this.labelPort = new DevExpress.XtraEditors.LabelControl();
			this.labelPutty = new DevExpress.XtraEditors.LabelControl();
			this.labelRemoteCommand = new DevExpress.XtraEditors.LabelControl();
			this.labelSession = new DevExpress.XtraEditors.LabelControl();
			this.checkEditCompression = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditPseudoTerminal = new DevExpress.XtraEditors.CheckEdit();
			this.textEditPort = new DevExpress.XtraEditors.TextEdit();
			this.labelLogSettings = new DevExpress.XtraEditors.LabelControl();
			this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
			this.labelLogfile = new DevExpress.XtraEditors.LabelControl();
			this.buttonEditLogfile = new DevExpress.XtraEditors.ButtonEdit();
			this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
			this.comboBoxEditLogMode = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControlLogMode = new DevExpress.XtraEditors.LabelControl();
			this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonConfigure = new DevExpress.XtraEditors.SimpleButton();
			this.comboBoxEditSession = new DevExpress.XtraEditors.ComboBoxEdit();
			this.simpleButtonKeyFiles = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonPuttyStore = new DevExpress.XtraEditors.SimpleButton();
			this.buttonEditRemoteCommand = new DevExpress.XtraEditors.ButtonEdit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCompression.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPseudoTerminal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditLogfile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSession.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditRemoteCommand.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelGeneral
			// 
			this.labelGeneral.Appearance.FontSizeDelta = 1;
			this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelGeneral.Appearance.Options.UseFont = true;
			this.labelGeneral.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.labelGeneral, 0);
			this.tablePanel1.SetColumnSpan(this.labelGeneral, 4);
			this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelGeneral.Location = new System.Drawing.Point(3, 3);
			this.labelGeneral.Name = "labelGeneral";
			this.tablePanel1.SetRow(this.labelGeneral, 0);
			this.labelGeneral.Size = new System.Drawing.Size(739, 27);
			this.labelGeneral.TabIndex = 0;
			this.labelGeneral.Text = "General";
			// 
			// labelPort
			// 
			this.tablePanel1.SetColumn(this.labelPort, 1);
			this.labelPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelPort.Location = new System.Drawing.Point(27, 36);
			this.labelPort.Name = "labelPort";
			this.tablePanel1.SetRow(this.labelPort, 1);
			this.labelPort.Size = new System.Drawing.Size(135, 20);
			this.labelPort.TabIndex = 1;
			this.labelPort.Text = "Port";
			// 
			// labelPutty
			// 
			this.labelPutty.Appearance.FontSizeDelta = 1;
			this.labelPutty.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelPutty.Appearance.Options.UseFont = true;
			this.labelPutty.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.labelPutty, 0);
			this.tablePanel1.SetColumnSpan(this.labelPutty, 4);
			this.labelPutty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelPutty.Location = new System.Drawing.Point(3, 62);
			this.labelPutty.Name = "labelPutty";
			this.tablePanel1.SetRow(this.labelPutty, 2);
			this.labelPutty.Size = new System.Drawing.Size(739, 27);
			this.labelPutty.TabIndex = 2;
			this.labelPutty.Text = "PuTTY Settings";
			// 
			// labelRemoteCommand
			// 
			this.tablePanel1.SetColumn(this.labelRemoteCommand, 1);
			this.labelRemoteCommand.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelRemoteCommand.Location = new System.Drawing.Point(27, 121);
			this.labelRemoteCommand.Name = "labelRemoteCommand";
			this.tablePanel1.SetRow(this.labelRemoteCommand, 4);
			this.labelRemoteCommand.Size = new System.Drawing.Size(135, 20);
			this.labelRemoteCommand.TabIndex = 3;
			this.labelRemoteCommand.Text = "Remote Command";
			// 
			// labelSession
			// 
			this.tablePanel1.SetColumn(this.labelSession, 1);
			this.labelSession.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSession.Location = new System.Drawing.Point(27, 173);
			this.labelSession.Name = "labelSession";
			this.tablePanel1.SetRow(this.labelSession, 6);
			this.labelSession.Size = new System.Drawing.Size(135, 20);
			this.labelSession.TabIndex = 4;
			this.labelSession.Text = "Session";
			// 
			// checkEditCompression
			// 
			this.tablePanel1.SetColumn(this.checkEditCompression, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditCompression, 3);
			this.checkEditCompression.Location = new System.Drawing.Point(27, 95);
			this.checkEditCompression.Name = "checkEditCompression";
			this.checkEditCompression.Properties.Caption = "Enable Compression";
			this.tablePanel1.SetRow(this.checkEditCompression, 3);
			this.checkEditCompression.Size = new System.Drawing.Size(715, 20);
			this.checkEditCompression.TabIndex = 5;
			// 
			// checkEditPseudoTerminal
			// 
			this.tablePanel1.SetColumn(this.checkEditPseudoTerminal, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditPseudoTerminal, 3);
			this.checkEditPseudoTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEditPseudoTerminal.Location = new System.Drawing.Point(27, 147);
			this.checkEditPseudoTerminal.Name = "checkEditPseudoTerminal";
			this.checkEditPseudoTerminal.Properties.Caption = "Control pseudo-terminal allocation";
			this.tablePanel1.SetRow(this.checkEditPseudoTerminal, 5);
			this.checkEditPseudoTerminal.Size = new System.Drawing.Size(715, 20);
			this.checkEditPseudoTerminal.TabIndex = 6;
			// 
			// textEditPort
			// 
			this.tablePanel1.SetColumn(this.textEditPort, 2);
			this.textEditPort.Location = new System.Drawing.Point(168, 36);
			this.textEditPort.Name = "textEditPort";
			this.textEditPort.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
			this.textEditPort.Properties.MaskSettings.Set("mask", "#####");
			this.textEditPort.Properties.MaskSettings.Set("hideInsignificantZeros", false);
			this.textEditPort.Properties.MaskSettings.Set("valueAfterDelete", DevExpress.Data.Mask.NumericMaskManager.ValueAfterDelete.Null);
			this.tablePanel1.SetRow(this.textEditPort, 1);
			this.textEditPort.Size = new System.Drawing.Size(250, 20);
			this.textEditPort.TabIndex = 7;
			// 
			// labelLogSettings
			// 
			this.labelLogSettings.Appearance.FontSizeDelta = 1;
			this.labelLogSettings.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelLogSettings.Appearance.Options.UseFont = true;
			this.labelLogSettings.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.labelLogSettings, 0);
			this.tablePanel1.SetColumnSpan(this.labelLogSettings, 4);
			this.labelLogSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLogSettings.Location = new System.Drawing.Point(3, 225);
			this.labelLogSettings.Name = "labelLogSettings";
			this.tablePanel1.SetRow(this.labelLogSettings, 8);
			this.labelLogSettings.Size = new System.Drawing.Size(739, 27);
			this.labelLogSettings.TabIndex = 9;
			this.labelLogSettings.Text = "Log Settings";
			// 
			// checkEdit3
			// 
			this.tablePanel1.SetColumn(this.checkEdit3, 0);
			this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit3.Location = new System.Drawing.Point(3, 36);
			this.checkEdit3.Name = "checkEdit3";
			this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit3.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit3, 1);
			this.checkEdit3.Size = new System.Drawing.Size(18, 20);
			this.checkEdit3.TabIndex = 10;
			this.checkEdit3.Tag = "MultiEdit:SshPort";
			this.checkEdit3.Visible = false;
			// 
			// checkEdit4
			// 
			this.tablePanel1.SetColumn(this.checkEdit4, 0);
			this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit4.Location = new System.Drawing.Point(3, 95);
			this.checkEdit4.Name = "checkEdit4";
			this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit4.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit4, 3);
			this.checkEdit4.Size = new System.Drawing.Size(18, 20);
			this.checkEdit4.TabIndex = 11;
			this.checkEdit4.Tag = "MultiEdit:SshCompression";
			this.checkEdit4.Visible = false;
			// 
			// checkEdit5
			// 
			this.tablePanel1.SetColumn(this.checkEdit5, 0);
			this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit5.Location = new System.Drawing.Point(3, 121);
			this.checkEdit5.Name = "checkEdit5";
			this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit5.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit5, 4);
			this.checkEdit5.Size = new System.Drawing.Size(18, 20);
			this.checkEdit5.TabIndex = 12;
			this.checkEdit5.Tag = "MultiEdit:SshRemoteCommand";
			this.checkEdit5.Visible = false;
			// 
			// checkEdit6
			// 
			this.tablePanel1.SetColumn(this.checkEdit6, 0);
			this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit6.Location = new System.Drawing.Point(3, 147);
			this.checkEdit6.Name = "checkEdit6";
			this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit6.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit6, 5);
			this.checkEdit6.Size = new System.Drawing.Size(18, 20);
			this.checkEdit6.TabIndex = 13;
			this.checkEdit6.Tag = "MultiEdit:SshPseudoTerminal";
			this.checkEdit6.Visible = false;
			// 
			// checkEdit7
			// 
			this.tablePanel1.SetColumn(this.checkEdit7, 0);
			this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit7.Location = new System.Drawing.Point(3, 173);
			this.checkEdit7.Name = "checkEdit7";
			this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit7.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit7, 6);
			this.checkEdit7.Size = new System.Drawing.Size(18, 20);
			this.checkEdit7.TabIndex = 14;
			this.checkEdit7.Tag = "MultiEdit:SshSession";
			this.checkEdit7.Visible = false;
			// 
			// checkEdit8
			// 
			this.tablePanel1.SetColumn(this.checkEdit8, 0);
			this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit8.Location = new System.Drawing.Point(3, 258);
			this.checkEdit8.Name = "checkEdit8";
			this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit8.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit8, 9);
			this.checkEdit8.Size = new System.Drawing.Size(18, 20);
			this.checkEdit8.TabIndex = 15;
			this.checkEdit8.Tag = "MultiEdit:SshLogfile";
			this.checkEdit8.Visible = false;
			// 
			// labelLogfile
			// 
			this.tablePanel1.SetColumn(this.labelLogfile, 1);
			this.labelLogfile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLogfile.Location = new System.Drawing.Point(27, 258);
			this.labelLogfile.Name = "labelLogfile";
			this.tablePanel1.SetRow(this.labelLogfile, 9);
			this.labelLogfile.Size = new System.Drawing.Size(135, 20);
			this.labelLogfile.TabIndex = 17;
			this.labelLogfile.Text = "Logfile";
			// 
			// buttonEditLogfile
			// 
			this.tablePanel1.SetColumn(this.buttonEditLogfile, 2);
			this.tablePanel1.SetColumnSpan(this.buttonEditLogfile, 2);
			this.buttonEditLogfile.Location = new System.Drawing.Point(168, 258);
			this.buttonEditLogfile.Name = "buttonEditLogfile";
			this.buttonEditLogfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.tablePanel1.SetRow(this.buttonEditLogfile, 9);
			this.buttonEditLogfile.Size = new System.Drawing.Size(574, 20);
			this.buttonEditLogfile.TabIndex = 19;
			// 
			// tablePanel1
			// 
			this.tablePanel1.AutoScroll = true;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30.35F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.93F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 69.72F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
			this.tablePanel1.Controls.Add(this.comboBoxEditLogMode);
			this.tablePanel1.Controls.Add(this.labelControlLogMode);
			this.tablePanel1.Controls.Add(this.checkEdit1);
			this.tablePanel1.Controls.Add(this.simpleButtonConfigure);
			this.tablePanel1.Controls.Add(this.comboBoxEditSession);
			this.tablePanel1.Controls.Add(this.simpleButtonKeyFiles);
			this.tablePanel1.Controls.Add(this.simpleButtonPuttyStore);
			this.tablePanel1.Controls.Add(this.buttonEditRemoteCommand);
			this.tablePanel1.Controls.Add(this.buttonEditLogfile);
			this.tablePanel1.Controls.Add(this.labelLogfile);
			this.tablePanel1.Controls.Add(this.checkEdit8);
			this.tablePanel1.Controls.Add(this.checkEdit7);
			this.tablePanel1.Controls.Add(this.checkEdit6);
			this.tablePanel1.Controls.Add(this.checkEdit5);
			this.tablePanel1.Controls.Add(this.checkEdit4);
			this.tablePanel1.Controls.Add(this.checkEdit3);
			this.tablePanel1.Controls.Add(this.labelLogSettings);
			this.tablePanel1.Controls.Add(this.textEditPort);
			this.tablePanel1.Controls.Add(this.checkEditPseudoTerminal);
			this.tablePanel1.Controls.Add(this.checkEditCompression);
			this.tablePanel1.Controls.Add(this.labelSession);
			this.tablePanel1.Controls.Add(this.labelRemoteCommand);
			this.tablePanel1.Controls.Add(this.labelPutty);
			this.tablePanel1.Controls.Add(this.labelPort);
			this.tablePanel1.Controls.Add(this.labelGeneral);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new System.Drawing.Point(0, 0);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
			this.tablePanel1.Size = new System.Drawing.Size(769, 426);
			this.tablePanel1.TabIndex = 1;
			// 
			// comboBoxEditLogMode
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditLogMode, 2);
			this.tablePanel1.SetColumnSpan(this.comboBoxEditLogMode, 2);
			this.comboBoxEditLogMode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxEditLogMode.Location = new System.Drawing.Point(168, 284);
			this.comboBoxEditLogMode.Name = "comboBoxEditLogMode";
			this.comboBoxEditLogMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditLogMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditLogMode, 10);
			this.comboBoxEditLogMode.Size = new System.Drawing.Size(574, 20);
			this.comboBoxEditLogMode.TabIndex = 27;
			// 
			// labelControlLogMode
			// 
			this.tablePanel1.SetColumn(this.labelControlLogMode, 1);
			this.labelControlLogMode.Location = new System.Drawing.Point(27, 287);
			this.labelControlLogMode.Name = "labelControlLogMode";
			this.tablePanel1.SetRow(this.labelControlLogMode, 10);
			this.labelControlLogMode.Size = new System.Drawing.Size(46, 13);
			this.labelControlLogMode.TabIndex = 26;
			this.labelControlLogMode.Text = "Log mode";
			// 
			// checkEdit1
			// 
			this.tablePanel1.SetColumn(this.checkEdit1, 0);
			this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit1.Location = new System.Drawing.Point(3, 284);
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit1.Properties.Caption = "checkEdit1";
			this.tablePanel1.SetRow(this.checkEdit1, 10);
			this.checkEdit1.Size = new System.Drawing.Size(18, 20);
			this.checkEdit1.TabIndex = 25;
			this.checkEdit1.Tag = "MultiEdit:SshLogMode";
			this.checkEdit1.Visible = false;
			// 
			// simpleButtonConfigure
			// 
			this.tablePanel1.SetColumn(this.simpleButtonConfigure, 3);
			this.simpleButtonConfigure.Location = new System.Drawing.Point(424, 173);
			this.simpleButtonConfigure.Name = "simpleButtonConfigure";
			this.tablePanel1.SetRow(this.simpleButtonConfigure, 6);
			this.simpleButtonConfigure.Size = new System.Drawing.Size(318, 20);
			this.simpleButtonConfigure.TabIndex = 24;
			this.simpleButtonConfigure.Text = "Configure";
			this.simpleButtonConfigure.Click += new System.EventHandler(this.simpleButtonConfigure_Click);
			// 
			// comboBoxEditSession
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditSession, 2);
			this.comboBoxEditSession.Location = new System.Drawing.Point(168, 173);
			this.comboBoxEditSession.Name = "comboBoxEditSession";
			this.comboBoxEditSession.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditSession.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditSession, 6);
			this.comboBoxEditSession.Size = new System.Drawing.Size(250, 20);
			this.comboBoxEditSession.TabIndex = 23;
			// 
			// simpleButtonKeyFiles
			// 
			this.tablePanel1.SetColumn(this.simpleButtonKeyFiles, 3);
			this.simpleButtonKeyFiles.Location = new System.Drawing.Point(424, 199);
			this.simpleButtonKeyFiles.Name = "simpleButtonKeyFiles";
			this.tablePanel1.SetRow(this.simpleButtonKeyFiles, 7);
			this.simpleButtonKeyFiles.Size = new System.Drawing.Size(318, 20);
			this.simpleButtonKeyFiles.TabIndex = 22;
			this.simpleButtonKeyFiles.Text = "Key Files";
			this.simpleButtonKeyFiles.Click += new System.EventHandler(this.simpleButtonKeyFiles_Click);
			// 
			// simpleButtonPuttyStore
			// 
			this.tablePanel1.SetColumn(this.simpleButtonPuttyStore, 2);
			this.simpleButtonPuttyStore.Location = new System.Drawing.Point(168, 199);
			this.simpleButtonPuttyStore.Name = "simpleButtonPuttyStore";
			this.tablePanel1.SetRow(this.simpleButtonPuttyStore, 7);
			this.simpleButtonPuttyStore.Size = new System.Drawing.Size(250, 20);
			this.simpleButtonPuttyStore.TabIndex = 21;
			this.simpleButtonPuttyStore.Text = "Sessions in data source";
			this.simpleButtonPuttyStore.Click += new System.EventHandler(this.simpleButtonPuttyStore_Click);
			// 
			// buttonEditRemoteCommand
			// 
			this.tablePanel1.SetColumn(this.buttonEditRemoteCommand, 2);
			this.tablePanel1.SetColumnSpan(this.buttonEditRemoteCommand, 2);
			this.buttonEditRemoteCommand.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonEditRemoteCommand.Location = new System.Drawing.Point(168, 121);
			this.buttonEditRemoteCommand.Name = "buttonEditRemoteCommand";
			this.buttonEditRemoteCommand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.tablePanel1.SetRow(this.buttonEditRemoteCommand, 4);
			this.buttonEditRemoteCommand.Size = new System.Drawing.Size(574, 20);
			this.buttonEditRemoteCommand.TabIndex = 20;
			// 
			// SSHConnectionPropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.tablePanel1);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "SSHConnectionPropertiesControl";
			this.Size = new System.Drawing.Size(769, 426);
			((System.ComponentModel.ISupportInitialize)(this.checkEditCompression.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPseudoTerminal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditLogfile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.tablePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSession.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditRemoteCommand.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

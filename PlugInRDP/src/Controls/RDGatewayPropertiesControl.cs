/*
 * Edits the RD Gateway settings of an RDP connection in a WinForms user control built from
 * DevExpress editors. A caller assigns Properties; the setter clones the object, SetProperties
 * loads the editors, and CustomizeControls enables or disables them from the selected usage type
 * and the read-only flag. Reading Properties, or any child control losing focus, runs
 * GetProperties. GetProperties copies the editor values into m_Properties, an object separate from
 * the loaded clone. The constructor must run LocalizeControls before any load, because both
 * loading and reading the logon type rely on the combo items it adds.
 */
using System;
using CommonHelper;
using PlugInRDP.Properties;
using DevExpress.XtraEditors;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using System.Windows.Forms;

namespace PlugInRDP.Controls
{
	/// <summary>
	/// The public surface is the Properties and ReadOnly members. Everything else is driven by
	/// designer events and focus loss.
	/// </summary>
	public class RDGatewayPropertiesControl : UserControl, IPropertiesControl
	{
		/// <summary>
		/// Working copy written by GetProperties. It is created on the first read and then updated
		/// in place, so successive reads of Properties return the same instance.
		/// </summary>
		private PlugInRDP.DataObjects.RDPGatewayProperties m_Properties;
		/// <summary>
		/// Clone of the last value assigned to Properties. It is loaded into the editors, but
		/// GetProperties never writes to it.
		/// </summary>
		private PlugInRDP.DataObjects.RDPGatewayProperties m_OrgProperties;
		/// <summary>
		/// Stays false until the ReadOnly setter runs, so editors start enabled subject only to the
		/// usage type.
		/// </summary>
		private bool m_ReadOnly;
		/// <summary>
		/// Wraps the credentials popup. It is created after InitializeComponent so the editor it
		/// receives already exists, and SetProperties calls its LoadCredentials on every load.
		/// </summary>
		private PopupEditTreeListHelper popupCredHelper;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelRDGateway;
		private DevExpress.Utils.Layout.TablePanel tablePanel1;
		private DevExpress.XtraEditors.RadioGroup radioGroupGatewayUsage;
		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private DevExpress.XtraEditors.CheckEdit checkEdit2;
		private DevExpress.XtraEditors.LabelControl labelServerName;
		private DevExpress.XtraEditors.TextEdit textEditServerName;
		private DevExpress.XtraEditors.CheckEdit checkEdit3;
		private DevExpress.XtraEditors.LabelControl labelLogonMethod;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLogonMethod;
		private DevExpress.XtraEditors.CheckEdit checkEdit4;
		private DevExpress.XtraEditors.CheckEdit checkEditBypassRDG;
		private DevExpress.XtraEditors.CheckEdit checkEdit5;
		private DevExpress.XtraEditors.LabelControl labelCredsForRDG;
		private DevExpress.XtraEditors.CheckEdit checkEdit6;
		private DevExpress.XtraEditors.CheckEdit checkEditUseConnectionCredentials;
		private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
		private DevExpress.XtraEditors.CheckEdit checkEditUseSharedCreds;
		private DevExpress.XtraEditors.CheckEdit checkEdit7;
		
		public RDGatewayPropertiesControl() {
			InitializeComponent();
			// Must follow InitializeComponent, since it indexes the radio items and clears the
			// combo that the designer created.
			LocalizeControls();
			popupCredHelper = new PopupEditTreeListHelper(this.popupContainerEditCreds);
			// Registration recurses, so editors nested in tablePanel1 are covered as well. Every
			// focus loss on any child copies the whole form back into m_Properties.
			RegisterFocusLostHandlers(this.Controls);
		}

		/// <summary>
		/// Each control gets ValueChanged on LostFocus and then its children are walked. Calling
		/// this twice attaches the handler twice.
		/// </summary>
		private void RegisterFocusLostHandlers(Control.ControlCollection controls) {
			foreach (Control displayControl in controls) {
				RegisterFocusLostHandlers(displayControl.Controls);
				displayControl.LostFocus += new System.EventHandler(ValueChanged);
			}
		}
		
		/// <summary>
		/// Only reads the editors back. It does not rerun the enable rules.
		/// </summary>
		private void ValueChanged(object sender, EventArgs e) {
			GetProperties();
		}
		
		private void LocalizeControls() {
			// Descriptions are assigned by position, not by value. The first radio item carries
			// value 2, the second 0 and the third 1, so reordering the designer items changes
			// which text lands on which usage type.
			radioGroupGatewayUsage.Properties.Items[0].Description	= Resources.Properties_RDG_DoNotUse;
			radioGroupGatewayUsage.Properties.Items[1].Description	= Resources.Properties_RDG_AutoDetect;
			radioGroupGatewayUsage.Properties.Items[2].Description	= Resources.Properties_RDG_UseThese;

			checkEditBypassRDG.Text								= Resources.Properties_RDG_ByPassLocalAddresses;
			checkEditBypassRDG.Text								= Resources.Properties_RDG_ByPassLocalAddresses;
			labelServerName.Text								= Resources.Properties_RDG_Servername;
			labelCredsForRDG.Text								= Resources.Properties_RDG_Credentials;
			labelLogonMethod.Text								= Resources.Properties_RDG_LogonMethod;
			labelRDGateway.Text									= Resources.Properties_RDG_Caption;
			checkEditUseConnectionCredentials.Text				= Resources.Properties_RDG_UseConnectionCredentials;
            checkEditUseSharedCreds.Text                        = Resources.Properties_RDG_UseSharedCreds;
			
            // The accessible name drops the ampersand that marks the mnemonic in the label text,
            // so a label "&Logon" becomes "Logon".
            comboBoxEditLogonMethod.Properties.AccessibleName = Resources.Properties_RDG_LogonMethod.Replace("&", string.Empty);
			// Clearing first leaves the three KeyValueIntString items as the only entries. Their
			// keys are the RDGatewayLogonTypes values cast to int, which GetProperties casts back.
			comboBoxEditLogonMethod.Properties.Items.Clear();
			comboBoxEditLogonMethod.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int) DataObjects.RDGatewayLogonTypes.Auto, Resources.LogonMethod_Automatic));
			comboBoxEditLogonMethod.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int) DataObjects.RDGatewayLogonTypes.UsernamePassword, Resources.LogonMethod_UsernamePassword));
			comboBoxEditLogonMethod.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int) DataObjects.RDGatewayLogonTypes.SmartCard, Resources.LogonMethod_Smartcard));
		}
		
		// IPropertiesControl.Properties
		public object Properties {
			get {
				// The getter rereads the editors first, so callers get the current screen state
				// even if no focus change happened.
				GetProperties();
				return m_Properties;
			}
			set {
				if (value as DataObjects.RDPGatewayProperties != null) {
					// The incoming object is cloned, so edits never write into the caller's
					// instance. Null or another type falls back to fresh defaults.
					m_OrgProperties = (DataObjects.RDPGatewayProperties) ((DataObjects.RDPGatewayProperties) value).Clone();
				} else  {
					m_OrgProperties = new PlugInRDP.DataObjects.RDPGatewayProperties();
				}
				// The editors show m_OrgProperties. m_Properties keeps its old field values until
				// the next read or focus loss overwrites them.
				SetProperties(m_OrgProperties);
			}
		}

		private void SetProperties(DataObjects.RDPGatewayProperties props) {
			popupCredHelper.LoadCredentials();
			// Radio items are matched by value, not position. A UsageType whose int value is 2
			// selects the first item, because the designer gives the items the values 2, 0 and 1.
			radioGroupGatewayUsage.EditValue		= (int) props.UsageType;
			checkEditBypassRDG.Checked				= props.BypassRDG;
			checkEditUseConnectionCredentials.Checked = props.UseConnectionCredentials;
          checkEditUseSharedCreds.Checked          = props.UseSharedCreds;
			textEditServerName.Text					= props.Servername;
			// The combo is matched by key, so it depends on the three items added in
			// LocalizeControls.
			CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString( comboBoxEditLogonMethod, (int) props.LogonType);
			popupContainerEditCreds.EditValue		= props.CredentialsId;
			
			// The enable rules run last, after every editor holds its loaded value, because they
			// read those values rather than props.
			CustomizeControls();
		}
		
		/// <summary>
		/// Overwrites every field of m_Properties on each call, no matter which control lost focus.
		/// </summary>
		private void GetProperties() {
			if (m_Properties == null) {
				m_Properties = new DataObjects.RDPGatewayProperties();
			}
			// This cast needs EditValue to hold a boxed int. The designer default is the string
			// "0", so this only works once SetProperties has stored an int.
			m_Properties.UsageType = (DataObjects.RDPGatewayProperties.RDGatewayUsageTypes) ((int) radioGroupGatewayUsage.EditValue);
			
			m_Properties.BypassRDG = checkEditBypassRDG.Checked;
          m_Properties.UseSharedCreds = checkEditUseSharedCreds.Checked;
			m_Properties.Servername = textEditServerName.Text;
			// A logon method must be selected. If SelectedItem is null or not a KeyValueIntString,
			// this line throws.
			m_Properties.LogonType = (DataObjects.RDGatewayLogonTypes) ((CommonUIHelper.KeyValue.KeyValueIntString) comboBoxEditLogonMethod.SelectedItem).Key;
			m_Properties.UseConnectionCredentials = checkEditUseConnectionCredentials.Checked;

			// Anything that is not an IBaseItem, including null or typed text, is stored as
			// Guid.Empty.
			if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue as IBaseItem != null) {
				m_Properties.CredentialsId = ((IBaseItem) popupContainerEditCreds.EditValue).ItemId;
			} else {
				m_Properties.CredentialsId = System.Guid.Empty;
			}
		}
		
		// IPropertiesControl.ReadOnly setter
		public bool ReadOnly {
			// Setting this reapplies the enable rules at once, based on the current editor values.
			set {
				// The flag is stored before CustomizeControls runs, so the rules read the new
				// value.
				m_ReadOnly = value;
				CustomizeControls();
			}
		}
		
		/// <summary>
		/// Read-only state disables every editor. The credential controls follow any mode other
		/// than DoNotUse. Server name, logon method and bypass follow UseThese only. The server
		/// name box is set ReadOnly rather than disabled.
		/// </summary>
		private void CustomizeControls() {
			// Convert.ToInt32 accepts both the designer's string "0" and the int stored by
			// SetProperties.
			var usageType = (DataObjects.RDPGatewayProperties.RDGatewayUsageTypes) Convert.ToInt32(radioGroupGatewayUsage.EditValue);

			// Usage-Type
			radioGroupGatewayUsage.Enabled		= !m_ReadOnly;
			
			// Credentials

			// Caption
			labelCredsForRDG.Enabled			= usageType != DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.DoNotUse && !m_ReadOnly;
			// Combobox
			popupContainerEditCreds.Enabled		= usageType != DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.DoNotUse && !m_ReadOnly && !checkEditUseConnectionCredentials.Checked;
			// The credential picker is also disabled while connection credentials are checked. Its
			// CheckedChanged must call CustomizeControls for that to update.
			checkEditUseConnectionCredentials.Enabled		= usageType != DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.DoNotUse && !m_ReadOnly;
			// The shared-credentials checkbox follows the DoNotUse and read-only rule but is not
			// tied to the connection-credentials checkbox. For example, with AutoDetect selected
			// and read-only off, the credential label, picker and both checkboxes are enabled. The
			// server name caption, logon method and bypass are disabled, and the server box is
			// read-only.
			checkEditUseSharedCreds.Enabled = usageType != DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.DoNotUse && !m_ReadOnly;

			// Server name caption
			labelServerName.Enabled			= usageType == DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.UseThese && !m_ReadOnly;
			// Logon method caption
			labelLogonMethod.Enabled			= usageType == DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.UseThese && !m_ReadOnly;
			// Server name
			textEditServerName.ReadOnly			= (usageType != DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.UseThese) || m_ReadOnly;
			// Logon method combobox
			comboBoxEditLogonMethod.Enabled		= usageType == DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.UseThese && !m_ReadOnly;
			// Bypass RD gateway server for local
			checkEditBypassRDG.Enabled				= usageType == DataObjects.RDPGatewayProperties.RDGatewayUsageTypes.UseThese && !m_ReadOnly;

		}

		/// <summary>
		/// A new usage type reapplies the enable rules at once. The value itself reaches
		/// m_Properties only on the next read or focus loss.
		/// </summary>
		private void radioGroupGatewayUsage_SelectedIndexChanged(object sender, EventArgs e) {
			CustomizeControls();
		}

		private void comboBoxEditLogonMethod_SelectedIndexChanged(object sender, EventArgs e) {
			CustomizeControls();
		}

		/// <summary>
		/// Refreshes the picker's enabled state, which depends on the connection-credentials
		/// checkbox.
		/// </summary>
		private void checkBoxUseConnectionCredentials_CheckedChanged(object sender, EventArgs e) {
			CustomizeControls();
		}

		/// <summary>
		/// Disposes the designer container only when disposing is true, then lets the base class
		/// release the control and its children.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Builds a four-column TablePanel. Its first column holds hidden checkboxes tagged
		/// "MultiEdit:" beside the setting rows, and its inner columns hold the captions and
		/// editors. The radio group starts with the string "0" until SetProperties stores an int.
		/// </summary>
		private void InitializeComponent() {
            this.labelRDGateway = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupGatewayUsage = new DevExpress.XtraEditors.RadioGroup();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.labelServerName = new DevExpress.XtraEditors.LabelControl();
            this.labelLogonMethod = new DevExpress.XtraEditors.LabelControl();
            this.labelCredsForRDG = new DevExpress.XtraEditors.LabelControl();
            this.checkEditBypassRDG = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseConnectionCredentials = new DevExpress.XtraEditors.CheckEdit();
            this.textEditServerName = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditLogonMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditUseSharedCreds = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupGatewayUsage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBypassRDG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseConnectionCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogonMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSharedCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRDGateway
            // 
            this.labelRDGateway.Appearance.FontSizeDelta = 1;
            this.labelRDGateway.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelRDGateway.Appearance.Options.UseFont = true;
            this.labelRDGateway.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelRDGateway, 0);
            this.tablePanel1.SetColumnSpan(this.labelRDGateway, 3);
            this.labelRDGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRDGateway.Location = new System.Drawing.Point(3, 3);
            this.labelRDGateway.Name = "labelRDGateway";
            this.tablePanel1.SetRow(this.labelRDGateway, 0);
            this.labelRDGateway.Size = new System.Drawing.Size(633, 27);
            this.labelRDGateway.TabIndex = 0;
            this.labelRDGateway.Text = "RD Gateway";
            // 
            // radioGroupGatewayUsage
            // 
            this.tablePanel1.SetColumn(this.radioGroupGatewayUsage, 1);
            this.tablePanel1.SetColumnSpan(this.radioGroupGatewayUsage, 2);
            this.radioGroupGatewayUsage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupGatewayUsage.EditValue = "0";
            this.radioGroupGatewayUsage.Location = new System.Drawing.Point(27, 36);
            this.radioGroupGatewayUsage.Name = "radioGroupGatewayUsage";
            this.radioGroupGatewayUsage.Properties.Columns = 1;
            this.radioGroupGatewayUsage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Do not use a TS Gateway server"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Automatically detect TS Gateway server settings"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Use these TS Gateway server settings")});
            this.tablePanel1.SetRow(this.radioGroupGatewayUsage, 1);
            this.tablePanel1.SetRowSpan(this.radioGroupGatewayUsage, 3);
            this.radioGroupGatewayUsage.Size = new System.Drawing.Size(609, 72);
            this.radioGroupGatewayUsage.TabIndex = 2;
            this.radioGroupGatewayUsage.SelectedIndexChanged += new System.EventHandler(this.radioGroupGatewayUsage_SelectedIndexChanged);
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit1.Location = new System.Drawing.Point(3, 36);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit1, 1);
            this.checkEdit1.Size = new System.Drawing.Size(18, 20);
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.Tag = "MultiEdit:RdpGatewayUsage";
            this.checkEdit1.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 114);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 4);
            this.checkEdit2.Size = new System.Drawing.Size(18, 20);
            this.checkEdit2.TabIndex = 3;
            this.checkEdit2.Tag = "MultiEdit:RdpGatewayServer";
            this.checkEdit2.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 140);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 5);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 6;
            this.checkEdit3.Tag = "MultiEdit:RdpGatewayLogon";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 166);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 6);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 9;
            this.checkEdit4.Tag = "MultiEdit:RdpGatewayBypass";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 192);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 7);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 11;
            this.checkEdit5.Tag = "MultiEdit:RdpGatewayCredentials";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 218);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 8);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 14;
            this.checkEdit6.Tag = "MultiEdit:RdpGatewayUseConnectionCredentials";
            this.checkEdit6.Visible = false;
            // 
            // labelServerName
            // 
            this.tablePanel1.SetColumn(this.labelServerName, 1);
            this.labelServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelServerName.Location = new System.Drawing.Point(27, 114);
            this.labelServerName.Name = "labelServerName";
            this.tablePanel1.SetRow(this.labelServerName, 4);
            this.labelServerName.Size = new System.Drawing.Size(194, 20);
            this.labelServerName.TabIndex = 4;
            this.labelServerName.Tag = "Security:RDPGatewayServer";
            this.labelServerName.Text = "Server name";
            // 
            // labelLogonMethod
            // 
            this.tablePanel1.SetColumn(this.labelLogonMethod, 1);
            this.labelLogonMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLogonMethod.Location = new System.Drawing.Point(27, 140);
            this.labelLogonMethod.Name = "labelLogonMethod";
            this.tablePanel1.SetRow(this.labelLogonMethod, 5);
            this.labelLogonMethod.Size = new System.Drawing.Size(194, 20);
            this.labelLogonMethod.TabIndex = 7;
            this.labelLogonMethod.Text = "Logon Method";
            // 
            // labelCredsForRDG
            // 
            this.tablePanel1.SetColumn(this.labelCredsForRDG, 1);
            this.labelCredsForRDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCredsForRDG.Location = new System.Drawing.Point(27, 192);
            this.labelCredsForRDG.Name = "labelCredsForRDG";
            this.tablePanel1.SetRow(this.labelCredsForRDG, 7);
            this.labelCredsForRDG.Size = new System.Drawing.Size(194, 20);
            this.labelCredsForRDG.TabIndex = 12;
            this.labelCredsForRDG.Text = "Credentials";
            // 
            // checkEditBypassRDG
            // 
            this.tablePanel1.SetColumn(this.checkEditBypassRDG, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditBypassRDG, 2);
            this.checkEditBypassRDG.Location = new System.Drawing.Point(27, 166);
            this.checkEditBypassRDG.Name = "checkEditBypassRDG";
            this.checkEditBypassRDG.Properties.Caption = "Bypass TS Gateway server for local addresses";
            this.tablePanel1.SetRow(this.checkEditBypassRDG, 6);
            this.checkEditBypassRDG.Size = new System.Drawing.Size(609, 20);
            this.checkEditBypassRDG.TabIndex = 10;
            // 
            // checkEditUseConnectionCredentials
            // 
            this.tablePanel1.SetColumn(this.checkEditUseConnectionCredentials, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseConnectionCredentials, 2);
            this.checkEditUseConnectionCredentials.Location = new System.Drawing.Point(27, 218);
            this.checkEditUseConnectionCredentials.Name = "checkEditUseConnectionCredentials";
            this.checkEditUseConnectionCredentials.Properties.Caption = "Use Connection Credentials";
            this.tablePanel1.SetRow(this.checkEditUseConnectionCredentials, 8);
            this.checkEditUseConnectionCredentials.Size = new System.Drawing.Size(609, 20);
            this.checkEditUseConnectionCredentials.TabIndex = 15;
            // 
            // textEditServerName
            // 
            this.tablePanel1.SetColumn(this.textEditServerName, 2);
            this.textEditServerName.Location = new System.Drawing.Point(227, 114);
            this.textEditServerName.Name = "textEditServerName";
            this.tablePanel1.SetRow(this.textEditServerName, 4);
            this.textEditServerName.Size = new System.Drawing.Size(409, 20);
            this.textEditServerName.TabIndex = 5;
            this.textEditServerName.Tag = "PasswordChar:RDPGatewayServer";
            // 
            // comboBoxEditLogonMethod
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditLogonMethod, 2);
            this.comboBoxEditLogonMethod.Location = new System.Drawing.Point(227, 140);
            this.comboBoxEditLogonMethod.Name = "comboBoxEditLogonMethod";
            this.comboBoxEditLogonMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLogonMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditLogonMethod, 5);
            this.comboBoxEditLogonMethod.Size = new System.Drawing.Size(409, 20);
            this.comboBoxEditLogonMethod.TabIndex = 8;
            this.comboBoxEditLogonMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditLogonMethod_SelectedIndexChanged);
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 34.12F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 70.88F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditUseSharedCreds);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.comboBoxEditLogonMethod);
            this.tablePanel1.Controls.Add(this.textEditServerName);
            this.tablePanel1.Controls.Add(this.checkEditUseConnectionCredentials);
            this.tablePanel1.Controls.Add(this.checkEditBypassRDG);
            this.tablePanel1.Controls.Add(this.labelCredsForRDG);
            this.tablePanel1.Controls.Add(this.labelLogonMethod);
            this.tablePanel1.Controls.Add(this.labelServerName);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.radioGroupGatewayUsage);
            this.tablePanel1.Controls.Add(this.labelRDGateway);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(663, 393);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditUseSharedCreds
            // 
            this.tablePanel1.SetColumn(this.checkEditUseSharedCreds, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseSharedCreds, 2);
            this.checkEditUseSharedCreds.Location = new System.Drawing.Point(27, 244);
            this.checkEditUseSharedCreds.Name = "checkEditUseSharedCreds";
            this.checkEditUseSharedCreds.Properties.Caption = "Use shared login (if server and RD-Gateway creds are not set)";
            this.tablePanel1.SetRow(this.checkEditUseSharedCreds, 9);
            this.checkEditUseSharedCreds.Size = new System.Drawing.Size(609, 20);
            this.checkEditUseSharedCreds.TabIndex = 17;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 244);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 9);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 16;
            this.checkEdit7.Tag = "MultiEdit:RdpGatewayUseSharedCreds";
            this.checkEdit7.Visible = false;
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Location = new System.Drawing.Point(227, 192);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 7);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(409, 20);
            this.popupContainerEditCreds.TabIndex = 13;
            // 
            // RDGatewayPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "RDGatewayPropertiesControl";
            this.Size = new System.Drawing.Size(663, 393);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupGatewayUsage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBypassRDG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseConnectionCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogonMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSharedCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Edits an RDPExperienceProperties object through a color-depth combo and nine check boxes.
 * Assigning Properties stores the Clone of the incoming object, or a new default object when the
 * value is some other type, and writes its values into the editors. Reading Properties copies the
 * editors back into a separate working object, which is also refreshed whenever any child control
 * loses focus. The constructor's order matters: controls are built first, then captions and combo
 * items are filled, then focus handlers are hooked, because both SetProperties and GetProperties
 * depend on the combo items being present.
 */
namespace PlugInRDP.Controls
{
	using CloudAdminAPI.Interfaces;
	using PlugInRDP.DataObjects;
	using PlugInRDP.Properties;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils.Layout;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;

	/// <summary>
	/// RDP Experience property sheet class.
	/// </summary>
	public class ExperiencePropertiesControl : UserControl, IPropertiesControl
	{
		/// <summary>
		/// Working object that GetProperties fills from the editors; it is a different instance
		/// from m_OrgProperties, so edits never write into that object.
		/// </summary>
		private RDPExperienceProperties m_Properties;
		/// <summary>
		/// Holds the Clone of the last RDPExperienceProperties assigned to Properties, or a default
		/// object.
		/// </summary>
		private RDPExperienceProperties m_OrgProperties;

		private IContainer components;
		private TablePanel tablePanel1;
		private CheckEdit checkEditVisualStyles;
		/// <summary>
		/// The checkEdit1 to checkEdit17 boxes sit in column 0 beside each setting; the designer
		/// hides them and tags each with "MultiEdit:" plus a setting key.
		/// </summary>
		private CheckEdit checkEdit6;
		private CheckEdit checkEditAutoDetectNetwork;
		private CheckEdit checkEdit4;
		private CheckEdit checkEditSmartSizing;
		private CheckEdit checkEdit2;
		private CheckEdit checkEdit1;
		private ComboBoxEdit comboBoxEditColorDepth;
		private LabelControl labelAllow;
		private LabelControl labelColorDepth;
		private LabelControl labelAppearance;
		private CheckEdit checkEditDesktopComposition;
		private CheckEdit checkEdit17;
		private CheckEdit checkEditFontSmoothing;
		private CheckEdit checkEdit15;
		private CheckEdit checkEditShowContentsWhileDraggin;
		private CheckEdit checkEdit13;
		private CheckEdit checkEditDesktopBackground;
		private CheckEdit checkEdit11;
		private CheckEdit checkEditDirectX;
		private CheckEdit checkEdit9;
		private CheckEdit checkEditBitmapCaching;
		private CheckEdit checkEdit3;

		#region Class properties

		/// <summary>
		/// Get or set properties.
		/// </summary>
		public object Properties
		{
			get
			{
				// Reads the editors first, so the result is current even if no LostFocus has fired
				// since the last change.
				this.GetProperties();
				// The same instance is returned on every read, so a caller holding it sees later
				// edits once they are read back.
				return this.m_Properties;
			}

			set
			{
				if (value is RDPExperienceProperties)
				{
					this.m_OrgProperties = (RDPExperienceProperties)((RDPExperienceProperties)value).Clone();
				}
				else
				{
					// Any other value, including null, gives a default object, so the editors are
					// always filled.
					this.m_OrgProperties = new RDPExperienceProperties();
				}

				// Needs the combo items added by LocalizeControls, because the color depth is
				// matched against their keys.
				this.SetProperties(this.m_OrgProperties);
			}
		}

		/// <summary>
		/// Set 'read only' state.
		/// </summary>
		public bool ReadOnly
		{
			// Write-only; labelAllow and labelAppearance are never changed. The combo is switched
			// to ReadOnly while the other editors are disabled.
			set
			{
				this.labelColorDepth.Enabled = !value;
				this.comboBoxEditColorDepth.ReadOnly = value;
				this.checkEditBitmapCaching.Enabled = !value;
				this.checkEditDesktopBackground.Enabled = !value;
				this.checkEditDesktopComposition.Enabled = !value;
				this.checkEditDirectX.Enabled = !value;
				this.checkEditFontSmoothing.Enabled = !value;
				this.checkEditShowContentsWhileDraggin.Enabled = !value;
				this.checkEditSmartSizing.Enabled = !value;
				this.checkEditVisualStyles.Enabled = !value;
				this.checkEditAutoDetectNetwork.Enabled = !value;
			}
		}

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public ExperiencePropertiesControl()
		{
			this.InitializeComponent();
			this.LocalizeControls();
			// Runs after InitializeComponent so that tablePanel1 and its children already exist to
			// be walked.
			this.RegisterFocusLostHandlers(this.Controls);
		}

		/// <summary>
		/// Register lost focus event handlers.
		/// </summary>
		/// <param name="controls">Collection of controls to check.</param>
		private void RegisterFocusLostHandlers(Control.ControlCollection controls)
		{
			foreach (Control ctrl in controls)
			{
				// Recursing first reaches the editors nested inside tablePanel1. Every control at
				// every depth, including the panel and the hidden boxes, gets the handler.
				this.RegisterFocusLostHandlers(ctrl.Controls);
				ctrl.LostFocus += this.ValueChanged;
			}
		}

		/// <summary>
		/// Value changed even handler.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Empty.</param>
		private void ValueChanged(object sender, EventArgs e)
		{
			this.GetProperties();
		}

		/// <summary>
		/// Localize controls.
		/// </summary>
		private void LocalizeControls()
		{
			this.labelAllow.Text = Resources.Properties_Experience_Allow_Caption;
			this.labelAppearance.Text = Resources.Properties_Experience_Appearance_Caption;
			this.labelColorDepth.Text = Resources.Properties_Experience_ColorDepth;

			this.checkEditBitmapCaching.Text = Resources.Properties_Experience_BitmapCaching;
			this.checkEditDesktopBackground.Text = Resources.Properties_Experience_DesktopBackground;
			this.checkEditDesktopComposition.Text = Resources.Properties_Experience_DesktopComposition;
			this.checkEditDirectX.Text = Resources.Properties_Experience_DirectX;
			this.checkEditFontSmoothing.Text = Resources.Properties_Experience_FontSmoothing;
			this.checkEditShowContentsWhileDraggin.Text = Resources.Properties_Experience_ShowContentsDrag;
			this.checkEditSmartSizing.Text = Resources.Properties_Experience_SmartSizing;
			this.checkEditVisualStyles.Text = Resources.Properties_Experience_VisualStyles;
			this.checkEditAutoDetectNetwork.Text = Resources.Properties_Experience_AutoDetectNetwork;

			// Strips '&' access-key markers so the accessible name is plain text.
			this.comboBoxEditColorDepth.Properties.AccessibleName = Resources.Properties_Experience_ColorDepth.Replace("&", string.Empty);
			// Clearing first keeps the list from doubling if this runs again.
			this.comboBoxEditColorDepth.Properties.Items.Clear();
			// Each key is a bit count. SetProperties matches the enum's integer value against
			// these keys, and GetProperties casts the chosen key back, so the RDPColorDepthTypes
			// values must equal them. For example, ColorDepth 16 selects the 16-bit item.
			this.comboBoxEditColorDepth.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(8, Resources.ColorDepth_8Bit));
			this.comboBoxEditColorDepth.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(15, Resources.ColorDepth_15Bit));
			this.comboBoxEditColorDepth.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(16, Resources.ColorDepth_16Bit));
			this.comboBoxEditColorDepth.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(24, Resources.ColorDepth_24Bit));
			this.comboBoxEditColorDepth.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(32, Resources.ColorDepth_32Bit));
		}

		#region Property sheet helpers

		/// <summary>
		/// Set properties to controls.
		/// </summary>
		/// <param name="props">Server properties.</param>
		private void SetProperties(RDPExperienceProperties props)
		{
			// The enum is passed as an int and must equal one of the combo keys.
			CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditColorDepth, (int)props.ColorDepth);
			this.checkEditBitmapCaching.Checked = props.BitmapCaching;
			this.checkEditDesktopBackground.Checked = props.DesktopBackground;
			this.checkEditDesktopComposition.Checked = props.DesktopComposition;
			this.checkEditDirectX.Checked = props.DirectX;
			this.checkEditFontSmoothing.Checked = props.FontSmoothing;
			this.checkEditShowContentsWhileDraggin.Checked = props.ShowContentsWhileDraging;
			this.checkEditSmartSizing.Checked = props.SmartSizing;
			this.checkEditVisualStyles.Checked = props.VisualStyles;
			// The auto-detect-network box maps to DetectConnectionQuality, not to a property with
			// a matching name.
			this.checkEditAutoDetectNetwork.Checked = props.DetectConnectionQuality;
		}

		/// <summary>
		/// Read control values to properties.
		/// </summary>
		private void GetProperties()
		{
			// Created on the first read, then reused so that every later read writes into the same
			// instance.
			if (this.m_Properties == null)
			{
				this.m_Properties = new RDPExperienceProperties();
			}

			// The selected item's integer key becomes the enum value; choosing the 24-bit item,
			// for example, stores 24.
			this.m_Properties.ColorDepth = (RDPExperienceProperties.RDPColorDepthTypes)((CommonUIHelper.KeyValue.KeyValueIntString)this.comboBoxEditColorDepth.SelectedItem).Key;
			this.m_Properties.BitmapCaching = this.checkEditBitmapCaching.Checked;
			this.m_Properties.DesktopBackground = this.checkEditDesktopBackground.Checked;
			this.m_Properties.DesktopComposition = this.checkEditDesktopComposition.Checked;
			this.m_Properties.DirectX = this.checkEditDirectX.Checked;
			this.m_Properties.FontSmoothing = this.checkEditFontSmoothing.Checked;
			this.m_Properties.ShowContentsWhileDraging = this.checkEditShowContentsWhileDraggin.Checked;
			this.m_Properties.SmartSizing = this.checkEditSmartSizing.Checked;
			this.m_Properties.VisualStyles = this.checkEditVisualStyles.Checked;
			this.m_Properties.DetectConnectionQuality = this.checkEditAutoDetectNetwork.Checked;
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// Only on explicit disposal are the designer's components released; finalizer calls
			// skip them.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.tablePanel1 = new TablePanel();
			this.checkEditDesktopComposition = new CheckEdit();
			this.checkEdit17 = new CheckEdit();
			this.checkEditFontSmoothing = new CheckEdit();
			this.checkEdit15 = new CheckEdit();
			this.checkEditShowContentsWhileDraggin = new CheckEdit();
			this.checkEdit13 = new CheckEdit();
			this.checkEditDesktopBackground = new CheckEdit();
			this.checkEdit11 = new CheckEdit();
			this.checkEditDirectX = new CheckEdit();
			this.checkEdit9 = new CheckEdit();
			this.checkEditBitmapCaching = new CheckEdit();
			this.checkEdit3 = new CheckEdit();
			this.checkEditVisualStyles = new CheckEdit();
			this.checkEdit6 = new CheckEdit();
			this.checkEditAutoDetectNetwork = new CheckEdit();
			this.checkEdit4 = new CheckEdit();
			this.checkEditSmartSizing = new CheckEdit();
			this.checkEdit2 = new CheckEdit();
			this.checkEdit1 = new CheckEdit();
			this.comboBoxEditColorDepth = new ComboBoxEdit();
			this.labelAllow = new LabelControl();
			this.labelColorDepth = new LabelControl();
			this.labelAppearance = new LabelControl();
			((ISupportInitialize)this.tablePanel1).BeginInit();
			this.tablePanel1.SuspendLayout();
			((ISupportInitialize)this.checkEditDesktopComposition.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit17.Properties).BeginInit();
			((ISupportInitialize)this.checkEditFontSmoothing.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit15.Properties).BeginInit();
			((ISupportInitialize)this.checkEditShowContentsWhileDraggin.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit13.Properties).BeginInit();
			((ISupportInitialize)this.checkEditDesktopBackground.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit11.Properties).BeginInit();
			((ISupportInitialize)this.checkEditDirectX.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit9.Properties).BeginInit();
			((ISupportInitialize)this.checkEditBitmapCaching.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit3.Properties).BeginInit();
			((ISupportInitialize)this.checkEditVisualStyles.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit6.Properties).BeginInit();
			((ISupportInitialize)this.checkEditAutoDetectNetwork.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit4.Properties).BeginInit();
			((ISupportInitialize)this.checkEditSmartSizing.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit2.Properties).BeginInit();
			((ISupportInitialize)this.checkEdit1.Properties).BeginInit();
			((ISupportInitialize)this.comboBoxEditColorDepth.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// tablePanel1
			// 
			this.tablePanel1.AutoScroll = true;
			this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 24F),
				new TablePanelColumn(TablePanelEntityStyle.Relative, 44.55F),
				new TablePanelColumn(TablePanelEntityStyle.Relative, 60.45F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 24F)});
			this.tablePanel1.Controls.Add(this.checkEditDesktopComposition);
			this.tablePanel1.Controls.Add(this.checkEdit17);
			this.tablePanel1.Controls.Add(this.checkEditFontSmoothing);
			this.tablePanel1.Controls.Add(this.checkEdit15);
			this.tablePanel1.Controls.Add(this.checkEditShowContentsWhileDraggin);
			this.tablePanel1.Controls.Add(this.checkEdit13);
			this.tablePanel1.Controls.Add(this.checkEditDesktopBackground);
			this.tablePanel1.Controls.Add(this.checkEdit11);
			this.tablePanel1.Controls.Add(this.checkEditDirectX);
			this.tablePanel1.Controls.Add(this.checkEdit9);
			this.tablePanel1.Controls.Add(this.checkEditBitmapCaching);
			this.tablePanel1.Controls.Add(this.checkEdit3);
			this.tablePanel1.Controls.Add(this.checkEditVisualStyles);
			this.tablePanel1.Controls.Add(this.checkEdit6);
			this.tablePanel1.Controls.Add(this.checkEditAutoDetectNetwork);
			this.tablePanel1.Controls.Add(this.checkEdit4);
			this.tablePanel1.Controls.Add(this.checkEditSmartSizing);
			this.tablePanel1.Controls.Add(this.checkEdit2);
			this.tablePanel1.Controls.Add(this.checkEdit1);
			this.tablePanel1.Controls.Add(this.comboBoxEditColorDepth);
			this.tablePanel1.Controls.Add(this.labelAllow);
			this.tablePanel1.Controls.Add(this.labelColorDepth);
			this.tablePanel1.Controls.Add(this.labelAppearance);
			this.tablePanel1.Dock = DockStyle.Fill;
			this.tablePanel1.Location = new Point(0, 0);
			this.tablePanel1.Margin = new Padding(3, 2, 3, 2);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
				new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F)});
			this.tablePanel1.Size = new Size(754, 434);
			this.tablePanel1.TabIndex = 0;
			this.tablePanel1.Tag = "MultiEdit:RdpContentsWhileDrag";
			// 
			// checkEditDesktopComposition
			// 
			this.tablePanel1.SetColumn(this.checkEditDesktopComposition, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditDesktopComposition, 2);
			this.checkEditDesktopComposition.Location = new Point(27, 303);
			this.checkEditDesktopComposition.Margin = new Padding(3, 2, 3, 2);
			this.checkEditDesktopComposition.Name = "checkEditDesktopComposition";
			this.checkEditDesktopComposition.Properties.Caption = "Desktop Composition";
			this.tablePanel1.SetRow(this.checkEditDesktopComposition, 11);
			this.checkEditDesktopComposition.Size = new Size(700, 20);
			this.checkEditDesktopComposition.TabIndex = 22;
			// 
			// checkEdit17
			// 
			this.tablePanel1.SetColumn(this.checkEdit17, 0);
			this.checkEdit17.Dock = DockStyle.Fill;
			this.checkEdit17.Location = new Point(3, 302);
			this.checkEdit17.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit17.Name = "checkEdit17";
			this.checkEdit17.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit17.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit17.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit17, 11);
			this.checkEdit17.Size = new Size(18, 22);
			this.checkEdit17.TabIndex = 21;
			this.checkEdit17.Tag = "MultiEdit:RdpDesktopComposition";
			this.checkEdit17.Visible = false;
			// 
			// checkEditFontSmoothing
			// 
			this.tablePanel1.SetColumn(this.checkEditFontSmoothing, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditFontSmoothing, 2);
			this.checkEditFontSmoothing.Location = new Point(27, 277);
			this.checkEditFontSmoothing.Margin = new Padding(3, 2, 3, 2);
			this.checkEditFontSmoothing.Name = "checkEditFontSmoothing";
			this.checkEditFontSmoothing.Properties.Caption = "Font Smoothing";
			this.tablePanel1.SetRow(this.checkEditFontSmoothing, 10);
			this.checkEditFontSmoothing.Size = new Size(700, 20);
			this.checkEditFontSmoothing.TabIndex = 20;
			// 
			// checkEdit15
			// 
			this.tablePanel1.SetColumn(this.checkEdit15, 0);
			this.checkEdit15.Dock = DockStyle.Fill;
			this.checkEdit15.Location = new Point(3, 276);
			this.checkEdit15.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit15.Name = "checkEdit15";
			this.checkEdit15.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit15.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit15.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit15, 10);
			this.checkEdit15.Size = new Size(18, 22);
			this.checkEdit15.TabIndex = 19;
			this.checkEdit15.Tag = "MultiEdit:RdpFontSmoothing";
			this.checkEdit15.Visible = false;
			// 
			// checkEditShowContentsWhileDraggin
			// 
			this.tablePanel1.SetColumn(this.checkEditShowContentsWhileDraggin, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditShowContentsWhileDraggin, 2);
			this.checkEditShowContentsWhileDraggin.Location = new Point(27, 251);
			this.checkEditShowContentsWhileDraggin.Margin = new Padding(3, 2, 3, 2);
			this.checkEditShowContentsWhileDraggin.Name = "checkEditShowContentsWhileDraggin";
			this.checkEditShowContentsWhileDraggin.Properties.Caption = "Show contents of window while dragging";
			this.tablePanel1.SetRow(this.checkEditShowContentsWhileDraggin, 9);
			this.checkEditShowContentsWhileDraggin.Size = new Size(700, 20);
			this.checkEditShowContentsWhileDraggin.TabIndex = 18;
			// 
			// checkEdit13
			// 
			this.tablePanel1.SetColumn(this.checkEdit13, 0);
			this.checkEdit13.Dock = DockStyle.Fill;
			this.checkEdit13.Location = new Point(3, 250);
			this.checkEdit13.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit13.Name = "checkEdit13";
			this.checkEdit13.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit13.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit13.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit13, 9);
			this.checkEdit13.Size = new Size(18, 22);
			this.checkEdit13.TabIndex = 17;
			this.checkEdit13.Tag = "MultiEdit:RdpContentsWhileDrag";
			this.checkEdit13.Visible = false;
			// 
			// checkEditDesktopBackground
			// 
			this.tablePanel1.SetColumn(this.checkEditDesktopBackground, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditDesktopBackground, 2);
			this.checkEditDesktopBackground.Location = new Point(27, 225);
			this.checkEditDesktopBackground.Margin = new Padding(3, 2, 3, 2);
			this.checkEditDesktopBackground.Name = "checkEditDesktopBackground";
			this.checkEditDesktopBackground.Properties.Caption = "Desktop Background";
			this.tablePanel1.SetRow(this.checkEditDesktopBackground, 8);
			this.checkEditDesktopBackground.Size = new Size(700, 20);
			this.checkEditDesktopBackground.TabIndex = 16;
			// 
			// checkEdit11
			// 
			this.tablePanel1.SetColumn(this.checkEdit11, 0);
			this.checkEdit11.Dock = DockStyle.Fill;
			this.checkEdit11.Location = new Point(3, 224);
			this.checkEdit11.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit11.Name = "checkEdit11";
			this.checkEdit11.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit11.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit11.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit11, 8);
			this.checkEdit11.Size = new Size(18, 22);
			this.checkEdit11.TabIndex = 15;
			this.checkEdit11.Tag = "MultiEdit:RdpDesktopBackground";
			this.checkEdit11.Visible = false;
			// 
			// checkEditDirectX
			// 
			this.tablePanel1.SetColumn(this.checkEditDirectX, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditDirectX, 2);
			this.checkEditDirectX.Location = new Point(27, 199);
			this.checkEditDirectX.Margin = new Padding(3, 2, 3, 2);
			this.checkEditDirectX.Name = "checkEditDirectX";
			this.checkEditDirectX.Properties.Caption = "DirectX";
			this.tablePanel1.SetRow(this.checkEditDirectX, 7);
			this.checkEditDirectX.Size = new Size(700, 20);
			this.checkEditDirectX.TabIndex = 14;
			// 
			// checkEdit9
			// 
			this.tablePanel1.SetColumn(this.checkEdit9, 0);
			this.checkEdit9.Dock = DockStyle.Fill;
			this.checkEdit9.Location = new Point(3, 198);
			this.checkEdit9.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit9.Name = "checkEdit9";
			this.checkEdit9.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit9.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit9, 7);
			this.checkEdit9.Size = new Size(18, 22);
			this.checkEdit9.TabIndex = 13;
			this.checkEdit9.Tag = "MultiEdit:RdpDirectX";
			this.checkEdit9.Visible = false;
			// 
			// checkEditBitmapCaching
			// 
			this.tablePanel1.SetColumn(this.checkEditBitmapCaching, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditBitmapCaching, 2);
			this.checkEditBitmapCaching.Location = new Point(27, 173);
			this.checkEditBitmapCaching.Margin = new Padding(3, 2, 3, 2);
			this.checkEditBitmapCaching.Name = "checkEditBitmapCaching";
			this.checkEditBitmapCaching.Properties.Caption = "Bitmap Caching";
			this.tablePanel1.SetRow(this.checkEditBitmapCaching, 6);
			this.checkEditBitmapCaching.Size = new Size(700, 20);
			this.checkEditBitmapCaching.TabIndex = 12;
			// 
			// checkEdit3
			// 
			this.tablePanel1.SetColumn(this.checkEdit3, 0);
			this.checkEdit3.Dock = DockStyle.Fill;
			this.checkEdit3.Location = new Point(3, 172);
			this.checkEdit3.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit3.Name = "checkEdit3";
			this.checkEdit3.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit3.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit3, 6);
			this.checkEdit3.Size = new Size(18, 22);
			this.checkEdit3.TabIndex = 11;
			this.checkEdit3.Tag = "MultiEdit:RdpBitmapCaching";
			this.checkEdit3.Visible = false;
			// 
			// checkEditVisualStyles
			// 
			this.tablePanel1.SetColumn(this.checkEditVisualStyles, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditVisualStyles, 2);
			this.checkEditVisualStyles.Location = new Point(27, 147);
			this.checkEditVisualStyles.Margin = new Padding(3, 2, 3, 2);
			this.checkEditVisualStyles.Name = "checkEditVisualStyles";
			this.checkEditVisualStyles.Properties.Caption = "Visual Styles";
			this.tablePanel1.SetRow(this.checkEditVisualStyles, 5);
			this.checkEditVisualStyles.Size = new Size(700, 20);
			this.checkEditVisualStyles.TabIndex = 10;
			// 
			// checkEdit6
			// 
			this.tablePanel1.SetColumn(this.checkEdit6, 0);
			this.checkEdit6.Dock = DockStyle.Fill;
			this.checkEdit6.Location = new Point(3, 146);
			this.checkEdit6.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit6.Name = "checkEdit6";
			this.checkEdit6.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit6.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit6, 5);
			this.checkEdit6.Size = new Size(18, 22);
			this.checkEdit6.TabIndex = 9;
			this.checkEdit6.Tag = "MultiEdit:RdpVisualStyles";
			this.checkEdit6.Visible = false;
			// 
			// checkEditAutoDetectNetwork
			// 
			this.tablePanel1.SetColumn(this.checkEditAutoDetectNetwork, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditAutoDetectNetwork, 2);
			this.checkEditAutoDetectNetwork.Location = new Point(27, 121);
			this.checkEditAutoDetectNetwork.Margin = new Padding(3, 2, 3, 2);
			this.checkEditAutoDetectNetwork.Name = "checkEditAutoDetectNetwork";
			this.checkEditAutoDetectNetwork.Properties.Caption = "Detect connection quality automatically";
			this.tablePanel1.SetRow(this.checkEditAutoDetectNetwork, 4);
			this.checkEditAutoDetectNetwork.Size = new Size(700, 20);
			this.checkEditAutoDetectNetwork.TabIndex = 8;
			// 
			// checkEdit4
			// 
			this.tablePanel1.SetColumn(this.checkEdit4, 0);
			this.checkEdit4.Dock = DockStyle.Fill;
			this.checkEdit4.Location = new Point(3, 120);
			this.checkEdit4.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit4.Name = "checkEdit4";
			this.checkEdit4.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit4.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit4, 4);
			this.checkEdit4.Size = new Size(18, 22);
			this.checkEdit4.TabIndex = 7;
			this.checkEdit4.Tag = "MultiEdit:RdpAutoDetectNetworkType";
			this.checkEdit4.Visible = false;
			// 
			// checkEditSmartSizing
			// 
			this.tablePanel1.SetColumn(this.checkEditSmartSizing, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditSmartSizing, 2);
			this.checkEditSmartSizing.Location = new Point(27, 62);
			this.checkEditSmartSizing.Margin = new Padding(3, 2, 3, 2);
			this.checkEditSmartSizing.Name = "checkEditSmartSizing";
			this.checkEditSmartSizing.Properties.Caption = "Smart Sizing";
			this.tablePanel1.SetRow(this.checkEditSmartSizing, 2);
			this.checkEditSmartSizing.Size = new Size(700, 20);
			this.checkEditSmartSizing.TabIndex = 5;
			// 
			// checkEdit2
			// 
			this.tablePanel1.SetColumn(this.checkEdit2, 0);
			this.checkEdit2.Dock = DockStyle.Fill;
			this.checkEdit2.Location = new Point(3, 61);
			this.checkEdit2.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit2.Name = "checkEdit2";
			this.checkEdit2.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit2.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit2, 2);
			this.checkEdit2.Size = new Size(18, 22);
			this.checkEdit2.TabIndex = 4;
			this.checkEdit2.Tag = "MultiEdit:RdpSmartSizing";
			this.checkEdit2.Visible = false;
			// 
			// checkEdit1
			// 
			this.tablePanel1.SetColumn(this.checkEdit1, 0);
			this.checkEdit1.Dock = DockStyle.Fill;
			this.checkEdit1.Location = new Point(3, 35);
			this.checkEdit1.Margin = new Padding(3, 2, 3, 2);
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Appearance.BackColor = SystemColors.Info;
			this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit1.Properties.Caption = "";
			this.tablePanel1.SetRow(this.checkEdit1, 1);
			this.checkEdit1.Size = new Size(18, 22);
			this.checkEdit1.TabIndex = 1;
			this.checkEdit1.Tag = "MultiEdit:RdpColorDepth";
			this.checkEdit1.Visible = false;
			// 
			// comboBoxEditColorDepth
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditColorDepth, 2);
			this.comboBoxEditColorDepth.Location = new Point(327, 36);
			this.comboBoxEditColorDepth.Margin = new Padding(3, 2, 3, 2);
			this.comboBoxEditColorDepth.Name = "comboBoxEditColorDepth";
			this.comboBoxEditColorDepth.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.comboBoxEditColorDepth.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditColorDepth, 1);
			this.comboBoxEditColorDepth.Size = new Size(400, 20);
			this.comboBoxEditColorDepth.TabIndex = 3;
			// 
			// labelAllow
			// 
			this.labelAllow.Appearance.FontSizeDelta = 1;
			this.labelAllow.Appearance.ForeColor = SystemColors.HotTrack;
			this.labelAllow.Appearance.Options.UseFont = true;
			this.labelAllow.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.labelAllow, 0);
			this.tablePanel1.SetColumnSpan(this.labelAllow, 3);
			this.labelAllow.Dock = DockStyle.Fill;
			this.labelAllow.Location = new Point(3, 87);
			this.labelAllow.Margin = new Padding(3, 2, 3, 2);
			this.labelAllow.Name = "labelAllow";
			this.tablePanel1.SetRow(this.labelAllow, 3);
			this.labelAllow.Size = new Size(724, 29);
			this.labelAllow.TabIndex = 6;
			this.labelAllow.Text = "Allow the following";
			// 
			// labelColorDepth
			// 
			this.tablePanel1.SetColumn(this.labelColorDepth, 1);
			this.labelColorDepth.Location = new Point(27, 39);
			this.labelColorDepth.Margin = new Padding(3, 2, 3, 2);
			this.labelColorDepth.Name = "labelColorDepth";
			this.tablePanel1.SetRow(this.labelColorDepth, 1);
			this.labelColorDepth.Size = new Size(56, 13);
			this.labelColorDepth.TabIndex = 2;
			this.labelColorDepth.Text = "Color depth";
			// 
			// labelAppearance
			// 
			this.labelAppearance.Appearance.FontSizeDelta = 1;
			this.labelAppearance.Appearance.ForeColor = SystemColors.HotTrack;
			this.labelAppearance.Appearance.Options.UseFont = true;
			this.labelAppearance.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.labelAppearance, 0);
			this.tablePanel1.SetColumnSpan(this.labelAppearance, 3);
			this.labelAppearance.Dock = DockStyle.Fill;
			this.labelAppearance.Location = new Point(3, 2);
			this.labelAppearance.Margin = new Padding(3, 2, 3, 2);
			this.labelAppearance.Name = "labelAppearance";
			this.tablePanel1.SetRow(this.labelAppearance, 0);
			this.labelAppearance.Size = new Size(724, 29);
			this.labelAppearance.TabIndex = 0;
			this.labelAppearance.Text = "Appearance";
			// 
			// ExperiencePropertiesControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tablePanel1);
			this.Margin = new Padding(4);
			this.Name = "ExperiencePropertiesControl";
			this.Size = new Size(754, 434);
			((ISupportInitialize)this.tablePanel1).EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.tablePanel1.PerformLayout();
			((ISupportInitialize)this.checkEditDesktopComposition.Properties).EndInit();
			((ISupportInitialize)this.checkEdit17.Properties).EndInit();
			((ISupportInitialize)this.checkEditFontSmoothing.Properties).EndInit();
			((ISupportInitialize)this.checkEdit15.Properties).EndInit();
			((ISupportInitialize)this.checkEditShowContentsWhileDraggin.Properties).EndInit();
			((ISupportInitialize)this.checkEdit13.Properties).EndInit();
			((ISupportInitialize)this.checkEditDesktopBackground.Properties).EndInit();
			((ISupportInitialize)this.checkEdit11.Properties).EndInit();
			((ISupportInitialize)this.checkEditDirectX.Properties).EndInit();
			((ISupportInitialize)this.checkEdit9.Properties).EndInit();
			((ISupportInitialize)this.checkEditBitmapCaching.Properties).EndInit();
			((ISupportInitialize)this.checkEdit3.Properties).EndInit();
			((ISupportInitialize)this.checkEditVisualStyles.Properties).EndInit();
			((ISupportInitialize)this.checkEdit6.Properties).EndInit();
			((ISupportInitialize)this.checkEditAutoDetectNetwork.Properties).EndInit();
			((ISupportInitialize)this.checkEdit4.Properties).EndInit();
			((ISupportInitialize)this.checkEditSmartSizing.Properties).EndInit();
			((ISupportInitialize)this.checkEdit2.Properties).EndInit();
			((ISupportInitialize)this.checkEdit1.Properties).EndInit();
			((ISupportInitialize)this.comboBoxEditColorDepth.Properties).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

namespace PlugInSync.Controls
{
	partial class ActiveDirectorySync
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
			this.checkEditUseSsl = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditNoDestination = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditNoDescription = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditCreateRootNode = new DevExpress.XtraEditors.CheckEdit();
			this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
			this.imageComboBoxEditProtocol = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.checkEdit21 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit20 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit19 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit18 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit17 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit16 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit15 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit14 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditMultiEditCustom3 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditMultiEditCustom2 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditMultiEditCustom1 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditIgnoreDestinationStructure = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditFlat = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditStructure = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditSyncDeactivated = new DevExpress.XtraEditors.CheckEdit();
			this.comboBoxEditOSType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditCustom2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditCompare = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditCustom3 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditCustom1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.radioGroupSingleOU = new DevExpress.XtraEditors.RadioGroup();
			this.comboBoxEditNameMapping = new DevExpress.XtraEditors.ComboBoxEdit();
			this.buttonEditExcludeOU = new DevExpress.XtraEditors.ButtonEdit();
			this.buttonEditOU = new DevExpress.XtraEditors.ButtonEdit();
			this.labelOSType = new DevExpress.XtraEditors.LabelControl();
			this.labelProtocol = new DevExpress.XtraEditors.LabelControl();
			this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
			this.labelCompareField = new DevExpress.XtraEditors.LabelControl();
			this.labelOptions = new DevExpress.XtraEditors.LabelControl();
			this.labelCustom3 = new DevExpress.XtraEditors.LabelControl();
			this.labelCustom2 = new DevExpress.XtraEditors.LabelControl();
			this.labelCustom1 = new DevExpress.XtraEditors.LabelControl();
			this.labelNameMapping = new DevExpress.XtraEditors.LabelControl();
			this.labelFieldMapping = new DevExpress.XtraEditors.LabelControl();
			this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
			this.labelExcludeOU = new DevExpress.XtraEditors.LabelControl();
			this.labelOU = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEditSyncType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelSyncType = new DevExpress.XtraEditors.LabelControl();
			this.labelSource = new DevExpress.XtraEditors.LabelControl();
			this.labelControlLastSync = new DevExpress.XtraEditors.LabelControl();
			this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseSsl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNoDestination.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNoDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreateRootNode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit20.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit19.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit18.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreDestinationStructure.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditStructure.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSyncDeactivated.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOSType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompare.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupSingleOU.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNameMapping.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditExcludeOU.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditOU.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSyncType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// tablePanel1
			// 
			this.tablePanel1.AutoScroll = true;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.83F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 57.14F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60.03F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
			this.tablePanel1.Controls.Add(this.labelControl1);
			this.tablePanel1.Controls.Add(this.checkEdit11);
			this.tablePanel1.Controls.Add(this.checkEdit4);
			this.tablePanel1.Controls.Add(this.labelControlLastSync);
			this.tablePanel1.Controls.Add(this.checkEditUseSsl);
			this.tablePanel1.Controls.Add(this.checkEdit3);
			this.tablePanel1.Controls.Add(this.checkEditNoDestination);
			this.tablePanel1.Controls.Add(this.checkEditNoDescription);
			this.tablePanel1.Controls.Add(this.checkEdit1);
			this.tablePanel1.Controls.Add(this.checkEdit2);
			this.tablePanel1.Controls.Add(this.checkEditCreateRootNode);
			this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
			this.tablePanel1.Controls.Add(this.imageComboBoxEditProtocol);
			this.tablePanel1.Controls.Add(this.checkEdit21);
			this.tablePanel1.Controls.Add(this.checkEdit20);
			this.tablePanel1.Controls.Add(this.checkEdit19);
			this.tablePanel1.Controls.Add(this.checkEdit18);
			this.tablePanel1.Controls.Add(this.checkEdit17);
			this.tablePanel1.Controls.Add(this.checkEdit16);
			this.tablePanel1.Controls.Add(this.checkEdit15);
			this.tablePanel1.Controls.Add(this.checkEdit14);
			this.tablePanel1.Controls.Add(this.checkEditMultiEditCustom3);
			this.tablePanel1.Controls.Add(this.checkEditMultiEditCustom2);
			this.tablePanel1.Controls.Add(this.checkEditMultiEditCustom1);
			this.tablePanel1.Controls.Add(this.checkEdit10);
			this.tablePanel1.Controls.Add(this.checkEdit9);
			this.tablePanel1.Controls.Add(this.checkEdit8);
			this.tablePanel1.Controls.Add(this.checkEdit7);
			this.tablePanel1.Controls.Add(this.checkEdit6);
			this.tablePanel1.Controls.Add(this.checkEdit5);
			this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
			this.tablePanel1.Controls.Add(this.simpleButtonSync);
			this.tablePanel1.Controls.Add(this.checkEditIgnoreDestinationStructure);
			this.tablePanel1.Controls.Add(this.checkEditFlat);
			this.tablePanel1.Controls.Add(this.checkEditStructure);
			this.tablePanel1.Controls.Add(this.checkEditSyncDeactivated);
			this.tablePanel1.Controls.Add(this.comboBoxEditOSType);
			this.tablePanel1.Controls.Add(this.comboBoxEditCustom2);
			this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
			this.tablePanel1.Controls.Add(this.comboBoxEditCompare);
			this.tablePanel1.Controls.Add(this.comboBoxEditCustom3);
			this.tablePanel1.Controls.Add(this.comboBoxEditCustom1);
			this.tablePanel1.Controls.Add(this.radioGroupSingleOU);
			this.tablePanel1.Controls.Add(this.comboBoxEditNameMapping);
			this.tablePanel1.Controls.Add(this.buttonEditExcludeOU);
			this.tablePanel1.Controls.Add(this.buttonEditOU);
			this.tablePanel1.Controls.Add(this.labelOSType);
			this.tablePanel1.Controls.Add(this.labelProtocol);
			this.tablePanel1.Controls.Add(this.labelDeleteObjects);
			this.tablePanel1.Controls.Add(this.labelCompareField);
			this.tablePanel1.Controls.Add(this.labelOptions);
			this.tablePanel1.Controls.Add(this.labelCustom3);
			this.tablePanel1.Controls.Add(this.labelCustom2);
			this.tablePanel1.Controls.Add(this.labelCustom1);
			this.tablePanel1.Controls.Add(this.labelNameMapping);
			this.tablePanel1.Controls.Add(this.labelFieldMapping);
			this.tablePanel1.Controls.Add(this.labelCredentials);
			this.tablePanel1.Controls.Add(this.labelExcludeOU);
			this.tablePanel1.Controls.Add(this.labelOU);
			this.tablePanel1.Controls.Add(this.comboBoxEditSyncType);
			this.tablePanel1.Controls.Add(this.labelSyncType);
			this.tablePanel1.Controls.Add(this.labelSource);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new System.Drawing.Point( 0, 0 );
			this.tablePanel1.Margin = new System.Windows.Forms.Padding( 2 );
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 28F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
			this.tablePanel1.Size = new System.Drawing.Size( 604, 739 );
			this.tablePanel1.TabIndex = 0;
			// 
			// checkEditUseSsl
			// 
			this.tablePanel1.SetColumn( this.checkEditUseSsl, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditUseSsl, 2 );
			this.checkEditUseSsl.Location = new System.Drawing.Point( 163, 142 );
			this.checkEditUseSsl.Name = "checkEditUseSsl";
			this.checkEditUseSsl.Properties.Caption = "Use SSL over Port 636";
			this.tablePanel1.SetRow( this.checkEditUseSsl, 5 );
			this.checkEditUseSsl.Size = new System.Drawing.Size( 414, 20 );
			this.checkEditUseSsl.TabIndex = 13;
			this.checkEditUseSsl.CheckedChanged += new System.EventHandler( this.checkEditUseSsl_CheckedChanged );
			// 
			// checkEdit3
			// 
			this.tablePanel1.SetColumn( this.checkEdit3, 0 );
			this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit3.Location = new System.Drawing.Point( 2, 141 );
			this.checkEdit3.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit3.Name = "checkEdit3";
			this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit3.Properties.Caption = "checkEdit3";
			this.tablePanel1.SetRow( this.checkEdit3, 5 );
			this.checkEdit3.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit3.TabIndex = 12;
			this.checkEdit3.Visible = false;
			// 
			// checkEditNoDestination
			// 
			this.tablePanel1.SetColumn( this.checkEditNoDestination, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditNoDestination, 2 );
			this.checkEditNoDestination.Location = new System.Drawing.Point( 163, 253 );
			this.checkEditNoDestination.Name = "checkEditNoDestination";
			this.checkEditNoDestination.Properties.Caption = "Ignore destination field";
			this.tablePanel1.SetRow( this.checkEditNoDestination, 9 );
			this.checkEditNoDestination.Size = new System.Drawing.Size( 414, 20 );
			this.checkEditNoDestination.TabIndex = 21;
			// 
			// checkEditNoDescription
			// 
			this.tablePanel1.SetColumn( this.checkEditNoDescription, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditNoDescription, 2 );
			this.checkEditNoDescription.Location = new System.Drawing.Point( 163, 279 );
			this.checkEditNoDescription.Name = "checkEditNoDescription";
			this.checkEditNoDescription.Properties.Caption = "Ignore description field";
			this.tablePanel1.SetRow( this.checkEditNoDescription, 10 );
			this.checkEditNoDescription.Size = new System.Drawing.Size( 414, 20 );
			this.checkEditNoDescription.TabIndex = 23;
			// 
			// checkEdit1
			// 
			this.tablePanel1.SetColumn( this.checkEdit1, 0 );
			this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit1.Location = new System.Drawing.Point( 3, 279 );
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit1.Properties.Caption = "checkEdit1";
			this.tablePanel1.SetRow( this.checkEdit1, 10 );
			this.checkEdit1.Size = new System.Drawing.Size( 18, 20 );
			this.checkEdit1.TabIndex = 22;
			this.checkEdit1.Tag = "MultiEdit:";
			this.checkEdit1.Visible = false;
			// 
			// checkEdit2
			// 
			this.tablePanel1.SetColumn( this.checkEdit2, 0 );
			this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit2.Location = new System.Drawing.Point( 2, 597 );
			this.checkEdit2.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit2.Name = "checkEdit2";
			this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit2.Properties.Caption = "checkEdit2";
			this.tablePanel1.SetRow( this.checkEdit2, 22 );
			this.checkEdit2.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit2.TabIndex = 52;
			this.checkEdit2.Tag = "MultiEdit:";
			this.checkEdit2.Visible = false;
			// 
			// checkEditCreateRootNode
			// 
			this.tablePanel1.SetColumn( this.checkEditCreateRootNode, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditCreateRootNode, 2 );
			this.checkEditCreateRootNode.Location = new System.Drawing.Point( 163, 598 );
			this.checkEditCreateRootNode.Name = "checkEditCreateRootNode";
			this.checkEditCreateRootNode.Properties.Caption = "Create node for each root OU";
			this.tablePanel1.SetRow( this.checkEditCreateRootNode, 22 );
			this.checkEditCreateRootNode.Size = new System.Drawing.Size( 414, 20 );
			this.checkEditCreateRootNode.TabIndex = 53;
			// 
			// popupContainerEditCreds
			// 
			this.tablePanel1.SetColumn( this.popupContainerEditCreds, 2 );
			this.tablePanel1.SetColumnSpan( this.popupContainerEditCreds, 2 );
			this.popupContainerEditCreds.Location = new System.Drawing.Point( 162, 168 );
			this.popupContainerEditCreds.Margin = new System.Windows.Forms.Padding( 2 );
			this.popupContainerEditCreds.Name = "popupContainerEditCreds";
			this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tablePanel1.SetRow( this.popupContainerEditCreds, 6 );
			this.popupContainerEditCreds.Size = new System.Drawing.Size( 416, 20 );
			this.popupContainerEditCreds.TabIndex = 16;
			// 
			// imageComboBoxEditProtocol
			// 
			this.tablePanel1.SetColumn( this.imageComboBoxEditProtocol, 2 );
			this.tablePanel1.SetColumnSpan( this.imageComboBoxEditProtocol, 2 );
			this.imageComboBoxEditProtocol.Location = new System.Drawing.Point( 162, 468 );
			this.imageComboBoxEditProtocol.Margin = new System.Windows.Forms.Padding( 2 );
			this.imageComboBoxEditProtocol.Name = "imageComboBoxEditProtocol";
			this.imageComboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tablePanel1.SetRow( this.imageComboBoxEditProtocol, 17 );
			this.imageComboBoxEditProtocol.Size = new System.Drawing.Size( 416, 20 );
			this.imageComboBoxEditProtocol.TabIndex = 42;
			// 
			// checkEdit21
			// 
			this.tablePanel1.SetColumn( this.checkEdit21, 0 );
			this.checkEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit21.Location = new System.Drawing.Point( 2, 623 );
			this.checkEdit21.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit21.Name = "checkEdit21";
			this.checkEdit21.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit21.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit21.Properties.Caption = "checkEdit21";
			this.tablePanel1.SetRow( this.checkEdit21, 23 );
			this.checkEdit21.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit21.TabIndex = 54;
			this.checkEdit21.Tag = "MultiEdit:";
			this.checkEdit21.Visible = false;
			// 
			// checkEdit20
			// 
			this.tablePanel1.SetColumn( this.checkEdit20, 0 );
			this.checkEdit20.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit20.Location = new System.Drawing.Point( 2, 571 );
			this.checkEdit20.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit20.Name = "checkEdit20";
			this.checkEdit20.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit20.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit20.Properties.Caption = "checkEdit20";
			this.tablePanel1.SetRow( this.checkEdit20, 21 );
			this.checkEdit20.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit20.TabIndex = 50;
			this.checkEdit20.Tag = "MultiEdit:";
			this.checkEdit20.Visible = false;
			// 
			// checkEdit19
			// 
			this.tablePanel1.SetColumn( this.checkEdit19, 0 );
			this.checkEdit19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit19.Location = new System.Drawing.Point( 2, 545 );
			this.checkEdit19.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit19.Name = "checkEdit19";
			this.checkEdit19.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit19.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit19.Properties.Caption = "checkEdit19";
			this.tablePanel1.SetRow( this.checkEdit19, 20 );
			this.checkEdit19.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit19.TabIndex = 48;
			this.checkEdit19.Tag = "MultiEdit:";
			this.checkEdit19.Visible = false;
			// 
			// checkEdit18
			// 
			this.tablePanel1.SetColumn( this.checkEdit18, 0 );
			this.checkEdit18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit18.Location = new System.Drawing.Point( 2, 519 );
			this.checkEdit18.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit18.Name = "checkEdit18";
			this.checkEdit18.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit18.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit18.Properties.Caption = "checkEdit18";
			this.tablePanel1.SetRow( this.checkEdit18, 19 );
			this.checkEdit18.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit18.TabIndex = 46;
			this.checkEdit18.Tag = "MultiEdit:";
			this.checkEdit18.Visible = false;
			// 
			// checkEdit17
			// 
			this.tablePanel1.SetColumn( this.checkEdit17, 0 );
			this.checkEdit17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit17.Location = new System.Drawing.Point( 2, 493 );
			this.checkEdit17.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit17.Name = "checkEdit17";
			this.checkEdit17.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit17.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit17.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit17, 18 );
			this.checkEdit17.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit17.TabIndex = 43;
			this.checkEdit17.Tag = "MultiEdit:";
			this.checkEdit17.Visible = false;
			// 
			// checkEdit16
			// 
			this.tablePanel1.SetColumn( this.checkEdit16, 0 );
			this.checkEdit16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit16.Location = new System.Drawing.Point( 2, 467 );
			this.checkEdit16.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit16.Name = "checkEdit16";
			this.checkEdit16.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit16.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit16.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit16, 17 );
			this.checkEdit16.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit16.TabIndex = 40;
			this.checkEdit16.Tag = "MultiEdit:";
			this.checkEdit16.Visible = false;
			// 
			// checkEdit15
			// 
			this.tablePanel1.SetColumn( this.checkEdit15, 0 );
			this.checkEdit15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit15.Location = new System.Drawing.Point( 2, 441 );
			this.checkEdit15.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit15.Name = "checkEdit15";
			this.checkEdit15.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit15.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit15.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit15, 16 );
			this.checkEdit15.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit15.TabIndex = 37;
			this.checkEdit15.Tag = "MultiEdit:";
			this.checkEdit15.Visible = false;
			// 
			// checkEdit14
			// 
			this.tablePanel1.SetColumn( this.checkEdit14, 0 );
			this.checkEdit14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit14.Location = new System.Drawing.Point( 2, 415 );
			this.checkEdit14.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit14.Name = "checkEdit14";
			this.checkEdit14.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit14.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit14.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit14, 15 );
			this.checkEdit14.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit14.TabIndex = 34;
			this.checkEdit14.Tag = "MultiEdit:";
			this.checkEdit14.Visible = false;
			// 
			// checkEditMultiEditCustom3
			// 
			this.tablePanel1.SetColumn( this.checkEditMultiEditCustom3, 0 );
			this.checkEditMultiEditCustom3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEditMultiEditCustom3.Location = new System.Drawing.Point( 2, 356 );
			this.checkEditMultiEditCustom3.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEditMultiEditCustom3.Name = "checkEditMultiEditCustom3";
			this.checkEditMultiEditCustom3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEditMultiEditCustom3.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditMultiEditCustom3.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEditMultiEditCustom3, 13 );
			this.checkEditMultiEditCustom3.Size = new System.Drawing.Size( 20, 22 );
			this.checkEditMultiEditCustom3.TabIndex = 30;
			this.checkEditMultiEditCustom3.Tag = "MultiEdit:";
			this.checkEditMultiEditCustom3.Visible = false;
			// 
			// checkEditMultiEditCustom2
			// 
			this.tablePanel1.SetColumn( this.checkEditMultiEditCustom2, 0 );
			this.checkEditMultiEditCustom2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEditMultiEditCustom2.Location = new System.Drawing.Point( 2, 330 );
			this.checkEditMultiEditCustom2.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEditMultiEditCustom2.Name = "checkEditMultiEditCustom2";
			this.checkEditMultiEditCustom2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEditMultiEditCustom2.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditMultiEditCustom2.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEditMultiEditCustom2, 12 );
			this.checkEditMultiEditCustom2.Size = new System.Drawing.Size( 20, 22 );
			this.checkEditMultiEditCustom2.TabIndex = 27;
			this.checkEditMultiEditCustom2.Tag = "MultiEdit:";
			this.checkEditMultiEditCustom2.Visible = false;
			// 
			// checkEditMultiEditCustom1
			// 
			this.tablePanel1.SetColumn( this.checkEditMultiEditCustom1, 0 );
			this.checkEditMultiEditCustom1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEditMultiEditCustom1.Location = new System.Drawing.Point( 2, 304 );
			this.checkEditMultiEditCustom1.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEditMultiEditCustom1.Name = "checkEditMultiEditCustom1";
			this.checkEditMultiEditCustom1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEditMultiEditCustom1.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditMultiEditCustom1.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEditMultiEditCustom1, 11 );
			this.checkEditMultiEditCustom1.Size = new System.Drawing.Size( 20, 22 );
			this.checkEditMultiEditCustom1.TabIndex = 24;
			this.checkEditMultiEditCustom1.Tag = "MultiEdit:";
			this.checkEditMultiEditCustom1.Visible = false;
			// 
			// checkEdit10
			// 
			this.tablePanel1.SetColumn( this.checkEdit10, 0 );
			this.checkEdit10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit10.Location = new System.Drawing.Point( 2, 226 );
			this.checkEdit10.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit10.Name = "checkEdit10";
			this.checkEdit10.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit10.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit10.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit10, 8 );
			this.checkEdit10.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit10.TabIndex = 18;
			this.checkEdit10.Tag = "MultiEdit:";
			this.checkEdit10.Visible = false;
			// 
			// checkEdit9
			// 
			this.tablePanel1.SetColumn( this.checkEdit9, 0 );
			this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit9.Location = new System.Drawing.Point( 2, 167 );
			this.checkEdit9.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit9.Name = "checkEdit9";
			this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit9.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit9, 6 );
			this.checkEdit9.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit9.TabIndex = 14;
			this.checkEdit9.Tag = "MultiEdit:";
			this.checkEdit9.Visible = false;
			// 
			// checkEdit8
			// 
			this.tablePanel1.SetColumn( this.checkEdit8, 0 );
			this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit8.Location = new System.Drawing.Point( 2, 115 );
			this.checkEdit8.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit8.Name = "checkEdit8";
			this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit8.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit8, 4 );
			this.checkEdit8.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit8.TabIndex = 9;
			this.checkEdit8.Tag = "MultiEdit:";
			this.checkEdit8.Visible = false;
			// 
			// checkEdit7
			// 
			this.tablePanel1.SetColumn( this.checkEdit7, 0 );
			this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit7.Location = new System.Drawing.Point( 2, 61 );
			this.checkEdit7.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit7.Name = "checkEdit7";
			this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit7.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit7, 2 );
			this.checkEdit7.Size = new System.Drawing.Size( 20, 24 );
			this.checkEdit7.TabIndex = 4;
			this.checkEdit7.Tag = "MultiEdit:";
			this.checkEdit7.Visible = false;
			// 
			// checkEdit6
			// 
			this.tablePanel1.SetColumn( this.checkEdit6, 0 );
			this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit6.Location = new System.Drawing.Point( 2, 89 );
			this.checkEdit6.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit6.Name = "checkEdit6";
			this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit6.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit6, 3 );
			this.checkEdit6.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit6.TabIndex = 6;
			this.checkEdit6.Tag = "MultiEdit:";
			this.checkEdit6.Visible = false;
			// 
			// checkEdit5
			// 
			this.tablePanel1.SetColumn( this.checkEdit5, 0 );
			this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEdit5.Location = new System.Drawing.Point( 2, 35 );
			this.checkEdit5.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEdit5.Name = "checkEdit5";
			this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit5.Properties.Caption = "";
			this.tablePanel1.SetRow( this.checkEdit5, 1 );
			this.checkEdit5.Size = new System.Drawing.Size( 20, 22 );
			this.checkEdit5.TabIndex = 1;
			this.checkEdit5.Tag = "MultiEdit:";
			this.checkEdit5.Visible = false;
			// 
			// simpleButtonCommandLine
			// 
			this.tablePanel1.SetColumn( this.simpleButtonCommandLine, 3 );
			this.simpleButtonCommandLine.Location = new System.Drawing.Point( 367, 649 );
			this.simpleButtonCommandLine.Margin = new System.Windows.Forms.Padding( 2 );
			this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
			this.tablePanel1.SetRow( this.simpleButtonCommandLine, 24 );
			this.simpleButtonCommandLine.Size = new System.Drawing.Size( 211, 22 );
			this.simpleButtonCommandLine.TabIndex = 57;
			this.simpleButtonCommandLine.Text = "Command Line";
			this.simpleButtonCommandLine.Click += new System.EventHandler( this.simpleButtonCommandLine_Click );
			// 
			// simpleButtonSync
			// 
			this.tablePanel1.SetColumn( this.simpleButtonSync, 2 );
			this.simpleButtonSync.Location = new System.Drawing.Point( 162, 649 );
			this.simpleButtonSync.Margin = new System.Windows.Forms.Padding( 2 );
			this.simpleButtonSync.Name = "simpleButtonSync";
			this.tablePanel1.SetRow( this.simpleButtonSync, 24 );
			this.simpleButtonSync.Size = new System.Drawing.Size( 201, 22 );
			this.simpleButtonSync.TabIndex = 56;
			this.simpleButtonSync.Text = "Sync";
			this.simpleButtonSync.Click += new System.EventHandler( this.simpleButtonSync_Click );
			// 
			// checkEditIgnoreDestinationStructure
			// 
			this.tablePanel1.SetColumn( this.checkEditIgnoreDestinationStructure, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditIgnoreDestinationStructure, 2 );
			this.checkEditIgnoreDestinationStructure.Location = new System.Drawing.Point( 162, 624 );
			this.checkEditIgnoreDestinationStructure.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEditIgnoreDestinationStructure.Name = "checkEditIgnoreDestinationStructure";
			this.checkEditIgnoreDestinationStructure.Properties.Caption = "Ignore destination structure (moved objects)";
			this.tablePanel1.SetRow( this.checkEditIgnoreDestinationStructure, 23 );
			this.checkEditIgnoreDestinationStructure.Size = new System.Drawing.Size( 416, 20 );
			this.checkEditIgnoreDestinationStructure.TabIndex = 55;
			// 
			// checkEditFlat
			// 
			this.tablePanel1.SetColumn( this.checkEditFlat, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditFlat, 2 );
			this.checkEditFlat.Location = new System.Drawing.Point( 162, 572 );
			this.checkEditFlat.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEditFlat.Name = "checkEditFlat";
			this.checkEditFlat.Properties.Caption = "Sync all objects to this folder (flat sync)";
			this.tablePanel1.SetRow( this.checkEditFlat, 21 );
			this.checkEditFlat.Size = new System.Drawing.Size( 416, 20 );
			this.checkEditFlat.TabIndex = 51;
			// 
			// checkEditStructure
			// 
			this.tablePanel1.SetColumn( this.checkEditStructure, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditStructure, 2 );
			this.checkEditStructure.Location = new System.Drawing.Point( 162, 546 );
			this.checkEditStructure.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEditStructure.Name = "checkEditStructure";
			this.checkEditStructure.Properties.Caption = "Include folder structure";
			this.tablePanel1.SetRow( this.checkEditStructure, 20 );
			this.checkEditStructure.Size = new System.Drawing.Size( 416, 20 );
			this.checkEditStructure.TabIndex = 49;
			// 
			// checkEditSyncDeactivated
			// 
			this.tablePanel1.SetColumn( this.checkEditSyncDeactivated, 2 );
			this.tablePanel1.SetColumnSpan( this.checkEditSyncDeactivated, 2 );
			this.checkEditSyncDeactivated.Location = new System.Drawing.Point( 162, 520 );
			this.checkEditSyncDeactivated.Margin = new System.Windows.Forms.Padding( 2 );
			this.checkEditSyncDeactivated.Name = "checkEditSyncDeactivated";
			this.checkEditSyncDeactivated.Properties.Caption = "Sync deactivated objects";
			this.tablePanel1.SetRow( this.checkEditSyncDeactivated, 19 );
			this.checkEditSyncDeactivated.Size = new System.Drawing.Size( 416, 20 );
			this.checkEditSyncDeactivated.TabIndex = 47;
			// 
			// comboBoxEditOSType
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditOSType, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditOSType, 2 );
			this.comboBoxEditOSType.Location = new System.Drawing.Point( 162, 494 );
			this.comboBoxEditOSType.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditOSType.Name = "comboBoxEditOSType";
			this.comboBoxEditOSType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditOSType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditOSType, 18 );
			this.comboBoxEditOSType.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditOSType.TabIndex = 45;
			// 
			// comboBoxEditCustom2
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditCustom2, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditCustom2, 2 );
			this.comboBoxEditCustom2.Location = new System.Drawing.Point( 162, 331 );
			this.comboBoxEditCustom2.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditCustom2.Name = "comboBoxEditCustom2";
			this.comboBoxEditCustom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditCustom2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditCustom2, 12 );
			this.comboBoxEditCustom2.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditCustom2.TabIndex = 29;
			// 
			// comboBoxEditDeleteObjects
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditDeleteObjects, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditDeleteObjects, 2 );
			this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point( 162, 442 );
			this.comboBoxEditDeleteObjects.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
			this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditDeleteObjects, 16 );
			this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditDeleteObjects.TabIndex = 39;
			// 
			// comboBoxEditCompare
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditCompare, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditCompare, 2 );
			this.comboBoxEditCompare.Location = new System.Drawing.Point( 162, 416 );
			this.comboBoxEditCompare.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditCompare.Name = "comboBoxEditCompare";
			this.comboBoxEditCompare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditCompare.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditCompare, 15 );
			this.comboBoxEditCompare.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditCompare.TabIndex = 36;
			// 
			// comboBoxEditCustom3
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditCustom3, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditCustom3, 2 );
			this.comboBoxEditCustom3.Location = new System.Drawing.Point( 162, 357 );
			this.comboBoxEditCustom3.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditCustom3.Name = "comboBoxEditCustom3";
			this.comboBoxEditCustom3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditCustom3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditCustom3, 13 );
			this.comboBoxEditCustom3.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditCustom3.TabIndex = 32;
			// 
			// comboBoxEditCustom1
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditCustom1, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditCustom1, 2 );
			this.comboBoxEditCustom1.Location = new System.Drawing.Point( 162, 305 );
			this.comboBoxEditCustom1.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditCustom1.Name = "comboBoxEditCustom1";
			this.comboBoxEditCustom1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditCustom1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditCustom1, 11 );
			this.comboBoxEditCustom1.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditCustom1.TabIndex = 26;
			// 
			// radioGroupSingleOU
			// 
			this.tablePanel1.SetColumn( this.radioGroupSingleOU, 2 );
			this.tablePanel1.SetColumnSpan( this.radioGroupSingleOU, 2 );
			this.radioGroupSingleOU.EditValue = true;
			this.radioGroupSingleOU.Location = new System.Drawing.Point( 162, 61 );
			this.radioGroupSingleOU.Margin = new System.Windows.Forms.Padding( 2 );
			this.radioGroupSingleOU.Name = "radioGroupSingleOU";
			this.radioGroupSingleOU.Properties.Columns = 2;
			this.radioGroupSingleOU.Properties.Items.AddRange( new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Single OU"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Multiple OU")} );
			this.tablePanel1.SetRow( this.radioGroupSingleOU, 2 );
			this.radioGroupSingleOU.Size = new System.Drawing.Size( 416, 24 );
			this.radioGroupSingleOU.TabIndex = 5;
			this.radioGroupSingleOU.SelectedIndexChanged += new System.EventHandler( this.radioGroupSingleOU_SelectedIndexChanged );
			// 
			// comboBoxEditNameMapping
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditNameMapping, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditNameMapping, 2 );
			this.comboBoxEditNameMapping.Location = new System.Drawing.Point( 162, 227 );
			this.comboBoxEditNameMapping.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditNameMapping.Name = "comboBoxEditNameMapping";
			this.comboBoxEditNameMapping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditNameMapping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditNameMapping, 8 );
			this.comboBoxEditNameMapping.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditNameMapping.TabIndex = 20;
			// 
			// buttonEditExcludeOU
			// 
			this.tablePanel1.SetColumn( this.buttonEditExcludeOU, 2 );
			this.tablePanel1.SetColumnSpan( this.buttonEditExcludeOU, 2 );
			this.buttonEditExcludeOU.Location = new System.Drawing.Point( 162, 116 );
			this.buttonEditExcludeOU.Margin = new System.Windows.Forms.Padding( 2 );
			this.buttonEditExcludeOU.Name = "buttonEditExcludeOU";
			this.buttonEditExcludeOU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.tablePanel1.SetRow( this.buttonEditExcludeOU, 4 );
			this.buttonEditExcludeOU.Size = new System.Drawing.Size( 416, 20 );
			this.buttonEditExcludeOU.TabIndex = 11;
			// 
			// buttonEditOU
			// 
			this.tablePanel1.SetColumn( this.buttonEditOU, 2 );
			this.tablePanel1.SetColumnSpan( this.buttonEditOU, 2 );
			this.buttonEditOU.Location = new System.Drawing.Point( 162, 90 );
			this.buttonEditOU.Margin = new System.Windows.Forms.Padding( 2 );
			this.buttonEditOU.Name = "buttonEditOU";
			this.buttonEditOU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.tablePanel1.SetRow( this.buttonEditOU, 3 );
			this.buttonEditOU.Size = new System.Drawing.Size( 416, 20 );
			this.buttonEditOU.TabIndex = 8;
			// 
			// labelOSType
			// 
			this.tablePanel1.SetColumn( this.labelOSType, 1 );
			this.labelOSType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelOSType.Location = new System.Drawing.Point( 26, 493 );
			this.labelOSType.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelOSType.Name = "labelOSType";
			this.tablePanel1.SetRow( this.labelOSType, 18 );
			this.labelOSType.Size = new System.Drawing.Size( 132, 22 );
			this.labelOSType.TabIndex = 44;
			this.labelOSType.Text = "OS Type";
			// 
			// labelProtocol
			// 
			this.tablePanel1.SetColumn( this.labelProtocol, 1 );
			this.labelProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelProtocol.Location = new System.Drawing.Point( 26, 467 );
			this.labelProtocol.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelProtocol.Name = "labelProtocol";
			this.tablePanel1.SetRow( this.labelProtocol, 17 );
			this.labelProtocol.Size = new System.Drawing.Size( 132, 22 );
			this.labelProtocol.TabIndex = 41;
			this.labelProtocol.Text = "Protocol";
			// 
			// labelDeleteObjects
			// 
			this.tablePanel1.SetColumn( this.labelDeleteObjects, 1 );
			this.labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDeleteObjects.Location = new System.Drawing.Point( 26, 441 );
			this.labelDeleteObjects.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelDeleteObjects.Name = "labelDeleteObjects";
			this.tablePanel1.SetRow( this.labelDeleteObjects, 16 );
			this.labelDeleteObjects.Size = new System.Drawing.Size( 132, 22 );
			this.labelDeleteObjects.TabIndex = 38;
			this.labelDeleteObjects.Text = "Delete objects";
			// 
			// labelCompareField
			// 
			this.tablePanel1.SetColumn( this.labelCompareField, 1 );
			this.labelCompareField.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCompareField.Location = new System.Drawing.Point( 26, 415 );
			this.labelCompareField.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelCompareField.Name = "labelCompareField";
			this.tablePanel1.SetRow( this.labelCompareField, 15 );
			this.labelCompareField.Size = new System.Drawing.Size( 132, 22 );
			this.labelCompareField.TabIndex = 35;
			this.labelCompareField.Text = "CompareField";
			// 
			// labelOptions
			// 
			this.labelOptions.Appearance.FontSizeDelta = 1;
			this.labelOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelOptions.Appearance.Options.UseFont = true;
			this.labelOptions.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn( this.labelOptions, 0 );
			this.tablePanel1.SetColumnSpan( this.labelOptions, 4 );
			this.labelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelOptions.Location = new System.Drawing.Point( 2, 382 );
			this.labelOptions.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelOptions.Name = "labelOptions";
			this.tablePanel1.SetRow( this.labelOptions, 14 );
			this.labelOptions.Size = new System.Drawing.Size( 576, 29 );
			this.labelOptions.TabIndex = 33;
			this.labelOptions.Text = "Options";
			// 
			// labelCustom3
			// 
			this.tablePanel1.SetColumn( this.labelCustom3, 1 );
			this.labelCustom3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCustom3.Location = new System.Drawing.Point( 26, 356 );
			this.labelCustom3.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelCustom3.Name = "labelCustom3";
			this.tablePanel1.SetRow( this.labelCustom3, 13 );
			this.labelCustom3.Size = new System.Drawing.Size( 132, 22 );
			this.labelCustom3.TabIndex = 31;
			this.labelCustom3.Text = "Custom3";
			// 
			// labelCustom2
			// 
			this.tablePanel1.SetColumn( this.labelCustom2, 1 );
			this.labelCustom2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCustom2.Location = new System.Drawing.Point( 26, 330 );
			this.labelCustom2.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelCustom2.Name = "labelCustom2";
			this.tablePanel1.SetRow( this.labelCustom2, 12 );
			this.labelCustom2.Size = new System.Drawing.Size( 132, 22 );
			this.labelCustom2.TabIndex = 28;
			this.labelCustom2.Text = "Custom2";
			// 
			// labelCustom1
			// 
			this.tablePanel1.SetColumn( this.labelCustom1, 1 );
			this.labelCustom1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCustom1.Location = new System.Drawing.Point( 26, 304 );
			this.labelCustom1.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelCustom1.Name = "labelCustom1";
			this.tablePanel1.SetRow( this.labelCustom1, 11 );
			this.labelCustom1.Size = new System.Drawing.Size( 132, 22 );
			this.labelCustom1.TabIndex = 25;
			this.labelCustom1.Text = "Custom1";
			// 
			// labelNameMapping
			// 
			this.tablePanel1.SetColumn( this.labelNameMapping, 1 );
			this.labelNameMapping.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNameMapping.Location = new System.Drawing.Point( 26, 226 );
			this.labelNameMapping.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelNameMapping.Name = "labelNameMapping";
			this.tablePanel1.SetRow( this.labelNameMapping, 8 );
			this.labelNameMapping.Size = new System.Drawing.Size( 132, 22 );
			this.labelNameMapping.TabIndex = 19;
			this.labelNameMapping.Text = "Name mapping";
			// 
			// labelFieldMapping
			// 
			this.labelFieldMapping.Appearance.FontSizeDelta = 1;
			this.labelFieldMapping.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelFieldMapping.Appearance.Options.UseFont = true;
			this.labelFieldMapping.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn( this.labelFieldMapping, 0 );
			this.tablePanel1.SetColumnSpan( this.labelFieldMapping, 4 );
			this.labelFieldMapping.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelFieldMapping.Location = new System.Drawing.Point( 2, 193 );
			this.labelFieldMapping.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelFieldMapping.Name = "labelFieldMapping";
			this.tablePanel1.SetRow( this.labelFieldMapping, 7 );
			this.labelFieldMapping.Size = new System.Drawing.Size( 576, 29 );
			this.labelFieldMapping.TabIndex = 17;
			this.labelFieldMapping.Text = "Field Mapping";
			// 
			// labelCredentials
			// 
			this.tablePanel1.SetColumn( this.labelCredentials, 1 );
			this.labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCredentials.Location = new System.Drawing.Point( 26, 167 );
			this.labelCredentials.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelCredentials.Name = "labelCredentials";
			this.tablePanel1.SetRow( this.labelCredentials, 6 );
			this.labelCredentials.Size = new System.Drawing.Size( 132, 22 );
			this.labelCredentials.TabIndex = 15;
			this.labelCredentials.Text = "Credentials";
			// 
			// labelExcludeOU
			// 
			this.tablePanel1.SetColumn( this.labelExcludeOU, 1 );
			this.labelExcludeOU.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelExcludeOU.Location = new System.Drawing.Point( 26, 115 );
			this.labelExcludeOU.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelExcludeOU.Name = "labelExcludeOU";
			this.tablePanel1.SetRow( this.labelExcludeOU, 4 );
			this.labelExcludeOU.Size = new System.Drawing.Size( 132, 22 );
			this.labelExcludeOU.TabIndex = 10;
			this.labelExcludeOU.Text = "Exclude OU";
			// 
			// labelOU
			// 
			this.tablePanel1.SetColumn( this.labelOU, 1 );
			this.labelOU.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelOU.Location = new System.Drawing.Point( 26, 89 );
			this.labelOU.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelOU.Name = "labelOU";
			this.tablePanel1.SetRow( this.labelOU, 3 );
			this.labelOU.Size = new System.Drawing.Size( 132, 22 );
			this.labelOU.TabIndex = 7;
			this.labelOU.Text = "OU";
			// 
			// comboBoxEditSyncType
			// 
			this.tablePanel1.SetColumn( this.comboBoxEditSyncType, 2 );
			this.tablePanel1.SetColumnSpan( this.comboBoxEditSyncType, 2 );
			this.comboBoxEditSyncType.Location = new System.Drawing.Point( 162, 36 );
			this.comboBoxEditSyncType.Margin = new System.Windows.Forms.Padding( 2 );
			this.comboBoxEditSyncType.Name = "comboBoxEditSyncType";
			this.comboBoxEditSyncType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditSyncType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow( this.comboBoxEditSyncType, 1 );
			this.comboBoxEditSyncType.Size = new System.Drawing.Size( 416, 20 );
			this.comboBoxEditSyncType.TabIndex = 3;
			this.comboBoxEditSyncType.SelectedIndexChanged += new System.EventHandler( this.comboBoxEditSyncType_SelectedIndexChanged_1 );
			// 
			// labelSyncType
			// 
			this.tablePanel1.SetColumn( this.labelSyncType, 1 );
			this.labelSyncType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSyncType.Location = new System.Drawing.Point( 26, 35 );
			this.labelSyncType.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelSyncType.Name = "labelSyncType";
			this.tablePanel1.SetRow( this.labelSyncType, 1 );
			this.labelSyncType.Size = new System.Drawing.Size( 132, 22 );
			this.labelSyncType.TabIndex = 2;
			this.labelSyncType.Text = "Type";
			// 
			// labelSource
			// 
			this.labelSource.Appearance.FontSizeDelta = 1;
			this.labelSource.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelSource.Appearance.Options.UseFont = true;
			this.labelSource.Appearance.Options.UseForeColor = true;
			this.tablePanel1.SetColumn( this.labelSource, 0 );
			this.tablePanel1.SetColumnSpan( this.labelSource, 4 );
			this.labelSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSource.Location = new System.Drawing.Point( 2, 2 );
			this.labelSource.Margin = new System.Windows.Forms.Padding( 2 );
			this.labelSource.Name = "labelSource";
			this.tablePanel1.SetRow( this.labelSource, 0 );
			this.labelSource.Size = new System.Drawing.Size( 576, 29 );
			this.labelSource.TabIndex = 0;
			this.labelSource.Text = "Source";
			// 
			// labelControlLastSync
			// 
			this.tablePanel1.SetColumn( this.labelControlLastSync, 2 );
			this.tablePanel1.SetColumnSpan( this.labelControlLastSync, 2 );
			this.labelControlLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControlLastSync.Location = new System.Drawing.Point( 163, 676 );
			this.labelControlLastSync.Name = "labelControlLastSync";
			this.tablePanel1.SetRow( this.labelControlLastSync, 25 );
			this.labelControlLastSync.Size = new System.Drawing.Size( 414, 20 );
			this.labelControlLastSync.TabIndex = 58;
			this.labelControlLastSync.Text = "Last sync...";
			// 
			// checkEdit4
			// 
			this.tablePanel1.SetColumn( this.checkEdit4, 0 );
			this.checkEdit4.Location = new System.Drawing.Point( 3, 676 );
			this.checkEdit4.Name = "checkEdit4";
			this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit4.Properties.Caption = "checkEdit4";
			this.tablePanel1.SetRow( this.checkEdit4, 25 );
			this.checkEdit4.Size = new System.Drawing.Size( 18, 20 );
			this.checkEdit4.TabIndex = 59;
			this.checkEdit4.Tag = "MultiEdit:";
			this.checkEdit4.Visible = false;
			// 
			// checkEdit11
			// 
			this.tablePanel1.SetColumn( this.checkEdit11, 0 );
			this.checkEdit11.Location = new System.Drawing.Point( 3, 702 );
			this.checkEdit11.Name = "checkEdit11";
			this.checkEdit11.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.checkEdit11.Properties.Appearance.Options.UseBackColor = true;
			this.checkEdit11.Properties.Caption = "checkEdit11";
			this.tablePanel1.SetRow( this.checkEdit11, 26 );
			this.checkEdit11.Size = new System.Drawing.Size( 18, 20 );
			this.checkEdit11.TabIndex = 60;
			this.checkEdit11.Tag = "MultiEdit:";
			this.checkEdit11.Visible = false;
			// 
			// labelControl1
			// 
			this.tablePanel1.SetColumn( this.labelControl1, 2 );
			this.labelControl1.Location = new System.Drawing.Point( 163, 705 );
			this.labelControl1.Name = "labelControl1";
			this.tablePanel1.SetRow( this.labelControl1, 26 );
			this.labelControl1.Size = new System.Drawing.Size( 0, 13 );
			this.labelControl1.TabIndex = 61;
			// 
			// ActiveDirectorySync
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.tablePanel1 );
			this.Name = "ActiveDirectorySync";
			this.Size = new System.Drawing.Size( 604, 739 );
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout( false );
			this.tablePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseSsl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNoDestination.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNoDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreateRootNode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit20.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit19.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit18.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreDestinationStructure.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditStructure.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSyncDeactivated.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOSType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompare.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupSingleOU.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNameMapping.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditExcludeOU.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditOU.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSyncType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
			this.ResumeLayout( false );

		}

		#endregion
		private DevExpress.Utils.Layout.TablePanel tablePanel1;
		private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditProtocol;
		private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
		private DevExpress.XtraEditors.CheckEdit checkEdit2;
		private DevExpress.XtraEditors.CheckEdit checkEditCreateRootNode;
		private DevExpress.XtraEditors.CheckEdit checkEdit21;
		private DevExpress.XtraEditors.CheckEdit checkEdit20;
		private DevExpress.XtraEditors.CheckEdit checkEdit19;
		private DevExpress.XtraEditors.CheckEdit checkEdit18;
		private DevExpress.XtraEditors.CheckEdit checkEdit17;
		private DevExpress.XtraEditors.CheckEdit checkEdit16;
		private DevExpress.XtraEditors.CheckEdit checkEdit15;
		private DevExpress.XtraEditors.CheckEdit checkEdit14;
		private DevExpress.XtraEditors.CheckEdit checkEditMultiEditCustom3;
		private DevExpress.XtraEditors.CheckEdit checkEditMultiEditCustom2;
		private DevExpress.XtraEditors.CheckEdit checkEditMultiEditCustom1;
		private DevExpress.XtraEditors.CheckEdit checkEdit10;
		private DevExpress.XtraEditors.CheckEdit checkEdit9;
		private DevExpress.XtraEditors.CheckEdit checkEdit8;
		private DevExpress.XtraEditors.CheckEdit checkEdit7;
		private DevExpress.XtraEditors.CheckEdit checkEdit6;
		private DevExpress.XtraEditors.CheckEdit checkEdit5;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
		private DevExpress.XtraEditors.CheckEdit checkEditIgnoreDestinationStructure;
		private DevExpress.XtraEditors.CheckEdit checkEditFlat;
		private DevExpress.XtraEditors.CheckEdit checkEditStructure;
		private DevExpress.XtraEditors.CheckEdit checkEditSyncDeactivated;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOSType;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom2;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCompare;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom3;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom1;
		private DevExpress.XtraEditors.RadioGroup radioGroupSingleOU;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNameMapping;
		private DevExpress.XtraEditors.ButtonEdit buttonEditExcludeOU;
		private DevExpress.XtraEditors.ButtonEdit buttonEditOU;
		private DevExpress.XtraEditors.LabelControl labelOSType;
		private DevExpress.XtraEditors.LabelControl labelProtocol;
		private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
		private DevExpress.XtraEditors.LabelControl labelCompareField;
		private DevExpress.XtraEditors.LabelControl labelOptions;
		private DevExpress.XtraEditors.LabelControl labelCustom3;
		private DevExpress.XtraEditors.LabelControl labelCustom2;
		private DevExpress.XtraEditors.LabelControl labelCustom1;
		private DevExpress.XtraEditors.LabelControl labelNameMapping;
		private DevExpress.XtraEditors.LabelControl labelFieldMapping;
		private DevExpress.XtraEditors.LabelControl labelCredentials;
		private DevExpress.XtraEditors.LabelControl labelExcludeOU;
		private DevExpress.XtraEditors.LabelControl labelOU;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSyncType;
		private DevExpress.XtraEditors.LabelControl labelSyncType;
		private DevExpress.XtraEditors.LabelControl labelSource;
		private DevExpress.XtraEditors.CheckEdit checkEdit3;

		#region Properties

		private CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave m_SaveOperator;
		public CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave SaveOperator { set { m_SaveOperator = value; } }

		#endregion

		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private DevExpress.XtraEditors.CheckEdit checkEditNoDestination;
		private DevExpress.XtraEditors.CheckEdit checkEditNoDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditUseSsl;
		private DevExpress.XtraEditors.LabelControl labelControlLastSync;

		private System.DateTime m_LastSynced = System.DateTime.MinValue;

		private DevExpress.XtraEditors.CheckEdit checkEdit11;
		private DevExpress.XtraEditors.CheckEdit checkEdit4;
		private DevExpress.XtraEditors.LabelControl labelControl1;
	}
}

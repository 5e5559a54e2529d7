namespace PlugInAzure.Controls
{
    partial class BastionSync
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            textEditWaitForTunnel = new DevExpress.XtraEditors.TextEdit();
            labelControlWaitTunnel = new DevExpress.XtraEditors.LabelControl();
            checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            textEditClientResourceId = new DevExpress.XtraEditors.TextEdit();
            labelControlClientResourceId = new DevExpress.XtraEditors.LabelControl();
            popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            labelControlCredentials = new DevExpress.XtraEditors.LabelControl();
            checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            comboBoxEditSignIn = new DevExpress.XtraEditors.ComboBoxEdit();
            checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            labelControlAuthType = new DevExpress.XtraEditors.LabelControl();
            textEditBastionName = new DevExpress.XtraEditors.TextEdit();
            labelControlBastionName = new DevExpress.XtraEditors.LabelControl();
            checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            textEditTenantId = new DevExpress.XtraEditors.TextEdit();
            labelControlLastSync = new DevExpress.XtraEditors.LabelControl();
            checkEdit21 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit20 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit15 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit14 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            checkEditIgnoreDestinationStructure = new DevExpress.XtraEditors.CheckEdit();
            comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEditCompare = new DevExpress.XtraEditors.ComboBoxEdit();
            labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            labelCompareField = new DevExpress.XtraEditors.LabelControl();
            labelOptions = new DevExpress.XtraEditors.LabelControl();
            labelTenantId = new DevExpress.XtraEditors.LabelControl();
            labelSource = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)tablePanel1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditWaitForTunnel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditClientResourceId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit8.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditSignIn.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditBastionName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditTenantId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit21.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit20.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit15.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit14.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditIgnoreDestinationStructure.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditCompare.Properties).BeginInit();
            SuspendLayout();
            // 
            // tablePanel1
            // 
            tablePanel1.AutoScroll = true;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.83F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 57.14F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60.03F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F) });
            tablePanel1.Controls.Add(textEditWaitForTunnel);
            tablePanel1.Controls.Add(labelControlWaitTunnel);
            tablePanel1.Controls.Add(checkEdit5);
            tablePanel1.Controls.Add(checkEdit4);
            tablePanel1.Controls.Add(textEditClientResourceId);
            tablePanel1.Controls.Add(labelControlClientResourceId);
            tablePanel1.Controls.Add(popupContainerEditCreds);
            tablePanel1.Controls.Add(labelControlCredentials);
            tablePanel1.Controls.Add(checkEdit1);
            tablePanel1.Controls.Add(checkEdit8);
            tablePanel1.Controls.Add(comboBoxEditSignIn);
            tablePanel1.Controls.Add(checkEdit2);
            tablePanel1.Controls.Add(labelControlAuthType);
            tablePanel1.Controls.Add(textEditBastionName);
            tablePanel1.Controls.Add(labelControlBastionName);
            tablePanel1.Controls.Add(checkEdit3);
            tablePanel1.Controls.Add(textEditTenantId);
            tablePanel1.Controls.Add(labelControlLastSync);
            tablePanel1.Controls.Add(checkEdit21);
            tablePanel1.Controls.Add(checkEdit20);
            tablePanel1.Controls.Add(checkEdit15);
            tablePanel1.Controls.Add(checkEdit14);
            tablePanel1.Controls.Add(checkEdit6);
            tablePanel1.Controls.Add(simpleButtonCommandLine);
            tablePanel1.Controls.Add(simpleButtonSync);
            tablePanel1.Controls.Add(checkEditIgnoreDestinationStructure);
            tablePanel1.Controls.Add(comboBoxEditDeleteObjects);
            tablePanel1.Controls.Add(comboBoxEditCompare);
            tablePanel1.Controls.Add(labelDeleteObjects);
            tablePanel1.Controls.Add(labelCompareField);
            tablePanel1.Controls.Add(labelOptions);
            tablePanel1.Controls.Add(labelTenantId);
            tablePanel1.Controls.Add(labelSource);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(0, 0);
            tablePanel1.Margin = new System.Windows.Forms.Padding(2);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            tablePanel1.Size = new System.Drawing.Size(604, 739);
            tablePanel1.TabIndex = 0;
            // 
            // textEditWaitForTunnel
            // 
            tablePanel1.SetColumn(textEditWaitForTunnel, 2);
            tablePanel1.SetColumnSpan(textEditWaitForTunnel, 2);
            textEditWaitForTunnel.Location = new System.Drawing.Point(163, 199);
            textEditWaitForTunnel.Name = "textEditWaitForTunnel";
            textEditWaitForTunnel.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            textEditWaitForTunnel.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            textEditWaitForTunnel.Properties.MaskSettings.Set("mask", "d");
            textEditWaitForTunnel.Properties.MaskSettings.Set("valueType", typeof(int));
            tablePanel1.SetRow(textEditWaitForTunnel, 7);
            textEditWaitForTunnel.Size = new System.Drawing.Size(414, 20);
            textEditWaitForTunnel.TabIndex = 90;
            // 
            // labelControlWaitTunnel
            // 
            tablePanel1.SetColumn(labelControlWaitTunnel, 1);
            labelControlWaitTunnel.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlWaitTunnel.Location = new System.Drawing.Point(26, 198);
            labelControlWaitTunnel.Margin = new System.Windows.Forms.Padding(2);
            labelControlWaitTunnel.Name = "labelControlWaitTunnel";
            tablePanel1.SetRow(labelControlWaitTunnel, 7);
            labelControlWaitTunnel.Size = new System.Drawing.Size(132, 22);
            labelControlWaitTunnel.TabIndex = 89;
            labelControlWaitTunnel.Text = "Wait for tunnel";
            // 
            // checkEdit5
            // 
            tablePanel1.SetColumn(checkEdit5, 0);
            checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit5.Location = new System.Drawing.Point(2, 198);
            checkEdit5.Margin = new System.Windows.Forms.Padding(2);
            checkEdit5.Name = "checkEdit5";
            checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            checkEdit5.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit5, 7);
            checkEdit5.Size = new System.Drawing.Size(20, 22);
            checkEdit5.TabIndex = 88;
            checkEdit5.Tag = "MultiEdit:";
            checkEdit5.Visible = false;
            // 
            // checkEdit4
            // 
            tablePanel1.SetColumn(checkEdit4, 0);
            checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit4.Location = new System.Drawing.Point(2, 224);
            checkEdit4.Margin = new System.Windows.Forms.Padding(2);
            checkEdit4.Name = "checkEdit4";
            checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            checkEdit4.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit4, 8);
            checkEdit4.Size = new System.Drawing.Size(20, 22);
            checkEdit4.TabIndex = 87;
            checkEdit4.Tag = "MultiEdit:";
            checkEdit4.Visible = false;
            // 
            // textEditClientResourceId
            // 
            tablePanel1.SetColumn(textEditClientResourceId, 2);
            tablePanel1.SetColumnSpan(textEditClientResourceId, 2);
            textEditClientResourceId.Location = new System.Drawing.Point(163, 140);
            textEditClientResourceId.Name = "textEditClientResourceId";
            tablePanel1.SetRow(textEditClientResourceId, 5);
            textEditClientResourceId.Size = new System.Drawing.Size(414, 20);
            textEditClientResourceId.TabIndex = 86;
            // 
            // labelControlClientResourceId
            // 
            tablePanel1.SetColumn(labelControlClientResourceId, 1);
            labelControlClientResourceId.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlClientResourceId.Location = new System.Drawing.Point(26, 139);
            labelControlClientResourceId.Margin = new System.Windows.Forms.Padding(2);
            labelControlClientResourceId.Name = "labelControlClientResourceId";
            tablePanel1.SetRow(labelControlClientResourceId, 5);
            labelControlClientResourceId.Size = new System.Drawing.Size(132, 22);
            labelControlClientResourceId.TabIndex = 85;
            labelControlClientResourceId.Text = "Client-ID";
            // 
            // popupContainerEditCreds
            // 
            tablePanel1.SetColumn(popupContainerEditCreds, 2);
            tablePanel1.SetColumnSpan(popupContainerEditCreds, 2);
            popupContainerEditCreds.Location = new System.Drawing.Point(162, 88);
            popupContainerEditCreds.Margin = new System.Windows.Forms.Padding(2);
            popupContainerEditCreds.Name = "popupContainerEditCreds";
            popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            tablePanel1.SetRow(popupContainerEditCreds, 3);
            popupContainerEditCreds.Size = new System.Drawing.Size(416, 20);
            popupContainerEditCreds.TabIndex = 83;
            // 
            // labelControlCredentials
            // 
            tablePanel1.SetColumn(labelControlCredentials, 1);
            labelControlCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlCredentials.Location = new System.Drawing.Point(26, 87);
            labelControlCredentials.Margin = new System.Windows.Forms.Padding(2);
            labelControlCredentials.Name = "labelControlCredentials";
            tablePanel1.SetRow(labelControlCredentials, 3);
            labelControlCredentials.Size = new System.Drawing.Size(132, 22);
            labelControlCredentials.TabIndex = 82;
            labelControlCredentials.Text = "Credentials";
            // 
            // checkEdit1
            // 
            tablePanel1.SetColumn(checkEdit1, 0);
            checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit1.Location = new System.Drawing.Point(2, 113);
            checkEdit1.Margin = new System.Windows.Forms.Padding(2);
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            checkEdit1.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit1, 4);
            checkEdit1.Size = new System.Drawing.Size(20, 22);
            checkEdit1.TabIndex = 81;
            checkEdit1.Tag = "MultiEdit:";
            checkEdit1.Visible = false;
            // 
            // checkEdit8
            // 
            tablePanel1.SetColumn(checkEdit8, 0);
            checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit8.Location = new System.Drawing.Point(2, 139);
            checkEdit8.Margin = new System.Windows.Forms.Padding(2);
            checkEdit8.Name = "checkEdit8";
            checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            checkEdit8.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit8, 5);
            checkEdit8.Size = new System.Drawing.Size(20, 22);
            checkEdit8.TabIndex = 78;
            checkEdit8.Tag = "MultiEdit:";
            checkEdit8.Visible = false;
            // 
            // comboBoxEditSignIn
            // 
            tablePanel1.SetColumn(comboBoxEditSignIn, 2);
            tablePanel1.SetColumnSpan(comboBoxEditSignIn, 2);
            comboBoxEditSignIn.Location = new System.Drawing.Point(162, 36);
            comboBoxEditSignIn.Margin = new System.Windows.Forms.Padding(2);
            comboBoxEditSignIn.Name = "comboBoxEditSignIn";
            comboBoxEditSignIn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditSignIn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditSignIn, 1);
            comboBoxEditSignIn.Size = new System.Drawing.Size(416, 20);
            comboBoxEditSignIn.TabIndex = 77;
            comboBoxEditSignIn.SelectedIndexChanged += comboBoxEditSignIn_SelectedIndexChanged;
            // 
            // checkEdit2
            // 
            tablePanel1.SetColumn(checkEdit2, 0);
            checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit2.Location = new System.Drawing.Point(2, 87);
            checkEdit2.Margin = new System.Windows.Forms.Padding(2);
            checkEdit2.Name = "checkEdit2";
            checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            checkEdit2.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit2, 3);
            checkEdit2.Size = new System.Drawing.Size(20, 22);
            checkEdit2.TabIndex = 75;
            checkEdit2.Tag = "MultiEdit:";
            checkEdit2.Visible = false;
            // 
            // labelControlAuthType
            // 
            tablePanel1.SetColumn(labelControlAuthType, 1);
            labelControlAuthType.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlAuthType.Location = new System.Drawing.Point(26, 35);
            labelControlAuthType.Margin = new System.Windows.Forms.Padding(2);
            labelControlAuthType.Name = "labelControlAuthType";
            tablePanel1.SetRow(labelControlAuthType, 1);
            labelControlAuthType.Size = new System.Drawing.Size(132, 22);
            labelControlAuthType.TabIndex = 72;
            labelControlAuthType.Text = "Authentication";
            // 
            // textEditBastionName
            // 
            tablePanel1.SetColumn(textEditBastionName, 2);
            tablePanel1.SetColumnSpan(textEditBastionName, 2);
            textEditBastionName.Location = new System.Drawing.Point(163, 62);
            textEditBastionName.Name = "textEditBastionName";
            tablePanel1.SetRow(textEditBastionName, 2);
            textEditBastionName.Size = new System.Drawing.Size(414, 20);
            textEditBastionName.TabIndex = 69;
            // 
            // labelControlBastionName
            // 
            tablePanel1.SetColumn(labelControlBastionName, 1);
            labelControlBastionName.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlBastionName.Location = new System.Drawing.Point(26, 61);
            labelControlBastionName.Margin = new System.Windows.Forms.Padding(2);
            labelControlBastionName.Name = "labelControlBastionName";
            tablePanel1.SetRow(labelControlBastionName, 2);
            labelControlBastionName.Size = new System.Drawing.Size(132, 22);
            labelControlBastionName.TabIndex = 68;
            labelControlBastionName.Text = "Bastion-Network";
            // 
            // checkEdit3
            // 
            tablePanel1.SetColumn(checkEdit3, 0);
            checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit3.Location = new System.Drawing.Point(2, 61);
            checkEdit3.Margin = new System.Windows.Forms.Padding(2);
            checkEdit3.Name = "checkEdit3";
            checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            checkEdit3.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit3, 2);
            checkEdit3.Size = new System.Drawing.Size(20, 22);
            checkEdit3.TabIndex = 67;
            checkEdit3.Tag = "MultiEdit:";
            checkEdit3.Visible = false;
            // 
            // textEditTenantId
            // 
            tablePanel1.SetColumn(textEditTenantId, 2);
            tablePanel1.SetColumnSpan(textEditTenantId, 2);
            textEditTenantId.Location = new System.Drawing.Point(163, 114);
            textEditTenantId.Name = "textEditTenantId";
            tablePanel1.SetRow(textEditTenantId, 4);
            textEditTenantId.Size = new System.Drawing.Size(414, 20);
            textEditTenantId.TabIndex = 62;
            textEditTenantId.EditValueChanged += textEditSubscriptionId_EditValueChanged;
            // 
            // labelControlLastSync
            // 
            tablePanel1.SetColumn(labelControlLastSync, 2);
            tablePanel1.SetColumnSpan(labelControlLastSync, 2);
            labelControlLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlLastSync.Location = new System.Drawing.Point(163, 329);
            labelControlLastSync.Name = "labelControlLastSync";
            tablePanel1.SetRow(labelControlLastSync, 12);
            labelControlLastSync.Size = new System.Drawing.Size(414, 20);
            labelControlLastSync.TabIndex = 58;
            labelControlLastSync.Text = "Last sync...";
            // 
            // checkEdit21
            // 
            tablePanel1.SetColumn(checkEdit21, 0);
            checkEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit21.Location = new System.Drawing.Point(2, 302);
            checkEdit21.Margin = new System.Windows.Forms.Padding(2);
            checkEdit21.Name = "checkEdit21";
            checkEdit21.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit21.Properties.Appearance.Options.UseBackColor = true;
            checkEdit21.Properties.Caption = "checkEdit21";
            tablePanel1.SetRow(checkEdit21, 11);
            checkEdit21.Size = new System.Drawing.Size(20, 22);
            checkEdit21.TabIndex = 54;
            checkEdit21.Tag = "MultiEdit:";
            checkEdit21.Visible = false;
            // 
            // checkEdit20
            // 
            tablePanel1.SetColumn(checkEdit20, 0);
            checkEdit20.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit20.Location = new System.Drawing.Point(2, 276);
            checkEdit20.Margin = new System.Windows.Forms.Padding(2);
            checkEdit20.Name = "checkEdit20";
            checkEdit20.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit20.Properties.Appearance.Options.UseBackColor = true;
            checkEdit20.Properties.Caption = "checkEdit20";
            tablePanel1.SetRow(checkEdit20, 10);
            checkEdit20.Size = new System.Drawing.Size(20, 22);
            checkEdit20.TabIndex = 50;
            checkEdit20.Tag = "MultiEdit:";
            checkEdit20.Visible = false;
            // 
            // checkEdit15
            // 
            tablePanel1.SetColumn(checkEdit15, 0);
            checkEdit15.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit15.Location = new System.Drawing.Point(2, 250);
            checkEdit15.Margin = new System.Windows.Forms.Padding(2);
            checkEdit15.Name = "checkEdit15";
            checkEdit15.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit15.Properties.Appearance.Options.UseBackColor = true;
            checkEdit15.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit15, 9);
            checkEdit15.Size = new System.Drawing.Size(20, 22);
            checkEdit15.TabIndex = 37;
            checkEdit15.Tag = "MultiEdit:";
            checkEdit15.Visible = false;
            // 
            // checkEdit14
            // 
            tablePanel1.SetColumn(checkEdit14, 0);
            checkEdit14.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit14.Location = new System.Drawing.Point(2, 276);
            checkEdit14.Margin = new System.Windows.Forms.Padding(2);
            checkEdit14.Name = "checkEdit14";
            checkEdit14.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit14.Properties.Appearance.Options.UseBackColor = true;
            checkEdit14.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit14, 10);
            checkEdit14.Size = new System.Drawing.Size(20, 22);
            checkEdit14.TabIndex = 34;
            checkEdit14.Tag = "MultiEdit:";
            checkEdit14.Visible = false;
            // 
            // checkEdit6
            // 
            tablePanel1.SetColumn(checkEdit6, 0);
            checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit6.Location = new System.Drawing.Point(2, 35);
            checkEdit6.Margin = new System.Windows.Forms.Padding(2);
            checkEdit6.Name = "checkEdit6";
            checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            checkEdit6.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit6, 1);
            checkEdit6.Size = new System.Drawing.Size(20, 22);
            checkEdit6.TabIndex = 6;
            checkEdit6.Tag = "MultiEdit:";
            checkEdit6.Visible = false;
            // 
            // simpleButtonCommandLine
            // 
            tablePanel1.SetColumn(simpleButtonCommandLine, 3);
            simpleButtonCommandLine.Location = new System.Drawing.Point(367, 302);
            simpleButtonCommandLine.Margin = new System.Windows.Forms.Padding(2);
            simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            tablePanel1.SetRow(simpleButtonCommandLine, 11);
            simpleButtonCommandLine.Size = new System.Drawing.Size(211, 22);
            simpleButtonCommandLine.TabIndex = 57;
            simpleButtonCommandLine.Text = "Command Line";
            simpleButtonCommandLine.Click += simpleButtonCommandLine_Click;
            // 
            // simpleButtonSync
            // 
            tablePanel1.SetColumn(simpleButtonSync, 2);
            simpleButtonSync.Location = new System.Drawing.Point(162, 302);
            simpleButtonSync.Margin = new System.Windows.Forms.Padding(2);
            simpleButtonSync.Name = "simpleButtonSync";
            tablePanel1.SetRow(simpleButtonSync, 11);
            simpleButtonSync.Size = new System.Drawing.Size(201, 22);
            simpleButtonSync.TabIndex = 56;
            simpleButtonSync.Text = "Sync";
            simpleButtonSync.Click += simpleButtonSync_Click;
            // 
            // checkEditIgnoreDestinationStructure
            // 
            tablePanel1.SetColumn(checkEditIgnoreDestinationStructure, 2);
            tablePanel1.SetColumnSpan(checkEditIgnoreDestinationStructure, 2);
            checkEditIgnoreDestinationStructure.Location = new System.Drawing.Point(162, 277);
            checkEditIgnoreDestinationStructure.Margin = new System.Windows.Forms.Padding(2);
            checkEditIgnoreDestinationStructure.Name = "checkEditIgnoreDestinationStructure";
            checkEditIgnoreDestinationStructure.Properties.Caption = "Ignore destination structure (moved objects)";
            tablePanel1.SetRow(checkEditIgnoreDestinationStructure, 10);
            checkEditIgnoreDestinationStructure.Size = new System.Drawing.Size(416, 20);
            checkEditIgnoreDestinationStructure.TabIndex = 55;
            // 
            // comboBoxEditDeleteObjects
            // 
            tablePanel1.SetColumn(comboBoxEditDeleteObjects, 2);
            tablePanel1.SetColumnSpan(comboBoxEditDeleteObjects, 2);
            comboBoxEditDeleteObjects.Location = new System.Drawing.Point(162, 251);
            comboBoxEditDeleteObjects.Margin = new System.Windows.Forms.Padding(2);
            comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditDeleteObjects, 9);
            comboBoxEditDeleteObjects.Size = new System.Drawing.Size(416, 20);
            comboBoxEditDeleteObjects.TabIndex = 39;
            // 
            // comboBoxEditCompare
            // 
            tablePanel1.SetColumn(comboBoxEditCompare, 2);
            tablePanel1.SetColumnSpan(comboBoxEditCompare, 2);
            comboBoxEditCompare.Location = new System.Drawing.Point(162, 225);
            comboBoxEditCompare.Margin = new System.Windows.Forms.Padding(2);
            comboBoxEditCompare.Name = "comboBoxEditCompare";
            comboBoxEditCompare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditCompare.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditCompare, 8);
            comboBoxEditCompare.Size = new System.Drawing.Size(416, 20);
            comboBoxEditCompare.TabIndex = 36;
            // 
            // labelDeleteObjects
            // 
            tablePanel1.SetColumn(labelDeleteObjects, 1);
            labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            labelDeleteObjects.Location = new System.Drawing.Point(26, 250);
            labelDeleteObjects.Margin = new System.Windows.Forms.Padding(2);
            labelDeleteObjects.Name = "labelDeleteObjects";
            tablePanel1.SetRow(labelDeleteObjects, 9);
            labelDeleteObjects.Size = new System.Drawing.Size(132, 22);
            labelDeleteObjects.TabIndex = 38;
            labelDeleteObjects.Text = "Delete objects";
            // 
            // labelCompareField
            // 
            tablePanel1.SetColumn(labelCompareField, 1);
            labelCompareField.Dock = System.Windows.Forms.DockStyle.Fill;
            labelCompareField.Location = new System.Drawing.Point(26, 224);
            labelCompareField.Margin = new System.Windows.Forms.Padding(2);
            labelCompareField.Name = "labelCompareField";
            tablePanel1.SetRow(labelCompareField, 8);
            labelCompareField.Size = new System.Drawing.Size(132, 22);
            labelCompareField.TabIndex = 35;
            labelCompareField.Text = "CompareField";
            // 
            // labelOptions
            // 
            labelOptions.Appearance.FontSizeDelta = 1;
            labelOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelOptions.Appearance.Options.UseFont = true;
            labelOptions.Appearance.Options.UseForeColor = true;
            tablePanel1.SetColumn(labelOptions, 0);
            tablePanel1.SetColumnSpan(labelOptions, 4);
            labelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            labelOptions.Location = new System.Drawing.Point(2, 165);
            labelOptions.Margin = new System.Windows.Forms.Padding(2);
            labelOptions.Name = "labelOptions";
            tablePanel1.SetRow(labelOptions, 6);
            labelOptions.Size = new System.Drawing.Size(576, 29);
            labelOptions.TabIndex = 33;
            labelOptions.Text = "Options";
            // 
            // labelTenantId
            // 
            tablePanel1.SetColumn(labelTenantId, 1);
            labelTenantId.Dock = System.Windows.Forms.DockStyle.Fill;
            labelTenantId.Location = new System.Drawing.Point(26, 113);
            labelTenantId.Margin = new System.Windows.Forms.Padding(2);
            labelTenantId.Name = "labelTenantId";
            tablePanel1.SetRow(labelTenantId, 4);
            labelTenantId.Size = new System.Drawing.Size(132, 22);
            labelTenantId.TabIndex = 7;
            labelTenantId.Text = "Tenant-Id";
            // 
            // labelSource
            // 
            labelSource.Appearance.FontSizeDelta = 1;
            labelSource.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelSource.Appearance.Options.UseFont = true;
            labelSource.Appearance.Options.UseForeColor = true;
            tablePanel1.SetColumn(labelSource, 0);
            tablePanel1.SetColumnSpan(labelSource, 4);
            labelSource.Dock = System.Windows.Forms.DockStyle.Fill;
            labelSource.Location = new System.Drawing.Point(2, 2);
            labelSource.Margin = new System.Windows.Forms.Padding(2);
            labelSource.Name = "labelSource";
            tablePanel1.SetRow(labelSource, 0);
            labelSource.Size = new System.Drawing.Size(576, 29);
            labelSource.TabIndex = 0;
            labelSource.Text = "Source";
            // 
            // BastionSync
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tablePanel1);
            Name = "BastionSync";
            Size = new System.Drawing.Size(604, 739);
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)tablePanel1).ResumeLayout(false);
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)tablePanel1).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditWaitForTunnel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditClientResourceId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit8.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditSignIn.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditBastionName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditTenantId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit21.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit20.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit15.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit14.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditIgnoreDestinationStructure.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditCompare.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelTenantId;
        private DevExpress.XtraEditors.LabelControl labelSource;
        private DevExpress.XtraEditors.CheckEdit checkEdit21;
        private DevExpress.XtraEditors.CheckEdit checkEdit20;
        private DevExpress.XtraEditors.CheckEdit checkEdit15;
        private DevExpress.XtraEditors.CheckEdit checkEdit14;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.CheckEdit checkEditIgnoreDestinationStructure;
        private DevExpress.XtraEditors.LabelControl labelControlLastSync;
        private DevExpress.XtraEditors.TextEdit textEditTenantId;
        private DevExpress.XtraEditors.TextEdit textEditBastionName;
        private DevExpress.XtraEditors.LabelControl labelControlBastionName;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.LabelControl labelControlAuthType;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSignIn;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCompare;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelCompareField;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControlCredentials;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.TextEdit textEditClientResourceId;
        private DevExpress.XtraEditors.LabelControl labelControlClientResourceId;
        private DevExpress.XtraEditors.TextEdit textEditWaitForTunnel;
        private DevExpress.XtraEditors.LabelControl labelControlWaitTunnel;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
    }
}

namespace PlugInVMware.Controls
{
    partial class HyperVSyncPropertiesControl
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelHost;
        private DevExpress.XtraEditors.LabelControl labelCredentials;
        private DevExpress.XtraEditors.LabelControl labelSyncType;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelCompareField;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEditIgnoreDestination;
        private DevExpress.XtraEditors.CheckEdit checkEditFlat;
        private DevExpress.XtraEditors.CheckEdit checkEditStructure;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit10;
        private DevExpress.XtraEditors.CheckEdit checkEdit11;
        private DevExpress.XtraEditors.TextEdit textEditHost;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSyncType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCompare;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;

        /// <summary> 
        /// Clean up any resources being used.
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
            labelGeneral = new DevExpress.XtraEditors.LabelControl();
            labelOptions = new DevExpress.XtraEditors.LabelControl();
            labelHost = new DevExpress.XtraEditors.LabelControl();
            labelCredentials = new DevExpress.XtraEditors.LabelControl();
            labelSyncType = new DevExpress.XtraEditors.LabelControl();
            labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            labelCompareField = new DevExpress.XtraEditors.LabelControl();
            checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            checkEditIgnoreDestination = new DevExpress.XtraEditors.CheckEdit();
            checkEditFlat = new DevExpress.XtraEditors.CheckEdit();
            checkEditStructure = new DevExpress.XtraEditors.CheckEdit();
            simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            labelLastSync = new DevExpress.XtraEditors.LabelControl();
            checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
            textEditHost = new DevExpress.XtraEditors.TextEdit();
            comboBoxEditSyncType = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEditCompare = new DevExpress.XtraEditors.ComboBoxEdit();
            tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditIgnoreDestination.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditFlat.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditStructure.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit9.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit10.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit11.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditHost.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditSyncType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditCompare.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelGeneral
            // 
            labelGeneral.Appearance.FontSizeDelta = 1;
            labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelGeneral.Appearance.Options.UseFont = true;
            labelGeneral.Appearance.Options.UseForeColor = true;
            tablePanel1.SetColumn(labelGeneral, 0);
            tablePanel1.SetColumnSpan(labelGeneral, 4);
            labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            labelGeneral.Location = new System.Drawing.Point(3, 3);
            labelGeneral.Name = "labelGeneral";
            tablePanel1.SetRow(labelGeneral, 0);
            labelGeneral.Size = new System.Drawing.Size(756, 27);
            labelGeneral.TabIndex = 0;
            labelGeneral.Text = "General";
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
            labelOptions.Location = new System.Drawing.Point(3, 88);
            labelOptions.Name = "labelOptions";
            tablePanel1.SetRow(labelOptions, 3);
            labelOptions.Size = new System.Drawing.Size(756, 27);
            labelOptions.TabIndex = 7;
            labelOptions.Text = "Options";
            // 
            // labelHost
            // 
            tablePanel1.SetColumn(labelHost, 1);
            labelHost.Dock = System.Windows.Forms.DockStyle.Fill;
            labelHost.Location = new System.Drawing.Point(27, 36);
            labelHost.Name = "labelHost";
            tablePanel1.SetRow(labelHost, 1);
            labelHost.Size = new System.Drawing.Size(155, 20);
            labelHost.TabIndex = 2;
            labelHost.Text = "Host";
            // 
            // labelCredentials
            // 
            tablePanel1.SetColumn(labelCredentials, 1);
            labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            labelCredentials.Location = new System.Drawing.Point(27, 62);
            labelCredentials.Name = "labelCredentials";
            tablePanel1.SetRow(labelCredentials, 2);
            labelCredentials.Size = new System.Drawing.Size(155, 20);
            labelCredentials.TabIndex = 5;
            labelCredentials.Text = "Credentials";
            // 
            // labelSyncType
            // 
            tablePanel1.SetColumn(labelSyncType, 1);
            labelSyncType.Dock = System.Windows.Forms.DockStyle.Fill;
            labelSyncType.Location = new System.Drawing.Point(27, 121);
            labelSyncType.Name = "labelSyncType";
            tablePanel1.SetRow(labelSyncType, 4);
            labelSyncType.Size = new System.Drawing.Size(155, 20);
            labelSyncType.TabIndex = 9;
            labelSyncType.Text = "Type";
            // 
            // labelDeleteObjects
            // 
            tablePanel1.SetColumn(labelDeleteObjects, 1);
            labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            labelDeleteObjects.Location = new System.Drawing.Point(27, 147);
            labelDeleteObjects.Name = "labelDeleteObjects";
            tablePanel1.SetRow(labelDeleteObjects, 5);
            labelDeleteObjects.Size = new System.Drawing.Size(155, 20);
            labelDeleteObjects.TabIndex = 12;
            labelDeleteObjects.Text = "Delete objects";
            // 
            // labelCompareField
            // 
            tablePanel1.SetColumn(labelCompareField, 1);
            labelCompareField.Dock = System.Windows.Forms.DockStyle.Fill;
            labelCompareField.Location = new System.Drawing.Point(27, 173);
            labelCompareField.Name = "labelCompareField";
            tablePanel1.SetRow(labelCompareField, 6);
            labelCompareField.Size = new System.Drawing.Size(155, 20);
            labelCompareField.TabIndex = 15;
            labelCompareField.Text = "Compare Field";
            // 
            // checkEdit1
            // 
            tablePanel1.SetColumn(checkEdit1, 0);
            checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit1.Location = new System.Drawing.Point(3, 36);
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            checkEdit1.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit1, 1);
            checkEdit1.Size = new System.Drawing.Size(18, 20);
            checkEdit1.TabIndex = 1;
            checkEdit1.Tag = "MultiEdit:";
            checkEdit1.Visible = false;
            // 
            // checkEdit2
            // 
            tablePanel1.SetColumn(checkEdit2, 0);
            checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit2.Location = new System.Drawing.Point(3, 62);
            checkEdit2.Name = "checkEdit2";
            checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            checkEdit2.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit2, 2);
            checkEdit2.Size = new System.Drawing.Size(18, 20);
            checkEdit2.TabIndex = 4;
            checkEdit2.Tag = "MultiEdit:";
            checkEdit2.Visible = false;
            // 
            // checkEdit3
            // 
            tablePanel1.SetColumn(checkEdit3, 0);
            checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit3.Location = new System.Drawing.Point(3, 121);
            checkEdit3.Name = "checkEdit3";
            checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            checkEdit3.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit3, 4);
            checkEdit3.Size = new System.Drawing.Size(18, 20);
            checkEdit3.TabIndex = 8;
            checkEdit3.Tag = "MultiEdit:";
            checkEdit3.Visible = false;
            // 
            // checkEdit4
            // 
            tablePanel1.SetColumn(checkEdit4, 0);
            checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit4.Location = new System.Drawing.Point(3, 147);
            checkEdit4.Name = "checkEdit4";
            checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            checkEdit4.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit4, 5);
            checkEdit4.Size = new System.Drawing.Size(18, 20);
            checkEdit4.TabIndex = 11;
            checkEdit4.Tag = "MultiEdit:";
            checkEdit4.Visible = false;
            // 
            // checkEdit5
            // 
            tablePanel1.SetColumn(checkEdit5, 0);
            checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit5.Location = new System.Drawing.Point(3, 173);
            checkEdit5.Name = "checkEdit5";
            checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            checkEdit5.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit5, 6);
            checkEdit5.Size = new System.Drawing.Size(18, 20);
            checkEdit5.TabIndex = 14;
            checkEdit5.Tag = "MultiEdit:";
            checkEdit5.Visible = false;
            // 
            // checkEditIgnoreDestination
            // 
            tablePanel1.SetColumn(checkEditIgnoreDestination, 2);
            tablePanel1.SetColumnSpan(checkEditIgnoreDestination, 2);
            checkEditIgnoreDestination.Location = new System.Drawing.Point(188, 199);
            checkEditIgnoreDestination.Name = "checkEditIgnoreDestination";
            checkEditIgnoreDestination.Properties.Caption = "Ignore destination";
            tablePanel1.SetRow(checkEditIgnoreDestination, 7);
            checkEditIgnoreDestination.Size = new System.Drawing.Size(571, 20);
            checkEditIgnoreDestination.TabIndex = 18;
            // 
            // checkEditFlat
            // 
            tablePanel1.SetColumn(checkEditFlat, 2);
            tablePanel1.SetColumnSpan(checkEditFlat, 2);
            checkEditFlat.Location = new System.Drawing.Point(188, 225);
            checkEditFlat.Name = "checkEditFlat";
            checkEditFlat.Properties.Caption = "Sync Flat";
            tablePanel1.SetRow(checkEditFlat, 8);
            checkEditFlat.Size = new System.Drawing.Size(571, 20);
            checkEditFlat.TabIndex = 20;
            // 
            // checkEditStructure
            // 
            tablePanel1.SetColumn(checkEditStructure, 2);
            tablePanel1.SetColumnSpan(checkEditStructure, 2);
            checkEditStructure.Location = new System.Drawing.Point(188, 251);
            checkEditStructure.Name = "checkEditStructure";
            checkEditStructure.Properties.Caption = "Include folder structure";
            tablePanel1.SetRow(checkEditStructure, 9);
            checkEditStructure.Size = new System.Drawing.Size(571, 20);
            checkEditStructure.TabIndex = 22;
            // 
            // simpleButtonSync
            // 
            tablePanel1.SetColumn(simpleButtonSync, 2);
            simpleButtonSync.Location = new System.Drawing.Point(188, 277);
            simpleButtonSync.Name = "simpleButtonSync";
            tablePanel1.SetRow(simpleButtonSync, 10);
            simpleButtonSync.Size = new System.Drawing.Size(276, 20);
            simpleButtonSync.TabIndex = 23;
            simpleButtonSync.Text = "Sync";
            simpleButtonSync.Click += simpleButtonSync_Click;
            // 
            // simpleButtonCommandLine
            // 
            tablePanel1.SetColumn(simpleButtonCommandLine, 3);
            simpleButtonCommandLine.Location = new System.Drawing.Point(470, 277);
            simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            tablePanel1.SetRow(simpleButtonCommandLine, 10);
            simpleButtonCommandLine.Size = new System.Drawing.Size(289, 20);
            simpleButtonCommandLine.TabIndex = 24;
            simpleButtonCommandLine.Text = "Command Line";
            simpleButtonCommandLine.Click += simpleButtonCommandLine_Click;
            // 
            // labelLastSync
            // 
            tablePanel1.SetColumn(labelLastSync, 2);
            tablePanel1.SetColumnSpan(labelLastSync, 2);
            labelLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
            labelLastSync.Location = new System.Drawing.Point(188, 303);
            labelLastSync.Name = "labelLastSync";
            tablePanel1.SetRow(labelLastSync, 11);
            labelLastSync.Size = new System.Drawing.Size(571, 20);
            labelLastSync.TabIndex = 25;
            labelLastSync.Text = "Last sync";
            // 
            // checkEdit9
            // 
            tablePanel1.SetColumn(checkEdit9, 0);
            checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit9.Location = new System.Drawing.Point(3, 199);
            checkEdit9.Name = "checkEdit9";
            checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            checkEdit9.Properties.Caption = "checkEdit9";
            tablePanel1.SetRow(checkEdit9, 7);
            checkEdit9.Size = new System.Drawing.Size(18, 20);
            checkEdit9.TabIndex = 17;
            checkEdit9.Tag = "MultiEdit:";
            checkEdit9.Visible = false;
            // 
            // checkEdit10
            // 
            tablePanel1.SetColumn(checkEdit10, 0);
            checkEdit10.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit10.Location = new System.Drawing.Point(3, 225);
            checkEdit10.Name = "checkEdit10";
            checkEdit10.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit10.Properties.Appearance.Options.UseBackColor = true;
            checkEdit10.Properties.Caption = "checkEdit10";
            tablePanel1.SetRow(checkEdit10, 8);
            checkEdit10.Size = new System.Drawing.Size(18, 20);
            checkEdit10.TabIndex = 19;
            checkEdit10.Tag = "";
            checkEdit10.Visible = false;
            // 
            // checkEdit11
            // 
            tablePanel1.SetColumn(checkEdit11, 0);
            checkEdit11.Dock = System.Windows.Forms.DockStyle.Fill;
            checkEdit11.Location = new System.Drawing.Point(3, 251);
            checkEdit11.Name = "checkEdit11";
            checkEdit11.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit11.Properties.Appearance.Options.UseBackColor = true;
            checkEdit11.Properties.Caption = "checkEdit11";
            tablePanel1.SetRow(checkEdit11, 9);
            checkEdit11.Size = new System.Drawing.Size(18, 20);
            checkEdit11.TabIndex = 21;
            checkEdit11.Tag = "";
            checkEdit11.Visible = false;
            // 
            // textEditHost
            // 
            tablePanel1.SetColumn(textEditHost, 2);
            tablePanel1.SetColumnSpan(textEditHost, 2);
            textEditHost.Location = new System.Drawing.Point(188, 36);
            textEditHost.Name = "textEditHost";
            tablePanel1.SetRow(textEditHost, 1);
            textEditHost.Size = new System.Drawing.Size(571, 20);
            textEditHost.TabIndex = 3;
            // 
            // comboBoxEditSyncType
            // 
            tablePanel1.SetColumn(comboBoxEditSyncType, 2);
            tablePanel1.SetColumnSpan(comboBoxEditSyncType, 2);
            comboBoxEditSyncType.Location = new System.Drawing.Point(188, 121);
            comboBoxEditSyncType.Name = "comboBoxEditSyncType";
            comboBoxEditSyncType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditSyncType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditSyncType, 4);
            comboBoxEditSyncType.Size = new System.Drawing.Size(571, 20);
            comboBoxEditSyncType.TabIndex = 10;
            // 
            // comboBoxEditDeleteObjects
            // 
            tablePanel1.SetColumn(comboBoxEditDeleteObjects, 2);
            tablePanel1.SetColumnSpan(comboBoxEditDeleteObjects, 2);
            comboBoxEditDeleteObjects.Location = new System.Drawing.Point(188, 147);
            comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditDeleteObjects, 5);
            comboBoxEditDeleteObjects.Size = new System.Drawing.Size(571, 20);
            comboBoxEditDeleteObjects.TabIndex = 13;
            // 
            // comboBoxEditCompare
            // 
            tablePanel1.SetColumn(comboBoxEditCompare, 2);
            tablePanel1.SetColumnSpan(comboBoxEditCompare, 2);
            comboBoxEditCompare.Location = new System.Drawing.Point(188, 173);
            comboBoxEditCompare.Name = "comboBoxEditCompare";
            comboBoxEditCompare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditCompare.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditCompare, 6);
            comboBoxEditCompare.Size = new System.Drawing.Size(571, 20);
            comboBoxEditCompare.TabIndex = 16;
            // 
            // tablePanel1
            // 
            tablePanel1.AutoScroll = true;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 24F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 33.82F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 59.3F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 61.88F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 24F) });
            tablePanel1.Controls.Add(popupContainerEditCreds);
            tablePanel1.Controls.Add(comboBoxEditCompare);
            tablePanel1.Controls.Add(comboBoxEditDeleteObjects);
            tablePanel1.Controls.Add(comboBoxEditSyncType);
            tablePanel1.Controls.Add(textEditHost);
            tablePanel1.Controls.Add(checkEdit11);
            tablePanel1.Controls.Add(checkEdit10);
            tablePanel1.Controls.Add(checkEdit9);
            tablePanel1.Controls.Add(labelLastSync);
            tablePanel1.Controls.Add(simpleButtonCommandLine);
            tablePanel1.Controls.Add(simpleButtonSync);
            tablePanel1.Controls.Add(checkEditStructure);
            tablePanel1.Controls.Add(checkEditFlat);
            tablePanel1.Controls.Add(checkEditIgnoreDestination);
            tablePanel1.Controls.Add(checkEdit5);
            tablePanel1.Controls.Add(checkEdit4);
            tablePanel1.Controls.Add(checkEdit3);
            tablePanel1.Controls.Add(checkEdit2);
            tablePanel1.Controls.Add(checkEdit1);
            tablePanel1.Controls.Add(labelCompareField);
            tablePanel1.Controls.Add(labelDeleteObjects);
            tablePanel1.Controls.Add(labelSyncType);
            tablePanel1.Controls.Add(labelCredentials);
            tablePanel1.Controls.Add(labelHost);
            tablePanel1.Controls.Add(labelOptions);
            tablePanel1.Controls.Add(labelGeneral);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(0, 0);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            tablePanel1.Size = new System.Drawing.Size(786, 440);
            tablePanel1.TabIndex = 0;
            // 
            // popupContainerEditCreds
            // 
            tablePanel1.SetColumn(popupContainerEditCreds, 2);
            tablePanel1.SetColumnSpan(popupContainerEditCreds, 2);
            popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            popupContainerEditCreds.Location = new System.Drawing.Point(188, 62);
            popupContainerEditCreds.Name = "popupContainerEditCreds";
            popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            tablePanel1.SetRow(popupContainerEditCreds, 2);
            popupContainerEditCreds.Size = new System.Drawing.Size(571, 20);
            popupContainerEditCreds.TabIndex = 6;
            // 
            // HyperVSyncPropertiesControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tablePanel1);
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "HyperVSyncPropertiesControl";
            Size = new System.Drawing.Size(786, 440);
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditIgnoreDestination.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditFlat.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditStructure.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit9.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit10.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit11.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditHost.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditSyncType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditCompare.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}

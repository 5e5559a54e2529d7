namespace PlugInCyberArk.Controls
{
    partial class ConnFolderControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditReadExtendedAccount = new DevExpress.XtraEditors.CheckEdit();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlConnComponents = new DevExpress.XtraEditors.LabelControl();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.checkEditUseCacheKeyForSSH = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlPassphrase = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassphrase = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReadExtendedAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCacheKeyForSSH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassphrase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.56F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 62.8F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.64F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.textEditPassphrase);
            this.tablePanel1.Controls.Add(this.labelControlPassphrase);
            this.tablePanel1.Controls.Add(this.checkEditUseCacheKeyForSSH);
            this.tablePanel1.Controls.Add(this.checkEditReadExtendedAccount);
            this.tablePanel1.Controls.Add(this.checkedListBoxControl1);
            this.tablePanel1.Controls.Add(this.simpleButtonRefresh);
            this.tablePanel1.Controls.Add(this.labelControlConnComponents);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.labelCredentials);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 150F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(722, 418);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditReadExtendedAccount
            // 
            this.tablePanel1.SetColumn(this.checkEditReadExtendedAccount, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditReadExtendedAccount, 3);
            this.checkEditReadExtendedAccount.Location = new System.Drawing.Point(27, 62);
            this.checkEditReadExtendedAccount.Name = "checkEditReadExtendedAccount";
            this.checkEditReadExtendedAccount.Properties.Caption = "Use undocumented API call to read connection components of selected account";
            this.tablePanel1.SetRow(this.checkEditReadExtendedAccount, 2);
            this.checkEditReadExtendedAccount.Size = new System.Drawing.Size(668, 20);
            this.checkEditReadExtendedAccount.TabIndex = 11;
            this.checkEditReadExtendedAccount.CheckedChanged += new System.EventHandler(this.checkEditReadExtendedAccount_CheckedChanged);
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.CheckOnClick = true;
            this.tablePanel1.SetColumn(this.checkedListBoxControl1, 2);
            this.tablePanel1.SetColumnSpan(this.checkedListBoxControl1, 2);
            this.checkedListBoxControl1.DisplayMember = "CustomFullname";
            this.checkedListBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxControl1.Location = new System.Drawing.Point(190, 140);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.tablePanel1.SetRow(this.checkedListBoxControl1, 5);
            this.checkedListBoxControl1.Size = new System.Drawing.Size(505, 144);
            this.checkedListBoxControl1.TabIndex = 10;
            this.checkedListBoxControl1.ValueMember = "ID";
            // 
            // simpleButtonRefresh
            // 
            this.tablePanel1.SetColumn(this.simpleButtonRefresh, 2);
            this.simpleButtonRefresh.Location = new System.Drawing.Point(190, 290);
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            this.tablePanel1.SetRow(this.simpleButtonRefresh, 6);
            this.simpleButtonRefresh.Size = new System.Drawing.Size(267, 20);
            this.simpleButtonRefresh.TabIndex = 9;
            this.simpleButtonRefresh.Text = "Refresh Component List";
            this.simpleButtonRefresh.Click += new System.EventHandler(this.simpleButtonRefresh_Click);
            // 
            // labelControlConnComponents
            // 
            this.labelControlConnComponents.Appearance.Options.UseTextOptions = true;
            this.labelControlConnComponents.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tablePanel1.SetColumn(this.labelControlConnComponents, 1);
            this.labelControlConnComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlConnComponents.Location = new System.Drawing.Point(27, 140);
            this.labelControlConnComponents.Name = "labelControlConnComponents";
            this.tablePanel1.SetRow(this.labelControlConnComponents, 5);
            this.labelControlConnComponents.Size = new System.Drawing.Size(157, 144);
            this.labelControlConnComponents.TabIndex = 7;
            this.labelControlConnComponents.Text = "Connection Components";
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerEditCreds.Location = new System.Drawing.Point(190, 36);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 1);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(505, 20);
            this.popupContainerEditCreds.TabIndex = 6;
            // 
            // labelCredentials
            // 
            this.tablePanel1.SetColumn(this.labelCredentials, 1);
            this.labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCredentials.Location = new System.Drawing.Point(27, 36);
            this.labelCredentials.Name = "labelCredentials";
            this.tablePanel1.SetRow(this.labelCredentials, 1);
            this.labelCredentials.Size = new System.Drawing.Size(157, 20);
            this.labelCredentials.TabIndex = 5;
            this.labelCredentials.Text = "Credentials";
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
            this.labelGeneral.Size = new System.Drawing.Size(692, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // checkEditUseCacheKeyForSSH
            // 
            this.tablePanel1.SetColumn(this.checkEditUseCacheKeyForSSH, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseCacheKeyForSSH, 3);
            this.checkEditUseCacheKeyForSSH.Location = new System.Drawing.Point(27, 88);
            this.checkEditUseCacheKeyForSSH.Name = "checkEditUseCacheKeyForSSH";
            this.checkEditUseCacheKeyForSSH.Properties.Caption = "Use SSH cache key for SSH connections";
            this.tablePanel1.SetRow(this.checkEditUseCacheKeyForSSH, 3);
            this.checkEditUseCacheKeyForSSH.Size = new System.Drawing.Size(668, 20);
            this.checkEditUseCacheKeyForSSH.TabIndex = 12;
            this.checkEditUseCacheKeyForSSH.CheckedChanged += new System.EventHandler(this.checkEditUseCacheKeyForSSH_CheckedChanged);
            // 
            // labelControlPassphrase
            // 
            this.tablePanel1.SetColumn(this.labelControlPassphrase, 1);
            this.labelControlPassphrase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPassphrase.Location = new System.Drawing.Point(27, 114);
            this.labelControlPassphrase.Name = "labelControlPassphrase";
            this.tablePanel1.SetRow(this.labelControlPassphrase, 4);
            this.labelControlPassphrase.Size = new System.Drawing.Size(157, 20);
            this.labelControlPassphrase.TabIndex = 13;
            this.labelControlPassphrase.Text = "Passphrase";
            // 
            // textEditPassphrase
            // 
            this.tablePanel1.SetColumn(this.textEditPassphrase, 2);
            this.tablePanel1.SetColumnSpan(this.textEditPassphrase, 2);
            this.textEditPassphrase.Location = new System.Drawing.Point(190, 114);
            this.textEditPassphrase.Name = "textEditPassphrase";
            this.textEditPassphrase.Properties.UseSystemPasswordChar = true;
            this.tablePanel1.SetRow(this.textEditPassphrase, 4);
            this.textEditPassphrase.Size = new System.Drawing.Size(505, 20);
            this.textEditPassphrase.TabIndex = 14;
            // 
            // ConnFolderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ConnFolderControl";
            this.Size = new System.Drawing.Size(722, 418);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReadExtendedAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCacheKeyForSSH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassphrase.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

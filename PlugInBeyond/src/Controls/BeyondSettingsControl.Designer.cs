namespace PlugInBeyond.Controls
{
    partial class BeyondSettingsControl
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
            tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            textEditPlatformIdsSSH = new DevExpress.XtraEditors.TextEdit();
            labelControlPlatformIdsSSH = new DevExpress.XtraEditors.LabelControl();
            textEditReadLimit = new DevExpress.XtraEditors.TextEdit();
            labelControlReadLimit = new DevExpress.XtraEditors.LabelControl();
            checkEditUseCaching = new DevExpress.XtraEditors.CheckEdit();
            checkEditSyncApps = new DevExpress.XtraEditors.CheckEdit();
            textEditSessionDuration = new DevExpress.XtraEditors.TextEdit();
            labelControlDuration = new DevExpress.XtraEditors.LabelControl();
            textEditApiKey = new DevExpress.XtraEditors.TextEdit();
            textEditBaseUrl = new DevExpress.XtraEditors.TextEdit();
            labelApiKey = new DevExpress.XtraEditors.LabelControl();
            labelBaseUrl = new DevExpress.XtraEditors.LabelControl();
            labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditPlatformIdsSSH.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditReadLimit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCaching.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSyncApps.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSessionDuration.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditApiKey.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditBaseUrl.Properties).BeginInit();
            SuspendLayout();
            // 
            // tablePanel1
            // 
            tablePanel1.AutoScroll = true;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30.14F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 74.86F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F) });
            tablePanel1.Controls.Add(textEditPlatformIdsSSH);
            tablePanel1.Controls.Add(labelControlPlatformIdsSSH);
            tablePanel1.Controls.Add(textEditReadLimit);
            tablePanel1.Controls.Add(labelControlReadLimit);
            tablePanel1.Controls.Add(checkEditUseCaching);
            tablePanel1.Controls.Add(checkEditSyncApps);
            tablePanel1.Controls.Add(textEditSessionDuration);
            tablePanel1.Controls.Add(labelControlDuration);
            tablePanel1.Controls.Add(textEditApiKey);
            tablePanel1.Controls.Add(textEditBaseUrl);
            tablePanel1.Controls.Add(labelApiKey);
            tablePanel1.Controls.Add(labelBaseUrl);
            tablePanel1.Controls.Add(labelGeneral);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(0, 0);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            tablePanel1.Size = new System.Drawing.Size(693, 442);
            tablePanel1.TabIndex = 0;
            // 
            // textEditPlatformIdsSSH
            // 
            tablePanel1.SetColumn(textEditPlatformIdsSSH, 2);
            textEditPlatformIdsSSH.Location = new System.Drawing.Point(212, 192);
            textEditPlatformIdsSSH.Name = "textEditPlatformIdsSSH";
            tablePanel1.SetRow(textEditPlatformIdsSSH, 7);
            textEditPlatformIdsSSH.Size = new System.Drawing.Size(454, 20);
            textEditPlatformIdsSSH.TabIndex = 12;
            // 
            // labelControlPlatformIdsSSH
            // 
            tablePanel1.SetColumn(labelControlPlatformIdsSSH, 1);
            labelControlPlatformIdsSSH.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlPlatformIdsSSH.Location = new System.Drawing.Point(27, 192);
            labelControlPlatformIdsSSH.Name = "labelControlPlatformIdsSSH";
            tablePanel1.SetRow(labelControlPlatformIdsSSH, 7);
            labelControlPlatformIdsSSH.Size = new System.Drawing.Size(179, 20);
            labelControlPlatformIdsSSH.TabIndex = 11;
            labelControlPlatformIdsSSH.Text = "PlatformID's for SSH";
            // 
            // textEditReadLimit
            // 
            tablePanel1.SetColumn(textEditReadLimit, 2);
            textEditReadLimit.Location = new System.Drawing.Point(212, 114);
            textEditReadLimit.Name = "textEditReadLimit";
            textEditReadLimit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            textEditReadLimit.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            textEditReadLimit.Properties.MaskSettings.Set("mask", "d");
            textEditReadLimit.Properties.MaskSettings.Set("valueType", typeof(int));
            tablePanel1.SetRow(textEditReadLimit, 4);
            textEditReadLimit.Size = new System.Drawing.Size(454, 20);
            textEditReadLimit.TabIndex = 10;
            // 
            // labelControlReadLimit
            // 
            tablePanel1.SetColumn(labelControlReadLimit, 1);
            labelControlReadLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlReadLimit.Location = new System.Drawing.Point(27, 114);
            labelControlReadLimit.Name = "labelControlReadLimit";
            tablePanel1.SetRow(labelControlReadLimit, 4);
            labelControlReadLimit.Size = new System.Drawing.Size(179, 20);
            labelControlReadLimit.TabIndex = 9;
            labelControlReadLimit.Text = "Read limit for Accounts";
            // 
            // checkEditUseCaching
            // 
            tablePanel1.SetColumn(checkEditUseCaching, 1);
            tablePanel1.SetColumnSpan(checkEditUseCaching, 2);
            checkEditUseCaching.Location = new System.Drawing.Point(27, 166);
            checkEditUseCaching.Name = "checkEditUseCaching";
            checkEditUseCaching.Properties.Caption = "Use Caching (no logout)";
            tablePanel1.SetRow(checkEditUseCaching, 6);
            checkEditUseCaching.Size = new System.Drawing.Size(639, 20);
            checkEditUseCaching.TabIndex = 8;
            // 
            // checkEditSyncApps
            // 
            tablePanel1.SetColumn(checkEditSyncApps, 1);
            tablePanel1.SetColumnSpan(checkEditSyncApps, 2);
            checkEditSyncApps.Location = new System.Drawing.Point(27, 140);
            checkEditSyncApps.Name = "checkEditSyncApps";
            checkEditSyncApps.Properties.Caption = "Sync published applications (RDP)";
            tablePanel1.SetRow(checkEditSyncApps, 5);
            checkEditSyncApps.Size = new System.Drawing.Size(639, 20);
            checkEditSyncApps.TabIndex = 7;
            // 
            // textEditSessionDuration
            // 
            tablePanel1.SetColumn(textEditSessionDuration, 2);
            textEditSessionDuration.Location = new System.Drawing.Point(212, 88);
            textEditSessionDuration.Name = "textEditSessionDuration";
            textEditSessionDuration.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            textEditSessionDuration.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            textEditSessionDuration.Properties.MaskSettings.Set("mask", "d");
            textEditSessionDuration.Properties.MaskSettings.Set("valueType", typeof(int));
            tablePanel1.SetRow(textEditSessionDuration, 3);
            textEditSessionDuration.Size = new System.Drawing.Size(454, 20);
            textEditSessionDuration.TabIndex = 6;
            // 
            // labelControlDuration
            // 
            tablePanel1.SetColumn(labelControlDuration, 1);
            labelControlDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlDuration.Location = new System.Drawing.Point(27, 88);
            labelControlDuration.Name = "labelControlDuration";
            tablePanel1.SetRow(labelControlDuration, 3);
            labelControlDuration.Size = new System.Drawing.Size(179, 20);
            labelControlDuration.TabIndex = 5;
            labelControlDuration.Text = "Session Duration (in min)";
            // 
            // textEditApiKey
            // 
            tablePanel1.SetColumn(textEditApiKey, 2);
            textEditApiKey.Location = new System.Drawing.Point(212, 62);
            textEditApiKey.Name = "textEditApiKey";
            tablePanel1.SetRow(textEditApiKey, 2);
            textEditApiKey.Size = new System.Drawing.Size(454, 20);
            textEditApiKey.TabIndex = 4;
            // 
            // textEditBaseUrl
            // 
            tablePanel1.SetColumn(textEditBaseUrl, 2);
            textEditBaseUrl.Location = new System.Drawing.Point(212, 36);
            textEditBaseUrl.Name = "textEditBaseUrl";
            tablePanel1.SetRow(textEditBaseUrl, 1);
            textEditBaseUrl.Size = new System.Drawing.Size(454, 20);
            textEditBaseUrl.TabIndex = 2;
            // 
            // labelApiKey
            // 
            tablePanel1.SetColumn(labelApiKey, 1);
            labelApiKey.Dock = System.Windows.Forms.DockStyle.Fill;
            labelApiKey.Location = new System.Drawing.Point(27, 62);
            labelApiKey.Name = "labelApiKey";
            tablePanel1.SetRow(labelApiKey, 2);
            labelApiKey.Size = new System.Drawing.Size(179, 20);
            labelApiKey.TabIndex = 3;
            labelApiKey.Text = "API-Key";
            // 
            // labelBaseUrl
            // 
            tablePanel1.SetColumn(labelBaseUrl, 1);
            labelBaseUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            labelBaseUrl.Location = new System.Drawing.Point(27, 36);
            labelBaseUrl.Name = "labelBaseUrl";
            tablePanel1.SetRow(labelBaseUrl, 1);
            labelBaseUrl.Size = new System.Drawing.Size(179, 20);
            labelBaseUrl.TabIndex = 1;
            labelBaseUrl.Text = "Base-Url";
            // 
            // labelGeneral
            // 
            labelGeneral.Appearance.FontSizeDelta = 1;
            labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelGeneral.Appearance.Options.UseFont = true;
            labelGeneral.Appearance.Options.UseForeColor = true;
            tablePanel1.SetColumn(labelGeneral, 0);
            tablePanel1.SetColumnSpan(labelGeneral, 3);
            labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            labelGeneral.Location = new System.Drawing.Point(3, 3);
            labelGeneral.Name = "labelGeneral";
            tablePanel1.SetRow(labelGeneral, 0);
            labelGeneral.Size = new System.Drawing.Size(663, 27);
            labelGeneral.TabIndex = 0;
            labelGeneral.Text = "General";
            // 
            // BeyondSettingsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tablePanel1);
            Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            Name = "BeyondSettingsControl";
            Size = new System.Drawing.Size(693, 442);
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditPlatformIdsSSH.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditReadLimit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCaching.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSyncApps.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSessionDuration.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditApiKey.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditBaseUrl.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditBaseUrl;
        private DevExpress.XtraEditors.LabelControl labelApiKey;
        private DevExpress.XtraEditors.LabelControl labelBaseUrl;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.TextEdit textEditApiKey;
        private DevExpress.XtraEditors.LabelControl labelControlDuration;
        private DevExpress.XtraEditors.TextEdit textEditSessionDuration;
        private DevExpress.XtraEditors.CheckEdit checkEditSyncApps;
        private DevExpress.XtraEditors.CheckEdit checkEditUseCaching;
        private DevExpress.XtraEditors.TextEdit textEditReadLimit;
        private DevExpress.XtraEditors.LabelControl labelControlReadLimit;
        private DevExpress.XtraEditors.TextEdit textEditPlatformIdsSSH;
        private DevExpress.XtraEditors.LabelControl labelControlPlatformIdsSSH;
    }
}

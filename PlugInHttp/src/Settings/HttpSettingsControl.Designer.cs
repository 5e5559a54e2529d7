namespace PlugInHttp.Settings
{
    public partial class HttpSettingsControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Alle verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditCustomCacheEdge = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCustomCacheChromium = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditCacheFolderEdge = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditCacheFolderChromium = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditActivateIE = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditActivateGecko = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditActivateChromium = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditActivateEdge = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditBrowser = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditEnableHighDPI = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSupressJavaScript = new DevExpress.XtraEditors.CheckEdit();
            this.labelStandardBrowser = new DevExpress.XtraEditors.LabelControl();
            this.labelBrowserControl = new DevExpress.XtraEditors.LabelControl();
            this.checkEditKioskModeForAll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCacheEdge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCacheChromium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCacheFolderEdge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCacheFolderChromium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateIE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateGecko.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateChromium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateEdge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBrowser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableHighDPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSupressJavaScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKioskModeForAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 20F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 47.19F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 57.81F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditKioskModeForAll);
            this.tablePanel1.Controls.Add(this.checkEditCustomCacheEdge);
            this.tablePanel1.Controls.Add(this.checkEditCustomCacheChromium);
            this.tablePanel1.Controls.Add(this.buttonEditCacheFolderEdge);
            this.tablePanel1.Controls.Add(this.buttonEditCacheFolderChromium);
            this.tablePanel1.Controls.Add(this.checkEditActivateIE);
            this.tablePanel1.Controls.Add(this.checkEditActivateGecko);
            this.tablePanel1.Controls.Add(this.checkEditActivateChromium);
            this.tablePanel1.Controls.Add(this.checkEditActivateEdge);
            this.tablePanel1.Controls.Add(this.comboBoxEditBrowser);
            this.tablePanel1.Controls.Add(this.checkEditEnableHighDPI);
            this.tablePanel1.Controls.Add(this.checkEditSupressJavaScript);
            this.tablePanel1.Controls.Add(this.labelStandardBrowser);
            this.tablePanel1.Controls.Add(this.labelBrowserControl);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(2);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(667, 346);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditCustomCacheEdge
            // 
            this.tablePanel1.SetColumn(this.checkEditCustomCacheEdge, 2);
            this.checkEditCustomCacheEdge.Location = new System.Drawing.Point(46, 88);
            this.checkEditCustomCacheEdge.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditCustomCacheEdge.Name = "checkEditCustomCacheEdge";
            this.checkEditCustomCacheEdge.Properties.Caption = "Custom Cache Folder";
            this.tablePanel1.SetRow(this.checkEditCustomCacheEdge, 3);
            this.checkEditCustomCacheEdge.Size = new System.Drawing.Size(265, 20);
            this.checkEditCustomCacheEdge.TabIndex = 14;
            this.checkEditCustomCacheEdge.CheckedChanged += new System.EventHandler(this.checkEditCustomCacheEdge_CheckedChanged);
            // 
            // checkEditCustomCacheChromium
            // 
            this.tablePanel1.SetColumn(this.checkEditCustomCacheChromium, 2);
            this.checkEditCustomCacheChromium.Location = new System.Drawing.Point(46, 140);
            this.checkEditCustomCacheChromium.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditCustomCacheChromium.Name = "checkEditCustomCacheChromium";
            this.checkEditCustomCacheChromium.Properties.Caption = "Custom Cache Folder";
            this.tablePanel1.SetRow(this.checkEditCustomCacheChromium, 5);
            this.checkEditCustomCacheChromium.Size = new System.Drawing.Size(265, 20);
            this.checkEditCustomCacheChromium.TabIndex = 13;
            this.checkEditCustomCacheChromium.CheckedChanged += new System.EventHandler(this.checkEditCustomCacheChromium_CheckedChanged);
            // 
            // buttonEditCacheFolderEdge
            // 
            this.tablePanel1.SetColumn(this.buttonEditCacheFolderEdge, 3);
            this.buttonEditCacheFolderEdge.Location = new System.Drawing.Point(316, 88);
            this.buttonEditCacheFolderEdge.Name = "buttonEditCacheFolderEdge";
            this.buttonEditCacheFolderEdge.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditCacheFolderEdge, 3);
            this.buttonEditCacheFolderEdge.Size = new System.Drawing.Size(324, 20);
            this.buttonEditCacheFolderEdge.TabIndex = 12;
            // 
            // buttonEditCacheFolderChromium
            // 
            this.tablePanel1.SetColumn(this.buttonEditCacheFolderChromium, 3);
            this.buttonEditCacheFolderChromium.Location = new System.Drawing.Point(316, 140);
            this.buttonEditCacheFolderChromium.Name = "buttonEditCacheFolderChromium";
            this.buttonEditCacheFolderChromium.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditCacheFolderChromium, 5);
            this.buttonEditCacheFolderChromium.Size = new System.Drawing.Size(324, 20);
            this.buttonEditCacheFolderChromium.TabIndex = 11;
            // 
            // checkEditActivateIE
            // 
            this.tablePanel1.SetColumn(this.checkEditActivateIE, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditActivateIE, 3);
            this.checkEditActivateIE.Location = new System.Drawing.Point(26, 36);
            this.checkEditActivateIE.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditActivateIE.Name = "checkEditActivateIE";
            this.checkEditActivateIE.Properties.Caption = "Internet Explorer";
            this.tablePanel1.SetRow(this.checkEditActivateIE, 1);
            this.checkEditActivateIE.Size = new System.Drawing.Size(615, 20);
            this.checkEditActivateIE.TabIndex = 8;
            this.checkEditActivateIE.CheckedChanged += new System.EventHandler(this.checkEditActivatePlugin_CheckedChanged);
            // 
            // checkEditActivateGecko
            // 
            this.tablePanel1.SetColumn(this.checkEditActivateGecko, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditActivateGecko, 3);
            this.checkEditActivateGecko.Location = new System.Drawing.Point(26, 166);
            this.checkEditActivateGecko.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditActivateGecko.Name = "checkEditActivateGecko";
            this.checkEditActivateGecko.Properties.Caption = "Activate GeckoFX / Firefox";
            this.tablePanel1.SetRow(this.checkEditActivateGecko, 6);
            this.checkEditActivateGecko.Size = new System.Drawing.Size(615, 20);
            this.checkEditActivateGecko.TabIndex = 7;
            this.checkEditActivateGecko.CheckedChanged += new System.EventHandler(this.checkEditActivatePlugin_CheckedChanged);
            // 
            // checkEditActivateChromium
            // 
            this.tablePanel1.SetColumn(this.checkEditActivateChromium, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditActivateChromium, 3);
            this.checkEditActivateChromium.Location = new System.Drawing.Point(26, 114);
            this.checkEditActivateChromium.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditActivateChromium.Name = "checkEditActivateChromium";
            this.checkEditActivateChromium.Properties.Caption = "Activate Chromium";
            this.tablePanel1.SetRow(this.checkEditActivateChromium, 4);
            this.checkEditActivateChromium.Size = new System.Drawing.Size(615, 20);
            this.checkEditActivateChromium.TabIndex = 6;
            this.checkEditActivateChromium.CheckedChanged += new System.EventHandler(this.checkEditActivatePlugin_CheckedChanged);
            // 
            // checkEditActivateEdge
            // 
            this.tablePanel1.SetColumn(this.checkEditActivateEdge, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditActivateEdge, 3);
            this.checkEditActivateEdge.Location = new System.Drawing.Point(26, 62);
            this.checkEditActivateEdge.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditActivateEdge.Name = "checkEditActivateEdge";
            this.checkEditActivateEdge.Properties.Caption = "Activate Edge";
            this.tablePanel1.SetRow(this.checkEditActivateEdge, 2);
            this.checkEditActivateEdge.Size = new System.Drawing.Size(615, 20);
            this.checkEditActivateEdge.TabIndex = 5;
            this.checkEditActivateEdge.CheckedChanged += new System.EventHandler(this.checkEditActivatePlugin_CheckedChanged);
            // 
            // comboBoxEditBrowser
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditBrowser, 3);
            this.comboBoxEditBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditBrowser.Location = new System.Drawing.Point(315, 191);
            this.comboBoxEditBrowser.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditBrowser.Name = "comboBoxEditBrowser";
            this.comboBoxEditBrowser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditBrowser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditBrowser, 7);
            this.comboBoxEditBrowser.Size = new System.Drawing.Size(326, 20);
            this.comboBoxEditBrowser.TabIndex = 2;
            // 
            // checkEditEnableHighDPI
            // 
            this.tablePanel1.SetColumn(this.checkEditEnableHighDPI, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditEnableHighDPI, 3);
            this.checkEditEnableHighDPI.Location = new System.Drawing.Point(26, 244);
            this.checkEditEnableHighDPI.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditEnableHighDPI.Name = "checkEditEnableHighDPI";
            this.checkEditEnableHighDPI.Properties.Caption = "Enable High DPI for Chromium";
            this.tablePanel1.SetRow(this.checkEditEnableHighDPI, 9);
            this.checkEditEnableHighDPI.Size = new System.Drawing.Size(615, 20);
            this.checkEditEnableHighDPI.TabIndex = 4;
            // 
            // checkEditSupressJavaScript
            // 
            this.tablePanel1.SetColumn(this.checkEditSupressJavaScript, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSupressJavaScript, 3);
            this.checkEditSupressJavaScript.Location = new System.Drawing.Point(26, 218);
            this.checkEditSupressJavaScript.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditSupressJavaScript.Name = "checkEditSupressJavaScript";
            this.checkEditSupressJavaScript.Properties.Caption = "Supress JavaScript (only IE)";
            this.tablePanel1.SetRow(this.checkEditSupressJavaScript, 8);
            this.checkEditSupressJavaScript.Size = new System.Drawing.Size(615, 20);
            this.checkEditSupressJavaScript.TabIndex = 3;
            // 
            // labelStandardBrowser
            // 
            this.tablePanel1.SetColumn(this.labelStandardBrowser, 1);
            this.tablePanel1.SetColumnSpan(this.labelStandardBrowser, 2);
            this.labelStandardBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStandardBrowser.Location = new System.Drawing.Point(26, 191);
            this.labelStandardBrowser.Margin = new System.Windows.Forms.Padding(2);
            this.labelStandardBrowser.Name = "labelStandardBrowser";
            this.tablePanel1.SetRow(this.labelStandardBrowser, 7);
            this.labelStandardBrowser.Size = new System.Drawing.Size(285, 22);
            this.labelStandardBrowser.TabIndex = 1;
            this.labelStandardBrowser.Text = "Standard-Browser-Control";
            // 
            // labelBrowserControl
            // 
            this.labelBrowserControl.Appearance.FontSizeDelta = 1;
            this.labelBrowserControl.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelBrowserControl.Appearance.Options.UseFont = true;
            this.labelBrowserControl.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelBrowserControl, 0);
            this.tablePanel1.SetColumnSpan(this.labelBrowserControl, 3);
            this.labelBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBrowserControl.Location = new System.Drawing.Point(2, 2);
            this.labelBrowserControl.Margin = new System.Windows.Forms.Padding(2);
            this.labelBrowserControl.Name = "labelBrowserControl";
            this.tablePanel1.SetRow(this.labelBrowserControl, 0);
            this.labelBrowserControl.Size = new System.Drawing.Size(309, 29);
            this.labelBrowserControl.TabIndex = 0;
            this.labelBrowserControl.Text = "Browser-Control";
            // 
            // checkEditKioskModeForAll
            // 
            this.tablePanel1.SetColumn(this.checkEditKioskModeForAll, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditKioskModeForAll, 3);
            this.checkEditKioskModeForAll.Location = new System.Drawing.Point(26, 270);
            this.checkEditKioskModeForAll.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditKioskModeForAll.Name = "checkEditKioskModeForAll";
            this.checkEditKioskModeForAll.Properties.Caption = "Enable High DPI for Chromium";
            this.tablePanel1.SetRow(this.checkEditKioskModeForAll, 10);
            this.checkEditKioskModeForAll.Size = new System.Drawing.Size(615, 20);
            this.checkEditKioskModeForAll.TabIndex = 15;
            // 
            // HttpSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Name = "HttpSettingsControl";
            this.Size = new System.Drawing.Size(667, 346);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCacheEdge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCacheChromium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCacheFolderEdge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCacheFolderChromium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateIE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateGecko.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateChromium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateEdge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBrowser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableHighDPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSupressJavaScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKioskModeForAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBrowser;
        private DevExpress.XtraEditors.CheckEdit checkEditEnableHighDPI;
        private DevExpress.XtraEditors.CheckEdit checkEditSupressJavaScript;
        private DevExpress.XtraEditors.LabelControl labelStandardBrowser;
        private DevExpress.XtraEditors.LabelControl labelBrowserControl;
        private DevExpress.XtraEditors.CheckEdit checkEditActivateGecko;
        private DevExpress.XtraEditors.CheckEdit checkEditActivateChromium;
        private DevExpress.XtraEditors.CheckEdit checkEditActivateEdge;
        private DevExpress.XtraEditors.CheckEdit checkEditActivateIE;
        private DevExpress.XtraEditors.ButtonEdit buttonEditCacheFolderEdge;
        private DevExpress.XtraEditors.ButtonEdit buttonEditCacheFolderChromium;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomCacheEdge;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomCacheChromium;
        private DevExpress.XtraEditors.CheckEdit checkEditKioskModeForAll;
    }
}

using System.Windows.Forms;

namespace PlugInICA.Controls
{
    partial class ResourcesPropertiesControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            comboBoxEditAudio = new DevExpress.XtraEditors.ComboBoxEdit();
            checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            checkEditLptPort = new DevExpress.XtraEditors.CheckEdit();
            checkEditComPort = new DevExpress.XtraEditors.CheckEdit();
            checkEditDiskDrives = new DevExpress.XtraEditors.CheckEdit();
            checkEditPrinter = new DevExpress.XtraEditors.CheckEdit();
            labelRedirectDevices = new DevExpress.XtraEditors.LabelControl();
            labelAudio = new DevExpress.XtraEditors.LabelControl();
            labelRemoteAudioSettings = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAudio.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit9.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit8.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit7.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditLptPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditComPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditDiskDrives.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditPrinter.Properties).BeginInit();
            SuspendLayout();
            // 
            // tablePanel1
            // 
            tablePanel1.AutoScroll = true;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 25.84F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 79.16F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F) });
            tablePanel1.Controls.Add(comboBoxEditAudio);
            tablePanel1.Controls.Add(checkEdit9);
            tablePanel1.Controls.Add(checkEdit8);
            tablePanel1.Controls.Add(checkEdit7);
            tablePanel1.Controls.Add(checkEdit6);
            tablePanel1.Controls.Add(checkEdit5);
            tablePanel1.Controls.Add(checkEditLptPort);
            tablePanel1.Controls.Add(checkEditComPort);
            tablePanel1.Controls.Add(checkEditDiskDrives);
            tablePanel1.Controls.Add(checkEditPrinter);
            tablePanel1.Controls.Add(labelRedirectDevices);
            tablePanel1.Controls.Add(labelAudio);
            tablePanel1.Controls.Add(labelRemoteAudioSettings);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(0, 0);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            tablePanel1.Size = new System.Drawing.Size(614, 311);
            tablePanel1.TabIndex = 0;
            // 
            // comboBoxEditAudio
            // 
            tablePanel1.SetColumn(comboBoxEditAudio, 2);
            comboBoxEditAudio.Location = new System.Drawing.Point(166, 36);
            comboBoxEditAudio.Name = "comboBoxEditAudio";
            comboBoxEditAudio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditAudio.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditAudio, 1);
            comboBoxEditAudio.Size = new System.Drawing.Size(421, 20);
            comboBoxEditAudio.TabIndex = 3;
            // 
            // checkEdit9
            // 
            tablePanel1.SetColumn(checkEdit9, 0);
            checkEdit9.Dock = DockStyle.Fill;
            checkEdit9.Location = new System.Drawing.Point(3, 36);
            checkEdit9.Name = "checkEdit9";
            checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            checkEdit9.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit9, 1);
            checkEdit9.Size = new System.Drawing.Size(18, 20);
            checkEdit9.TabIndex = 1;
            checkEdit9.Tag = "MultiEdit:IcaAudio";
            checkEdit9.Visible = false;
            // 
            // checkEdit8
            // 
            tablePanel1.SetColumn(checkEdit8, 0);
            checkEdit8.Dock = DockStyle.Fill;
            checkEdit8.Location = new System.Drawing.Point(3, 173);
            checkEdit8.Name = "checkEdit8";
            checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            checkEdit8.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit8, 6);
            checkEdit8.Size = new System.Drawing.Size(18, 20);
            checkEdit8.TabIndex = 11;
            checkEdit8.Tag = "MultiEdit:IcaLPTPort";
            checkEdit8.Visible = false;
            // 
            // checkEdit7
            // 
            tablePanel1.SetColumn(checkEdit7, 0);
            checkEdit7.Dock = DockStyle.Fill;
            checkEdit7.Location = new System.Drawing.Point(3, 147);
            checkEdit7.Name = "checkEdit7";
            checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            checkEdit7.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit7, 5);
            checkEdit7.Size = new System.Drawing.Size(18, 20);
            checkEdit7.TabIndex = 9;
            checkEdit7.Tag = "MultiEdit:IcaCOMPort";
            checkEdit7.Visible = false;
            // 
            // checkEdit6
            // 
            tablePanel1.SetColumn(checkEdit6, 0);
            checkEdit6.Dock = DockStyle.Fill;
            checkEdit6.Location = new System.Drawing.Point(3, 121);
            checkEdit6.Name = "checkEdit6";
            checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            checkEdit6.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit6, 4);
            checkEdit6.Size = new System.Drawing.Size(18, 20);
            checkEdit6.TabIndex = 7;
            checkEdit6.Tag = "MultiEdit:IcaDiskDrives";
            checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            tablePanel1.SetColumn(checkEdit5, 0);
            checkEdit5.Dock = DockStyle.Fill;
            checkEdit5.Location = new System.Drawing.Point(3, 95);
            checkEdit5.Name = "checkEdit5";
            checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            checkEdit5.Properties.Caption = "";
            tablePanel1.SetRow(checkEdit5, 3);
            checkEdit5.Size = new System.Drawing.Size(18, 20);
            checkEdit5.TabIndex = 5;
            checkEdit5.Tag = "MultiEdit:IcaPrinter";
            checkEdit5.Visible = false;
            // 
            // checkEditLptPort
            // 
            tablePanel1.SetColumn(checkEditLptPort, 1);
            tablePanel1.SetColumnSpan(checkEditLptPort, 2);
            checkEditLptPort.Location = new System.Drawing.Point(27, 173);
            checkEditLptPort.Name = "checkEditLptPort";
            checkEditLptPort.Properties.Caption = "LPT Port";
            tablePanel1.SetRow(checkEditLptPort, 6);
            checkEditLptPort.Size = new System.Drawing.Size(560, 20);
            checkEditLptPort.TabIndex = 12;
            // 
            // checkEditComPort
            // 
            tablePanel1.SetColumn(checkEditComPort, 1);
            tablePanel1.SetColumnSpan(checkEditComPort, 2);
            checkEditComPort.Location = new System.Drawing.Point(27, 147);
            checkEditComPort.Name = "checkEditComPort";
            checkEditComPort.Properties.Caption = "COM Port";
            tablePanel1.SetRow(checkEditComPort, 5);
            checkEditComPort.Size = new System.Drawing.Size(560, 20);
            checkEditComPort.TabIndex = 10;
            // 
            // checkEditDiskDrives
            // 
            tablePanel1.SetColumn(checkEditDiskDrives, 1);
            tablePanel1.SetColumnSpan(checkEditDiskDrives, 2);
            checkEditDiskDrives.Location = new System.Drawing.Point(27, 121);
            checkEditDiskDrives.Name = "checkEditDiskDrives";
            checkEditDiskDrives.Properties.Caption = "Disk drives";
            tablePanel1.SetRow(checkEditDiskDrives, 4);
            checkEditDiskDrives.Size = new System.Drawing.Size(560, 20);
            checkEditDiskDrives.TabIndex = 8;
            // 
            // checkEditPrinter
            // 
            tablePanel1.SetColumn(checkEditPrinter, 1);
            tablePanel1.SetColumnSpan(checkEditPrinter, 2);
            checkEditPrinter.Location = new System.Drawing.Point(27, 95);
            checkEditPrinter.Name = "checkEditPrinter";
            checkEditPrinter.Properties.Caption = "Printer";
            tablePanel1.SetRow(checkEditPrinter, 3);
            checkEditPrinter.Size = new System.Drawing.Size(560, 20);
            checkEditPrinter.TabIndex = 6;
            // 
            // labelRedirectDevices
            // 
            labelRedirectDevices.Appearance.FontSizeDelta = 1;
            labelRedirectDevices.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelRedirectDevices.Appearance.Options.UseFont = true;
            labelRedirectDevices.Appearance.Options.UseForeColor = true;
            labelRedirectDevices.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tablePanel1.SetColumn(labelRedirectDevices, 0);
            tablePanel1.SetColumnSpan(labelRedirectDevices, 3);
            labelRedirectDevices.Dock = DockStyle.Fill;
            labelRedirectDevices.Location = new System.Drawing.Point(3, 62);
            labelRedirectDevices.Name = "labelRedirectDevices";
            tablePanel1.SetRow(labelRedirectDevices, 2);
            labelRedirectDevices.Size = new System.Drawing.Size(584, 27);
            labelRedirectDevices.TabIndex = 4;
            labelRedirectDevices.Text = "Redirect Devices";
            // 
            // labelAudio
            // 
            labelAudio.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tablePanel1.SetColumn(labelAudio, 1);
            labelAudio.Dock = DockStyle.Fill;
            labelAudio.Location = new System.Drawing.Point(27, 36);
            labelAudio.Name = "labelAudio";
            tablePanel1.SetRow(labelAudio, 1);
            labelAudio.Size = new System.Drawing.Size(133, 20);
            labelAudio.TabIndex = 2;
            labelAudio.Text = "Audio";
            // 
            // labelRemoteAudioSettings
            // 
            labelRemoteAudioSettings.Appearance.FontSizeDelta = 1;
            labelRemoteAudioSettings.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelRemoteAudioSettings.Appearance.Options.UseFont = true;
            labelRemoteAudioSettings.Appearance.Options.UseForeColor = true;
            labelRemoteAudioSettings.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tablePanel1.SetColumn(labelRemoteAudioSettings, 0);
            tablePanel1.SetColumnSpan(labelRemoteAudioSettings, 3);
            labelRemoteAudioSettings.Dock = DockStyle.Fill;
            labelRemoteAudioSettings.Location = new System.Drawing.Point(3, 3);
            labelRemoteAudioSettings.Name = "labelRemoteAudioSettings";
            tablePanel1.SetRow(labelRemoteAudioSettings, 0);
            labelRemoteAudioSettings.Size = new System.Drawing.Size(584, 27);
            labelRemoteAudioSettings.TabIndex = 0;
            labelRemoteAudioSettings.Text = "Remote Audio Settings";
            // 
            // ResourcesPropertiesControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tablePanel1);
            Margin = new Padding(4, 5, 4, 5);
            Name = "ResourcesPropertiesControl";
            Size = new System.Drawing.Size(614, 311);
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAudio.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit9.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit8.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit7.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditLptPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditComPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditDiskDrives.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditPrinter.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAudio;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEditLptPort;
        private DevExpress.XtraEditors.CheckEdit checkEditComPort;
        private DevExpress.XtraEditors.CheckEdit checkEditDiskDrives;
        private DevExpress.XtraEditors.CheckEdit checkEditPrinter;
        private DevExpress.XtraEditors.LabelControl labelRedirectDevices;
        private DevExpress.XtraEditors.LabelControl labelAudio;
        private DevExpress.XtraEditors.LabelControl labelRemoteAudioSettings;
    }
}

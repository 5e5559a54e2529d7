namespace PlugInPasswordSafe.Controls
{
    partial class FenranoSettingsControl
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
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditDomain = new DevExpress.XtraEditors.TextEdit();
            this.textEditUsername = new DevExpress.XtraEditors.TextEdit();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelDomain = new DevExpress.XtraEditors.LabelControl();
            this.labelUsername = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.labelFieldMappings = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 23.7F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 81.3F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.textEditDescription);
            this.tablePanel1.Controls.Add(this.textEditPassword);
            this.tablePanel1.Controls.Add(this.textEditDomain);
            this.tablePanel1.Controls.Add(this.textEditUsername);
            this.tablePanel1.Controls.Add(this.textEditName);
            this.tablePanel1.Controls.Add(this.labelDescription);
            this.tablePanel1.Controls.Add(this.labelPassword);
            this.tablePanel1.Controls.Add(this.labelDomain);
            this.tablePanel1.Controls.Add(this.labelUsername);
            this.tablePanel1.Controls.Add(this.labelName);
            this.tablePanel1.Controls.Add(this.labelFieldMappings);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(702, 389);
            this.tablePanel1.TabIndex = 0;
            // 
            // textEditDescription
            // 
            this.tablePanel1.SetColumn(this.textEditDescription, 2);
            this.textEditDescription.Location = new System.Drawing.Point(175, 140);
            this.textEditDescription.Name = "textEditDescription";
            this.tablePanel1.SetRow(this.textEditDescription, 5);
            this.textEditDescription.Size = new System.Drawing.Size(500, 20);
            this.textEditDescription.TabIndex = 10;
            // 
            // textEditPassword
            // 
            this.tablePanel1.SetColumn(this.textEditPassword, 2);
            this.textEditPassword.Location = new System.Drawing.Point(175, 114);
            this.textEditPassword.Name = "textEditPassword";
            this.tablePanel1.SetRow(this.textEditPassword, 4);
            this.textEditPassword.Size = new System.Drawing.Size(500, 20);
            this.textEditPassword.TabIndex = 8;
            // 
            // textEditDomain
            // 
            this.tablePanel1.SetColumn(this.textEditDomain, 2);
            this.textEditDomain.Location = new System.Drawing.Point(175, 88);
            this.textEditDomain.Name = "textEditDomain";
            this.tablePanel1.SetRow(this.textEditDomain, 3);
            this.textEditDomain.Size = new System.Drawing.Size(500, 20);
            this.textEditDomain.TabIndex = 6;
            // 
            // textEditUsername
            // 
            this.tablePanel1.SetColumn(this.textEditUsername, 2);
            this.textEditUsername.Location = new System.Drawing.Point(175, 62);
            this.textEditUsername.Name = "textEditUsername";
            this.tablePanel1.SetRow(this.textEditUsername, 2);
            this.textEditUsername.Size = new System.Drawing.Size(500, 20);
            this.textEditUsername.TabIndex = 4;
            // 
            // textEditName
            // 
            this.tablePanel1.SetColumn(this.textEditName, 2);
            this.textEditName.Location = new System.Drawing.Point(175, 36);
            this.textEditName.Name = "textEditName";
            this.tablePanel1.SetRow(this.textEditName, 1);
            this.textEditName.Size = new System.Drawing.Size(500, 20);
            this.textEditName.TabIndex = 2;
            // 
            // labelDescription
            // 
            this.tablePanel1.SetColumn(this.labelDescription, 1);
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDescription.Location = new System.Drawing.Point(27, 140);
            this.labelDescription.Name = "labelDescription";
            this.tablePanel1.SetRow(this.labelDescription, 5);
            this.labelDescription.Size = new System.Drawing.Size(142, 20);
            this.labelDescription.TabIndex = 9;
            this.labelDescription.Text = "Description";
            // 
            // labelPassword
            // 
            this.tablePanel1.SetColumn(this.labelPassword, 1);
            this.labelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPassword.Location = new System.Drawing.Point(27, 114);
            this.labelPassword.Name = "labelPassword";
            this.tablePanel1.SetRow(this.labelPassword, 4);
            this.labelPassword.Size = new System.Drawing.Size(142, 20);
            this.labelPassword.TabIndex = 7;
            this.labelPassword.Text = "Password";
            // 
            // labelDomain
            // 
            this.tablePanel1.SetColumn(this.labelDomain, 1);
            this.labelDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDomain.Location = new System.Drawing.Point(27, 88);
            this.labelDomain.Name = "labelDomain";
            this.tablePanel1.SetRow(this.labelDomain, 3);
            this.labelDomain.Size = new System.Drawing.Size(142, 20);
            this.labelDomain.TabIndex = 5;
            this.labelDomain.Text = "Domain";
            // 
            // labelUsername
            // 
            this.tablePanel1.SetColumn(this.labelUsername, 1);
            this.labelUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUsername.Location = new System.Drawing.Point(27, 62);
            this.labelUsername.Name = "labelUsername";
            this.tablePanel1.SetRow(this.labelUsername, 2);
            this.labelUsername.Size = new System.Drawing.Size(142, 20);
            this.labelUsername.TabIndex = 3;
            this.labelUsername.Text = "Username";
            // 
            // labelName
            // 
            this.tablePanel1.SetColumn(this.labelName, 1);
            this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelName.Location = new System.Drawing.Point(27, 36);
            this.labelName.Name = "labelName";
            this.tablePanel1.SetRow(this.labelName, 1);
            this.labelName.Size = new System.Drawing.Size(142, 20);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // labelFieldMappings
            // 
            this.labelFieldMappings.Appearance.FontSizeDelta = 1;
            this.labelFieldMappings.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelFieldMappings.Appearance.Options.UseFont = true;
            this.labelFieldMappings.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelFieldMappings, 0);
            this.tablePanel1.SetColumnSpan(this.labelFieldMappings, 3);
            this.labelFieldMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFieldMappings.Location = new System.Drawing.Point(3, 3);
            this.labelFieldMappings.Name = "labelFieldMappings";
            this.tablePanel1.SetRow(this.labelFieldMappings, 0);
            this.labelFieldMappings.Size = new System.Drawing.Size(672, 27);
            this.labelFieldMappings.TabIndex = 0;
            this.labelFieldMappings.Text = "Field Mappings";
            // 
            // FenranoSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FenranoSettingsControl";
            this.Size = new System.Drawing.Size(702, 389);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.LabelControl labelPassword;
        private DevExpress.XtraEditors.LabelControl labelDomain;
        private DevExpress.XtraEditors.LabelControl labelUsername;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.LabelControl labelFieldMappings;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.TextEdit textEditDomain;
        private DevExpress.XtraEditors.TextEdit textEditUsername;

        

    }
}

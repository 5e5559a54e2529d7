namespace PlugInSSHTelnet.Dialogs {
    partial class PuttyStoreDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.labelInfo = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSelectNone = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCopyTo = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupSource = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSource.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 90);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(629, 247);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 400;
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.Appearance.Options.UseTextOptions = true;
            this.labelInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelInfo.Location = new System.Drawing.Point(12, 8);
            this.labelInfo.Margin = new System.Windows.Forms.Padding(2);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(628, 44);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Info";
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonClose.Location = new System.Drawing.Point(565, 346);
            this.simpleButtonClose.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 7;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // simpleButtonSelectAll
            // 
            this.simpleButtonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonSelectAll.Location = new System.Drawing.Point(12, 346);
            this.simpleButtonSelectAll.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonSelectAll.Name = "simpleButtonSelectAll";
            this.simpleButtonSelectAll.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonSelectAll.TabIndex = 3;
            this.simpleButtonSelectAll.Text = "Select All";
            this.simpleButtonSelectAll.Click += new System.EventHandler(this.simpleButtonSelectAll_Click);
            // 
            // simpleButtonSelectNone
            // 
            this.simpleButtonSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonSelectNone.Location = new System.Drawing.Point(116, 346);
            this.simpleButtonSelectNone.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonSelectNone.Name = "simpleButtonSelectNone";
            this.simpleButtonSelectNone.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonSelectNone.TabIndex = 4;
            this.simpleButtonSelectNone.Text = "Select None";
            this.simpleButtonSelectNone.Click += new System.EventHandler(this.simpleButtonSelectNone_Click);
            // 
            // simpleButtonRemove
            // 
            this.simpleButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonRemove.Location = new System.Drawing.Point(220, 346);
            this.simpleButtonRemove.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonRemove.TabIndex = 5;
            this.simpleButtonRemove.Text = "Remove";
            this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
            // 
            // simpleButtonCopyTo
            // 
            this.simpleButtonCopyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonCopyTo.Location = new System.Drawing.Point(324, 346);
            this.simpleButtonCopyTo.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonCopyTo.Name = "simpleButtonCopyTo";
            this.simpleButtonCopyTo.Size = new System.Drawing.Size(123, 23);
            this.simpleButtonCopyTo.TabIndex = 6;
            this.simpleButtonCopyTo.Text = "Copy To";
            this.simpleButtonCopyTo.Click += new System.EventHandler(this.simpleButtonCopyTo_Click);
            // 
            // radioGroupSource
            // 
            this.radioGroupSource.EditValue = "Registry";
            this.radioGroupSource.Location = new System.Drawing.Point(12, 57);
            this.radioGroupSource.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroupSource.Name = "radioGroupSource";
            this.radioGroupSource.Properties.Columns = 2;
            this.radioGroupSource.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Registry", "Registry"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Datastore", "Datastore")});
            this.radioGroupSource.Size = new System.Drawing.Size(628, 27);
            this.radioGroupSource.TabIndex = 1;
            this.radioGroupSource.SelectedIndexChanged += new System.EventHandler(this.radioGroupSource_SelectedIndexChanged);
            // 
            // PuttyStoreDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(653, 381);
            this.Controls.Add(this.radioGroupSource);
            this.Controls.Add(this.simpleButtonCopyTo);
            this.Controls.Add(this.simpleButtonRemove);
            this.Controls.Add(this.simpleButtonSelectNone);
            this.Controls.Add(this.simpleButtonSelectAll);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.listView1);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PuttyStoreDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PuttyStoreDialog";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSource.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private DevExpress.XtraEditors.LabelControl labelInfo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectNone;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopyTo;
        private DevExpress.XtraEditors.RadioGroup radioGroupSource;
    }
}

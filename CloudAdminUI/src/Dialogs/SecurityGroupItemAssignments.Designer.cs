namespace CloudAdminUI.Dialogs
{
    partial class SecurityGroupItemAssignments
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeListItems = new DevExpress.XtraTreeList.TreeList();
            this.imageList = new DevExpress.Utils.SvgImageCollection(this.components);
            this.treeListIdents = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnIdent = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlGroup = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.treeListItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListIdents)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListItems
            // 
            this.treeListItems.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeListItems.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.treeListItems.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.treeListItems.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListItems.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListItems.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListItems.Location = new System.Drawing.Point(12, 40);
            this.treeListItems.Name = "treeListItems";
            this.treeListItems.OptionsBehavior.Editable = false;
            this.treeListItems.OptionsBehavior.PopulateServiceColumns = true;
            this.treeListItems.SelectImageList = this.imageList;
            this.treeListItems.Size = new System.Drawing.Size(358, 258);
            this.treeListItems.TabIndex = 0;
            // 
            // treeListIdents
            // 
            this.treeListIdents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListIdents.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeListIdents.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.treeListIdents.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.treeListIdents.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListIdents.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListIdents.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListIdents.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnIdent});
            this.treeListIdents.Location = new System.Drawing.Point(387, 40);
            this.treeListIdents.Name = "treeListIdents";
            this.treeListIdents.OptionsBehavior.Editable = false;
            this.treeListIdents.OptionsBehavior.ReadOnly = true;
            this.treeListIdents.Size = new System.Drawing.Size(318, 258);
            this.treeListIdents.TabIndex = 1;
            // 
            // treeListColumnIdent
            // 
            this.treeListColumnIdent.Caption = "Idents";
            this.treeListColumnIdent.FieldName = "Ident";
            this.treeListColumnIdent.Name = "treeListColumnIdent";
            this.treeListColumnIdent.OptionsColumn.AllowEdit = false;
            this.treeListColumnIdent.OptionsColumn.ReadOnly = true;
            this.treeListColumnIdent.Visible = true;
            this.treeListColumnIdent.VisibleIndex = 0;
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonClose.Location = new System.Drawing.Point(630, 308);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 2;
            this.simpleButtonClose.Text = "Close";
            // 
            // labelControlGroup
            // 
            this.labelControlGroup.Appearance.FontSizeDelta = 1;
            this.labelControlGroup.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlGroup.Appearance.Options.UseFont = true;
            this.labelControlGroup.Appearance.Options.UseForeColor = true;
            this.labelControlGroup.Location = new System.Drawing.Point(12, 12);
            this.labelControlGroup.Name = "labelControlGroup";
            this.labelControlGroup.Size = new System.Drawing.Size(171, 14);
            this.labelControlGroup.TabIndex = 3;
            this.labelControlGroup.Text = "Security Assignments for group";
            // 
            // SecurityGroupItemAssignments
            // 
            this.AcceptButton = this.simpleButtonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(717, 343);
            this.Controls.Add(this.labelControlGroup);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.treeListIdents);
            this.Controls.Add(this.treeListItems);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecurityGroupItemAssignments";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SecurityGroupItemAssignments";
            ((System.ComponentModel.ISupportInitialize)(this.treeListItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListIdents)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeListItems;
        private DevExpress.XtraTreeList.TreeList treeListIdents;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.LabelControl labelControlGroup;
        protected DevExpress.Utils.SvgImageCollection imageList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnIdent;
    }
}

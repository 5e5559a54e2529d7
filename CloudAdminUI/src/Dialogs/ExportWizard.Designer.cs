namespace CloudAdminUI.Dialogs
{
    partial class ExportWizard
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
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageAction = new DevExpress.XtraWizard.WizardPage();
            this.radioGroupAction = new DevExpress.XtraEditors.RadioGroup();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPageSourceSelect = new DevExpress.XtraWizard.WizardPage();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.wizardPageDestination = new DevExpress.XtraWizard.WizardPage();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.buttonEditDestination = new DevExpress.XtraEditors.ButtonEdit();
            this.checkedListBoxColumns = new System.Windows.Forms.CheckedListBox();
            this.checkEditPassword = new DevExpress.XtraEditors.CheckEdit();
            this.labelCsvColumnSelection = new DevExpress.XtraEditors.LabelControl();
            this.labelDestination = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditPassword = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPageAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAction.Properties)).BeginInit();
            this.wizardPageSourceSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.wizardPageDestination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDestination.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageAction);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSourceSelect);
            this.wizardControl1.Controls.Add(this.wizardPageDestination);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.ImageOptions.ImageWidth = 123;
            this.wizardControl1.Margin = new System.Windows.Forms.Padding(2);
            this.wizardControl1.MinimumSize = new System.Drawing.Size(67, 65);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageAction,
            this.wizardPageSourceSelect,
            this.wizardPageDestination,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(640, 389);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Margin = new System.Windows.Forms.Padding(2);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(485, 257);
            this.welcomeWizardPage1.Visible = false;
            // 
            // wizardPageAction
            // 
            this.wizardPageAction.Controls.Add(this.radioGroupAction);
            this.wizardPageAction.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageAction.Name = "wizardPageAction";
            this.wizardPageAction.Size = new System.Drawing.Size(608, 246);
            // 
            // radioGroupAction
            // 
            this.radioGroupAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupAction.EditValue = "rde";
            this.radioGroupAction.Location = new System.Drawing.Point(0, 0);
            this.radioGroupAction.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroupAction.Name = "radioGroupAction";
            this.radioGroupAction.Properties.Columns = 1;
            this.radioGroupAction.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("rde", "Rde"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("csv", "Csv")});
            this.radioGroupAction.Properties.ItemVertAlignment = DevExpress.XtraEditors.RadioItemVertAlignment.Top;
            this.radioGroupAction.Size = new System.Drawing.Size(608, 246);
            this.radioGroupAction.TabIndex = 1;
            this.radioGroupAction.SelectedIndexChanged += new System.EventHandler(this.radioGroupAction_SelectedIndexChanged);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Margin = new System.Windows.Forms.Padding(2);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(485, 257);
            // 
            // wizardPageSourceSelect
            // 
            this.wizardPageSourceSelect.Controls.Add(this.treeList1);
            this.wizardPageSourceSelect.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageSourceSelect.Name = "wizardPageSourceSelect";
            this.wizardPageSourceSelect.Size = new System.Drawing.Size(608, 246);
            // 
            // treeList1
            // 
            this.treeList1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeList1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.treeList1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.treeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.FixedLineWidth = 1;
            this.treeList1.HorzScrollStep = 2;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Margin = new System.Windows.Forms.Padding(2);
            this.treeList1.MinWidth = 16;
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList1.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeList1.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
            this.treeList1.Size = new System.Drawing.Size(608, 246);
            this.treeList1.TabIndex = 3;
            this.treeList1.TreeLevelWidth = 12;
            // 
            // wizardPageDestination
            // 
            this.wizardPageDestination.Controls.Add(this.tablePanel1);
            this.wizardPageDestination.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageDestination.Name = "wizardPageDestination";
            this.wizardPageDestination.Size = new System.Drawing.Size(608, 246);
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 35F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 65F)});
            this.tablePanel1.Controls.Add(this.buttonEditPassword);
            this.tablePanel1.Controls.Add(this.buttonEditDestination);
            this.tablePanel1.Controls.Add(this.checkedListBoxColumns);
            this.tablePanel1.Controls.Add(this.checkEditPassword);
            this.tablePanel1.Controls.Add(this.labelCsvColumnSelection);
            this.tablePanel1.Controls.Add(this.labelDestination);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(608, 246);
            this.tablePanel1.TabIndex = 0;
            // 
            // buttonEditDestination
            // 
            this.tablePanel1.SetColumn(this.buttonEditDestination, 1);
            this.buttonEditDestination.Location = new System.Drawing.Point(215, 3);
            this.buttonEditDestination.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEditDestination.Name = "buttonEditDestination";
            this.buttonEditDestination.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditDestination, 0);
            this.buttonEditDestination.Size = new System.Drawing.Size(391, 20);
            this.buttonEditDestination.TabIndex = 1;
            // 
            // checkedListBoxColumns
            // 
            this.tablePanel1.SetColumn(this.checkedListBoxColumns, 0);
            this.tablePanel1.SetColumnSpan(this.checkedListBoxColumns, 2);
            this.checkedListBoxColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxColumns.FormattingEnabled = true;
            this.checkedListBoxColumns.Location = new System.Drawing.Point(2, 80);
            this.checkedListBoxColumns.Margin = new System.Windows.Forms.Padding(2);
            this.checkedListBoxColumns.Name = "checkedListBoxColumns";
            this.tablePanel1.SetRow(this.checkedListBoxColumns, 3);
            this.checkedListBoxColumns.Size = new System.Drawing.Size(604, 164);
            this.checkedListBoxColumns.TabIndex = 4;
            // 
            // checkEditPassword
            // 
            this.tablePanel1.SetColumn(this.checkEditPassword, 0);
            this.tablePanel1.SetColumnSpan(this.checkEditPassword, 2);
            this.checkEditPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditPassword.Location = new System.Drawing.Point(2, 28);
            this.checkEditPassword.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditPassword.Name = "checkEditPassword";
            this.checkEditPassword.Properties.Caption = "Password protection";
            this.tablePanel1.SetRow(this.checkEditPassword, 1);
            this.checkEditPassword.Size = new System.Drawing.Size(604, 22);
            this.checkEditPassword.TabIndex = 2;
            this.checkEditPassword.CheckedChanged += new System.EventHandler(this.checkEditPassword_CheckedChanged);
            // 
            // labelCsvColumnSelection
            // 
            this.tablePanel1.SetColumn(this.labelCsvColumnSelection, 0);
            this.tablePanel1.SetColumnSpan(this.labelCsvColumnSelection, 2);
            this.labelCsvColumnSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCsvColumnSelection.Location = new System.Drawing.Point(2, 54);
            this.labelCsvColumnSelection.Margin = new System.Windows.Forms.Padding(2);
            this.labelCsvColumnSelection.Name = "labelCsvColumnSelection";
            this.tablePanel1.SetRow(this.labelCsvColumnSelection, 2);
            this.labelCsvColumnSelection.Size = new System.Drawing.Size(604, 22);
            this.labelCsvColumnSelection.TabIndex = 3;
            this.labelCsvColumnSelection.Text = "Select the columns to be exported";
            // 
            // labelDestination
            // 
            this.tablePanel1.SetColumn(this.labelDestination, 0);
            this.labelDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestination.Location = new System.Drawing.Point(2, 2);
            this.labelDestination.Margin = new System.Windows.Forms.Padding(2);
            this.labelDestination.Name = "labelDestination";
            this.tablePanel1.SetRow(this.labelDestination, 0);
            this.labelDestination.Size = new System.Drawing.Size(209, 22);
            this.labelDestination.TabIndex = 0;
            this.labelDestination.Text = "Destination";
            // 
            // buttonEditPassword
            // 
            this.tablePanel1.SetColumn(this.buttonEditPassword, 1);
            this.buttonEditPassword.Location = new System.Drawing.Point(215, 29);
            this.buttonEditPassword.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEditPassword.Name = "buttonEditPassword";
            this.buttonEditPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditPassword.Properties.ReadOnly = true;
            this.buttonEditPassword.Properties.UseSystemPasswordChar = true;
            this.tablePanel1.SetRow(this.buttonEditPassword, 1);
            this.buttonEditPassword.Size = new System.Drawing.Size(391, 20);
            this.buttonEditPassword.TabIndex = 5;
            this.buttonEditPassword.EditValueChanged += new System.EventHandler(this.buttonEditPassword_EditValueChanged);
            // 
            // ExportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 389);
            this.Controls.Add(this.wizardControl1);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ExportDialog";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPageAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAction.Properties)).EndInit();
            this.wizardPageSourceSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.wizardPageDestination.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDestination.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPassword.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageAction;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.RadioGroup radioGroupAction;
        private DevExpress.XtraWizard.WizardPage wizardPageSourceSelect;
        private DevExpress.XtraWizard.WizardPage wizardPageDestination;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.CheckEdit checkEditPassword;
        private DevExpress.XtraEditors.LabelControl labelCsvColumnSelection;
        private DevExpress.XtraEditors.LabelControl labelDestination;
        private System.Windows.Forms.CheckedListBox checkedListBoxColumns;
        private DevExpress.XtraEditors.ButtonEdit buttonEditDestination;
        private DevExpress.XtraEditors.ButtonEdit buttonEditPassword;

    }
}

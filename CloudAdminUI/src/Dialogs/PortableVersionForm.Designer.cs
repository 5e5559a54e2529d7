namespace CloudAdminUI.Dialogs
{
    partial class PortableVersionForm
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


        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageSetOptions = new DevExpress.XtraWizard.WizardPage();
            this.labelInfo = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxCopyProgramFiles = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditDestinationDir = new DevExpress.XtraEditors.ButtonEdit();
            this.labelDestination = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageCopyFiles = new DevExpress.XtraWizard.WizardPage();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelFilename = new DevExpress.XtraEditors.LabelControl();
            this.progressBarFileTransfer = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelCopyFilesInfo = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.xtraFolderBrowserDialog1 = new DevExpress.XtraEditors.XtraFolderBrowserDialog(this.components);
            this.backgroundWorkerCopyFiles = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPageSetOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCopyProgramFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDestinationDir.Properties)).BeginInit();
            this.wizardPageCopyFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarFileTransfer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSetOptions);
            this.wizardControl1.Controls.Add(this.wizardPageCopyFiles);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.MinimumSize = new System.Drawing.Size(100, 103);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageSetOptions,
            this.wizardPageCopyFiles,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(532, 378);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(315, 246);
            this.welcomeWizardPage1.Visible = false;
            // 
            // wizardPageSetOptions
            // 
            this.wizardPageSetOptions.Controls.Add(this.labelInfo);
            this.wizardPageSetOptions.Controls.Add(this.checkBoxCopyProgramFiles);
            this.wizardPageSetOptions.Controls.Add(this.buttonEditDestinationDir);
            this.wizardPageSetOptions.Controls.Add(this.labelDestination);
            this.wizardPageSetOptions.Name = "wizardPageSetOptions";
            this.wizardPageSetOptions.Size = new System.Drawing.Size(500, 235);
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.Appearance.Options.UseTextOptions = true;
            this.labelInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelInfo.ImageOptions.SvgImage = CloudAdminUI.Properties.Resources.warning;
            this.labelInfo.IndentBetweenImageAndText = 15;
            this.labelInfo.Location = new System.Drawing.Point(30, 127);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(445, 84);
            this.labelInfo.TabIndex = 3;
            this.labelInfo.Text = "labelControl1";
            // 
            // checkBoxCopyProgramFiles
            // 
            this.checkBoxCopyProgramFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCopyProgramFiles.EditValue = true;
            this.checkBoxCopyProgramFiles.Location = new System.Drawing.Point(30, 92);
            this.checkBoxCopyProgramFiles.Name = "checkBoxCopyProgramFiles";
            this.checkBoxCopyProgramFiles.Properties.Caption = "Copy program files";
            this.checkBoxCopyProgramFiles.Size = new System.Drawing.Size(445, 20);
            this.checkBoxCopyProgramFiles.TabIndex = 2;
            // 
            // buttonEditDestinationDir
            // 
            this.buttonEditDestinationDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditDestinationDir.Location = new System.Drawing.Point(30, 48);
            this.buttonEditDestinationDir.Name = "buttonEditDestinationDir";
            this.buttonEditDestinationDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditDestinationDir.Size = new System.Drawing.Size(445, 20);
            this.buttonEditDestinationDir.TabIndex = 1;
            this.buttonEditDestinationDir.EditValueChanged += new System.EventHandler(this.buttonEditDestinationDir_EditValueChanged);
            // 
            // labelDestination
            // 
            this.labelDestination.Location = new System.Drawing.Point(30, 18);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(54, 13);
            this.labelDestination.TabIndex = 0;
            this.labelDestination.Text = "Destination";
            // 
            // wizardPageCopyFiles
            // 
            this.wizardPageCopyFiles.Controls.Add(this.labelStatus);
            this.wizardPageCopyFiles.Controls.Add(this.labelFilename);
            this.wizardPageCopyFiles.Controls.Add(this.progressBarFileTransfer);
            this.wizardPageCopyFiles.Controls.Add(this.labelCopyFilesInfo);
            this.wizardPageCopyFiles.Name = "wizardPageCopyFiles";
            this.wizardPageCopyFiles.Size = new System.Drawing.Size(500, 235);
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.Appearance.Options.UseTextOptions = true;
            this.labelStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelStatus.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelStatus.IndentBetweenImageAndText = 15;
            this.labelStatus.Location = new System.Drawing.Point(29, 146);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(445, 60);
            this.labelStatus.TabIndex = 4;
            this.labelStatus.Text = "labelControl1";
            // 
            // labelFilename
            // 
            this.labelFilename.Location = new System.Drawing.Point(32, 118);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(64, 13);
            this.labelFilename.TabIndex = 2;
            this.labelFilename.Text = "labelFilename";
            // 
            // progressBarFileTransfer
            // 
            this.progressBarFileTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarFileTransfer.Location = new System.Drawing.Point(29, 62);
            this.progressBarFileTransfer.Name = "progressBarFileTransfer";
            this.progressBarFileTransfer.Size = new System.Drawing.Size(445, 27);
            this.progressBarFileTransfer.TabIndex = 1;
            // 
            // labelCopyFilesInfo
            // 
            this.labelCopyFilesInfo.Location = new System.Drawing.Point(29, 19);
            this.labelCopyFilesInfo.Name = "labelCopyFilesInfo";
            this.labelCopyFilesInfo.Size = new System.Drawing.Size(46, 13);
            this.labelCopyFilesInfo.TabIndex = 0;
            this.labelCopyFilesInfo.Text = "Copy info";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(315, 246);
            // 
            // xtraFolderBrowserDialog1
            // 
            this.xtraFolderBrowserDialog1.SelectedPath = "xtraFolderBrowserDialog1";
            // 
            // PortableVersionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 378);
            this.Controls.Add(this.wizardControl1);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PortableVersionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PortableVersionForm";
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPageSetOptions.ResumeLayout(false);
            this.wizardPageSetOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCopyProgramFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDestinationDir.Properties)).EndInit();
            this.wizardPageCopyFiles.ResumeLayout(false);
            this.wizardPageCopyFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarFileTransfer.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSetOptions;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.CheckEdit checkBoxCopyProgramFiles;
        private DevExpress.XtraEditors.ButtonEdit buttonEditDestinationDir;
        private DevExpress.XtraEditors.LabelControl labelDestination;
        private DevExpress.XtraEditors.LabelControl labelInfo;
        private DevExpress.XtraWizard.WizardPage wizardPageCopyFiles;
        private DevExpress.XtraEditors.LabelControl labelFilename;
        private DevExpress.XtraEditors.ProgressBarControl progressBarFileTransfer;
        private DevExpress.XtraEditors.LabelControl labelCopyFilesInfo;
        private DevExpress.XtraEditors.XtraFolderBrowserDialog xtraFolderBrowserDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCopyFiles;
        private DevExpress.XtraEditors.LabelControl labelStatus;
    }
}

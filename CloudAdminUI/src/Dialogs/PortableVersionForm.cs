/*
 * Builds a portable copy of the running application in a folder the user picks, as a four-page
 * wizard. The constructor wires all events and disables Next until a destination is entered.
 * Entering the copy page reads the current environment and profile into a PortableVersionOptions,
 * lists the startup folder's contents into m_FilesToCopy, and starts a BackgroundWorker with those
 * options. The worker copies the listed entries, then the settings and profile files, then fills
 * in PortableData. Its progress and completion handlers update the bar, the status label and which
 * wizard buttons are allowed; exceptionOnCopy carries any failure from the worker to the UI
 * thread.
 */
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using DevExpress.Utils;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CloudAdminResources;
using CloudAdminUI.Properties;
using Resources = CloudAdminUI.Properties.Resources;

namespace CloudAdminUI.Dialogs
{
    public partial class PortableVersionForm : XtraForm
    {
        /// <summary>
        /// Set by the worker thread when a copy step throws and read on the UI thread in
        /// RunWorkerCompleted for the error message; cleared before each run.
        /// </summary>
        private Exception exceptionOnCopy = null;
        /// <summary>
        /// Running count of processed list entries, directories as well as files, so it can be
        /// reported against a bar whose Maximum is the list length.
        /// </summary>
        private int m_FileCounter;
        /// <summary>
        /// Flat, ordered list of DirectoryInfo and FileInfo entries filled on the UI thread by
        /// GetFilesOfDir before the worker starts, then only read by the worker.
        /// </summary>
        private List<object> m_FilesToCopy;

        public PortableVersionForm()
        {
            this.InitializeComponent();
            this.LocalizeControls();

            // The folder button of the editor opens the folder browser; typing a path directly
            // also works because EditValueChanged is wired in the designer.
            this.buttonEditDestinationDir.ButtonClick += new ButtonPressedEventHandler(this.ButtonEditDestinationDir_ButtonClick);
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.WizardControl1_SelectedPageChanged);
            this.wizardControl1.HelpClick += new DevExpress.XtraWizard.WizardButtonClickEventHandler(this.WizardControl1_HelpClick);

            // Needed for ReportProgress in DoWork; without it that call throws.
            this.backgroundWorkerCopyFiles.WorkerReportsProgress = true;
            this.backgroundWorkerCopyFiles.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCopyFiles_DoWork);
            this.backgroundWorkerCopyFiles.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerCopyFiles_ProgressChanged);
            this.backgroundWorkerCopyFiles.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCopyFiles_RunWorkerCompleted);

            // Both the title-bar help button and F1 end up in the same handler that opens the help
            // topic.
            this.HelpButtonClicked += new CancelEventHandler(this.PortableVersionForm_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.PortableVersionForm_HelpRequested);

            // Runs once with the designer's empty text, so Next on the options page starts
            // disabled until a destination is entered.
            this.buttonEditDestinationDir_EditValueChanged(null, null);
        }


        #region Events
        private void WizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            // Reaching the copy page starts the copy at once; there is no separate start button.
            if (e.Page == this.wizardPageCopyFiles)
            {

                PortableVersionOptions options = new PortableVersionOptions();

                // In a file environment the connection string is a settings file path, made
                // absolute here and copied; otherwise the connection string is passed on unchanged
                // and no settings file is copied.
                if (CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.File)
                { 
                    options.CopySettingsFile = true;
                    options.DatabaseMode = false;
                    options.SettingsSourcePath = new FileInfo(CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.ConnectionString).FullName; 
                }
                else
                {
                    options.CopySettingsFile = false;
                    options.DatabaseMode = true;
                    options.SettingsSourcePath = CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.ConnectionString;
                }

                // The profile file is always copied and existing files are always overwritten;
                // only the destination and the program-files choice come from the user.
                options.CopyProfileFile = true;
                options.OverwriteExistingFiles = true;
                options.DestinationDir = this.buttonEditDestinationDir.Text;
                options.CopyProgramFiles = checkBoxCopyProgramFiles.Checked;
                options.ProfileSourcePath = new FileInfo(CloudAdminCommon.Access.ProfileAccessor.ProfileFilePath).FullName;
                // Captured here because the worker thread does not share this thread's UI culture;
                // DoWork applies it before any resource lookups.
                options.Culture = Thread.CurrentThread.CurrentUICulture;

                // Back and Next stay off while the worker runs and are turned back on in
                // RunWorkerCompleted.
                this.wizardPageCopyFiles.AllowBack = false;
                this.wizardPageCopyFiles.AllowNext = false;
                this.labelFilename.Text = string.Empty;
                this.labelStatus.Visible = false;

                // The list is rebuilt on every entry to this page, for example after going Back
                // from a failed copy to pick another folder.
                if (this.m_FilesToCopy != null)
                {
                    this.m_FilesToCopy.Clear();
                }
                this.m_FilesToCopy = new List<object>();
                this.GetFilesOfDir(new DirectoryInfo(Application.StartupPath));

                // Maximum counts directories and files together: a startup folder with two files
                // and one subfolder holding one file gives four entries and a Maximum of 4.
                this.progressBarFileTransfer.Properties.Maximum = this.m_FilesToCopy.Count;
                this.progressBarFileTransfer.Position = 0;
                this.m_FileCounter = 0;
                this.exceptionOnCopy = null;
                this.backgroundWorkerCopyFiles.RunWorkerAsync(options);
            }
            else if (e.Page == this.completionWizardPage1)
            {
                this.wizardControl1.ShowBackButton = false;
            }
        }

        private void WizardControl1_HelpClick(object sender, WizardButtonClickEventArgs e)
        {
            this.PortableVersionForm_HelpButtonClicked(null, null);
        }

        private void PortableVersionForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.PortableVersionForm_HelpButtonClicked(null, null);
        }

        private void PortableVersionForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Callers other than the help button pass null. Cancelling the real event keeps the
            // form out of its default help mode.
            if (e != null)
                e.Cancel = true;

            HelpFileCaller.OpenHelpTopic(HelpTopicIds.TOOLS__PortableVersion);
        }

        private void ButtonEditDestinationDir_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (this.xtraFolderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.buttonEditDestinationDir.Text = this.xtraFolderBrowserDialog1.SelectedPath;
            }
        }
        #endregion

        private void LocalizeControls()
        {
            this.Text = Resources.PortableVersion_Title;
            this.IconOptions.SvgImage = SvgImages.Usb;

            this.labelDestination.Text = Resources.PortableVersion_Destination;
            this.checkBoxCopyProgramFiles.Text = Resources.PortableVersion_CopyProgramFiles;

            // Page descriptions are blanked so only the localized header is shown.
            this.wizardPageSetOptions.Text = Resources.PortableVersion_Header1;
            this.wizardPageSetOptions.DescriptionText = string.Empty;
            this.wizardPageCopyFiles.Text = Resources.PortableVersion_Header2;
            this.wizardPageCopyFiles.DescriptionText = string.Empty;

            this.wizardControl1.NextText = CloudAdminResources.Resources.ButtonNext;
            this.wizardControl1.PreviousText = CloudAdminResources.Resources.ButtonBack;
            this.wizardControl1.FinishText = CloudAdminResources.Resources.ButtonFinish;
            this.wizardControl1.CancelText = CloudAdminResources.Resources.ButtonCancel;


            this.labelCopyFilesInfo.Text = Resources.PortableVersion_CopyFilesInfo;


            // The info text and icon depend on how the environment is stored: a warning icon for
            // standard password, Windows account and database mode, an information icon for
            // environment or user name passwords. Any other protection value leaves the label as
            // it was.
            if (CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.File)
            {
                CloudAdminAPI.DataObjects.EnvironmentProtectionTypes type = CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection;


                // Upgrade data + compatibility
                if (type == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.WindowsAccount)
                    type = CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.WindowsAccount;


                if (type == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.StandardPassword)
                {
                    this.labelInfo.Text = Resources.PortableVersion_Info_FileStandard;
                    this.labelInfo.ImageOptions.SvgImage = SvgImages.warning;
                }
                else if (type == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.WindowsAccount)
                {
                    this.labelInfo.Text = Resources.PortableVersion_Info_FileUserAccount;
                    this.labelInfo.ImageOptions.SvgImage = SvgImages.warning;
                }
                else if (type == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.EnvironmentPassword || type == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.UsernamePassword)
                {
                    this.labelInfo.Text = Resources.PortableVersion_Info_FilePassword;
                    this.labelInfo.ImageOptions.SvgImage = SvgImages.about;
                }
            }
            else
            {
                this.labelInfo.Text = Resources.PortableVersion_Info_DatabaseMode;
                this.labelInfo.ImageOptions.SvgImage = SvgImages.warning;
            }

        }

        private void buttonEditDestinationDir_EditValueChanged(object sender, EventArgs e)
        {
            // Only checks that some text is present; whether the path is valid is found out when
            // DoWork tries to create it.
            this.wizardPageSetOptions.AllowNext = !string.IsNullOrEmpty(this.buttonEditDestinationDir.Text);
        }


        #region Background worker

        private void backgroundWorkerCopyFiles_RunWorkerCompleted(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns, whether the copy worked or not.
            this.labelStatus.Visible = true;
            this.labelFilename.Visible = false;
            // The bar is filled even on failure, since the status label below it shows the
            // outcome.
            this.progressBarFileTransfer.Position = this.progressBarFileTransfer.Properties.Maximum;

            // e.Result is the boolean set at the end of DoWork, or false when the loop stopped on
            // cancellation.
            if ((bool)e.Result)
            {
                this.labelStatus.ImageOptions.SvgImage = Resources.bo_validation;
                this.labelStatus.Text = Resources.PortableVersion_SuccessfulCopyFiles;

                // On success Back and Cancel are disabled and only Next to the completion page
                // remains.
                this.wizardPageCopyFiles.AllowBack = false;
                this.wizardPageCopyFiles.AllowNext = true;
                this.wizardPageCopyFiles.AllowCancel = false;

                // Records this action through DataAccessor.AddChangeLogItem with an empty id and
                // the name "PortableVersion".
                DataAccessor.AddChangeLogItem(Guid.Empty, string.Empty, "PortableVersion", null);
            }
            else
            {
                this.labelStatus.ImageOptions.SvgImage = SvgImages.Delete;
                this.labelStatus.Text = Resources.PortableVersion_ErrorCopyFiles;

                // On failure Back is enabled so the user can return to the options page and retry,
                // which rebuilds the file list and runs the worker again.
                this.wizardPageCopyFiles.AllowBack = true;

                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Resources.PortableVersion_ErrorCopyFiles, this.exceptionOnCopy);
            }
            // Next is enabled in both cases, so the wizard can be finished after a failure as
            // well.
            this.wizardPageCopyFiles.AllowNext = true;
        }

        private void backgroundWorkerCopyFiles_ProgressChanged(object sender,
            System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                // ProgressPercentage holds the entry count from m_FileCounter, not a percentage,
                // which fits the bar's Maximum set to the list length.
                this.progressBarFileTransfer.Position = e.ProgressPercentage;
                this.labelFilename.Text = (string)e.UserState;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread and must not touch controls directly; all UI changes go through
        /// ReportProgress and RunWorkerCompleted.
        /// </summary>
        private void backgroundWorkerCopyFiles_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool blnSuccessful = true;
            PortableVersionOptions options = ((PortableVersionOptions)(e.Argument));

            Thread.CurrentThread.CurrentUICulture = options.Culture;

            // Copy files

            try
            {
                // After this block the destination exists, so the following check normally takes
                // the else branch and just wraps the existing folder.
                if (!Directory.Exists(options.DestinationDir))
                {
                    Directory.CreateDirectory(options.DestinationDir);
                }

                DirectoryInfo destinationDir = null;
                if (!Directory.Exists(options.DestinationDir))
                {
                    destinationDir = Directory.CreateDirectory(options.DestinationDir);
                }
                else
                {
                    destinationDir = new DirectoryInfo(options.DestinationDir);
                }
                // The absolute destination path is the replacement for Application.StartupPath
                // when mapping source subfolders into the copy.
                string destinationPath = destinationDir.FullName;


                if (options.CopyProgramFiles)
                {


                    // Relies on the order from GetFilesOfDir: each directory entry comes right
                    // before its own files, so files are copied into the folder last created.
                    // Top-level files come first and go to the destination root.
                    foreach (object file in m_FilesToCopy)
                    {
                        // When cancellation is pending, the loop stops before the next entry and
                        // returns false without copying settings.
                        if (this.backgroundWorkerCopyFiles.CancellationPending)
                        {
                            e.Result = false;
                            return;
                        }

                        this.m_FileCounter++;

                        if (file is DirectoryInfo)
                        {
                            // Mirrors the source tree: with startup path C:\App and destination
                            // D:\Port, the entry C:\App\x64 becomes D:\Port\x64, and later files
                            // go there.
                            destinationDir = Directory.CreateDirectory(((DirectoryInfo)file).FullName.Replace(Application.StartupPath, destinationPath));
                        }
                        else if (file is FileInfo)
                        {
                            FileInfo sourceFile = (FileInfo)file;
                            sourceFile.CopyTo(System.IO.Path.Combine(destinationDir.FullName, sourceFile.Name), options.OverwriteExistingFiles);
                            // Progress is reported through the worker with the running entry count, not a
                            // percentage, to match the bar's Maximum. The name shown is relative:
                            // C:\App\x64\a.dll becomes \x64\a.dll, and Substring(1) drops the
                            // leading separator to give x64\a.dll.
                            this.backgroundWorkerCopyFiles.ReportProgress(this.m_FileCounter, sourceFile.FullName.Replace(Application.StartupPath, string.Empty).Substring(1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while creating folders or copying files ends the loop and skips the
                // settings step.
                this.exceptionOnCopy = ex;
                blnSuccessful = false;
            }

            // Copy settings
            if (blnSuccessful == true)
            {
                // Settings and profile are copied only after the program files were copied or
                // skipped without error.
                blnSuccessful = CopySettingsAndShortcut(options);
            }


            e.Result = blnSuccessful;
        }

        /// <summary>
        /// Depth-first walk that adds a folder's files first, then each subfolder followed by that
        /// subfolder's whole subtree. Because a folder's own files are all added before its
        /// subfolders, no file ever follows a deeper directory entry from outside its own folder.
        /// </summary>
        private void GetFilesOfDir(DirectoryInfo source)
        {
            foreach (FileInfo file in source.GetFiles())
            {
                // Compared in lower case, so any casing of uninstall.exe is skipped.
                if (file.Name.ToLower() == "uninstall.exe")
                    continue;
                
                this.m_FilesToCopy.Add(file);
            }

            foreach (DirectoryInfo dir in source.GetDirectories())
            {
                // A folder named sqlexpress, in any casing, is left out together with everything
                // beneath it.
                if (dir.Name.ToLower() == "sqlexpress")
                    continue;

                this.m_FilesToCopy.Add(dir);
                this.GetFilesOfDir(dir);
            }
        }

        /// <summary>
        /// Copies the settings and profile files into the destination root, not into any mirrored
        /// subfolder, then records their names in PortableData. Returns false and keeps the
        /// exception in exceptionOnCopy if any step throws.
        /// </summary>
        private bool CopySettingsAndShortcut(PortableVersionOptions options)
        {
            try
            {
                // Left empty when a copy is skipped, so the recorded value for that file is an
                // empty string.
                string settingsFileName = string.Empty;
                string profileFileName = string.Empty;

                // Copy settings file
                if (options.CopySettingsFile == true)
                {
                    FileInfo file = new FileInfo(options.SettingsSourcePath);
                    settingsFileName = file.Name;
                    File.Copy(options.SettingsSourcePath, System.IO.Path.Combine(options.DestinationDir, file.Name), options.OverwriteExistingFiles);
                }

                // Copy profile file
                if (options.CopyProfileFile == true)
                {
                    FileInfo file = new FileInfo(options.ProfileSourcePath);
                    profileFileName = file.Name;
                    File.Copy(options.ProfileSourcePath, System.IO.Path.Combine(options.DestinationDir, file.Name), options.OverwriteExistingFiles);
                }

                // Given the destination folder so the values set below belong to the portable
                // copy.
                PortableData ini = new PortableData(false);
                ini.PortableFileDestinationPath = options.DestinationDir;

                ini.SetValue("ProfileFile", profileFileName);

                
                // Database mode stores the connection string under "DCS" and no settings file;
                // file mode stores the settings file name and the protection type's enum name
                // under "EncryptionMode".
                if (options.DatabaseMode == true)
                {
                    ini.SetValue("SettingsFile", string.Empty);
                    ini.SetValue("DCS", options.SettingsSourcePath);
                }
                else
                {
                    ini.SetValue("SettingsFile", settingsFileName);
                    ini.SetValue("DCS", string.Empty);
                    ini.SetValue("EncryptionMode", CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection.ToString());
                }

            }
            catch (Exception ex)
            {
                this.exceptionOnCopy = ex;
                return false;
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Plain carrier for one copy run, built on the UI thread and handed to the worker as its
    /// argument, so the worker reads no controls.
    /// </summary>
    public class PortableVersionOptions
    {
        /// <summary>
        /// When true, SettingsSourcePath holds a connection string instead of a file path.
        /// </summary>
        public bool DatabaseMode = false;

        /// <summary>
        /// Applied to the worker thread at the start of DoWork; null until set by the wizard.
        /// </summary>
        public CultureInfo Culture;

        public string DestinationDir = string.Empty;
        public bool CopyProgramFiles = true;
        public bool CopySettingsFile = true;
        public string SettingsSourcePath = string.Empty;

        public bool CopyProfileFile = true;
        public string ProfileSourcePath = string.Empty;

        /// <summary>
        /// Passed to each CopyTo and File.Copy call; when false, an existing target file makes the
        /// copy throw.
        /// </summary>
        public bool OverwriteExistingFiles = true;

        public PortableVersionOptions()
        { }
    }
}

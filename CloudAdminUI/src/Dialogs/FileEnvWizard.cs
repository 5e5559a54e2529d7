/*
 * A two-step wizard dialog that collects a name, a file path and a protection mode for a
 * file-backed environment, and in create mode writes the first settings into that file. Page 1
 * validation rejects duplicate names. When an existing file is chosen for creation, it asks before
 * overwriting and preselects the protection mode stored in that file. Page 2 validation opens the
 * file through FileDataAccessor, using the password from the Set Password dialog in
 * environment-password mode, and writes internal, environment and log settings. VerifySettings
 * runs after every change to the name, path, mode or password and controls the Next buttons.
 * Afterwards the caller reads CurrentEnvironment and ConnectAfterCreate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminUI.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWizard;
using System.Linq;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CommonUIHelper.KeyValue;

namespace CloudAdminUI.Dialogs
{
    public class FileEnvWizard : XtraForm
    {
        #region Private variables

        /// <summary>
        /// Set to true to allow file to be edited
        /// </summary>
        public bool EditExistingFile;

        /// <summary>
        /// Set once in the constructor; only when true does page 1 check for an existing file and
        /// page 2 write settings.
        /// </summary>
        private bool m_CreateEnvironment;
        /// <summary>
        /// Base64 of the bytes returned by vSecureIT2 after it is initialized with the chosen
        /// password. It stays empty until Set Password succeeds, and is emptied again on a mode
        /// change while EditExistingFile is true. VerifySettings requires it for combo indices 0
        /// and 2.
        /// </summary>
        private string protectInfoPwd = string.Empty;
        /// <summary>
        /// Plain password last accepted in the Set Password dialog; page 2 passes it to
        /// FileDataAccessor in environment-password mode.
        /// </summary>
        private string m_LastPwd = string.Empty;
        /// <summary>
        /// Existing environments, searched by name in page 1 validation to block duplicates.
        /// </summary>
        private List<EnvironmentData> m_AllEnvironments;
        /// <summary>
        /// Stays null for a new environment; set through the CurrentEnvironment setter so page 1
        /// lets it keep its own name and VerifySettings leaves page 1 Next alone.
        /// </summary>
        private EnvironmentData m_EditEnvironment;

        #endregion

        #region Public properties

        /// <summary>
        /// The checkbox is checked and shown only in create mode, so this reads false when the
        /// dialog was opened with createEnvironment false.
        /// </summary>
        public bool ConnectAfterCreate { get { return checkEditConnectAfterCreate.Checked; } }

        /// <summary>
        /// The getter builds a new object from the controls on each read, always as a FileProvider
        /// environment that is not for all users. The protection type is the key of the selected
        /// combo item, so it relies on the constructor having selected index 0.
        /// </summary>
        public EnvironmentData CurrentEnvironment
        {
            get
            {
                return new EnvironmentData
                {
                    EnvironmentName = this.textEditEnvironmentName.Text,
                    EnvironmentType = EnvironmentTypes.FileProvider,
                    EnvironmentProtection =
                        (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditProtectionMode.SelectedItem).Key,
                    ConnectionString = this.buttonEditFilename.Text,
                    AllUsersEnvironment = false
                };
            }
            // Stores the environment first so the duplicate-name check and VerifySettings see it,
            // then fills the controls, selects the combo item whose key matches its protection
            // type, and re-checks the Next buttons.
            set
            {
                this.m_EditEnvironment = value;

                this.textEditEnvironmentName.Text = value.EnvironmentName;
                this.buttonEditFilename.Text = value.ConnectionString;

                KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditProtectionMode, (int)value.EnvironmentProtection);

                this.VerifySettings();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// InitializeComponent must run before LocalizeControls, because that method fills the
        /// combo the constructor then selects from. In create mode the dialog starts with a default
        /// name and a settings.xml path in the configured settings folder.
        /// </summary>
        public FileEnvWizard(bool createEnvironment, List<EnvironmentData> allEnvironments)
        {
            this.InitializeComponent();

            this.LocalizeControls();

            this.m_AllEnvironments = allEnvironments;
            this.m_CreateEnvironment = createEnvironment;
            this.checkEditConnectAfterCreate.Checked = createEnvironment;
            this.checkEditConnectAfterCreate.Visible = createEnvironment;

            // The completion page is reached only after page 2 has written the file, so Back is
            // turned off there.
            this.completionWizardPage1.AllowBack = false;

            if (createEnvironment)
            {
                this.textEditEnvironmentName.Text = "Standard";
                this.buttonEditFilename.Text = System.IO.Path.Combine(ConfigDataAccessor.SettingsFilePath, "settings.xml");
            }

            // Index 0 is the EnvironmentPassword item added in LocalizeControls. Selecting it
            // fires the designer-wired SelectedIndexChanged handler, which sets the info label and
            // password button and runs VerifySettings.
            this.comboBoxEditProtectionMode.SelectedIndex = 0;

            this.HelpButtonClicked += this.FileEnvironmentDialog_HelpButtonClicked;
            this.HelpRequested += this.FileEnvironmentDialog_HelpRequested;
            this.buttonEditFilename.ButtonClick += this.ButtonEditFilename_ButtonClick;
            this.wizardPage1.PageValidating += this.WizardPage1_PageValidating;
            this.wizardPage2.PageValidating += this.WizardPage2_PageValidating;
            this.wizardControl1.SelectedPageChanged += this.WizardControl1_SelectedPageChanged;
        }

        /// <summary>
        /// Back is turned off each time page 1 is shown, so the user cannot step back to the
        /// welcome page in front of it.
        /// </summary>
        private void WizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == this.wizardPage1)
            {
                this.wizardPage1.AllowBack = false;
            }
        }

        /// <summary>
        /// Does nothing unless the dialog is in create mode. In environment-password mode the file
        /// is opened with m_LastPwd. A failed open shows a wrong-password warning and keeps the
        /// page. A set InitError asks before overwriting, and Yes marks EditExistingFile. Other
        /// modes open the file without a password. If EditExistingFile is set and the open failed,
        /// the page still passes but shows a warning.
        /// </summary>
        private void WizardPage2_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            try
            {
                if (this.m_CreateEnvironment)
                {
                    if (DesktopAccessor.DesktopInterface != null)
                    {
                        DesktopAccessor.DesktopInterface.DoNotSaveOfflineFile = true;
                    }

                    EnvironmentProtectionTypes protectType = (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditProtectionMode.SelectedItem).Key;

                    FileDataAccessor fileAccess = null;

                    if (protectType == EnvironmentProtectionTypes.EnvironmentPassword)
                    {
                        fileAccess = new FileDataAccessor(this.buttonEditFilename.Text, this.m_LastPwd);
                        if (!fileAccess.InitializedSuccessfully)
                        {
                            XtraMessageBox.Show(this, Resources.Login_Failed_WrongPassword, "Contoso Session Manager 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The page is kept so the user can set another password and try again.
                            e.Valid = false;
                            return;
                        }

                        if (fileAccess.InitError != null)
                        {
                            if (XtraMessageBox.Show(this, Resources.FileEnvironmentWizard_CreateFileExists, "Contoso Session Manager 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                            {
                                e.Valid = false;
                                return;
                            }

                            this.EditExistingFile = true;
                        }
                    }
                    else
                    {
                        fileAccess = new FileDataAccessor(this.buttonEditFilename.Text);
                    }


                    if (this.EditExistingFile && !fileAccess.InitializedSuccessfully)
                    {
                        e.ErrorIconType = MessageBoxIcon.Warning;
                        e.ErrorText = Resources.FileEvironment_WrongProtectionDetails;
                        e.Valid = true;
                        return;
                    }

                    // EnvironmentPassword and WindowsAccount write nothing here. UsernamePassword
                    // and StandardPassword store protectInfoPwd and the mode as InternalSettings,
                    // then the mode again as EnvironmentSettings, both under the settings item id.
                    switch (protectType)
                    {
                        case EnvironmentProtectionTypes.EnvironmentPassword:
                            break;

                        case EnvironmentProtectionTypes.WindowsAccount:
                            break;

                        default:
                            {
                                InternalSettings settings = new InternalSettings();

                                settings.ProtectionInfo = this.protectInfoPwd;
                                settings.ProtectionType = protectType;

                                PropertiesItemData propData = new PropertiesItemData();
                                propData.ItemId = ConfigDataAccessor.SettingsId;
                                propData.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.UserSettings_Internal;
                                propData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(InternalSettings), settings);

                                fileAccess.PropertiesSet(propData);

                                // Set default environment settings

                                EnvironmentSettings evSettings = new EnvironmentSettings();
                                evSettings.ProtectionMode = protectType;

                                PropertiesItemData evPropData = new PropertiesItemData();
                                evPropData.ItemId = ConfigDataAccessor.SettingsId;
                                evPropData.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.EnvironmentSettings_Environment;
                                evPropData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(EnvironmentSettings), evSettings);

                                fileAccess.PropertiesSet(evPropData);
                            }
                            break;
                    }

                    // Log settings are written for every protection mode, with both the change log
                    // and the error log switched off.
                    LogSettings logSettings = new LogSettings();
                    logSettings.ActivateChangeLog = false;
                    logSettings.ActivateErrorLog = false;

                    PropertiesItemData logPropData = new PropertiesItemData();
                    logPropData.ItemId = ConfigDataAccessor.SettingsId;
                    logPropData.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.EnvironmentSettings_Logs;
                    logPropData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(LogSettings), logSettings);

                    fileAccess.PropertiesSet(logPropData);
                }
            }
            catch (Exception ex)
            {
                // Any exception while opening or writing the file is reported through the message
                // service and keeps the user on page 2.
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Resources.FileEnvironment_ErrorCreatingEnvFile, ex);
                e.Valid = false;
            }
        }

        /// <summary>
        /// Name comparison uses string ==, so it is exact and case-sensitive. When editing
        /// "Standard" and keeping that name, validation passes. A new environment named "Standard"
        /// while one already exists is blocked.
        /// </summary>
        private void WizardPage1_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            EnvironmentData envNew = m_AllEnvironments.Find(cp => cp.EnvironmentName == this.textEditEnvironmentName.Text);
            if (envNew != null)
            {
                if (this.m_EditEnvironment == null || (this.m_EditEnvironment != null && envNew.EnvironmentName != this.m_EditEnvironment.EnvironmentName))
                {
                    e.ErrorIconType = MessageBoxIcon.Warning;
                    e.ErrorText = Resources.EnvironmentManager_DuplicateNameDetails;
                    e.Valid = false;
                    return;
                }
            }

            // Only in create mode, and only if the file is already on disk. The user must confirm
            // overwriting it; then the file's format decides which protection mode is preselected
            // on page 2.
            if (this.m_CreateEnvironment &&
                System.IO.File.Exists(this.buttonEditFilename.Text))
            {
                if (XtraMessageBox.Show(this, Resources.FileEnvironmentWizard_CreateFileExists, "Contoso Session Manager 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    e.Valid = false;
                    return;
                }

                this.EditExistingFile = false;


                CheckSettingsTypes settingsType;
                string settingsData = String.Empty;

                // CheckSettingsFile returns the format and fills settingsData through the ref
                // parameter; for the CloudAdmin2 format that text is read below as
                // InternalSettings.
                settingsType = SettingsHelper.CheckSettingsFile(this.buttonEditFilename.Text, ref settingsData);

                if (settingsType == CheckSettingsTypes.Invalid)
                {
                    e.ErrorText = Resources.FileEnvironmentWizard_CreateFileExistsInvalid;
                    e.ErrorIconType = MessageBoxIcon.Warning;
                    e.Valid = false;
                    return;
                }

                // The indices follow the item order in LocalizeControls. Example: a CloudAdmin2
                // file storing WindowsAccount selects index 1. CloudAdmin1 files select index 0
                // (EnvironmentPassword), and any other stored type leaves the selection as it is.
                if (settingsType == CheckSettingsTypes.CloudAdmin1)
                {
                    comboBoxEditProtectionMode.SelectedIndex = 0;
                }
                else if (settingsType == CheckSettingsTypes.CloudAdmin2)
                {
                    // Read protection info
                    object obj = CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(InternalSettings), settingsData);
                    InternalSettings settings = (InternalSettings)obj;

                    if (settings.ProtectionType == EnvironmentProtectionTypes.StandardPassword)
                    {
                        comboBoxEditProtectionMode.SelectedIndex = 3;
                    }
                    else if (settings.ProtectionType == EnvironmentProtectionTypes.WindowsAccount)
                    {
                        comboBoxEditProtectionMode.SelectedIndex = 1;
                    }
                    else if (settings.ProtectionType == EnvironmentProtectionTypes.UsernamePassword)
                    {
                        comboBoxEditProtectionMode.SelectedIndex = 2;
                    }
                }
            }

            // Also reached in edit mode and when the chosen file does not exist yet.
            e.Valid = true;
        }

        #endregion

        #region Internal events

        /// <summary>
        /// Only the ellipsis button opens the dialog, which starts in the folder of the current
        /// path. Setting FileName to "*.xml" pre-fills that pattern in the name box.
        /// </summary>
        private void ButtonEditFilename_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                using (XtraSaveFileDialog saveDlg = new XtraSaveFileDialog())
                {
                    saveDlg.InitialDirectory = CommonHelper.Helper.Files.GetDirectoryFromPath(this.buttonEditFilename.Text);
                    saveDlg.FileName = "*.xml";
                    if (saveDlg.ShowDialog() == DialogResult.OK)
                    {
                        this.buttonEditFilename.Text = saveDlg.FileName;

                        // Set caret to right side
                        this.buttonEditFilename.Select(this.buttonEditFilename.Text.Length, 0);
                    }
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets captions from resources and rebuilds the protection items. AccessibleName drops
        /// '&amp;' mnemonic markers from the label text. The item order is relied on by index
        /// elsewhere: 0 EnvironmentPassword, 1 WindowsAccount, 2 UsernamePassword, 3
        /// StandardPassword.
        /// </summary>
        private void LocalizeControls()
        {
            this.Text = Resources.FileEnvironment_Title;
            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.SaveAs;
            this.simpleButtonSetPassword.Text = Resources.FileEnvironment_SetPassword;
            this.labelEnvironment.Text = Resources.FileEnvironment_EnvironmentName;
            this.checkEditConnectAfterCreate.Text = Resources.FileEnvironment_ConnectAfterCreate;
            this.labelControlProtection.Text = Resources.FileEnvironment_ProtectMode;
            this.labelFile.Text = Resources.FileEnvironment_FileLocation;

            this.wizardPage1.Text = Resources.FileEnvironmentWizard_Title;
            this.wizardPage1.DescriptionText = Resources.FileEnvironmentWizard_Location_Description;

            this.wizardPage2.Text = Resources.FileEnvironmentWizard_Title;
            this.wizardPage2.DescriptionText = Resources.FileEnvironmentWizard_Protection_Description;
            this.comboBoxEditProtectionMode.Properties.AccessibleName = this.labelControlProtection.Text.Replace("&",string.Empty);

            this.comboBoxEditProtectionMode.Properties.Items.Clear();
            this.comboBoxEditProtectionMode.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.EnvironmentPassword, Resources.FileEnvironment_ProtectEnvironmentPassword));
            this.comboBoxEditProtectionMode.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.WindowsAccount, Resources.FileEnvironment_ProtectWindowsSID));
            this.comboBoxEditProtectionMode.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.UsernamePassword, Resources.FileEnvironment_ProtectPassword));
            this.comboBoxEditProtectionMode.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.StandardPassword, Resources.FileEnvironment_ProtectStandard));
        }

        private void FileEnvironmentDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Reuses the help-button handler with null arguments; that handler checks e for null
            // before touching it.
            FileEnvironmentDialog_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Cancelling the event stops the form's own help-cursor mode, so only the help topic
        /// opens.
        /// </summary>
        private void FileEnvironmentDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (e != null)
            {
                e.Cancel = true;
            }

            // Open help
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.HelpTopicEnvironment_Create);
        }

        /// <summary>
        /// The dialog refuses an empty password. On OK, vSecureIT2 is initialized with the new
        /// password and the result of SetClearTextPassword on a fixed check string is stored as
        /// Base64 in protectInfoPwd. The plain password is kept for page 2, and VerifySettings
        /// re-enables Next. An exception is reported and keeps the user on the page.
        /// </summary>
        private void simpleButtonSetPassword_Click(object sender, EventArgs e)
        {
            try
            {
                using (DialogChangePwd pwdDlg = new DialogChangePwd())
                {
                    pwdDlg.AllowEmptyPwd = false;

                    if (pwdDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        prileno.vSIT2.vSecureIT2.InitializeWithPwd(pwdDlg.NewPassword);

                        this.protectInfoPwd = Convert.ToBase64String(prileno.vSIT2.vSecureIT2.SetClearTextPassword("MyPwdCheck"));
                        this.m_LastPwd = pwdDlg.NewPassword;

                        this.VerifySettings();

                    }
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Resources.ErrorSetPassword, ex);
            }
        }

        /// <summary>
        /// Switching modes while EditExistingFile is true clears the stored protection info, so a
        /// password-based mode needs Set Password again. The button is enabled for
        /// EnvironmentPassword, and for UsernamePassword unless an existing file is being edited.
        /// StandardPassword gets the warning lock icon.
        /// </summary>
        private void comboBoxEditProtectionMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.EditExistingFile)
            {
                this.protectInfoPwd = string.Empty;
            }

            EnvironmentProtectionTypes protectionMode = (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditProtectionMode.SelectedItem).Key;

            if (protectionMode == EnvironmentProtectionTypes.EnvironmentPassword)
            {
                this.labelProtectInfo.ImageOptions.SvgImage = CloudAdminResources.SvgImages.lock_ok;
                this.labelProtectInfo.Text = Resources.FileEnvironment_DetailsProtectEnvironmentPassword;
                this.simpleButtonSetPassword.Enabled = true;
            }
            else if (protectionMode == EnvironmentProtectionTypes.WindowsAccount)
            {
                this.labelProtectInfo.ImageOptions.SvgImage = CloudAdminResources.SvgImages.lock_ok;
                this.labelProtectInfo.Text = Resources.FileEnvironment_DetailsProtectWindowsSID;
                this.simpleButtonSetPassword.Enabled = false;
            }
            else if (protectionMode == EnvironmentProtectionTypes.UsernamePassword)
            {
                this.labelProtectInfo.ImageOptions.SvgImage = CloudAdminResources.SvgImages.lock_ok;
                this.labelProtectInfo.Text = Resources.FileEnvironment_DetailsProtectPassword;
                this.simpleButtonSetPassword.Enabled = !this.EditExistingFile;
            }
            else if (protectionMode == EnvironmentProtectionTypes.StandardPassword)
            {
                this.labelProtectInfo.ImageOptions.SvgImage = CloudAdminResources.SvgImages.lock_warning;
                this.labelProtectInfo.Text = Resources.FileEnvironment_DetailsProtectStandard;
                this.simpleButtonSetPassword.Enabled = false;
            }

            this.VerifySettings();
        }

        private void textEditEnvironmentName_EditValueChanged(object sender, EventArgs e)
        {
            this.VerifySettings();
        }

        private void buttonEditFilename_EditValueChanged(object sender, EventArgs e)
        {
            this.VerifySettings();
        }

        /// <summary>
        /// Replaces each of the three placeholders, matched case-sensitively, with the current
        /// user's special folder. For example, "%AppData%\x\settings.xml" becomes the roaming
        /// application-data folder followed by "\x\settings.xml". Text without placeholders is
        /// returned unchanged.
        /// </summary>
        private string GetPathFromConnectionString(string path)
        {
            if (path.IndexOf("%AppData%") > -1)
            {
                path = path.Replace("%AppData%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            }
            if (path.IndexOf("%Desktop%") > -1)
            {
                path = path.Replace("%Desktop%", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            }
            if (path.IndexOf("%MyDocuments%") > -1)
            {
                path = path.Replace("%MyDocuments%", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            }

            return path;
        }

        /// <summary>
        /// Page 1 Next is only ever set to true here: name and path must be non-empty,
        /// EditExistingFile must be false, and no environment may have been loaded through
        /// CurrentEnvironment. enableNext is then reset, so page 2 Next depends only on the
        /// password rule.
        /// </summary>
        private void VerifySettings()
        {
            bool enableNext = true;
            if (string.IsNullOrEmpty(this.textEditEnvironmentName.Text))
            {
                enableNext = false;
            }

            if (string.IsNullOrEmpty(this.buttonEditFilename.Text))
            {
                enableNext = false;
            }

            if (!this.EditExistingFile)
            {
                if (enableNext && this.m_EditEnvironment == null)
                {
                    this.wizardPage1.AllowNext = true;
                }


                enableNext = true;
                
                // Indices 0 (EnvironmentPassword) and 2 (UsernamePassword) need a password. In
                // create mode with index 0, page 2 Next stays off until Set Password succeeds,
                // then turns on.
                if (comboBoxEditProtectionMode.SelectedIndex == 0 || comboBoxEditProtectionMode.SelectedIndex == 2)
                {
                    if (string.IsNullOrEmpty(this.protectInfoPwd))
                    {
                        enableNext = false;
                    }
                    else
                    {
                        enableNext = true;
                    }

                }
            }

            // While EditExistingFile is true, page 2 Next is always off.
            this.wizardPage2.AllowNext = false;
            if (!this.EditExistingFile)
            {
                this.wizardPage2.AllowNext = enableNext;
            }
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditFilename;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraEditors.CheckEdit checkEditConnectAfterCreate;
        private DevExpress.XtraEditors.TextEdit textEditEnvironmentName;
        private DevExpress.XtraEditors.LabelControl labelFile;
        private DevExpress.XtraEditors.LabelControl labelEnvironment;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditProtectionMode;
        private DevExpress.XtraEditors.LabelControl labelProtectInfo;
        private DevExpress.XtraEditors.LabelControl labelControlProtection;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetPassword;

        /// <summary>
        /// Disposes the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Pages order decides navigation: welcome (hidden), page 1, page 2, completion. The
        /// name, path and combo change handlers and the password button click are wired here; the
        /// validation and page-change handlers are wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.textEditEnvironmentName = new DevExpress.XtraEditors.TextEdit();
            this.labelFile = new DevExpress.XtraEditors.LabelControl();
            this.labelEnvironment = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditFilename = new DevExpress.XtraEditors.ButtonEdit();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.simpleButtonSetPassword = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditProtectionMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelProtectInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProtection = new DevExpress.XtraEditors.LabelControl();
            this.checkEditConnectAfterCreate = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEnvironmentName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFilename.Properties)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProtectionMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConnectAfterCreate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPage2,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(624, 413);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(407, 281);
            this.welcomeWizardPage1.Visible = false;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.textEditEnvironmentName);
            this.wizardPage1.Controls.Add(this.labelFile);
            this.wizardPage1.Controls.Add(this.labelEnvironment);
            this.wizardPage1.Controls.Add(this.buttonEditFilename);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(592, 270);
            // 
            // textEditEnvironmentName
            // 
            this.textEditEnvironmentName.Location = new System.Drawing.Point(151, 16);
            this.textEditEnvironmentName.Name = "textEditEnvironmentName";
            this.textEditEnvironmentName.Size = new System.Drawing.Size(438, 20);
            this.textEditEnvironmentName.TabIndex = 1;
            this.textEditEnvironmentName.EditValueChanged += new System.EventHandler(this.textEditEnvironmentName_EditValueChanged);
            // 
            // labelFile
            // 
            this.labelFile.Location = new System.Drawing.Point(15, 51);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(16, 13);
            this.labelFile.TabIndex = 2;
            this.labelFile.Text = "File";
            // 
            // labelEnvironment
            // 
            this.labelEnvironment.Location = new System.Drawing.Point(15, 19);
            this.labelEnvironment.Name = "labelEnvironment";
            this.labelEnvironment.Size = new System.Drawing.Size(89, 13);
            this.labelEnvironment.TabIndex = 0;
            this.labelEnvironment.Text = "Environment name";
            // 
            // buttonEditFilename
            // 
            this.buttonEditFilename.Location = new System.Drawing.Point(151, 48);
            this.buttonEditFilename.Name = "buttonEditFilename";
            this.buttonEditFilename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditFilename.Size = new System.Drawing.Size(438, 20);
            this.buttonEditFilename.TabIndex = 3;
            this.buttonEditFilename.EditValueChanged += new System.EventHandler(this.buttonEditFilename_EditValueChanged);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(407, 281);
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.simpleButtonSetPassword);
            this.wizardPage2.Controls.Add(this.comboBoxEditProtectionMode);
            this.wizardPage2.Controls.Add(this.labelProtectInfo);
            this.wizardPage2.Controls.Add(this.labelControlProtection);
            this.wizardPage2.Controls.Add(this.checkEditConnectAfterCreate);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(592, 270);
            // 
            // simpleButtonSetPassword
            // 
            this.simpleButtonSetPassword.Location = new System.Drawing.Point(477, 14);
            this.simpleButtonSetPassword.Name = "simpleButtonSetPassword";
            this.simpleButtonSetPassword.Size = new System.Drawing.Size(112, 24);
            this.simpleButtonSetPassword.TabIndex = 17;
            this.simpleButtonSetPassword.Text = "Set Password";
            this.simpleButtonSetPassword.Click += new System.EventHandler(this.simpleButtonSetPassword_Click);
            // 
            // comboBoxEditProtectionMode
            // 
            this.comboBoxEditProtectionMode.Location = new System.Drawing.Point(151, 16);
            this.comboBoxEditProtectionMode.Name = "comboBoxEditProtectionMode";
            this.comboBoxEditProtectionMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditProtectionMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditProtectionMode.Size = new System.Drawing.Size(320, 20);
            this.comboBoxEditProtectionMode.TabIndex = 16;
            this.comboBoxEditProtectionMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditProtectionMode_SelectedIndexChanged);
            // 
            // labelProtectInfo
            // 
            this.labelProtectInfo.Appearance.Options.UseTextOptions = true;
            this.labelProtectInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelProtectInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelProtectInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelProtectInfo.Location = new System.Drawing.Point(15, 54);
            this.labelProtectInfo.Name = "labelProtectInfo";
            this.labelProtectInfo.Size = new System.Drawing.Size(574, 79);
            this.labelProtectInfo.TabIndex = 15;
            this.labelProtectInfo.Text = "Info";
            // 
            // labelControlProtection
            // 
            this.labelControlProtection.Location = new System.Drawing.Point(15, 19);
            this.labelControlProtection.Name = "labelControlProtection";
            this.labelControlProtection.Size = new System.Drawing.Size(49, 13);
            this.labelControlProtection.TabIndex = 14;
            this.labelControlProtection.Text = "Protection";
            // 
            // checkEditConnectAfterCreate
            // 
            this.checkEditConnectAfterCreate.EditValue = true;
            this.checkEditConnectAfterCreate.Location = new System.Drawing.Point(15, 232);
            this.checkEditConnectAfterCreate.Name = "checkEditConnectAfterCreate";
            this.checkEditConnectAfterCreate.Properties.AutoWidth = true;
            this.checkEditConnectAfterCreate.Properties.Caption = "Connect after create";
            this.checkEditConnectAfterCreate.Size = new System.Drawing.Size(124, 20);
            this.checkEditConnectAfterCreate.TabIndex = 13;
            // 
            // FileEnvWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 413);
            this.Controls.Add(this.wizardControl1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileEnvWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FileEnvironmentDialog";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEnvironmentName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFilename.Properties)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProtectionMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConnectAfterCreate.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}

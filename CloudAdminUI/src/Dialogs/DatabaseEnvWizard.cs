/*
 * Runs a wizard that either connects to an existing SQL database or creates one, on a server, on
 * Azure or after installing SQL Express, and hands the result back as an environment record. The
 * select-action radio group drives everything: its string value decides where the
 * SelectedPageChanging handler routes, which controls the layout helpers show, and which scripts
 * the background worker queues. The text and combo handlers recompute AllowNext for the creation,
 * license and access pages on every edit. Moving forward off the creation and license pages runs
 * connection and license checks that can cancel the move. Entering the progress page starts the
 * background worker, which installs SQL Express if chosen, runs the database scripts, writes the
 * license settings and passes its result to the completion handler. One advanced-options dialog
 * instance, m_LicenseText and m_ScriptExecuter are shared between the pages and the worker.
 */
using System;
using DevExpress.XtraEditors;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;
using CloudAdminAPI.DataObjects;
using CommonUIHelper.KeyValue;
using System.Windows.Forms;
using CommonHelper.Helper;
using System.Threading;
using System.Globalization;
using System.Collections.Generic;
using CloudAdminCommon.Helper;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Layout;
using System.ComponentModel;

namespace CloudAdminUI.Dialogs
{
    public partial class DatabaseEnvWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// These four action keys must equal the values of the radio items declared on
        /// radioGroupAction. Every branch compares the group's EditValue, cast to string, against
        /// them, so renaming only one side makes every comparison false without any error.
        /// </summary>
        const string Action_Connect = "Connect";
        const string Action_CreateSQL = "CreateSQL";
        const string Action_CreateAZURE = "CreateAZURE";
        const string Action_CreateExpress = "CreateExpress";

        /// <summary>
        /// Filled when the license page is left forward. An empty value means no license was
        /// obtained, and that move is then cancelled. DoWork later turns this text into the license
        /// string written to the new database.
        /// </summary>
        private string m_LicenseText = string.Empty;
        /// <summary>
        /// One dialog instance serves both Advanced Settings buttons, so values set from the
        /// creation page also apply to the access connection, and the reverse. The
        /// CurrentEnvironment setter loads it from a stored connection string. Its
        /// AdvancedSettingssConfigured flag decides which overload builds, checks or runs the
        /// connection.
        /// </summary>
        private DatabaseAdvancedOptionsDialog advancedOptionsAccess = new DatabaseAdvancedOptionsDialog();
        /// <summary>
        /// Created at the start of each DoWork run and kept afterwards so the Details button can
        /// show the exception recorded on it. It stays null until the worker has run once.
        /// </summary>
        private ScriptExecuter m_ScriptExecuter;

        /// <summary>
        /// Reads the check box on the action page, which the designer checks by default.
        /// </summary>
        public bool ConnectAfterCreate { get { return checkEditConnectAfterCreate.Checked; } }

        /// <summary>
        /// Reading builds a new record from the access page on each call. Writing loads a stored
        /// record into the access page and cuts the wizard down to the connect flow.
        /// </summary>
        public EnvironmentData CurrentEnvironment
        {
            get
            {
                // The type is always Database and the protection always WindowsAccount, whatever
                // the setter loaded. The auth type is the key of the access combo's selected item,
                // so that combo must have a selection before this getter is read.
                EnvironmentData result = new EnvironmentData()
                {
                    EnvironmentName = textEditEnvironmentName.Text,
                    EnvironmentType = EnvironmentTypes.Database,
                    EnvironmentProtection = EnvironmentProtectionTypes.WindowsAccount,
                    AllUsersEnvironment = checkEditUseForAllProfiles.Checked,
                    AccessAuthType = (SqlAuthTypes)((KeyValueIntString)comboBoxEditAccessAuthentication.SelectedItem).Key
                };

                // True selects field mode, where the server and database fields are used; false
                // selects secure-string mode, where the pasted string is used. These match the
                // values of the two radio items.
                if ((bool)radioGroupDatabaseLocation.EditValue)
                {
                    KeyValueIntString selAuthType = (KeyValueIntString)comboBoxEditAccessAuthentication.SelectedItem;
                    string connStr = string.Empty;
                    // The encryption, certificate trust, timeout, failover, multi-subnet and SPN
                    // values are passed only after the advanced dialog has been configured.
                    // Otherwise the short overload is used, with just server, database, user,
                    // password and auth type.
                    if (advancedOptionsAccess.AdvancedSettingssConfigured)
                    {
                        connStr = SqlHelper.GetConnectionString(textEditAccessDatabaseServer.Text,
                                                                     textEditAccessDatabaseName.Text,
                                                                     textEditAccessUsername.Text,
                                                                     textEditAccessPassword.Text,
                                                                     (SqlAuthTypes)selAuthType.Key,
                                                                     advancedOptionsAccess.Encryption,
                                                                     advancedOptionsAccess.TrustServerCertificate,
                                                                     advancedOptionsAccess.ConnectionTimeoutSeconds,
                                                                     advancedOptionsAccess.FailoverPartner,
                                                                     advancedOptionsAccess.MultiSubnetFailover,
                                                                     advancedOptionsAccess.SPNServer);
                    }
                    else
                    {
                        connStr = SqlHelper.GetConnectionString(textEditAccessDatabaseServer.Text,
                                                                     textEditAccessDatabaseName.Text,
                                                                     textEditAccessUsername.Text,
                                                                     textEditAccessPassword.Text,
                                                                     (SqlAuthTypes)selAuthType.Key);
                            }

                    // The plain connection string is encrypted before it is stored, so in field
                    // mode callers only ever receive the encrypted form.
                    result.ConnectionString = ConnectionHelper.EncryptConnectionString(connStr);

                    }
                    else
                    {
                    // In secure-string mode the pasted text is stored as it is, without
                    // EncryptConnectionString. It must therefore already be in the stored
                    // encrypted form that the setter decrypts.
                    result.ConnectionString = memoEditEncryptedString.Text;
                    }

                return result;
            }
            set
            {
                // The stored connection string is decrypted and parsed once, and every access
                // field and advanced option below is read from this builder.
                SqlCustomConnectionStringBuilder sqlBuilder = new SqlCustomConnectionStringBuilder(ConnectionHelper.DecryptConnectionString(value.ConnectionString));
                textEditEnvironmentName.Text = value.EnvironmentName;
                checkEditUseForAllProfiles.Checked = value.AllUsersEnvironment;
                SqlAuthTypes authType = sqlBuilder.AuthType;
                // A string whose auth type reads as Windows but does not use integrated security
                // is treated as SQL authentication. The credential branch below then fills the
                // user and password.
                if (authType == SqlAuthTypes.WindowsAuthentication && !sqlBuilder.IntegratedSecurity)
                {
                    authType = SqlAuthTypes.SqlAuthentication;
                }

                // Any value other than -1 is selected in the combo directly by its key. With -1,
                // the combo takes the type derived from the connection string instead.
                if ((int)value.AccessAuthType == -1)
                {
                    // old value has to switch to new auth type
                    KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAccessAuthentication, (int)authType);
                }
                else
                {
                    KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAccessAuthentication, (int)value.AccessAuthType);
                    }

                // Windows and integrated Azure AD authentication carry no credentials, so for
                // these types the user and password fields keep whatever they held before.
                if (authType != SqlAuthTypes.WindowsAuthentication && authType != SqlAuthTypes.AzureActiveDirInt)
                    {
                    textEditAccessPassword.Text = sqlBuilder.Password;
                    textEditAccessUsername.Text = sqlBuilder.User;
                        }
                // Server and database name are always filled, whatever the auth type.
                textEditAccessDatabaseServer.Text = sqlBuilder.DatabaseServer;
                textEditAccessDatabaseName.Text = sqlBuilder.DatabaseName;
                // The advanced values are copied unconditionally. Whether they are used later
                // depends on the dialog's own configured flag.
                advancedOptionsAccess.FailoverPartner = sqlBuilder.FailoverPartner;
                advancedOptionsAccess.Encryption = sqlBuilder.Encrypt;
                advancedOptionsAccess.TrustServerCertificate = sqlBuilder.TrustServerCertificate;
                advancedOptionsAccess.ConnectionTimeoutSeconds = sqlBuilder.Timeout;
                advancedOptionsAccess.MultiSubnetFailover = sqlBuilder.MultiSubnetFailover;
                advancedOptionsAccess.SPNServer = sqlBuilder.SPNServer;

                // Hiding the action, creation and license pages, and forcing the Connect action
                // and field mode, makes the routing in SelectedPageChanging treat the run as
                // editing an existing connection.
                wizardPageSelectAction.Visible = false;
                wizardPageCreationAccess.Visible = false;
                wizardPageLicense.Visible = false;
                radioGroupAction.EditValue = Action_Connect;
                radioGroupDatabaseLocation.EditValue = true;
                    }
                }

        /// <summary>
        /// The order of steps matters. InitializeComponent creates the controls. LocalizeControls
        /// fills both auth combos, which must happen before the default texts below are assigned,
        /// because those assignments raise EditValueChanged handlers that read the selected auth
        /// item. The page-change handlers are attached only after the initial layout calls.
        /// </summary>
        public DatabaseEnvWizard(bool createEnvironment)
        {
            InitializeComponent();
            LocalizeControls();

            // These assignments already run SetNextButtonCreatePage through the change handlers of
            // the two fields.
            textEditDatabaseName.Text = "RocketRemoteDesktop";
            textEditUsername.Text = "RocketRDUser";
            // Index 0 selects Connect, field mode and Create new respectively, following the item
            // order declared in the designer.
            radioGroupAction.SelectedIndex = 0;
            radioGroupDatabaseLocation.SelectedIndex = 0;
            radioGroupCreateNew.SelectedIndex = 0;
            checkEditUseEvalLicense.Checked = true;
            // After the completion page is reached, Back is not offered, so no page whose work has
            // already run can be revisited.
            completionWizardPage1.AllowBack = false;

            // event handlers
            buttonEditLicensePath.ButtonClick += new ButtonPressedEventHandler(ButtonEditLicensePath_ButtonClick);
            // The worker's events are wired here and not in the designer. The designer only
            // enables progress reporting, which the ReportProgress call in DoWork requires.
            backgroundWorkerDatabaseCreate.DoWork += new DoWorkEventHandler(backgroundWorkerDatabaseCreate_DoWork);
            backgroundWorkerDatabaseCreate.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerDatabaseCreate_ProgressChanged);
            backgroundWorkerDatabaseCreate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerDatabaseCreate_RunWorkerCompleted);

            // Called directly with null arguments to set the initial license page state; the
            // handler uses neither argument.
            checkEditUseEvalLicense_CheckedChanged(null, null);
            // These three calls bring the access page layout and the availability of the Express
            // option in line with the defaults set above before the form is shown.
            ChangeDatabaseAccessMode();
            SetAccessPageControls();
            CheckSqlExpress();

            // Both F1 and the title-bar help button end in the same help topic.
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(DatabaseWizard_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(DatabaseWizard_HelpRequested);
            // SelectedPageChanging routes and validates before a move. SelectedPageChanged reacts
            // after the new page has become current.
            wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(WizardControl1_SelectedPageChanging);
            wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(WizardControl1_SelectedPageChanged);
        }

        /// <summary>
        /// Runs after a page has become current. It locks Back on the action page, refreshes the
        /// Next state of the access page, and on the progress page starts the database work.
        /// </summary>
        private void WizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
                {
            if (e.Page == wizardPageSelectAction)
                    {
                // Once the action page has been shown, Back is switched off there, so the welcome
                // page cannot be reached again.
                wizardPageSelectAction.AllowBack = false;
                    }
            if (e.Page == wizardPageAccessUser)
                    {
                // Recomputed on entry because defaults may have been copied into the access page,
                // and the confirm field may have been shown or hidden, since the last edit on it.
                SetNextButtonAccessPage();
                }
            if (e.Page == wizardPageExecuteSql)
                {
                // The current UI culture is passed as the worker argument because the pool thread
                // has its own culture. DoWork applies it so that texts produced during script
                // execution follow the UI language.
                backgroundWorkerDatabaseCreate.RunWorkerAsync(System.Threading.Thread.CurrentThread.CurrentUICulture);
                // Both directions stay locked while the worker runs. RunWorkerCompleted enables
                // Next again, and Back stays off.
                wizardPageExecuteSql.AllowBack = false;
                wizardPageExecuteSql.AllowNext = false;
            }
        }

        /// <summary>
        /// Routes and validates page moves by rewriting e.Page or setting e.Cancel. The declared
        /// page order is welcome, action, creation, license, access, progress, completion. With
        /// Connect the flow is action, access, completion. The create actions walk creation,
        /// license, access and progress in order.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
                    {
            if (e.PrevPage == wizardPageSelectAction && e.Direction == DevExpress.XtraWizard.Direction.Forward)
                    {
                // Both later pages are set up here because the action is fixed at this point. The
                // creation and access checks depend on the visibility and enabled states these
                // calls set.
                SetAccessPageControls();
                SetCreatePageControls();

                if ((string)radioGroupAction.EditValue == Action_Connect)
                    {
                    // Connect skips the creation and license pages and goes straight to the access
                    // page.
                    e.Page = wizardPageAccessUser;
                }
            }

            if (e.PrevPage == wizardPageAccessUser && e.Direction == DevExpress.XtraWizard.Direction.Backward)
                {
                // Going back from the access page in the connect flow must also skip the creation
                // and license pages, which were never shown.
                if ((string)radioGroupAction.EditValue == Action_Connect)
            {
                    e.Page = wizardPageSelectAction;
            }
                }

            if (e.PrevPage == wizardPageAccessUser && e.Direction == DevExpress.XtraWizard.Direction.Forward)
                    {
                if ((string)radioGroupAction.EditValue == Action_Connect)
                        {
                    // Connect runs no scripts, so it jumps over the progress page to completion.
                    // The create actions go to the progress page, whose entry starts the worker.
                    e.Page = completionWizardPage1;
                    }
                else
                {
                    e.Page = wizardPageExecuteSql;
                }
            }

            if (e.PrevPage == wizardPageCreationAccess && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if ((string)radioGroupAction.EditValue == Action_CreateExpress)
                {
                    // For Express there is no server to check yet. The move is refused if an
                    // Express instance is already present, because DoWork would otherwise run the
                    // installer again.
                    if (CloudAdminDataAccess.Scripts.EmbeddedInstall.IsExpressInstalled())
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, CloudAdminUI.Properties.Resources.DatabaseWizard_SQLExpress_AlreadyInstalled, CloudAdminResources.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // first check new connection string
                    Exception errorException = null;
                    // The creation credentials are checked against the server together with the
                    // shared advanced options. The result separates an unreachable server from
                    // whether the named database exists.
                    KeyValueIntString dbAuthType = (KeyValueIntString)comboBoxEditAuthentication.SelectedItem;
                    SqlHelper.ConnectionCheckResults checkResult = SqlHelper.CheckConnectionString(
                                                                textEditDatabaseServer.Text,
                                                                textEditDatabaseName.Text,
                                                                textEditUsername.Text,
                                                                textEditPassword.Text,
                                                                (SqlAuthTypes)dbAuthType.Key,
                                                                advancedOptionsAccess.Encryption,
                                                                advancedOptionsAccess.TrustServerCertificate,
                                                                advancedOptionsAccess.ConnectionTimeoutSeconds,
                                                                advancedOptionsAccess.FailoverPartner,
                                                                advancedOptionsAccess.SPNServer,
                                                                string.Empty,
                                                                out errorException);

                    // An unreachable server keeps the user on the page and shows the message of
                    // the exception returned by the check.
                    if (checkResult == SqlHelper.ConnectionCheckResults.ServerNotFound)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,
                            errorException.Message,
                            CloudAdminUI.Properties.Resources.DatabaseWizard_ConnectionCheckedFailed,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }

                    // Create new with a database that already exists asks first, and any answer
                    // other than Yes cancels the move. Use existing with a missing database
                    // cancels with a message. Every other combination continues.
                    if (checkResult == SqlHelper.ConnectionCheckResults.DatabaseExists && (bool)radioGroupCreateNew.EditValue == true)
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show(this,
                            string.Format(CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseOverwriteQuestion, textEditDatabaseName.Text),
                            "Rocket Remote Desktop 2025 (ARM64)",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (checkResult == SqlHelper.ConnectionCheckResults.DatabaseNotExists && (bool)radioGroupCreateNew.EditValue == false)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Format(CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseNotExists, textEditDatabaseName.Text),
                            CloudAdminResources.Resources.Information,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }

                    // On Azure the creation user is also the access user. The credentials are
                    // copied, and the confirm field is set equal to the password so the access
                    // page can allow Next.
                    if ((string)radioGroupAction.EditValue == Action_CreateAZURE)
                    {
                        // copy values for access
                        textEditAccessUsername.Text = textEditUsername.Text;
                        textEditAccessPassword.Text = textEditPassword.Text;
                        textEditAccessConfirmPassword.Text = textEditPassword.Text;
                    }
                }

                // now setting default values onto the access page

                if (string.IsNullOrEmpty(textEditEnvironmentName.Text))
                {
                    // The environment name defaults to the database name only when it is empty, so
                    // a name typed earlier survives going back and forward.
                    textEditEnvironmentName.Text = textEditDatabaseName.Text;
                }

                // For a new SQL or Express database the access server and name always follow the
                // creation page, since SetAccessPageControls disables those fields for create
                // actions. For other actions they are filled only when empty.
                if (string.IsNullOrEmpty(textEditAccessDatabaseName.Text) ||
                     (string)radioGroupAction.EditValue == Action_CreateSQL || (string)radioGroupAction.EditValue == Action_CreateExpress)
                {
                    textEditAccessDatabaseName.Text = textEditDatabaseName.Text;
                }

                if (string.IsNullOrEmpty(textEditAccessDatabaseServer.Text) ||
                     (string)radioGroupAction.EditValue == Action_CreateSQL || (string)radioGroupAction.EditValue == Action_CreateExpress)
                {
                    textEditAccessDatabaseServer.Text = textEditDatabaseServer.Text;
                }
            }

            // Leaving the license page forward reads either the evaluation license or the chosen
            // file. An empty result cancels the move, and m_LicenseText then stays empty.
            if (e.PrevPage == wizardPageLicense && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                m_LicenseText = LicenseHelper.GetLicenseText(checkEditUseEvalLicense.Checked, buttonEditLicensePath.Text);
                if (m_LicenseText == string.Empty)
                {
                    e.Cancel = true;
                }
            }
            }

        /// <summary>
        /// Applies resource texts and icons. Radio descriptions are assigned by item index, so the
        /// indexes here must follow the item order declared in the designer.
        /// </summary>
        private void LocalizeControls()
        {
            this.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_Title;
            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.Datasource;

            // Items 0 to 3 are Connect, CreateSQL, CreateAZURE and CreateExpress, in designer
            // order.
            radioGroupAction.Properties.Items[0].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_ConnectExistingDatabase;
            radioGroupAction.Properties.Items[1].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_CreateNewDatabase;
            radioGroupAction.Properties.Items[2].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_CreateNewDatabaseAzure;
            radioGroupAction.Properties.Items[3].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_CreateNewDatabaseSQLExpress;

            checkEditConnectAfterCreate.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_ConnectAfterCreate;
            checkEditUseEvalLicense.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_UseEvalLicense;
            labelEnvironmentName.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_EnvironmentName;
            labelLicensePath.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_LicensePath;

            labelDatabaseName.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseName;
            labelAccessDatabaseName.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseName;
            labelDatabaseServer.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseServer;
            labelAccessDatabaseServer.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseServer;
            labelUsername.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_Username;
            labelAccessUsername.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_Username;
            labelPassword.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_Password;
            labelConfirmPassword.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_ConfirmPassword;
            labelAccessPassword.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_Password;
            labelAccessConfirmPassword.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_ConfirmPassword;
            labelControlAuthentication.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_Authentication;
            labelAccessAuthentication.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_Authentication;

            // Both auth combos are filled here. Every later handler casts their SelectedItem to
            // KeyValueIntString and reads its Key as an SqlAuthTypes value.
            CloudAdminUI.Helper.SqlAuthComboHelper.FillSqlAuthComboEdit(comboBoxEditAuthentication);
            CloudAdminUI.Helper.SqlAuthComboHelper.FillSqlAuthComboEdit(comboBoxEditAccessAuthentication);

            checkEditUseForAllProfiles.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_UseConnectionForAll;
            labelSqlExpressSACreds.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_SqlExpressSACreds;

            labelInfoEncrypted.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AccessInfoEncrypted;
            labelInfoEncrypted.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Information;

            // Item 0 carries the value true (Create new) and item 1 the value false (Use
            // existing). The handlers cast EditValue to bool.
            radioGroupCreateNew.Properties.Items[0].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_CreateDatabase_CreateNew;
            radioGroupCreateNew.Properties.Items[1].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_CreateDatabase_UseExisting;

            // Item 0 is field mode (true) and item 1 secure-string mode (false), matching the
            // casts in ChangeDatabaseAccessMode and the getter.
            radioGroupDatabaseLocation.Properties.Items[0].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_LocationOfDatabase;
            radioGroupDatabaseLocation.Properties.Items[1].Description = CloudAdminUI.Properties.Resources.DatabaseWizard_PasteConnectionString;

            simpleButtonAccessAdvancedSettings.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings;
            simpleButtonCreateAdvancedSettings.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings;

            // pages
            wizardPageAccessUser.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AccessPage_Title;
            wizardPageAccessUser.DescriptionText = CloudAdminUI.Properties.Resources.DatabaseWizard_AccessPage_Description;

            wizardPageCreationAccess.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_CreatePage_Title;
            wizardPageCreationAccess.DescriptionText = CloudAdminUI.Properties.Resources.DatabaseWizard_CreatePage_Description;

            wizardPageLicense.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_LicensePage_Title;
            wizardPageLicense.DescriptionText = CloudAdminUI.Properties.Resources.DatabaseWizard_LicensePage_Description;

            wizardPageSelectAction.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_ActionPage_Title;
            wizardPageSelectAction.DescriptionText = CloudAdminUI.Properties.Resources.DatabaseWizard_ActionPage_Description;

            wizardPageExecuteSql.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_ProgressPage_Title;
            wizardPageExecuteSql.DescriptionText = CloudAdminUI.Properties.Resources.DatabaseWizard_ProgressPage_Description;

            // page progress
            labelInfoSQLExpress.ImageOptions.SvgImage = CloudAdminResources.SvgImages.warning;
            // This warning label sits on the creation page and is shown only for the Express
            // action, by SetCreatePageControls.
            labelInfoSQLExpress.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_SQLExpress_NetworkConfiguration;
            labelExecutionStep.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_ExecutingScripts;
            simpleButtonTestConnectionAccess.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_TestConnection;
        }

        /// <summary>
        /// F1 is routed to the button handler with null arguments, which that handler accepts.
        /// </summary>
        private void DatabaseWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DatabaseWizard_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Setting Cancel stops the form from entering its default help mode, so a click opens the
        /// topic directly.
        /// </summary>
        private void DatabaseWizard_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (e != null)
            {
                e.Cancel = true;
            }

            HelpFileCaller.OpenHelpTopic(HelpTopicIds.DBWiz_DatabaseWizard);
        }

        /// <summary>
        /// Switches the access page between field mode and secure-string mode. It toggles
        /// visibility and moves controls to other table rows so the visible ones sit together.
        /// </summary>
        private void ChangeDatabaseAccessMode()
        {
            // Before the radio group has a value, field mode is assumed.
            bool locationSelected = true;
            if (radioGroupDatabaseLocation.EditValue != null)
            {
                locationSelected = (bool)radioGroupDatabaseLocation.EditValue;
            }

            textEditAccessDatabaseServer.Visible = locationSelected;
            labelAccessDatabaseName.Visible = locationSelected;
            textEditAccessDatabaseName.Visible = locationSelected;
            labelAccessUsername.Visible = locationSelected;
            labelAccessPassword.Visible = locationSelected;
            textEditAccessUsername.Visible = locationSelected;
            textEditAccessPassword.Visible = locationSelected;
            // Shows the confirm field only for a new SQL database in field mode.
            // SetAccessPageControls sets it again when the action page is left.
            textEditAccessConfirmPassword.Visible = (locationSelected == true && (string)radioGroupAction.EditValue == Action_CreateSQL) ? true : false;
            labelAccessAuthentication.Visible = locationSelected;
            comboBoxEditAccessAuthentication.Visible = locationSelected;
            simpleButtonAccessAdvancedSettings.Visible = locationSelected;

            memoEditEncryptedString.Visible = !locationSelected;
            labelInfoEncrypted.Visible = !locationSelected;

            // Row and span changes are batched between SuspendLayout and ResumeLayout so the table
            // panel lays out once.
            tablePanelAccessPage.SuspendLayout();

            if (locationSelected)
            {
                // In field mode the test and advanced buttons share row 8. Row 7 holds only the
                // confirm password controls, which Connect does not show, so with Connect the
                // buttons move up into row 7. The memo and info label go to rows 8 to 10, where
                // they are hidden in this mode.
                int testButtonRow = 8;

                if ((string)radioGroupAction.EditValue == Action_Connect)
                {
                    testButtonRow = 7;
                }

                tablePanelAccessPage.SetRow(simpleButtonTestConnectionAccess, testButtonRow);
                tablePanelAccessPage.SetRow(simpleButtonAccessAdvancedSettings, testButtonRow);
                tablePanelAccessPage.SetRow(memoEditEncryptedString, 8);
                tablePanelAccessPage.SetRowSpan(memoEditEncryptedString, 2);
                tablePanelAccessPage.SetRow(labelInfoEncrypted, 10);
                tablePanelAccessPage.SetColumn(labelInfoEncrypted, 1);
                tablePanelAccessPage.SetRowSpan(labelInfoEncrypted, 1);
                tablePanelAccessPage.SetColumnSpan(labelInfoEncrypted, 1);
                tablePanelAccessPage.SetColumnSpan(checkEditUseForAllProfiles, 2);
            }
            else
            {
                // In secure-string mode the memo spans rows 2 to 4, next to the relabelled server
                // label. The buttons sit in row 5, and the info label covers rows 6 and 7 across
                // both columns.
                tablePanelAccessPage.SetRow(simpleButtonTestConnectionAccess, 5);
                tablePanelAccessPage.SetRow(simpleButtonAccessAdvancedSettings, 5);
                tablePanelAccessPage.SetRow(memoEditEncryptedString, 2);
                tablePanelAccessPage.SetRowSpan(memoEditEncryptedString, 3);
                tablePanelAccessPage.SetRow(labelInfoEncrypted, 6);
                tablePanelAccessPage.SetColumn(labelInfoEncrypted, 0);
                tablePanelAccessPage.SetRowSpan(labelInfoEncrypted, 2);
                tablePanelAccessPage.SetColumnSpan(labelInfoEncrypted, 2);
                tablePanelAccessPage.SetColumnSpan(checkEditUseForAllProfiles, 2);
        }

            tablePanelAccessPage.ResumeLayout();

            // In secure-string mode the server label serves as the caption of the pasted
            // connection string.
            labelAccessDatabaseServer.Text = locationSelected ?
                                                CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseServer :
                                                CloudAdminUI.Properties.Resources.DatabaseWizard_AccessConnectionString;
        }

        /// <summary>
        /// Called at start-up and when the action page is left forward. It decides which access
        /// fields can be edited and which controls appear for the chosen action.
        /// </summary>
        private void SetAccessPageControls()
        {
            string accessAction = (string)radioGroupAction.EditValue;

            labelAccessConfirmPassword.Visible = (accessAction == Action_CreateSQL);
            textEditAccessConfirmPassword.Visible = (accessAction == Action_CreateSQL);

            textEditAccessDatabaseServer.Enabled = (accessAction == Action_Connect);
            textEditAccessDatabaseName.Enabled = (accessAction == Action_Connect);

            // For every create action the access server and database name are locked, because they
            // are copied from the creation page. The location radio row is hidden, so only field
            // mode is offered. The isCreateAction assignments set the final state of the confirm
            // and server controls.
            bool isCreateAction = (accessAction == Action_CreateExpress ||
                                 accessAction == Action_CreateAZURE ||
                                 accessAction == Action_CreateSQL);

            textEditAccessConfirmPassword.Visible = isCreateAction;
            labelAccessConfirmPassword.Visible = isCreateAction;
            textEditAccessDatabaseName.Enabled = !isCreateAction;
            textEditAccessDatabaseServer.Enabled = !isCreateAction;
            radioGroupDatabaseLocation.Visible = !isCreateAction;
            tablePanelAccessPage.Rows[0].Visible = !isCreateAction;
            // Testing the access connection is offered only for Connect. For the create actions
            // the database is only set up once the worker has run.
            simpleButtonTestConnectionAccess.Visible = ((string)radioGroupAction.EditValue == Action_Connect);

            // Azure always uses an existing database: the choice is forced to Use existing, and
            // the group is disabled below.
            if ((string)radioGroupAction.EditValue == Action_CreateAZURE)
            {
                radioGroupCreateNew.EditValue = false;
            }
            radioGroupCreateNew.Enabled = ((string)radioGroupAction.EditValue != Action_CreateAZURE);
        }

        /// <summary>
        /// Sets up the creation page for the chosen action. Express shows the sa credentials row
        /// and the confirm password, hides the auth row, and fixes the server and user. The other
        /// actions show the auth combo and the create or use-existing choice.
        /// </summary>
        private void SetCreatePageControls()
        {
            bool isSqlExpress = (string)radioGroupAction.EditValue == Action_CreateExpress;

            labelConfirmPassword.Visible = isSqlExpress;
            textEditConfirmPassword.Visible = isSqlExpress;
            labelSqlExpressSACreds.Visible = isSqlExpress;

            // Row 2 holds the sa credentials label and row 3 the auth combo, so exactly one of the
            // two rows is visible.
            tablePanel1.Rows[2].Visible = isSqlExpress;
            tablePanel1.Rows[3].Visible = !isSqlExpress;

            labelControlAuthentication.Visible = !isSqlExpress;
            comboBoxEditAuthentication.Visible = !isSqlExpress;
            textEditDatabaseServer.Enabled = !isSqlExpress;
            textEditUsername.Enabled = !isSqlExpress;
            radioGroupCreateNew.Visible = !isSqlExpress;

            labelInfoSQLExpress.Visible = isSqlExpress;

            // SetCell takes the row, then the column. Express puts the warning label in row 8
            // across both columns and moves the hidden radio group to row 7; the other actions
            // swap them back.
            if (isSqlExpress)
            {
                tablePanel1.SetCell(radioGroupCreateNew, 7, 1);
                tablePanel1.SetCell(labelInfoSQLExpress, 8, 0);
                tablePanel1.SetColumnSpan(radioGroupCreateNew, 1);
                tablePanel1.SetColumnSpan(labelInfoSQLExpress, 2);
            }
            else
            {
                tablePanel1.SetCell(radioGroupCreateNew, 8, 0);
                tablePanel1.SetCell(labelInfoSQLExpress, 7, 1);
                tablePanel1.SetColumnSpan(radioGroupCreateNew, 2);
                tablePanel1.SetColumnSpan(labelInfoSQLExpress, 1);
            }

            // Express always installs on this machine with SQL authentication as sa. These values
            // are forced here, and the server and user fields were disabled above.
            if (isSqlExpress)
            {
                KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAuthentication, (int)SqlAuthTypes.SqlAuthentication);
                textEditDatabaseServer.Text = System.Environment.MachineName;
                textEditUsername.Text = "sa";
            }

            // Called directly so the enabled states and the Next button follow the forced auth
            // type.
            comboBoxEditAuthentication_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Only the ellipsis button opens the file dialog. The dialog starts in the folder of the
        /// current path and pre-fills an xml file pattern.
        /// </summary>
        private void ButtonEditLicensePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                using (XtraOpenFileDialog dlg = new XtraOpenFileDialog())
                {
                    dlg.RestoreDirectory = true;
                    dlg.Title = CloudAdminUI.Properties.Resources.EnvironmentManager_ChooseLicenseFile;
                    dlg.InitialDirectory = Files.GetDirectoryFromPath(buttonEditLicensePath.Text);
                    dlg.FileName = "*.xml";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        buttonEditLicensePath.Text = dlg.FileName;
                        // The caret is moved to the end so the file name part of a long path stays
                        // in view.
                        buttonEditLicensePath.Select(buttonEditLicensePath.Text.Length, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Enables the Express action only when the installer executable exists in a sqlexpress
        /// folder below the current working directory. The result therefore depends on the
        /// process's working directory, not on where the executable lies.
        /// </summary>
        private void CheckSqlExpress()
        {
            bool expressAvailable = false;
            // Any exception from building the path or checking the file leaves the option
            // unavailable.
            try
            {
                string fileName = System.IO.Path.Combine(Environment.CurrentDirectory, "sqlexpress", "SQL2022-SSEI-Expr.exe");
                expressAvailable = System.IO.File.Exists(fileName);
            }
            catch (Exception)
            {
                // ignore errors
            }

            radioGroupAction.Properties.Items.GetItemByValue(Action_CreateExpress).Enabled = expressAvailable;

            // If Express was selected but is unavailable, the selection falls back to Connect.
            if (!expressAvailable && (string)radioGroupAction.EditValue == Action_CreateExpress)
            {
                radioGroupAction.EditValue = Action_Connect;
            }
        }

        /// <summary>
        /// With the evaluation license the path field is disabled. Next is recomputed on every
        /// toggle.
        /// </summary>
        private void checkEditUseEvalLicense_CheckedChanged(object sender, EventArgs e)
        {
            labelLicensePath.Enabled = !checkEditUseEvalLicense.Checked;
            buttonEditLicensePath.Enabled = !checkEditUseEvalLicense.Checked;

            SetNextButtonLicensePage();
        }

        /// <summary>
        /// Each creation field change reruns the same Next check.
        /// </summary>
        private void textEditDatabaseServer_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonCreatePage();
        }

        private void textEditDatabaseName_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonCreatePage();
        }

        private void textEditUsername_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonCreatePage();
        }

        private void textEditPassword_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonCreatePage();
        }

        private void textEditConfirmPassword_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonCreatePage();
        }

        /// <summary>
        /// Next on the creation page needs server and database name. Windows and integrated Azure
        /// AD need nothing more, device-code Azure AD also needs a user, and all other types need
        /// user and password. A visible confirm field must also match. Example: SQL auth with a
        /// user, password "x" and a visible confirm "y" gives false.
        /// </summary>
        private void SetNextButtonCreatePage()
        {
            if (!string.IsNullOrEmpty(textEditDatabaseServer.Text) && !string.IsNullOrEmpty(textEditDatabaseName.Text))
            {
                KeyValueIntString selectedAuth = (KeyValueIntString)comboBoxEditAuthentication.SelectedItem;

                if (selectedAuth.Key == (int)SqlAuthTypes.WindowsAuthentication || selectedAuth.Key == (int)SqlAuthTypes.AzureActiveDirInt)
                {
                    wizardPageCreationAccess.AllowNext = true;
                }
                else if (!string.IsNullOrEmpty(textEditUsername.Text))
                {
                    if (selectedAuth.Key == (int)SqlAuthTypes.AzureActiveDirDevice)
                    {
                        wizardPageCreationAccess.AllowNext = true;
                    }
                    else if (!string.IsNullOrEmpty(textEditPassword.Text))
                    {
                        // The confirm field is visible only for Express, so for the other actions
                        // one password entry is enough.
                        if (textEditConfirmPassword.Visible)
                        {
                            wizardPageCreationAccess.AllowNext = (textEditConfirmPassword.Text == textEditPassword.Text);
                        }
                        else
                        {
                            wizardPageCreationAccess.AllowNext = true;
                        }
                    }
                    else
                    {
                        wizardPageCreationAccess.AllowNext = false;
                    }
                }
                else
                {
                    wizardPageCreationAccess.AllowNext = false;
                }
            }
            else
            {
                wizardPageCreationAccess.AllowNext = false;
            }
        }

        /// <summary>
        /// Runs the same checks for the access page, plus a required environment name. In
        /// secure-string mode only non-empty pasted text is needed. Each success path enables Next
        /// and the test button and returns. Every other path, including a password mismatch, falls
        /// through to disabling both.
        /// </summary>
        private void SetNextButtonAccessPage()
        {
            // Read first because every branch except secure-string mode depends on the selected
            // auth type.
            SqlAuthTypes selectedAuth = (SqlAuthTypes)((KeyValueIntString)comboBoxEditAccessAuthentication.SelectedItem).Key;

            if (!string.IsNullOrEmpty(textEditEnvironmentName.Text))
            {
                if ((bool)radioGroupDatabaseLocation.EditValue)
                {
                    if (!string.IsNullOrEmpty(textEditAccessDatabaseServer.Text) && !string.IsNullOrEmpty(textEditAccessDatabaseName.Text))
                    {
                        if ((selectedAuth == SqlAuthTypes.WindowsAuthentication || selectedAuth == SqlAuthTypes.AzureActiveDirInt))
                        {
                            wizardPageAccessUser.AllowNext = true;
                            simpleButtonTestConnectionAccess.Enabled = true;
                            return;
                        }
                        else if (!string.IsNullOrEmpty(textEditAccessUsername.Text))
                        {
                            if (selectedAuth == SqlAuthTypes.AzureActiveDirDevice)
                            {
                                wizardPageAccessUser.AllowNext = true;
                                simpleButtonTestConnectionAccess.Enabled = true;
                                return;
                            }
                            else if (!string.IsNullOrEmpty(textEditAccessPassword.Text))
                            {
                                if (textEditAccessConfirmPassword.Visible)
                                {
                                    if (textEditAccessConfirmPassword.Text == textEditAccessPassword.Text)
                                    {
                                        wizardPageAccessUser.AllowNext = true;
                                        simpleButtonTestConnectionAccess.Enabled = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    wizardPageAccessUser.AllowNext = true;
                                    simpleButtonTestConnectionAccess.Enabled = true;
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The pasted string is not parsed here; the test button is the way to check
                    // it.
                    if (memoEditEncryptedString.Text.Length > 0)
                    {
                        wizardPageAccessUser.AllowNext = true;
                        simpleButtonTestConnectionAccess.Enabled = true;
                        return;
                    }
                }
            }

            // Common exit for every failed condition above.
            wizardPageAccessUser.AllowNext = false;
            simpleButtonTestConnectionAccess.Enabled = false;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. It fills the progress bar, shows the status text and
        /// icon, and enables Next so the completion page can be reached whatever the result.
        /// </summary>
        private void backgroundWorkerDatabaseCreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 100;
            labelExecutionStatus.Visible = true;
            wizardPageExecuteSql.AllowNext = true;

            // The result is the ScriptExecuteResults value that DoWork placed in e.Result.
            ScriptExecuteResults result = (ScriptExecuteResults)e.Result;

            if (result == ScriptExecuteResults.NoError)
            {
                this.labelExecutionStep.Visible = false;
                this.labelExecutionStatus.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_CreateDatabaseSuccessful;
                this.labelExecutionStatus.ImageOptions.SvgImage = CloudAdminResources.SvgImages.check;
            }
            else
            {
                this.labelExecutionStatus.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ErrorCircle;

                // Express download and install failures get their own texts. Every other error
                // shows the generic creation failure text.
                if (result == ScriptExecuteResults.Download_failed)
                {
                    this.labelExecutionStatus.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_SQLExpress_DownloadFailed;
                }
                else if (result == ScriptExecuteResults.Installation_failed)
                {
                    this.labelExecutionStatus.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_SQLExpress_InstallFailed;
                }
                else
                {
                    this.labelExecutionStatus.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_CreateDatabaseFailed;
                }

                // The Details button shows the exception recorded on m_ScriptExecuter, and the
                // result is kept in its Tag.
                simpleButtonErrorDetails.Visible = true;
                simpleButtonErrorDetails.Tag = result;
            }
        }

        /// <summary>
        /// Handles ReportProgress calls from the worker. A non-null user state is cast to string
        /// and replaces the step label; reports without one only move the bar.
        /// </summary>
        private void backgroundWorkerDatabaseCreate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarControl1.EditValue = e.ProgressPercentage;
            if (e.UserState != null)
        {
                this.labelExecutionStep.Text = (string)e.UserState;
            }
        }

        /// <summary>
        /// Runs on a pool thread. It installs SQL Express if that action is chosen, queues the
        /// scripts on a new ScriptExecuter and runs them, and on success stores the license and
        /// version settings in the database. Exceptions inside the try are turned into result
        /// values rather than thrown.
        /// </summary>
        private void backgroundWorkerDatabaseCreate_DoWork(object sender, DoWorkEventArgs e)
        {
            // use the caller's UI culture for the script execution
            CultureInfo culture = e.Argument as CultureInfo;
            // A missing or non-culture argument leaves the thread's culture unchanged.
            if (culture != null)
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }

            // The creation auth type is what the executer uses to log in and create. The access
            // auth type decides the login later used to reach the database and whether an access
            // user script is added.
            KeyValueIntString accessAuth = (KeyValueIntString)comboBoxEditAccessAuthentication.SelectedItem;
            KeyValueIntString authType = (KeyValueIntString)comboBoxEditAuthentication.SelectedItem;
            SqlAuthTypes accessAuthType = (SqlAuthTypes)(accessAuth.Key);
            SqlAuthTypes sqlAuthType = (SqlAuthTypes)(authType.Key);

            // set up script executer
            m_ScriptExecuter = new ScriptExecuter()
            {
                AssemblyName = "CloudAdminDataAccess.dll",
                RootNamespace = "CloudAdminDataAccess.",

                DatabaseServer = textEditAccessDatabaseServer.Text,
                DatabaseName = textEditAccessDatabaseName.Text,
                DatabaseCreateUser = textEditUsername.Text,
                DatabaseCreatePassword = textEditPassword.Text,
                DatabaseCreateAuth = sqlAuthType,
                DatabaseAccessUser = textEditAccessUsername.Text,
                DatabaseAccessPassword = textEditAccessPassword.Text,
                DatabaseAccessAuth = accessAuthType
            };

            // Any unexpected exception below ends as Unknown_Error, and the exception is kept on
            // m_ScriptExecuter for the Details button.
            try
            {
                // download and execute SqlExpress installer
                if ((string)radioGroupAction.EditValue == Action_CreateExpress)
                {
                    try
                    {
                        // Progress 1, with its own step label, marks the install stage before any
                        // script runs.
                        this.backgroundWorkerDatabaseCreate.ReportProgress(1, "SQL Express");
                        // Installs on this machine in SQL security mode, with network protocols
                        // left enabled and the browser service set to start automatically. The
                        // creation password becomes the sysadmin password.
                        CloudAdminDataAccess.Scripts.EmbeddedInstall sqlExpressInstaller = new CloudAdminDataAccess.Scripts.EmbeddedInstall()
                    {
                            DisableNetworkProtocols = false,
                        SysadminPassword = textEditPassword.Text,
                            UseSQLSecurityMode = true,
                            TargetComputer = System.Environment.MachineName,
                            AutostartSQLBrowserService = true
                        };

                        // The wait cursor is reset in the finally block on every exit from the
                        // install stage.
                        Cursor.Current = Cursors.WaitCursor;

                        // Each step stops the worker with its own result: a failed download gives
                        // Download_failed and a failed install gives Installation_failed. On these
                        // two paths no exception is recorded.
                        if (!sqlExpressInstaller.DownloadSetupFiles())
                        {
                            e.Result = ScriptExecuteResults.Download_failed;
                            return;
                        }

                        if (!sqlExpressInstaller.InstallExpress())
                        {
                            e.Result = ScriptExecuteResults.Installation_failed;
                            return;
                        }

                        // The setup file is removed only after a successful install.
                        sqlExpressInstaller.RemoveSetupFile();
                    }
                    catch (Exception execEx)
                    {
                        // An exception during the install stage is reported as an installation
                        // failure, and its details are kept for the Details button.
                        e.Result = ScriptExecuteResults.Installation_failed;
                        m_ScriptExecuter.ExecutionException = execEx;
                        return;
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }

                // Create new adds the database creation script to the creation list. Use existing
                // runs only the schema scripts below.
                if ((bool)radioGroupCreateNew.EditValue)
                {
                    // add additional db creation script
                    m_ScriptExecuter.ExecuteCreateDatabaseScripts.Add("Scripts.Main.CreateDatabase.sql");
                }
                // When configured, only failover partner, encryption, certificate trust and
                // timeout are passed to the executer.
                if (advancedOptionsAccess.AdvancedSettingssConfigured)
                {
                    // set optional advanced settings
                    m_ScriptExecuter.FailoverPartner = advancedOptionsAccess.FailoverPartner;
                    m_ScriptExecuter.UseSSLEncryption = advancedOptionsAccess.Encryption;
                    m_ScriptExecuter.TrustServerCertificate = advancedOptionsAccess.TrustServerCertificate;
                    m_ScriptExecuter.ConnectionTimeout = advancedOptionsAccess.ConnectionTimeoutSeconds;
                }
                // By operator precedence this reads (Create new and (SQL or Azure)) or Express, so
                // Express always creates the database whatever the create-new choice. Azure does
                // not reach this branch, because its choice is forced to Use existing.
                if ((bool)radioGroupCreateNew.EditValue &&
                     ((string)radioGroupAction.EditValue == Action_CreateSQL || (string)radioGroupAction.EditValue == Action_CreateAZURE) || (string)radioGroupAction.EditValue == Action_CreateExpress )
                {
                    m_ScriptExecuter.ExecuteCreateDatabase = true;
                    // An access login script is added unless the access auth is Windows or
                    // integrated Azure AD, or the access user is sa in any letter case.
                    if (accessAuthType != SqlAuthTypes.WindowsAuthentication &&
                        accessAuthType != SqlAuthTypes.AzureActiveDirInt &&
                        !(textEditAccessUsername.Text.ToLower().Equals("sa")))
                    {
                        // add additional db creation script
                        m_ScriptExecuter.ExecuteCreateDatabaseScripts.Add("Scripts.Main.CreateAccessSqlUser.sql");
                    }
                }

                // The current schema scripts always run, after any creation scripts.
                m_ScriptExecuter.ExecuteScripts.AddRange(CloudAdminDataAccess.Scripts.DatabaseScripts.CreateDatabaseCurrent);

                // Start runs the queued scripts with this worker and returns their result. Only
                // NoError continues to the license step.
                e.Result = m_ScriptExecuter.Start(backgroundWorkerDatabaseCreate);
                if ((ScriptExecuteResults)e.Result == ScriptExecuteResults.NoError)
                {
                    // set license key
                    string conn = SqlHelper.GetConnectionString(textEditDatabaseServer.Text, textEditDatabaseName.Text, textEditUsername.Text, textEditPassword.Text, sqlAuthType);
                    EnvironmentSettings sett = new EnvironmentSettings();

                    SqlDataAccessor dataAccess = new SqlDataAccessor(ConnectionHelper.EncryptConnectionString(conn));
                    // The license string is built from the text read on the license page and the
                    // new database's accessor. The two version fields record the schema and stored
                    // procedure versions the scripts just installed.
                    sett.LicenseText = LicenseHelper.CreateLicenseString(m_LicenseText, dataAccess);
                    sett.CurrentSchemeVersion = CloudAdminDataAccess.SqlDataAccessor.CurrentDatabaseVersion;
                    sett.CurrentStoredProcVersion = CloudAdminDataAccess.SqlDataAccessor.CurrentStoredProcVersion;

                    // The settings object is stored as XML in the properties entry identified by
                    // the settings id and the environment-settings property id.
                    PropertiesItemData prop = new PropertiesItemData()
                    {
                        ItemId = CloudAdminCommon.Access.ConfigDataAccessor.SettingsId,
                        PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.EnvironmentSettings_Environment,
                        XmlData = SerializerFunctions.GetXmlStringForObject(typeof(EnvironmentSettings), sett)
                    };

                    dataAccess.OpenConnection();
                    dataAccess.PropertiesSet(prop);
                }
            }
            catch (Exception execEx)
            {
                // Any exception in the install, the scripts or the license step ends as
                // Unknown_Error, with details kept for the Details button.
                e.Result = ScriptExecuteResults.Unknown_Error;
                m_ScriptExecuter.ExecutionException = execEx;
            }
        }

        /// <summary>
        /// Changing the action updates the creation page and the access layout immediately. The
        /// rest of the access page follows when the action page is left.
        /// </summary>
        private void radioGroupAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCreatePageControls();
            ChangeDatabaseAccessMode();
        }

        private void buttonEditLicensePath_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonLicensePage();
        }

        /// <summary>
        /// The evaluation license always allows Next. Otherwise the path must name an existing
        /// file, checked again on every edit.
        /// </summary>
        private void SetNextButtonLicensePage()
        {
            if (checkEditUseEvalLicense.Checked)
            {
                wizardPageLicense.AllowNext = true;
            }
            else
            {
                wizardPageLicense.AllowNext = System.IO.File.Exists(buttonEditLicensePath.Text);
            }
        }

        private void radioGroupDatabaseLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeDatabaseAccessMode();
        }

        /// <summary>
        /// Checks the access connection with the same inputs the CurrentEnvironment getter would
        /// use and shows the outcome in a message box. Nothing on the page is changed.
        /// </summary>
        private void simpleButtonTestConnectionAccess_Click(object sender, EventArgs e)
        {
            SqlAuthTypes selectedAuth = (SqlAuthTypes)((KeyValueIntString)comboBoxEditAccessAuthentication.SelectedItem).Key;

            if ((bool)radioGroupDatabaseLocation.EditValue)
            {
                // Without configured advanced settings the short overload is used. Both field-mode
                // branches treat only DatabaseExists as success; otherwise they show the exception
                // message, or the not-exists text when no exception came back.
                if (!advancedOptionsAccess.AdvancedSettingssConfigured)
                {
                    Exception ex = null;
                    SqlHelper.ConnectionCheckResults connCheck = SqlHelper.CheckConnectionString(textEditAccessDatabaseServer.Text,
                                                                                                      textEditAccessDatabaseName.Text,
                                                                                                      textEditAccessUsername.Text,
                                                                                                      textEditAccessPassword.Text,
                                                                                                      selectedAuth,
                                                                                                      "ConnectionTest",
                                                                                                      out ex);
                    if (connCheck == SqlHelper.ConnectionCheckResults.DatabaseExists)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,
                            CloudAdminUI.Properties.Resources.DatabaseWizard_ConnectionCheckedSuccessfulDetails,
                            "Rocket Remote Desktop 2025 (ARM64)",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,
                            ex == null ? string.Format(CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseNotExists, textEditAccessDatabaseName.Text) : ex.Message,
                            "Rocket Remote Desktop 2025 (ARM64)",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    Exception ex = null;
                    SqlHelper.ConnectionCheckResults connCheck = SqlHelper.CheckConnectionString(textEditAccessDatabaseServer.Text,
                                                                                                      textEditAccessDatabaseName.Text,
                                                                                                      textEditAccessUsername.Text,
                                                                                                      textEditAccessPassword.Text,
                                                                                                      selectedAuth,
                                                                                                      advancedOptionsAccess.Encryption,
                                                                                                      advancedOptionsAccess.TrustServerCertificate,
                                                                                                      advancedOptionsAccess.ConnectionTimeoutSeconds,
                                                                                                      advancedOptionsAccess.FailoverPartner,
                                                                                                      advancedOptionsAccess.SPNServer,
                                                                                                      "ConnectionTest",
                                                                                                      out ex);
                    if (connCheck == SqlHelper.ConnectionCheckResults.DatabaseExists)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,
                            CloudAdminUI.Properties.Resources.DatabaseWizard_ConnectionCheckedSuccessfulDetails,
                            "Rocket Remote Desktop 2025 (ARM64)",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,
                            ex == null ? string.Format(CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseNotExists, textEditAccessDatabaseName.Text) : ex.Message,
                            "Rocket Remote Desktop 2025 (ARM64)",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                }
            }
            else
            {
                Exception ex = null;
                // In secure-string mode the pasted text itself is checked, and success is NoError
                // rather than DatabaseExists.
                SqlHelper.ConnectionCheckResults connCheck = SqlHelper.CheckConnectionString(memoEditEncryptedString.Text, "ConnectionTest", out ex);
                if (connCheck != SqlHelper.ConnectionCheckResults.NoError)
                {
                    string dbName = string.Empty;
            try
            {
                        // The database name for the message comes from a connection string builder
                        // over the server field. If parsing throws, the name stays empty.
                        dbName = new SqlCustomConnectionStringBuilder(textEditAccessDatabaseServer.Text).DatabaseName;
                    }
                    catch (Exception)
                    {
                        // ignore, if failes then there is no db name available
                    }

                    DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        ex == null ? string.Format(CloudAdminUI.Properties.Resources.DatabaseWizard_DatabaseNotExists, dbName) : ex.Message,
                        "Rocket Remote Desktop 2025 (ARM64)",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
        }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        CloudAdminUI.Properties.Resources.DatabaseWizard_ConnectionCheckedSuccessfulDetails,
                        "Rocket Remote Desktop 2025 (ARM64)",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    }
                }
            }

        /// <summary>
        /// Shows the message and stack trace of the exception recorded by the worker. If none was
        /// recorded, as after a failed download, reading it throws, and the catch ends the click
        /// without a dialog.
        /// </summary>
        private void simpleButtonErrorDetails_Click(object sender, EventArgs e)
        {
            try
            {
                using (ErrorDetailsDialog errDetailsDlg = new ErrorDetailsDialog())
                {
                    errDetailsDlg.MessageType = CloudAdminAPI.Access.MessageTypes.Error;
                    errDetailsDlg.Message = m_ScriptExecuter.ExecutionException.Message;
                    errDetailsDlg.Stacktrace = m_ScriptExecuter.ExecutionException.StackTrace;
                    errDetailsDlg.ShowDialog(this);
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// Each access field change reruns the access Next check.
        /// </summary>
        private void textEditAccessDatabaseServer_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonAccessPage();
        }

        private void textEditAccessDatabaseName_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonAccessPage();
        }

        private void textEditAccessUsername_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonAccessPage();
        }

        private void textEditAccessPassword_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonAccessPage();
        }

        private void textEditAccessConfirmPassword_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonAccessPage();
        }

        private void memoEditEncryptedString_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonAccessPage();
        }

        private void textEditEnvironmentName_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonAccessPage();
        }

        /// <summary>
        /// Enables the user and password fields of the creation page for the chosen auth type, then
        /// rechecks Next. A user is needed for device-code, SQL, manual, service principal and
        /// password Azure AD types. A password is needed for password Azure AD, SQL and manual
        /// types.
        /// </summary>
        private void comboBoxEditAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValueIntString selAuthType = (KeyValueIntString)comboBoxEditAuthentication.SelectedItem;

            bool userNecessary = (selAuthType.Key == (int)SqlAuthTypes.AzureActiveDirDevice ||
                                      selAuthType.Key == (int)SqlAuthTypes.SqlAuthentication ||
                                      selAuthType.Key == (int)SqlAuthTypes.AzureAD_manual ||
                                      selAuthType.Key == (int)SqlAuthTypes.OAuth2_AAD_Service_Principal ||
                                      selAuthType.Key == (int)SqlAuthTypes.AzureActiveDirPassword);

            bool passwordNecessary = (selAuthType.Key == (int)SqlAuthTypes.AzureActiveDirPassword ||
                                      selAuthType.Key == (int)SqlAuthTypes.SqlAuthentication ||
                                      selAuthType.Key == (int)SqlAuthTypes.AzureAD_manual);

            // With Express the user is fixed as sa, so the field stays disabled while its label
            // stays enabled.
            if ((string)radioGroupAction.EditValue == Action_CreateExpress)
            {
                labelUsername.Enabled = true;
                textEditUsername.Enabled = false;
            }
            else
            {
                labelUsername.Enabled = userNecessary;
                textEditUsername.Enabled = userNecessary;
            }
            labelPassword.Enabled = passwordNecessary;
            labelConfirmPassword.Enabled = passwordNecessary;
            textEditPassword.Enabled = passwordNecessary;
            textEditConfirmPassword.Enabled = passwordNecessary;

            SetNextButtonCreatePage();
        }

        /// <summary>
        /// Applies the same user and password rules to the access page fields, without the Express
        /// exception.
        /// </summary>
        private void comboBoxEditAccessAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValueIntString selAuthType = (KeyValueIntString)comboBoxEditAccessAuthentication.SelectedItem;

            bool userNecessary = ( selAuthType.Key == (int)SqlAuthTypes.AzureActiveDirDevice ||
                                      selAuthType.Key == (int)SqlAuthTypes.SqlAuthentication ||
                                      selAuthType.Key == (int)SqlAuthTypes.AzureAD_manual ||
                                      selAuthType.Key == (int)SqlAuthTypes.OAuth2_AAD_Service_Principal ||
                                      selAuthType.Key == (int)SqlAuthTypes.AzureActiveDirPassword );

            bool passwordNecessary = ( selAuthType.Key == (int)SqlAuthTypes.AzureActiveDirPassword ||
                                          selAuthType.Key == (int)SqlAuthTypes.SqlAuthentication ||
                                          selAuthType.Key == (int)SqlAuthTypes.AzureAD_manual );

            labelAccessUsername.Enabled = userNecessary;
            labelAccessPassword.Enabled = passwordNecessary;
            labelAccessConfirmPassword.Enabled = passwordNecessary;
            textEditAccessUsername.Enabled = userNecessary;
            textEditAccessPassword.Enabled = passwordNecessary;
            textEditAccessConfirmPassword.Enabled = passwordNecessary;

            SetNextButtonAccessPage();
        }

        /// <summary>
        /// Both Advanced Settings buttons open the same dialog instance, so a change made from
        /// either page affects both the creation check and the access connection.
        /// </summary>
        private void simpleButtonAccessAdvancedSettings_Click(object sender, EventArgs e)
        {
            advancedOptionsAccess.ShowDialog();
        }

        /// <summary>
        /// Shows the shared dialog modally. Its values stay between openings because the instance
        /// lives as long as the form.
        /// </summary>
        private void simpleButtonCreateAdvancedSettings_Click(object sender, EventArgs e)
        {
            advancedOptionsAccess.ShowDialog();
        }
    }
}

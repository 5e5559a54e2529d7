/*
 * Runs a wizard that upgrades the database of an existing environment. The constructor fills the
 * settings page from the environment's connection string, SetNextButtonCreatePage gates Next on
 * the credentials and an optional protection password, and moving forward from that page runs a
 * synchronous connection check. Reaching the progress page copies the settings into a
 * DatabaseScriptParameter and starts a BackgroundWorker, whose DoWork hands it to
 * UpgradeHelper.RunDatabaseUpgrade. ProgressChanged and RunWorkerCompleted then update the bar,
 * the labels and the navigation buttons on the UI thread. After a failure the Details button shows
 * the exception kept from the script executer, and Finish turns that button's visibility into the
 * dialog result.
 */
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CloudAdminResources;
using CommonUIHelper.KeyValue;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using prileno.vSIT2;
using static CloudAdminDataAccess.SqlHelper;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Wizard that upgrades the database of an existing environment. It checks the connection on
    /// the settings page, then runs the upgrade on a BackgroundWorker and reports progress and the
    /// result.
    /// </summary>
    public class DatabaseEnvUpgrade : XtraForm
    {
        private string m_LicenseText = string.Empty;
        public string m_SPNServer = string.Empty;
        /// <summary>
        /// DoWork writes this after the upgrade returns, and the Details click reads it. It is null
        /// until a run has finished, and each new run replaces it.
        /// </summary>
        private ScriptExecuter m_ScriptExecuter;

        /// <summary>
        /// Passed unchanged to the upgrade run as the versions currently installed.
        /// </summary>
        private int m_CurrentVersion;
        /// <summary>
        /// Set once in the constructor, like m_CurrentVersion, and copied into the script parameter
        /// when the progress page opens.
        /// </summary>
        private int m_CurrentStoredProcVersion;

        /// <summary>
        /// Read once from the permission settings in the constructor. It controls both whether the
        /// protection rows are shown and the first test in SetNextButtonCreatePage.
        /// </summary>
        private bool upgradePasswordProtection;

        private bool m_Encrypt;
        private bool m_TrustCert;

        /// <summary>
        /// Only the connection string of env is used, and env itself is not kept. Both version
        /// numbers are stored so that they can be handed to the upgrade run later.
        /// </summary>
        public DatabaseEnvUpgrade(EnvironmentData env, int currentVersion, int currentStoredProcVersion)
        {
            InitializeComponent();
            // The authentication combo is filled here, so this call must come before the
            // constructor selects its index. SetNextButtonCreatePage casts SelectedItem without a
            // null check.
            LocalizeControls();

            m_CurrentVersion = currentVersion;
            m_CurrentStoredProcVersion = currentStoredProcVersion;
            // The server and name boxes are read-only, so the values parsed here are the ones the
            // connection check and the upgrade receive.
            this.textEditDatabaseName.Text = CloudAdminDataAccess.SqlHelper.GetDatabaseNameFromConnectionString(env.ConnectionString);
            this.textEditDatabaseServer.Text = CloudAdminDataAccess.SqlHelper.GetDatabaseServerFromConnectionString(env.ConnectionString);
            this.textEditUsername.Text = CloudAdminDataAccess.SqlHelper.GetUsernameFromConnectionString(env.ConnectionString);
            // The stored password is decrypted only when the connection string holds a non-empty
            // value. If it holds none, the password box stays empty.
            string passwordEnc = CloudAdminDataAccess.SqlHelper.GetPasswordFromConnectionString(env.ConnectionString);
            if (!string.IsNullOrEmpty(passwordEnc))
            {
                try
                {
                    // If decryption throws, the password box is left empty and the user must type
                    // the password.
                    this.textEditPassword.Text = vSecureIT2.Decrypt(passwordEnc);
                }
                catch
                {
                }
            }
            // The stored authentication type is cast to int to find the matching combo key.
            // Selecting it shows or hides the username and password boxes through the
            // SelectedIndexChanged handler.
            KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAuthentication, (int)CloudAdminDataAccess.SqlHelper.GetAuthTypeFromConnectionString(env.ConnectionString));
            // These three settings have no controls on the form. They are carried unchanged into
            // the connection check and the upgrade.
            this.m_Encrypt = CloudAdminDataAccess.SqlHelper.GetEncyrptFromConnectionString(env.ConnectionString);
            this.m_TrustCert = CloudAdminDataAccess.SqlHelper.GetTrustServerCertFromConnectionString(env.ConnectionString);
            this.m_SPNServer = CloudAdminDataAccess.SqlHelper.GetSPNServerFromConnectionString(env.ConnectionString);

            // The welcome page is hidden, so the database page comes first and has nothing to go
            // back to.
            wizardPageDatabase.AllowBack = false;

            welcomeWizardPage1.Visible = false;
            wizardControl1.FinishClick += new CancelEventHandler(WizardControl1_FinishClick);
            wizardControl1.SelectedPageChanging += new WizardPageChangingEventHandler(WizardControl1_SelectedPageChanging);
            wizardControl1.SelectedPageChanged += new WizardPageChangedEventHandler(WizardControl1_SelectedPageChanged);

            // DoWork runs on a thread-pool thread. ProgressChanged and RunWorkerCompleted are
            // raised back on the thread that called RunWorkerAsync, which is the UI thread, so
            // they may touch controls.
            backgroundWorkerDatabaseUpdate.DoWork += new DoWorkEventHandler(backgroundWorkerDatabaseUpdate_DoWork);
            backgroundWorkerDatabaseUpdate.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerDatabaseUpdate_ProgressChanged);
            backgroundWorkerDatabaseUpdate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerDatabaseUpdate_RunWorkerCompleted);

            upgradePasswordProtection = ConfigDataAccessor.PermissionsSettings.UpgradePasswordProtection;

            // Rows 6 and 7 hold the protection header and the protection password box.
            tablePanel1.Rows[6].Visible = upgradePasswordProtection;
            tablePanel1.Rows[7].Visible = upgradePasswordProtection;

            // Must run after upgradePasswordProtection is read at the top of the constructor.
            // Selecting the combo index earlier fires SelectedIndexChanged, which ran this check
            // while the flag was still false and so could have enabled Next without the protection
            // password.
            SetNextButtonCreatePage();
            // The title-bar help button and an F1 help request both lead to the same help topic.
            this.HelpButtonClicked += DatabaseWizard_HelpButtonClicked;
            this.HelpRequested += DatabaseWizard_HelpRequested;
        }

        private void WizardControl1_FinishClick(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The details button is made visible only after a failed run, so its visibility
            // decides whether Finish reports Cancel or OK.
            if (simpleButtonErrorDetails.Visible &&
                simpleButtonErrorDetails.Enabled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        private void DatabaseWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Passes null arguments so that the shared handler skips setting Cancel.
            DatabaseWizard_HelpButtonClicked(null, null);
        }

        private void DatabaseWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (e != null)
            {
                // Cancelling stops the form's standard help-cursor mode, so only the help topic
                // opens.
                e.Cancel = true;
            }
            HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.CloudAdmin_Dialog_Database_Environment_Upgrade);
        }

        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // Only forward moves off the database page are checked. Back moves, and moves between
            // other pages, pass through without a connection check.
            if (e.PrevPage == wizardPageDatabase)
            {
                if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    // The combo holds KeyValueIntString items whose Key is a SqlAuthTypes value.
                    // The same cast appears in SetNextButtonCreatePage and in SelectedPageChanged.
                    KeyValueIntString authType = (KeyValueIntString)comboBoxEditAuthentication.SelectedItem;
                    // Filled through the out parameter of the connection check, and used only for
                    // the NoConnection message.
                    System.Exception exception = null;
                    // The check runs synchronously before the page is left. Server, name,
                    // encryption, certificate trust and SPN come from the stored connection, and
                    // only the authentication method and credentials come from the user.
                    var connResult = CloudAdminDataAccess.SqlHelper.CheckConnectionString(this.textEditDatabaseServer.Text, this.textEditDatabaseName.Text, this.textEditUsername.Text, this.textEditPassword.Text, (CloudAdminDataAccess.SqlAuthTypes)authType.Key, this.m_Encrypt, this.m_TrustCert, 0, string.Empty, this.m_SPNServer, string.Empty, out exception);

                    // Any result other than the three handled here leaves Cancel at its default,
                    // so the wizard moves on.
                    if (connResult == CloudAdminDataAccess.SqlHelper.ConnectionCheckResults.NoConnection)
                    {
                        // Cancelling the page change keeps the user on the database page, so the
                        // credentials can be corrected and Next tried again.
                        XtraMessageBox.Show(this, exception.Message, Properties.Resources.DatabaseWizard_ConnectionCheckedFailed, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    else if (connResult == CloudAdminDataAccess.SqlHelper.ConnectionCheckResults.DatabaseMissing)
                    {
                        // The database name is inserted into the resource text. Unlike a failed
                        // connection, this case is shown as information rather than as a warning.
                        XtraMessageBox.Show(string.Format(Properties.Resources.DatabaseWizard_DatabaseNotExists, this.textEditDatabaseName.Text), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                    }
                    else if (connResult == CloudAdminDataAccess.SqlHelper.ConnectionCheckResults.Ok)
                    {
                        e.Cancel = false;
                    }
                }
            }
        }

        private void WizardControl1_SelectedPageChanged(System.Object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            // RunWorkerAsync throws if the worker is still busy. AllowNext and AllowBack are both
            // cleared below, so the page cannot be left and entered again while a run is active.
            if (e.Page == wizardPageProgress)
            {
                // Every value is copied from the controls here on the UI thread, because DoWork
                // runs on a worker thread and reads only this object. The UI culture is passed
                // explicitly so that the background run can use it.
                DatabaseScriptParameter scriptParameter = new DatabaseScriptParameter
                {
                    CultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture
                };
                scriptParameter.DatabaseServer = textEditDatabaseServer.Text;
                scriptParameter.DatabaseName = textEditDatabaseName.Text;
                scriptParameter.DatabaseCreateUser = textEditUsername.Text;
                scriptParameter.DatabaseCreatePassword = textEditPassword.Text;
                scriptParameter.TrustServerCertificate = m_TrustCert;
                scriptParameter.UseSSLEncryption = m_Encrypt;
                scriptParameter.SPNServer = m_SPNServer;
                // The authentication key is converted back to SqlAuthTypes. The username and
                // password are passed as typed, even when the chosen type hides their boxes.
                scriptParameter.DatabaseCreateAuth = (CloudAdminDataAccess.SqlAuthTypes)((KeyValueIntString)comboBoxEditAuthentication.SelectedItem).Key;
                scriptParameter.CurrentDatabaseVersion = m_CurrentVersion;
                scriptParameter.CurrentStoredProcVersion = m_CurrentStoredProcVersion;             

                // Next stays blocked until RunWorkerCompleted sees the result. Back is only
                // allowed again after a failure, which lets the user return and start a fresh run.
                this.wizardPageProgress.AllowNext = false;
                this.wizardPageProgress.AllowBack = false;
                // The parameter object becomes e.Argument in DoWork. The call returns at once, so
                // the wizard keeps responding while the scripts run.
                backgroundWorkerDatabaseUpdate.RunWorkerAsync(scriptParameter);
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with resource strings, sets the form icon and
        /// fills the authentication combo. It does not select an item in the combo.
        /// </summary>
        private void LocalizeControls()
        {
            this.Text = Properties.Resources.DatabaseUpgrade_Title;
            this.IconOptions.SvgImage = SvgImages.Datasource;
            this.labelDatabaseName.Text = Properties.Resources.DatabaseWizard_DatabaseName;
            this.labelDatabaseServer.Text = Properties.Resources.DatabaseWizard_DatabaseServer;
            this.labelUsername.Text = Properties.Resources.DatabaseWizard_Username;
            this.labelPassword.Text = Properties.Resources.DatabaseWizard_Password;
            this.labelProtectionHeader.Text = Properties.Resources.DatabaseWizard_PasswordProtection;
            this.labelProtectionPassword.Text = Properties.Resources.DatabaseWizard_Password;
            this.labelControlAuthentication.Text = Properties.Resources.DatabaseWizard_Authentication;
            // Only fills the list. The constructor selects the environment's stored authentication
            // type after this call.
            CloudAdminUI.Helper.SqlAuthComboHelper.FillSqlAuthComboEdit(comboBoxEditAuthentication);

            this.wizardPageDatabase.Text = Properties.Resources.DatabaseUpgrade_Settings_Title;
            this.wizardPageDatabase.DescriptionText = Properties.Resources.DatabaseUpgrade_Settings_Description;

            this.wizardPageProgress.Text = Properties.Resources.DatabaseUpgrade_ProgressPage_Title;
            this.wizardPageProgress.DescriptionText = Properties.Resources.DatabaseUpgrade_ProgressPage_Description;
            // Placeholder step text, shown until the first progress report that carries a
            // UserState replaces it.
            this.labelExecutionStep.Text = Properties.Resources.DatabaseWizard_ExecutingScripts;
        }

        /// <summary>
        /// Each credential edit, like the protection password edit below, runs the Next check
        /// again, so the button follows the user's typing.
        /// </summary>
        private void textEditUsername_EditValueChanged(System.Object sender, System.EventArgs e)
        {

            SetNextButtonCreatePage();
        }

        private void textEditPassword_EditValueChanged(System.Object sender, System.EventArgs e)
        {
            SetNextButtonCreatePage();
        }

        private void textEditProtectionPassword_EditValueChanged(System.Object sender, System.EventArgs e)
        {
            SetNextButtonCreatePage();
        }

        /// <summary>
        /// Decides whether the database page may go forward. A key that matches none of the
        /// branches leaves AllowNext as it was.
        /// </summary>
        private void SetNextButtonCreatePage()
        {
            // string.Equals is ordinal and case-sensitive. When protection is on, Next stays
            // disabled until the typed text matches the configured upgrade password exactly,
            // whatever the credentials are.
            if (upgradePasswordProtection && !textEditProtectionPassword.Text.Equals(ConfigDataAccessor.PermissionsSettings.UpgradePassword))
            {
                wizardPageDatabase.AllowNext = false;
            }
            else
            {
                // Example: with protection off, SQLAUTH_INTEGRATED selected, a username of "x" and
                // an empty password, AllowNext becomes true. With SQLAUTH_SPECIFIED selected, the
                // same input gives false.
                KeyValueIntString authType = (KeyValueIntString)comboBoxEditAuthentication.SelectedItem;
                if (authType.Key == (int)SqlAuthTypes.SQLAUTH_NONE || authType.Key == (int)SqlAuthTypes.SQLAUTH_SYSTEM_INTEGRATED)
                {
                    wizardPageDatabase.AllowNext = true;
                }
                else if (authType.Key == (int)SqlAuthTypes.SQLAUTH_SPECIFIED || authType.Key == (int)SqlAuthTypes.SQLAUTH_SQLEXPRESS_SPECIFIED || authType.Key == (int)SqlAuthTypes.SQLAUTH_AZUREAD_PASSWORD)
                {
                    // Only Length is tested, so a username or password made of spaces counts as
                    // filled in.
                    wizardPageDatabase.AllowNext = textEditPassword.Text.Length > 0 && textEditUsername.Text.Length > 0;
                }
                else if (authType.Key == (int)SqlAuthTypes.SQLAUTH_INTEGRATED || authType.Key == (int)SqlAuthTypes.SQLAUTH_AZUREAD_INTEGRATED)
                {
                    // Integrated types need only a username. The combo handler hides the password
                    // box for them.
                    wizardPageDatabase.AllowNext = textEditUsername.Text.Length > 0;
                }
            }
        }

        private void backgroundWorkerDatabaseUpdate_RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The bar is filled to 100 whether the run succeeded or failed.
            this.progressBarControl1.EditValue = 100;
            this.labelExecutionStatus.Visible = true;

            // A run that threw has no result and shows as failed.
            ScriptExecuteResults result = e.Error == null ? (ScriptExecuteResults)e.Result : ScriptExecuteResults.Unknown_Error;
            if (result == ScriptExecuteResults.Ok)
            {
                labelExecutionStep.ImageOptions.SvgImage = SvgImages.check;
                labelExecutionStep.Visible = false;
                labelExecutionStatus.Text = Properties.Resources.DatabaseWizard_UpdateDatabaseSuccessful;
                // Next now leads on to the completion page. Back stays off, so a finished upgrade
                // cannot be started again from this page.
                wizardPageProgress.AllowNext = true;
                wizardPageProgress.AllowBack = false;
            }
            else
            {
                // The error icon goes on the status label. The step label keeps the text of the
                // last step that was reported before the failure.
                labelExecutionStatus.ImageOptions.SvgImage = SvgImages.ErrorCircle;
                labelExecutionStatus.Text = Properties.Resources.DatabaseWizard_UpdateDatabaseFailed;
                simpleButtonErrorDetails.Visible = true;
                // Keeps the result for the details button. The exception text itself comes from
                // m_ScriptExecuter.
                simpleButtonErrorDetails.Tag = result;
                // With Next blocked, the completion page cannot be reached after a failure. Back
                // returns to the settings page, where a new run can be started.
                wizardPageProgress.AllowNext = false;
                wizardPageProgress.AllowBack = true;
            }
        }

        private void backgroundWorkerDatabaseUpdate_ProgressChanged(System.Object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The reported percentage goes straight to the bar. RunWorkerCompleted later sets 100,
            // whatever value was reported last.
            this.progressBarControl1.EditValue = e.ProgressPercentage;
            if (e.UserState != null)
            {
                // UserState carries the text of the current step. A progress report without it
                // keeps the previous text.
                this.labelExecutionStep.Text = (string)e.UserState;
            }
        }

        private void backgroundWorkerDatabaseUpdate_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The argument is the parameter built in SelectedPageChanged. The worker itself is
            // passed on, so that UpgradeHelper can report progress through it.
            if (e.Argument is DatabaseScriptParameter parameters)
            {
                UpgradeHelper upgradeHelper = new UpgradeHelper();
                // The return value becomes e.Result, which RunWorkerCompleted reads as a
                // ScriptExecuteResults. An exception thrown here surfaces there as e.Error
                // instead.
                e.Result = upgradeHelper.RunDatabaseUpgrade(parameters, backgroundWorkerDatabaseUpdate);
                // Set on the worker thread. It is read only from the details button, which appears
                // after RunWorkerCompleted.
                m_ScriptExecuter = upgradeHelper.m_ScriptExecuter;
            }
        }

        private void simpleButtonErrorDetails_Click(System.Object sender, System.EventArgs e)
        {
            // Any failure while showing the details, for example when no exception was recorded,
            // is swallowed, and the click then does nothing.
            try
            {
                ScriptExecuteResults result = (ScriptExecuteResults)this.simpleButtonErrorDetails.Tag;
                // The using block disposes the details dialog after it closes. It is shown modally
                // over this form.
                using (ErrorDetailsDialog errorDetails = new ErrorDetailsDialog())
                {
                    errorDetails.MessageType = MessageTypes.Error;
                    errorDetails.Message = m_ScriptExecuter.ExecutionException.Message;
                    errorDetails.Stacktrace = m_ScriptExecuter.ExecutionException.StackTrace;
                    errorDetails.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        private void comboBoxEditAuthentication_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Shows only the credential fields that the chosen authentication method uses. Next is
            // re-evaluated afterwards either way.
            if (comboBoxEditAuthentication.SelectedItem != null)
            {
                KeyValueIntString authType = (KeyValueIntString)comboBoxEditAuthentication.SelectedItem;
                // The key groups match those in SetNextButtonCreatePage: no credentials, username
                // and password, or username only. A key outside these groups leaves visibility
                // unchanged.
                if (authType.Key == (int)SqlAuthTypes.SQLAUTH_NONE || authType.Key == (int)SqlAuthTypes.SQLAUTH_SYSTEM_INTEGRATED)
                {
                    labelUsername.Visible = false;
                    labelPassword.Visible = false;
                    textEditUsername.Visible = false;
                    textEditPassword.Visible = false;
                }
                else if (authType.Key == (int)SqlAuthTypes.SQLAUTH_SPECIFIED || authType.Key == (int)SqlAuthTypes.SQLAUTH_SQLEXPRESS_SPECIFIED || authType.Key == (int)SqlAuthTypes.SQLAUTH_AZUREAD_PASSWORD)
                {
                    labelUsername.Visible = true;
                    labelPassword.Visible = true;
                    textEditUsername.Visible = true;
                    textEditPassword.Visible = true;
                }
                else if (authType.Key == (int)SqlAuthTypes.SQLAUTH_INTEGRATED || authType.Key == (int)SqlAuthTypes.SQLAUTH_AZUREAD_INTEGRATED)
                {
                    labelUsername.Visible = true;
                    labelPassword.Visible = false;
                    textEditUsername.Visible = true;
                    textEditPassword.Visible = false;
                }
            }
            SetNextButtonCreatePage();
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form disposes
        /// its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageDatabase;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        /// <summary>
        /// Holds nine rows of fixed height 26. In order they are server, name, authentication,
        /// username, password, an empty row, the protection header, the protection password and a
        /// final empty row.
        /// </summary>
        private TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditDatabaseServer;
        private LabelControl labelDatabaseName;
        private LabelControl labelDatabaseServer;
        private LabelControl labelPassword;
        private LabelControl labelUsername;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.TextEdit textEditUsername;
        private DevExpress.XtraEditors.TextEdit textEditDatabaseName;
        private LabelControl labelProtectionHeader;
        private LabelControl labelProtectionPassword;
        private DevExpress.XtraEditors.TextEdit textEditProtectionPassword;
        private DevExpress.XtraWizard.WizardPage wizardPageProgress;
        private SimpleButton simpleButtonErrorDetails;
        private LabelControl labelExecutionStatus;
        private ProgressBarControl progressBarControl1;
        private LabelControl labelExecutionStep;
        /// <summary>
        /// WorkerReportsProgress is switched on in InitializeComponent. Cancellation is not
        /// enabled, so a run cannot be stopped from the wizard once it has started.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerDatabaseUpdate;
        private LabelControl labelControlAuthentication;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthentication;

        /// <summary>
        /// The order of the Pages collection, not of Controls, sets the navigation order: welcome,
        /// database, progress, completion.
        /// </summary>
        private void InitializeComponent()
        {
            wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            wizardPageDatabase = new DevExpress.XtraWizard.WizardPage();
            tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            comboBoxEditAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControlAuthentication = new DevExpress.XtraEditors.LabelControl();
            textEditProtectionPassword = new DevExpress.XtraEditors.TextEdit();
            textEditPassword = new DevExpress.XtraEditors.TextEdit();
            textEditUsername = new DevExpress.XtraEditors.TextEdit();
            textEditDatabaseName = new DevExpress.XtraEditors.TextEdit();
            textEditDatabaseServer = new DevExpress.XtraEditors.TextEdit();
            labelProtectionPassword = new DevExpress.XtraEditors.LabelControl();
            labelProtectionHeader = new DevExpress.XtraEditors.LabelControl();
            labelPassword = new DevExpress.XtraEditors.LabelControl();
            labelUsername = new DevExpress.XtraEditors.LabelControl();
            labelDatabaseName = new DevExpress.XtraEditors.LabelControl();
            labelDatabaseServer = new DevExpress.XtraEditors.LabelControl();
            completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            wizardPageProgress = new DevExpress.XtraWizard.WizardPage();
            simpleButtonErrorDetails = new DevExpress.XtraEditors.SimpleButton();
            labelExecutionStatus = new DevExpress.XtraEditors.LabelControl();
            progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            labelExecutionStep = new DevExpress.XtraEditors.LabelControl();
            backgroundWorkerDatabaseUpdate = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).BeginInit();
            wizardControl1.SuspendLayout();
            wizardPageDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAuthentication.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditProtectionPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditUsername.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditDatabaseName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditDatabaseServer.Properties).BeginInit();
            wizardPageProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).BeginInit();
            SuspendLayout();
            // 
            // wizardControl1
            // 
            wizardControl1.Controls.Add(welcomeWizardPage1);
            wizardControl1.Controls.Add(wizardPageDatabase);
            wizardControl1.Controls.Add(completionWizardPage1);
            wizardControl1.Controls.Add(wizardPageProgress);
            wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            wizardControl1.Name = "wizardControl1";
            wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] { welcomeWizardPage1, wizardPageDatabase, wizardPageProgress, completionWizardPage1 });
            wizardControl1.Size = new System.Drawing.Size(601, 411);
            // 
            // welcomeWizardPage1
            // 
            welcomeWizardPage1.Name = "welcomeWizardPage1";
            welcomeWizardPage1.Size = new System.Drawing.Size(384, 279);
            // 
            // wizardPageDatabase
            // 
            wizardPageDatabase.Controls.Add(tablePanel1);
            wizardPageDatabase.Name = "wizardPageDatabase";
            wizardPageDatabase.Size = new System.Drawing.Size(569, 268);
            // 
            // tablePanel1
            // 
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 24F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33.1F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 71.9F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 24F) });
            tablePanel1.Controls.Add(comboBoxEditAuthentication);
            tablePanel1.Controls.Add(labelControlAuthentication);
            tablePanel1.Controls.Add(textEditProtectionPassword);
            tablePanel1.Controls.Add(textEditPassword);
            tablePanel1.Controls.Add(textEditUsername);
            tablePanel1.Controls.Add(textEditDatabaseName);
            tablePanel1.Controls.Add(textEditDatabaseServer);
            tablePanel1.Controls.Add(labelProtectionPassword);
            tablePanel1.Controls.Add(labelProtectionHeader);
            tablePanel1.Controls.Add(labelPassword);
            tablePanel1.Controls.Add(labelUsername);
            tablePanel1.Controls.Add(labelDatabaseName);
            tablePanel1.Controls.Add(labelDatabaseServer);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(0, 0);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Static, 26F) });
            tablePanel1.Size = new System.Drawing.Size(569, 268);
            tablePanel1.TabIndex = 0;
            // 
            // comboBoxEditAuthentication
            // 
            tablePanel1.SetColumn(comboBoxEditAuthentication, 2);
            comboBoxEditAuthentication.Location = new System.Drawing.Point(191, 55);
            comboBoxEditAuthentication.Name = "comboBoxEditAuthentication";
            comboBoxEditAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditAuthentication.Properties.DropDownRows = 5;
            comboBoxEditAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditAuthentication, 2);
            comboBoxEditAuthentication.Size = new System.Drawing.Size(351, 20);
            comboBoxEditAuthentication.TabIndex = 13;
            comboBoxEditAuthentication.SelectedIndexChanged += comboBoxEditAuthentication_SelectedIndexChanged;
            // 
            // labelControlAuthentication
            // 
            tablePanel1.SetColumn(labelControlAuthentication, 1);
            labelControlAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            labelControlAuthentication.Location = new System.Drawing.Point(27, 55);
            labelControlAuthentication.Name = "labelControlAuthentication";
            tablePanel1.SetRow(labelControlAuthentication, 2);
            labelControlAuthentication.Size = new System.Drawing.Size(158, 20);
            labelControlAuthentication.TabIndex = 12;
            labelControlAuthentication.Text = "Authentication";
            // 
            // textEditProtectionPassword
            // 
            tablePanel1.SetColumn(textEditProtectionPassword, 2);
            textEditProtectionPassword.Location = new System.Drawing.Point(191, 185);
            textEditProtectionPassword.Name = "textEditProtectionPassword";
            textEditProtectionPassword.Properties.UseSystemPasswordChar = true;
            tablePanel1.SetRow(textEditProtectionPassword, 7);
            textEditProtectionPassword.Size = new System.Drawing.Size(351, 20);
            textEditProtectionPassword.TabIndex = 11;
            textEditProtectionPassword.EditValueChanged += textEditProtectionPassword_EditValueChanged;
            // 
            // textEditPassword
            // 
            tablePanel1.SetColumn(textEditPassword, 2);
            textEditPassword.Location = new System.Drawing.Point(191, 107);
            textEditPassword.Name = "textEditPassword";
            textEditPassword.Properties.UseSystemPasswordChar = true;
            tablePanel1.SetRow(textEditPassword, 4);
            textEditPassword.Size = new System.Drawing.Size(351, 20);
            textEditPassword.TabIndex = 8;
            textEditPassword.EditValueChanged += textEditPassword_EditValueChanged;
            // 
            // textEditUsername
            // 
            tablePanel1.SetColumn(textEditUsername, 2);
            textEditUsername.Location = new System.Drawing.Point(191, 81);
            textEditUsername.Name = "textEditUsername";
            tablePanel1.SetRow(textEditUsername, 3);
            textEditUsername.Size = new System.Drawing.Size(351, 20);
            textEditUsername.TabIndex = 6;
            textEditUsername.EditValueChanged += textEditUsername_EditValueChanged;
            // 
            // textEditDatabaseName
            // 
            tablePanel1.SetColumn(textEditDatabaseName, 2);
            textEditDatabaseName.Location = new System.Drawing.Point(191, 29);
            textEditDatabaseName.Name = "textEditDatabaseName";
            textEditDatabaseName.Properties.ReadOnly = true;
            tablePanel1.SetRow(textEditDatabaseName, 1);
            textEditDatabaseName.Size = new System.Drawing.Size(351, 20);
            textEditDatabaseName.TabIndex = 3;
            // 
            // textEditDatabaseServer
            // 
            tablePanel1.SetColumn(textEditDatabaseServer, 2);
            textEditDatabaseServer.Location = new System.Drawing.Point(191, 3);
            textEditDatabaseServer.Name = "textEditDatabaseServer";
            textEditDatabaseServer.Properties.ReadOnly = true;
            tablePanel1.SetRow(textEditDatabaseServer, 0);
            textEditDatabaseServer.Size = new System.Drawing.Size(351, 20);
            textEditDatabaseServer.TabIndex = 1;
            // 
            // labelProtectionPassword
            // 
            tablePanel1.SetColumn(labelProtectionPassword, 1);
            labelProtectionPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            labelProtectionPassword.Location = new System.Drawing.Point(27, 185);
            labelProtectionPassword.Name = "labelProtectionPassword";
            tablePanel1.SetRow(labelProtectionPassword, 7);
            labelProtectionPassword.Size = new System.Drawing.Size(158, 20);
            labelProtectionPassword.TabIndex = 10;
            labelProtectionPassword.Text = "Password";
            // 
            // labelProtectionHeader
            // 
            tablePanel1.SetColumn(labelProtectionHeader, 1);
            tablePanel1.SetColumnSpan(labelProtectionHeader, 2);
            labelProtectionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            labelProtectionHeader.Location = new System.Drawing.Point(27, 159);
            labelProtectionHeader.Name = "labelProtectionHeader";
            tablePanel1.SetRow(labelProtectionHeader, 6);
            labelProtectionHeader.Size = new System.Drawing.Size(515, 20);
            labelProtectionHeader.TabIndex = 9;
            labelProtectionHeader.Text = "Password Protection - enter password for enabling database upgrade";
            // 
            // labelPassword
            // 
            tablePanel1.SetColumn(labelPassword, 1);
            labelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            labelPassword.Location = new System.Drawing.Point(27, 107);
            labelPassword.Name = "labelPassword";
            tablePanel1.SetRow(labelPassword, 4);
            labelPassword.Size = new System.Drawing.Size(158, 20);
            labelPassword.TabIndex = 7;
            labelPassword.Text = "Password";
            // 
            // labelUsername
            // 
            tablePanel1.SetColumn(labelUsername, 1);
            labelUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            labelUsername.Location = new System.Drawing.Point(27, 81);
            labelUsername.Name = "labelUsername";
            tablePanel1.SetRow(labelUsername, 3);
            labelUsername.Size = new System.Drawing.Size(158, 20);
            labelUsername.TabIndex = 5;
            labelUsername.Text = "Username";
            // 
            // labelDatabaseName
            // 
            tablePanel1.SetColumn(labelDatabaseName, 1);
            labelDatabaseName.Dock = System.Windows.Forms.DockStyle.Fill;
            labelDatabaseName.Location = new System.Drawing.Point(27, 29);
            labelDatabaseName.Name = "labelDatabaseName";
            tablePanel1.SetRow(labelDatabaseName, 1);
            labelDatabaseName.Size = new System.Drawing.Size(158, 20);
            labelDatabaseName.TabIndex = 2;
            labelDatabaseName.Text = "Database name";
            // 
            // labelDatabaseServer
            // 
            tablePanel1.SetColumn(labelDatabaseServer, 1);
            labelDatabaseServer.Dock = System.Windows.Forms.DockStyle.Fill;
            labelDatabaseServer.Location = new System.Drawing.Point(27, 3);
            labelDatabaseServer.Name = "labelDatabaseServer";
            tablePanel1.SetRow(labelDatabaseServer, 0);
            labelDatabaseServer.Size = new System.Drawing.Size(158, 20);
            labelDatabaseServer.TabIndex = 0;
            labelDatabaseServer.Text = "Database server";
            // 
            // completionWizardPage1
            // 
            completionWizardPage1.Name = "completionWizardPage1";
            completionWizardPage1.Size = new System.Drawing.Size(384, 279);
            // 
            // wizardPageProgress
            // 
            wizardPageProgress.Controls.Add(simpleButtonErrorDetails);
            wizardPageProgress.Controls.Add(labelExecutionStatus);
            wizardPageProgress.Controls.Add(progressBarControl1);
            wizardPageProgress.Controls.Add(labelExecutionStep);
            wizardPageProgress.Name = "wizardPageProgress";
            wizardPageProgress.Size = new System.Drawing.Size(569, 268);
            // 
            // simpleButtonErrorDetails
            // 
            simpleButtonErrorDetails.Location = new System.Drawing.Point(29, 195);
            simpleButtonErrorDetails.Margin = new System.Windows.Forms.Padding(2);
            simpleButtonErrorDetails.Name = "simpleButtonErrorDetails";
            simpleButtonErrorDetails.Size = new System.Drawing.Size(75, 23);
            simpleButtonErrorDetails.TabIndex = 8;
            simpleButtonErrorDetails.Text = "Details";
            simpleButtonErrorDetails.Visible = false;
            simpleButtonErrorDetails.Click += simpleButtonErrorDetails_Click;
            // 
            // labelExecutionStatus
            // 
            labelExecutionStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelExecutionStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelExecutionStatus.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            labelExecutionStatus.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            labelExecutionStatus.Location = new System.Drawing.Point(29, 121);
            labelExecutionStatus.Margin = new System.Windows.Forms.Padding(2);
            labelExecutionStatus.Name = "labelExecutionStatus";
            labelExecutionStatus.Size = new System.Drawing.Size(519, 70);
            labelExecutionStatus.TabIndex = 7;
            labelExecutionStatus.Text = "SQL-Details";
            labelExecutionStatus.Visible = false;
            // 
            // progressBarControl1
            // 
            progressBarControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            progressBarControl1.Location = new System.Drawing.Point(29, 80);
            progressBarControl1.Margin = new System.Windows.Forms.Padding(2);
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Size = new System.Drawing.Size(519, 18);
            progressBarControl1.TabIndex = 6;
            // 
            // labelExecutionStep
            // 
            labelExecutionStep.Location = new System.Drawing.Point(29, 56);
            labelExecutionStep.Margin = new System.Windows.Forms.Padding(2);
            labelExecutionStep.Name = "labelExecutionStep";
            labelExecutionStep.Size = new System.Drawing.Size(71, 13);
            labelExecutionStep.TabIndex = 5;
            labelExecutionStep.Text = "Execution step";
            // 
            // backgroundWorkerDatabaseUpdate
            // 
            backgroundWorkerDatabaseUpdate.WorkerReportsProgress = true;
            // 
            // DatabaseEnvUpgrade
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(601, 411);
            Controls.Add(wizardControl1);
            Name = "DatabaseEnvUpgrade";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "DatabaseEnvUpgrade";
            ((System.ComponentModel.ISupportInitialize)wizardControl1).EndInit();
            wizardControl1.ResumeLayout(false);
            wizardPageDatabase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAuthentication.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditProtectionPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditUsername.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditDatabaseName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditDatabaseServer.Properties).EndInit();
            wizardPageProgress.ResumeLayout(false);
            wizardPageProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

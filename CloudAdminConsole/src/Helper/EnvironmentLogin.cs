/*
 * Logs the console user into a data environment and validates the license, either interactively
 * (Login) or without dialogs (LoginSilent). Login loops through environment selection and
 * initialization, pass-through or dialog authentication, a data source version check with optional
 * upgrade, and finally CheckLicense. Any failing step sends it back to the environment manager,
 * and any cancel or restart returns false. LoginSilent runs the same stages and reports each
 * failure as a negative code that GetLoginError turns into text. CheckLicense reads the static
 * _LoginSilent flag to suppress its message boxes and sets TimeBombError for callers;
 * ForceUpgradeWizard and ForceStoredProcUpdate, when set beforehand, override the version result
 * in Login.
 */
using System;

using System.Diagnostics.CodeAnalysis;


using System.Windows.Forms;

using System.IO;
using System.Reflection;
using System.Threading;
using DevExpress.XtraEditors;

using Microsoft.Win32;

using CommonHelper.Helper;
using CommonHelper.License;

using CloudAdminUI.Dialogs;
using CloudAdminUI.Helper;

using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.User;
using CloudAdminDataAccess;

using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.User;

using CloudAdminConsole.Properties;

namespace CloudAdminConsole.Helper
{
    /// <summary>
    /// Helper for environment logon
    /// </summary>
    public class EnvironmentLogin
    {
        /// <summary>
        /// Enum LicenseCheckResult
        /// </summary>
        public enum LicenseCheckResult
        {
            /// <summary>
            /// The ok
            /// </summary>
            Ok,
            /// <summary>
            /// The cancel
            /// </summary>
            Cancel,
            /// <summary>
            /// The failed
            /// </summary>
            Failed,
            /// <summary>
            /// The restart
            /// </summary>
            Restart
        }

        /// <summary>
        /// The login silent
        /// </summary>
        public static bool _LoginSilent = false;
        /// <summary>
        /// The time bomb error
        /// </summary>
        public static bool TimeBombError = false;
        /// <summary>
        /// The force upgrade wizard
        /// </summary>
        public static bool ForceUpgradeWizard = false;
        /// <summary>
        /// The force stored proc update
        /// </summary>
        public static bool ForceStoredProcUpdate = false;
        /// <summary>
        /// The current database version
        /// </summary>
        public static Int32 CurrentDatabaseVersion = 0;
        /// <summary>
        /// The current stored proc version
        /// </summary>
        public static Int32 CurrentStoredProcVersion = 0;

        /// <summary>
        /// Login with environment selection
        /// </summary>
        /// <param name="startOffline"></param>
        /// <param name="cmdArgs"></param>
        /// <returns>bool</returns>
        [SuppressMessage("ReSharper", "FunctionNeverReturns")]
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool Login(bool startOffline, CmdLineArguments cmdArgs)
        {
            // loginOffline keeps the caller's original choice for the login dialog's StartOffline
            // option, because startOffline itself is cleared after the first offline
            // initialization and set again when the user accepts the offline fallback.
            var loginOffline = startOffline;
            var retryLogin = true;
            var retryEnvSelector = false;
            var forceTwoStepsLogin = false;
            // Each pass initializes an environment, authenticates, checks the version and the
            // license. A continue starts a new pass at once. The version-failure branches set
            // retryLogin and fall through to the end of the pass.
            while (retryLogin)
            {
                // The offline data is loaded only once per request, since startOffline is cleared
                // here. Clearing retryEnvSelector lets the next test fall through to
                // DataAccessor.Initialize instead of forcing the selector.
                if (startOffline)
                {
                    DataAccessor.InitializeOfflineData();
                    startOffline = false;
                    retryEnvSelector = false;
                }
                // Because || short-circuits, Initialize is not called while a retry is pending.
                // The dialog clears the flag, so the next test initializes the newly chosen
                // environment; a failing Initialize keeps the selector open. Cancel in the
                // selector ends the whole login with false.
                while (retryEnvSelector || !DataAccessor.Initialize(""))
                {
                    using (var dlgenv = new EnvironmentManager(true)
                    {
                        ShowInTaskbar = true,
                        IgnoreActiveEnvironment = true
                    })
                    {
                        if (dlgenv.ShowDialog() == DialogResult.Cancel)
                            return false;
                        retryEnvSelector = false;
                    }
                }

                retryEnvSelector = false;

                // Pass-through is used for database environments whose profile enables it, unless
                // an earlier pass demanded a password (forceTwoStepsLogin), and for file
                // environments protected by Windows account or smart card regardless of that flag.
                // Example: a database pass-through fails with EnforcePwd set, so the next pass
                // shows the LoginDialog.
                if ((!forceTwoStepsLogin &&
                     EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Database &&
                     ProfileAccessor.Profile.PassThroughLogin) ||
                    (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.File &&
                     (EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection ==
                      EnvironmentProtectionTypes.WindowsAccount ||
                      EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection ==
                      EnvironmentProtectionTypes.Smartcard)))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (!UserLogin.InitPassThrough())
                    {
                        // When a password is enforced, the loop repeats with pass-through disabled
                        // for database environments so that the login dialog is shown.
                        if (UserLogin.EnforcePwd)
                        {
                            forceTwoStepsLogin = true;
                            continue;
                        }

                        // The offline fallback is offered only for database environments that
                        // already have an offline file, and only when the user answers Yes.
                        // Setting startOffline makes the next pass load offline data instead of
                        // reinitializing online.
                        if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Database &&
                                DataAccessor.ExistOfflineFile() && XtraMessageBox.Show(Resources.OfflineStart_ContinueOfflineExitDetails,
                                Resources.OfflineStart_ContinueOfflineExitTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            DataAccessor.Offline = true;
                            startOffline = true;
                            continue;
                        }

                        // With no fallback taken, the next pass reopens the environment selector.
                        retryEnvSelector = true;
                        continue;
                    }
                    Cursor.Current = Cursors.Default;
                    retryLogin = false;
                }
                else
                {
                    // Cancel in the login dialog quits. Retry opens the environment manager:
                    // Cancel there quits, and Retry there attempts Application.Restart and returns
                    // false even if the restart throws. Any other result from either dialog sets
                    // retryLogin false and proceeds to the version check.
                    using (var dlg = new LoginDialog(true, cmdArgs)
                    {
                        StartOffline = loginOffline
                    })
                    {
                        var dlgResult = dlg.ShowDialog();
                        if (dlgResult == DialogResult.Cancel)
                        {
                            return false;
                        }
                        if (dlgResult == DialogResult.Retry)
                        {
                            using (var dlgenv = new EnvironmentManager(true)
                            {
                                ShowInTaskbar = true,
                                IgnoreActiveEnvironment = true
                            })
                            {
                                dlgResult = dlgenv.ShowDialog();
                                if (dlgResult == DialogResult.Cancel)
                                    return false;
                                if (dlgResult == DialogResult.Retry)
                                {
                                    try
                                    {
                                        Application.Restart();
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    return false;
                                }
                            }
                        }
                        retryLogin = false;
                    }
                }
                Exception connectionException = null;
                var currentDbVersion = 0;
                var currentNeededStoredProcVersion = 0;
                VersionCheck versionCheck;
                // Offline sessions are treated as Supported and skip the data source check. When
                // both force flags are set, the stored-procedure override runs last and wins. It
                // also zeroes the needed stored-procedure version handed to the upgrade dialog.
                if (DataAccessor.Offline)
                {
                    versionCheck = VersionCheck.Supported;
                }
                else
                {
                    versionCheck = DataAccessor.CheckDataSourceAndVersion(ref connectionException, ref currentDbVersion, ref currentNeededStoredProcVersion);
                    if (ForceUpgradeWizard)
                    {
                        versionCheck = VersionCheck.UpgradeNeeded;
                    }
                    if (ForceStoredProcUpdate)
                    {
                        versionCheck = VersionCheck.UpgradeNeededStoredProc;
                        currentNeededStoredProcVersion = 0;
                    }
                }
                //Check min version
                if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Database &&
                    !String.IsNullOrEmpty(ConfigDataAccessor.PermissionsSettings.MinimumVersion))
                {
                    try
                    {
                        var reqVersion = new Version(ConfigDataAccessor.PermissionsSettings.MinimumVersion);
                        if (Assembly.GetEntryAssembly().GetName().Version < reqVersion)
                        {
                            XtraMessageBox.Show(String.Format(Resources.VersionMinNotSupported_Details, reqVersion),
                                Resources.ConnectionNotAvailable_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            retryEnvSelector = true;
                            retryLogin = true;
                            // A client older than the minimum version returns to the environment
                            // selector without checking the license.
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Each of these three results shows a warning and forces the selector on the next
                // pass; no continue is needed because nothing after the if chain runs for them.
                if (versionCheck == VersionCheck.UpgradeImpossible)
                {
                    XtraMessageBox.Show(Resources.VersionNotSupported_Details, Resources.ConnectionNotAvailable_Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    retryEnvSelector = true;
                    retryLogin = true;
                }
                else if (versionCheck == VersionCheck.NoConnection)
                {
                    XtraMessageBox.Show(Resources.ConnectionNotAvailable_Text, Resources.ConnectionNotAvailable_Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    retryEnvSelector = true;
                    retryLogin = true;
                }
                else if (versionCheck == VersionCheck.NotSupportedVersion)
                {
                    XtraMessageBox.Show(Resources.VersionNotSupported_Details, Resources.VersionNotSupported_Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    retryEnvSelector = true;
                    retryLogin = true;
                }
                else
                {
                    // The license is checked before any upgrade is offered. Restart relaunches the
                    // application, and Cancel quits. Failed makes Login return whatever
                    // ImportLicense reports, which is true only after a new license file was
                    // imported.
                    var licenseStatus = CheckLicense();
                    if (licenseStatus == LicenseCheckResult.Restart)
                    {
                        Application.Restart();
                        return false;
                    }
                    if (licenseStatus == LicenseCheckResult.Cancel)
                    {
                        return false;
                    }
                    if (licenseStatus == LicenseCheckResult.Failed)
                    {
                        XtraMessageBox.Show(Resources.TimeBombErrorImportLicense, Resources.LicenseNotValidTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return ImportLicense();
                    }
                    var skipUpgrade = false;
                    if (versionCheck == VersionCheck.UpgradeNeeded || versionCheck == VersionCheck.UpgradeNeededStoredProc)
                    {
                        // An upgrade is refused when this build's release date is later than the
                        // license's maintenance end. Yes opens the license import and asks the
                        // desktop interface to restart, and retryEnvSelector is set only when that
                        // import did not succeed. No returns to the selector.
                        if (ConfigDataAccessor.ReleaseDate > ConfigDataAccessor.License.MaintenanceEnd)
                        {
                            //abbruch und wechseln
                            if (XtraMessageBox.Show(Resources.UpgradeNotPossibleNoLic_Details, Resources.UpgradeNeeded_Title,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                retryEnvSelector = !ImportLicense();
                                retryLogin = true;
                                DesktopAccessor.DesktopInterface.RestartApp();
                            }
                            else
                            {
                                retryEnvSelector = true;
                                retryLogin = true;
                                continue;
                            }
                        }
                        else if (versionCheck == VersionCheck.UpgradeNeededStoredProc)
                        {
                            // A stored-procedure-only upgrade may be declined, in which case the
                            // session continues on the existing procedures. When
                            // ForceStoredProcUpdate is set, the question is skipped and the update
                            // runs.
                            if (!ForceStoredProcUpdate && XtraMessageBox.Show(Resources.StoredProcUpgrade_Details, Resources.UpgradeNeeded_Title,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                skipUpgrade = true;
                            }
                        }
                        else
                        {
                            // With ExtendedUpgrade enabled, the user may choose to ignore the
                            // schema upgrade. The general upgrade question is still asked
                            // afterwards, and No there returns to the selector.
                            if (ConfigDataAccessor.ExtendedUpgrade && XtraMessageBox.Show(String.Format("Existing database version: {0} - Upgrade to database version {1}", currentDbVersion, 1) + Environment.NewLine + "Do you want to ignore the upgrade?", "Upgrade Detail Info",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {

                                skipUpgrade = true;
                            }

                            if (XtraMessageBox.Show(Resources.UpgradeNeeded_Details, Resources.UpgradeNeeded_Title,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                retryEnvSelector = true;
                                retryLogin = true;
                                continue;
                            }
                        }
                        // Database environments upgrade through a dialog that receives the current
                        // and needed versions; anything other than OK returns to the selector.
                        // After a one-second pause, a full schema upgrade restarts the
                        // application, while a stored-procedure upgrade continues in this session.
                        // File environments are upgraded in place from the current version.
                        if (!skipUpgrade)
                        {
                            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Database)
                            {
                                using (var dlg = new DatabaseEnvUpgrade(EnvironmentAccessor.CurrentEnvironment, currentDbVersion, currentNeededStoredProcVersion))
                                {
                                    if (dlg.ShowDialog() != DialogResult.OK)
                                    {
                                        retryLogin = true;
                                        retryEnvSelector = true;
                                        continue;
                                    }
                                }
                                Thread.Sleep(1000);
                                if (versionCheck == VersionCheck.UpgradeNeeded)
                                {
                                    Application.Restart();
                                    return false;
                                }
                            }
                            else if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.File)
                            {
                                DataAccessor.RunUpgradeForFile(currentDbVersion);
                            }
                        }
                    }
                    // Before reporting success for a file environment with the security log
                    // enabled, the logon is recorded under the current user's full name.
                    if (licenseStatus == LicenseCheckResult.Ok)
                    {
                        if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.File &&
                            ConfigDataAccessor.LogSettings.ActivateSecurityLog)
                        {
                            DataAccessor.AddSecurityLogItem(vCCUser.GetUserIdentity().FullName, true, true);
                        }

                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Login silent
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns>Int32</returns>
        [SuppressMessage("ReSharper", "NotAccessedVariable")]
        public static Int32 LoginSilent(CmdLineArguments cmd)
        {
            var usePassThroughLogin = false;
            // Setting this static flag makes CheckLicense skip its message boxes, because no user
            // is present to answer them.
            _LoginSilent = true;
            // Pass-through comes from the command-line switch when one was given, otherwise from
            // the profile setting.
            if (DataAccessor.StartPassThroughArgs)
                usePassThroughLogin = DataAccessor.StartPassThrough;
            else
                usePassThroughLogin = ProfileAccessor.Profile.PassThroughLogin;

            // Initialization uses the command-line password; a failure here is reported as -10.
            if (!DataAccessor.Initialize(cmd.LoginPassword))
                return -10;
            Exception connectionException = null;
            VersionCheck versionCheck;
            // Online, the detected database and stored-procedure versions are written by ref into
            // the public static fields, so they are readable after the call.
            if (DataAccessor.Offline)
                versionCheck = VersionCheck.Supported;
            else
                versionCheck = DataAccessor.CheckDataSourceAndVersion(ref connectionException, ref CurrentDatabaseVersion, ref CurrentStoredProcVersion);
            if (versionCheck == VersionCheck.NoConnection)
                return -11;
            if (versionCheck == VersionCheck.NotSupportedVersion || versionCheck == VersionCheck.UpgradeImpossible)
                return -12;
            // Only UpgradeNeeded, NoConnection, NotSupportedVersion and UpgradeImpossible stop the login.
            // UpgradeNeededStoredProc continues.
            if (versionCheck == VersionCheck.UpgradeNeeded)
                return -13;

            UserLogin.SilentLogin = true;
            if (DataAccessor.StartPassThroughArgs)
                usePassThroughLogin = DataAccessor.StartPassThrough;
            // Uses the same pass-through test as Login, without the enforced-password fallback,
            // since a silent run cannot switch to a dialog.
            if ((EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Database && usePassThroughLogin)
                || (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.File &&
                    (EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection == EnvironmentProtectionTypes.WindowsAccount
                     || EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection ==
                     EnvironmentProtectionTypes.Smartcard)))
            {
                // A failed pass-through is reported as -21, with no offline fallback or
                // environment reselection.
                if (!UserLogin.InitPassThrough())
                    return -21;
            }
            else
            {
                // LoginMethod must parse to 0, 1 or 5 to take effect. Any other number, or text
                // that does not convert, leaves WindowsAccount in place.
                var envLoginType = EnvironmentProtectionTypes.WindowsAccount;
                if (!String.IsNullOrEmpty(cmd.LoginMethod))
                {
                    try
                    {
                        var tmpLoginType = Convert.ToInt32(cmd.LoginMethod);
                        if (tmpLoginType == (int)EnvironmentProtectionTypes.WindowsAccount || tmpLoginType == (int)EnvironmentProtectionTypes.UsernamePassword || tmpLoginType == (int)EnvironmentProtectionTypes.EntraID)
                            envLoginType = (EnvironmentProtectionTypes)tmpLoginType;
                    }
                    catch (Exception)
                    {
                    }
                }
                // The domain is matched by exact, case-sensitive comparison with DnsDomainName.
                // Without a match, selDomain stays null, but the raw LoginDomain text is still
                // passed to UserLogin.Login.
                var domainList = UserLogin.GetDomainList();
                DsDomainTrust selDomain = null;
                if (domainList != null && !String.IsNullOrEmpty(cmd.LoginDomain))
                {
                    foreach (var domain in domainList)
                    {
                        if (cmd.LoginDomain == domain.DnsDomainName)
                        {
                            selDomain = domain;
                            break;
                        }
                    }
                }
                var useProfileWithoutDmain = false;
                // The profile-without-domain option applies only when the effective login method
                // is Windows account.
                if (envLoginType == EnvironmentProtectionTypes.WindowsAccount && cmd.LoginProfileWithoutDomain)
                {
                    useProfileWithoutDmain = true;
                }
                UserLogin.SilentLogin = true;
                // Any result other than OK from the credential login is reported as -22.
                if (UserLogin.Login(null, EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection, cmd.LoginUsername, cmd.LoginPassword, cmd.LoginIntegrated, envLoginType, cmd.LoginDomain, selDomain, domainList, useProfileWithoutDmain) != DialogResult.OK)
                    return -22;
                // A user who needs a second factor cannot finish a silent login, so -55 is
                // returned after an otherwise successful credential check.
                if (ConfigDataAccessor.TfaSettings.Activate2FA && DataAccessor.User.Use2FA)
                    return -55;
            }
            // TimeBombError is reset so that its value after this call reflects only the license
            // check below. Any result other than Ok, including Restart, is reported as -31.
            TimeBombError = false;
            var license = CheckLicense();
            if (license != LicenseCheckResult.Ok)
                return -31;
            // 1 is the only success code; every failure code is negative.
            return 1;
        }

        /// <summary>
        /// Gets the login error.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <returns>System.String.</returns>
        public static String GetLoginError(Int32 errorCode)
        {
            // Maps the codes returned by LoginSilent to text. An unknown code comes back as its
            // decimal text, for example 1 gives "1".
            switch (errorCode)
            {
                case -10: return "Wrong login password or environment name not found";
                case -11: return "Version not available";
                case -12: return "Not supported version";
                case -13: return "Update needed";
                case -21: return "Init pass-through failed";
                case -22: return "Login failed";
                case -31: return "License check failed";
                case -55: return "Two-Factor-Auth required - not supported in Powershell-Mode";
                default: return errorCode.ToString();
            }
        }

        /// <summary>
        /// Checks the license.
        /// </summary>
        /// <returns>LicenseCheckResult.</returns>
        public static LicenseCheckResult CheckLicense()
        {
            var licenseWarning = LoginState.Normal;
            LicenseClass license = null;
            // Reading the license may throw. The error message is shown unless running silently,
            // and the result is Failed.
            try
            {
                license = ConfigDataAccessor.License;
            }
            catch (Exception ex)
            {
                if (!_LoginSilent)
                    XtraMessageBox.Show(ex.Message,
                         Resources.ErrorValidatingLicense, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                licenseWarning = LoginState.InvalidLicense;
                return LicenseCheckResult.Failed;
            }
            var commonEnvSettings = ConfigDataAccessor.CommonEnvSettings;
            // The automatic license update runs only when it is enabled and a license location is
            // configured. A successful update asks the caller to restart.
            if (commonEnvSettings.AutoCheckLicense && !String.IsNullOrEmpty(commonEnvSettings.LicLocation))
            {
                if (LicenseHelper.CheckForAutoLicenseUpdate(commonEnvSettings, false))
                {
                    return LicenseCheckResult.Restart;
                }
            }
            // The time bomb is checked against the data source's date, not the local clock.
            // Missing time bomb info in the license text throws into the catch below and yields
            // Failed. An expired evaluation license becomes LicenseExpired, or InvalidLicense when
            // that date is earlier than the recorded last logon. An expired non-evaluation license
            // becomes LicenseExpiredRO. Only InvalidLicense stops the check at the test that
            // follows.
            if (license.IsTimeBombed)
            {
                try
                {
                    var curDate = DataAccessor.GetCurrentDate();
                    var tbInfo = LicenseHandler.GetTimeBombInfoFromLicense(ConfigDataAccessor.LicenseText);
                    if (tbInfo == null)
                        throw new ApplicationException("Timebomb error!");

                    if (ConfigDataAccessor.CheckForExpiredLicense(tbInfo, curDate, ConfigDataAccessor.License))
                    {
                        if (ConfigDataAccessor.License.EvalLicense)
                        {
                            licenseWarning = LoginState.LicenseExpired;
                            if (tbInfo.LastLogonDate > curDate)
                                licenseWarning = LoginState.InvalidLicense;
                        }
                        else
                            licenseWarning = LoginState.LicenseExpiredRO;
                    }
                    else
                    {
                        // For a license that has not expired, the current date is stored as the
                        // last logon and the updated time bomb info is written back into the
                        // license text.
                        tbInfo.SetLastLogonDate(curDate.Ticks);
                        ConfigDataAccessor.LicenseText = LicenseHandler.SetTimeBombInfoToLicense(ConfigDataAccessor.LicenseText, tbInfo);
                    }
                }
                catch (Exception ex)
                {
                    if (!_LoginSilent)
                        XtraMessageBox.Show(ex.Message,
                             Resources.ErrorValidatingLicense, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    licenseWarning = LoginState.InvalidLicense;
                    TimeBombError = true;
                    return LicenseCheckResult.Failed;
                }
            }
            if (licenseWarning == LoginState.InvalidLicense)
            {
                if (!_LoginSilent)
                    XtraMessageBox.Show(Resources.ErrorValidatingLicense,
                         ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TimeBombError = true;
                return LicenseCheckResult.Failed;
            }

            // The splash screen is shown for evaluation licenses from 14 days after installation
            // (installed on day 0, shown from day 14 on) and always for one specific product type.
            // Cancel closes the application and returns Cancel, Retry returns Restart, and any
            // other result continues the check.
            var lh = LicenseHandler.GetTimeBombInfoFromLicense(ConfigDataAccessor.LicenseText);
            var d = DataAccessor.GetCurrentDate();
            if (lh != null)
            {
                if ((ConfigDataAccessor.License.EvalLicense && lh.InstallDate.AddDays(14) <= d) || ConfigDataAccessor.License.ProdLicType == ProductType.RocketRDAgent)
                {
                    using (var dlg = new SplashScreen())
                    {
                        var dlgResult = dlg.ShowDialog();
                        if (dlgResult == DialogResult.Cancel)
                        {
                            try
                            {
                                PreCloseApp();
                                Application.Exit();
                            }
                            catch (Exception)
                            {
                            }
                            return LicenseCheckResult.Cancel;
                        }
                        if (dlgResult == DialogResult.Retry)
                        {
                            return LicenseCheckResult.Restart;
                        }
                    }
                }
            }
            // Expiry is compared with the local clock. Declining clears and saves the profile's
            // current environment, then returns Cancel. Accepting opens the import, which returns
            // Restart on success and Failed otherwise.
            if (ConfigDataAccessor.License.ExpireDate < DateTime.Now)
            {
                if (XtraMessageBox.Show(Resources.LicenseExpiredDetails,
                    "Contoso Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
                {
                    ProfileAccessor.Profile.CurrentEnvironment = String.Empty;
                    ProfileAccessor.SaveProfile();
                    return LicenseCheckResult.Cancel;
                }
                if (ImportLicense())
                {
                    return LicenseCheckResult.Restart;
                }
                return LicenseCheckResult.Failed;
            }
            // This follows the same pattern as expiry, for builds released after the license's
            // maintenance end; the message shows both dates.
            if (ConfigDataAccessor.ReleaseDate > ConfigDataAccessor.License.MaintenanceEnd)
            {
                if (XtraMessageBox.Show(
                        string.Format(Resources.LicenseNotValidDetails, ConfigDataAccessor.ReleaseDate.ToShortDateString(),
                            ConfigDataAccessor.License.MaintenanceEnd.ToShortDateString()), Resources.LicenseNotValidTitle,
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    ProfileAccessor.Profile.CurrentEnvironment = String.Empty;
                    ProfileAccessor.SaveProfile();
                    return LicenseCheckResult.Cancel;
                }
                if (ImportLicense())
                {
                    return LicenseCheckResult.Restart;
                }
                return LicenseCheckResult.Failed;

            }
            return LicenseCheckResult.Ok;
        }


        /// <summary>
        /// When the profile allows only one instance, RunOnlyOnce is set to true under the main key
        /// in the current user's registry, creating the key if it is missing. Registry errors are
        /// ignored. The one-second pause always runs before the caller exits.
        /// </summary>
        private static void PreCloseApp()
        {
            if (ProfileAccessor.Profile.AllowOnlyOnce)
            {
                try
                {
                    RegistryKey key = null;
                    key =
                        Registry.CurrentUser.OpenSubKey(ConfigDataAccessor.MainRegistryKey, true);
                    if (key == null)
                        key =
                            Registry.CurrentUser.CreateSubKey(ConfigDataAccessor.MainRegistryKey, true);
                    if (key != null)
                        key.SetValue("RunOnlyOnce", true);
                }
                catch (Exception) { }
            }

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Import new license
        /// </summary>
        /// <returns></returns>
        private static Boolean ImportLicense()
        {
            // The dialog starts in the current directory, and RestoreDirectory puts the working
            // directory back afterwards. The result is true only when a non-empty file was chosen
            // and imported, and a restart notice is shown in that case. Cancel or a failed import
            // returns false.
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = Resources.InfoAbout_ImportLicense_FileFilter;
                dlg.FileName = String.Empty;
                dlg.InitialDirectory = Directory.GetCurrentDirectory();
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK &&
                    !dlg.FileName.Equals(String.Empty) &&
                    LicenseHelper.ImportNewLicenseFromFile(dlg.FileName, true))
                {
                    XtraMessageBox.Show(CloudAdminResources.Resources.RestartApp_Info, CloudAdminResources.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Starts the application. It reads a one-shot registry flag, an optional portable settings file
 * and the command line into static configuration, then decides from the profile and the registry
 * whether only one instance may run. A process allowed to run does one of two things. After a
 * silent login it performs one unattended job (license import, data optimizer, sync, export or
 * import) and returns its result as the exit code. Otherwise it logs in interactively and runs the
 * Desktop form through SingleInstanceApplication. A process that loses the single-instance mutex
 * also goes through SingleInstanceApplication, which forwards its command line to
 * NewInstanceHandler in the first instance.
 */
using CloudAdminCommon.Interfaces;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Helper;
using CloudAdminConsole.Properties;
using Resources = CloudAdminConsole.Properties.Resources;
using CloudAdminDataAccess;
using CloudAdminResources;
using CloudAdminUI.Dialogs;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Threading;
using System.Windows.Forms;

namespace CloudAdminConsole
{
    /// <summary>
    /// Keeps the main form and the parsed arguments in static fields, so NewInstanceHandler, which
    /// the single-instance framework calls later, can reach the running window.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Win32 value that tells AttachConsole to attach to the console of the parent process.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;

        /// <summary>
        /// Attaches this windowed process to an existing console so its output can reach the
        /// caller's window. It returns false when no console is available.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);

        /// <summary>
        /// Null until a Desktop is built; NewInstanceHandler ignores forwarded command lines while
        /// it is null.
        /// </summary>
        private static Desktop m_MainForm;
        /// <summary>
        /// Assigned once in Main. Every later setting is copied from it.
        /// </summary>
        private static CmdLineArguments m_CommandLine;

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static int Main(string[] args) {
            // Aktivierung visueller Styles
            Application.EnableVisualStyles();
            // Must run before any window is created, otherwise Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            // Globale Fehlerbehandlung
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // Turns on DevExpress skinning of form borders; it has to happen before the first form
            // is constructed.
            SkinManager.EnableFormSkins();

            // Kommandozeilen-Argumente lesen
            Guid programGuid = new Guid("6F32809F-BF43-4516-96DA-2BB8803FEA34");
            // The mutex name is the product title with spaces removed, so every copy of this build
            // uses the same name. Without a Global prefix the mutex is scoped to the current
            // session.
            string mutexName = "Rocket Remote Desktop 2025 (ARM64)".Replace(" ", "");
            Mutex mutex = null;
            // When true, the real arguments are never parsed and only the portable values apply.
            bool skipCommandLine = false;

            // ab Version 6.83 3.0 mit override ClmdArgs-Parameter nicht berücksichtigen
            try {
                // The key is opened writable because the flag is consumed: it is deleted once read
                // as true, so the next start parses arguments again. Any registry or conversion
                // error is swallowed and leaves the flag false.
                RegistryKey programKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ConfigDataAccessor.MainRegistryKey, true);
                if (programKey != null) {
                    skipCommandLine = Convert.ToBoolean(programKey.GetValue("IgnoreCommandLine", false));

                    if (skipCommandLine)
                        programKey.DeleteValue("IgnoreCommandLine");
                }
            }
            catch (Exception) { }

            // The portable values are written into this object first, and ReadArguments then runs
            // on the same object.
            m_CommandLine = new CmdLineArguments();
            
            // TFS110303: Portableversion
            var portableData = new PortableData(true);
            // Stays empty unless a portable file supplies it. It is only passed along when a
            // settings file selects the environment.
            var encryptionMode = string.Empty;

            // Portable mode is detected only by the presence of the portable file. It also forces
            // NoEnvironmentSwitch on.
            if (File.Exists(portableData.PortableFileName)) {
                m_CommandLine.ProfileFile = portableData.GetValueAsString("ProfileFile");
                m_CommandLine.SettingsFile = portableData.GetValueAsString("SettingsFile");
                m_CommandLine.DCS = portableData.GetValueAsString("DCS");
                encryptionMode = portableData.GetValueAsString("EncryptionMode");
                m_CommandLine.NoEnvironmentSwitch = true;

                // TFS 141623 + 141624: In Portable Version Shortcut nicht anlegen und Profil nicht mit Absolutem Pfad speichern
                ConfigDataAccessor.PortableVersionActive = true;
            }

            // A false result from ReadArguments ends the process with exit code 0 before any data
            // is touched.
            if (!skipCommandLine && !m_CommandLine.ReadArguments(args)) {
                return 0;
            }

            // Nur für ProxyApplication notwendig
            if (!String.IsNullOrEmpty(m_CommandLine.OpenRdpFile)) {
                // Packs the file into the action command string that the Desktop receives, with
                // the "-OpenRdp:" prefix.
                m_CommandLine.ActionCommand = "-OpenRdp:" + m_CommandLine.OpenRdpFile;
            }

            // Profile-Datei setzen, falls diese in den Kommandozeilen-Argumenten vorhanden ist
            if (!string.IsNullOrEmpty(m_CommandLine.ProfileFile)) {
                // Only non-empty values override the accessor defaults; the same holds for the
                // configuration file below.
                ProfileAccessor.ProfileFilePath = m_CommandLine.ProfileFile;
            }

            if (!string.IsNullOrEmpty(m_CommandLine.ConfigFile)) {
                EnvironmentAccessor.CustomizedConfigurationFile = m_CommandLine.ConfigFile;
            }

            // These switches are copied into static configuration before the profile, plug-ins or
            // data access are first used below.
            ConfigDataAccessor.RunInSilentMode = m_CommandLine.RunSilent;
            ConfigDataAccessor.ExtendedUpgrade = m_CommandLine.ExtendedUpgrade;
            ConfigDataAccessor.TestParam = m_CommandLine.TestParam;
            ConfigDataAccessor.RunInReadOnlyMode = m_CommandLine.ReadOnly;
            ConfigDataAccessor.UpgradeCheckShowError = m_CommandLine.UpgradeCheckShowError;

            ConfigDataAccessor.NoVideoRecording = m_CommandLine.NoVideoRecording;

            ConfigDataAccessor.UpgradeSilent = m_CommandLine.UpgradeSilent;
            // A single trace switch drives both general logging and sync logging.
            ConfigDataAccessor.ActiveLogging = m_CommandLine.ActivateTrace;
            ConfigDataAccessor.ActiveSyncLogging = m_CommandLine.ActivateTrace;
            ConfigDataAccessor.ActiveWebRequestLogging = m_CommandLine.ActivateWebRequestTrace;
            ConfigDataAccessor.OnlyOneInstance = m_CommandLine.OnlyOneInstance;
            ConfigDataAccessor.NoEnvironmentSwitch = m_CommandLine.NoEnvironmentSwitch;

            ConfigDataAccessor.TraceFile = m_CommandLine.TraceFile;

            SqlDataAccessor.LogParameterOnError = m_CommandLine.LogSqlParameterOnError;

            EnvironmentLogin.ForceStoredProcUpdate = m_CommandLine.RunStoredProcUpgrade;
            EnvironmentLogin.ForceUpgradeWizard = m_CommandLine.RunUpgrade;

            // Marks the start-up phase for data access. The silent path clears it again after
            // extension plug-ins are loaded.
            DataAccessor.StartUpCache = true;

            // The trace file is emptied only when a path was given, so each traced run starts with
            // a fresh file.
            if (!string.IsNullOrEmpty(ConfigDataAccessor.TraceFile)) {
                TraceHelper.ClearTraceFile();
            }

            // Captured before ProfileAccessor.Profile is first read. It later decides whether the
            // configuration upgrade is offered.
            bool localProfileExists = ProfileAccessor.ProfileExists();

            // CultureInfo aus dem Profile übernehmen
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(ProfileAccessor.Profile.LCID);

            // prüfen, ob ProfileEinstellung auf Einzelinstanz gesetzt ist 6.83 SP3: Registry-Wert überschreibt Profile-Wert 
            bool onlyOneInstance = ProfileAccessor.Profile.AllowOnlyOnce;
            // A RunOnlyOnce registry value overrides the profile for one start. When it is true, a
            // second copy may run. The value is deleted whether it is true or false. Example:
            // AllowOnlyOnce true with RunOnlyOnce 1 gives onlyOneInstance false, and the next
            // start obeys the profile again.
            if (onlyOneInstance) {
                try {
                    RegistryKey runOnlyOnceKey = null;
                    runOnlyOnceKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ConfigDataAccessor.MainRegistryKey, true);
                    if (runOnlyOnceKey != null && runOnlyOnceKey.GetValueNames().Contains("RunOnlyOnce")) {
                        if (Convert.ToBoolean(runOnlyOnceKey.GetValue("RunOnlyOnce", false))) {
                            onlyOneInstance = false;
                        }
                        runOnlyOnceKey.DeleteValue("RunOnlyOnce");
                    }
                }
                catch (Exception) { }
            }

            // prüfen, ob 2. Instanz des Programms laufen soll oder nicht
            bool newMutex = false;
            // newMutex becomes true only when this call created the mutex. If creation throws,
            // mutex stays null and newMutex stays false, so the process takes the second-instance
            // branch below.
            if (onlyOneInstance) {
                try {
                    mutex = new Mutex(true, mutexName, out newMutex);
                }
                catch (Exception exc) {
                    mutex = null;

                    try {
                        // Writing the event log can fail as well, so that failure is swallowed
                        // too.
                        EventLog.WriteEntry("Rocket Remote Desktop", "Mutex could not be created: " + exc.Message);
                    }
                    catch (Exception) {

                    }
                }
            }

            // Full start-up happens when single-instance mode is off, or when this process created
            // the mutex.
            if (!onlyOneInstance || newMutex) {

                // The upgrade from the old configuration folder is offered only when no local
                // profile existed at start.
                if (!localProfileExists) {
                    UpgradeConfigFiles();
                }

                PlugInAccessor.Initialize();
                // The text goes through Convert.ToBoolean: "True" or "false" work, while "1" or
                // "yes" throw. A throw is swallowed and leaves both pass-through flags unchanged.
                if (!string.IsNullOrEmpty(m_CommandLine.PassThrough)) {
                    try {
                        DataAccessor.StartPassThrough = System.Convert.ToBoolean(m_CommandLine.PassThrough);
                        DataAccessor.StartPassThroughArgs = true;
                    }
                    catch (Exception) {
                    
                    }
                }
                if (!string.IsNullOrEmpty(m_CommandLine.StartInstance)) {
                    DataAccessor.StartEnvironment = m_CommandLine.StartInstance;
                }
                // A DCS string takes precedence over a settings file; either one marks the
                // environment as chosen on the command line.
                if (!string.IsNullOrEmpty(m_CommandLine.DCS)) {
                    DataAccessor.StartEnvironmentCommandLine = true;
                    EnvironmentAccessor.StartCustomEnvironment(m_CommandLine.DCS, m_CommandLine.EnvironmentName, EnvironmentTypes.EncryptedString);
                }
                else if (!string.IsNullOrEmpty(m_CommandLine.SettingsFile)) {
                    DataAccessor.StartEnvironmentCommandLine = true;
                    EnvironmentAccessor.StartCustomEnvironment(m_CommandLine.SettingsFile, EnvironmentTypes.PlainTextFile, encryptionMode);
                }

                DataAccessor.ResetUserLayout = m_CommandLine.ResetLayout;

                // GlobalExceptionHandler writes into this handler, so it is created before the
                // login and the jobs that follow.
                MessagesAccessor.Messages = new CloudAdminCommon.Access.MessageHandler();

                bool continueOffline = false;
                // The previous session ended offline. Yes continues offline; No schedules a sync
                // after start. The flag is cleared and saved either way, so the question is asked
                // only once.
                if (ProfileAccessor.Profile.OfflineExit) {
                    DataAccessor.ReadOfflineChanges();
                    if (XtraMessageBox.Show(Resources.OfflineStart_ContinueDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                        DataAccessor.Offline = true;
                        continueOffline = true;
                    }
                    else {
                        DataAccessor.PerformSyncAfterProgramStart = true;
                    }
                    ProfileAccessor.Profile.OfflineExit = false;
                    ProfileAccessor.SaveProfile();
                }

                int silenctLoginResult = 0;

                // LoginSubmit selects the unattended path. A negative login result becomes the
                // process exit code.
                if (m_CommandLine.LoginSubmit) {
                    silenctLoginResult = EnvironmentLogin.LoginSilent(m_CommandLine);
                    if (silenctLoginResult < 0)
                        return silenctLoginResult;

                    // Nur gültige Zertifikate akzeptieren
                    try {
                        // From here on, requests made through ServicePointManager in this process
                        // fail certificate checks unless there are no SSL policy errors.
                        ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, policyErrors) => policyErrors == SslPolicyErrors.None;
                    }
                    catch (Exception) { }

                    // The cache is off while extension plug-ins initialize. It is then switched
                    // back on with the start-up phase ended.
                    DataAccessor.CacheActive = false;

                    PlugInAccessor.InitializeExtensionPlugIns();

                    // Read once and reused by every LoadAllData call below.
                    bool getPermissions = ConfigDataAccessor.PermissionsSettings.ActivatePermissions;
                    DataAccessor.StartUpCache = false;
                    DataAccessor.CacheActive = true;

                    if (getPermissions) {
                        DataAccessor.SecurityGroupGetAll();
                        DataAccessor.SecurityAssignmentsGetAll();
                    }

                    // Only the first matching job runs, checked in this order: license import,
                    // optimizer, sync, export, import. If none is set, the main window starts.
                    if (!string.IsNullOrEmpty(m_CommandLine.ImportLicenseFile)) {
                        ConfigDataAccessor.RunInSilentMode = true;
                        ConfigDataAccessor.SilentModeOutputFile = m_CommandLine.ImportOutputFile;
                        return Convert.ToInt32(LicenseHelper.ImportNewLicenseFromFile(m_CommandLine.ImportLicenseFile, true));
                    }
                    else if (m_CommandLine.RunDataOptimzer) {
                        // The optimizer's success or failure maps to exit code 1 or -1.
                        DataAccessor.LoadAllData(getPermissions, RootNodeType.MainRoot);
                        using (DataOptimizerDialog dlgOptimizer = new DataOptimizerDialog(true)) {
                            if (dlgOptimizer.StartOptimizer(m_CommandLine.OptimizerLogFile, m_CommandLine.OptimizerExcludeSteps, m_CommandLine.OptimizerRunSteps)) {
                                return 1;
                            }
                            else {
                                return -1;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(m_CommandLine.SyncAction)) {

                        // Silent mode and its output file are set before the data load, so
                        // messages from the load go to that file.
                        ConfigDataAccessor.RunInSilentMode = true;
                        ConfigDataAccessor.SilentModeOutputFile = m_CommandLine.SyncOutputFile;

                        DataAccessor.LoadAllData(getPermissions, RootNodeType.MainRoot);

                        // ab Version 3.0: Synchronisierung kann auch sofort auf allen Synchronisierungs-Objekten laufen
                        if (Guid.Empty.Equals(m_CommandLine.SyncId) && !m_CommandLine.SyncAll && m_CommandLine.SyncMultipleIds.Count <= 1) {
                            if (!String.IsNullOrEmpty(m_CommandLine.SyncOutputFile)) {
                                File.AppendAllText(m_CommandLine.SyncOutputFile, Resources.AutoSyncNoValidId);
                            }

                            return -1;
                        }

                        // Only options that were actually given are added as keys.
                        Dictionary<string, string> syncOptions = new Dictionary<string, string>();
                        if (!String.IsNullOrEmpty(m_CommandLine.SyncSourceFile))
                            syncOptions.Add("SourceFile", m_CommandLine.SyncSourceFile);

                        if (!String.IsNullOrEmpty(m_CommandLine.SyncDeleteOption))
                            syncOptions.Add("DeleteOption", m_CommandLine.SyncDeleteOption);

                        // With several ids, each sync runs on its own, the individual results are
                        // discarded, and the exit code is always 1.
                        if (m_CommandLine.SyncMultipleIds.Count > 1) {
                            foreach (Guid syncId in m_CommandLine.SyncMultipleIds) {
                                PlugInAccessor.SyncSilent(syncId, m_CommandLine.SyncAction, syncOptions, m_CommandLine.SyncExcludeIds);
                            }
                            return 1;
                        }

                        // The single-sync result is returned unchanged; under SyncAll the id
                        // passed may be Guid.Empty.
                        return PlugInAccessor.SyncSilent(m_CommandLine.SyncId, m_CommandLine.SyncAction, syncOptions, m_CommandLine.SyncExcludeIds);
                    }
                    else if (!String.IsNullOrEmpty(m_CommandLine.ExportAction)) {
                        // Old log entries are cleared after the load and before the export.
                        DataAccessor.LoadAllData(getPermissions, RootNodeType.MainRoot);
                        // Erst ein CleanUp machen, um alte Log-Einträge entfernen
                        DataAccessor.ClearProtocols();

                        // The comparison lowercases the action, so "ConnectionsCsv" also matches.
                        if (m_CommandLine.ExportAction.ToLower().Equals("connectionscsv")) { // Sonderlösung für den CSV-Export von Verbindungen
                            
                            // The CSV export needs a node id. Without one, the message is appended
                            // to the output file (when one is given) and -1 is returned.
                            if (m_CommandLine.ExportId.Equals(Guid.Empty)) {
                                if (!string.IsNullOrEmpty(m_CommandLine.ExportOutputFile)) {
                                    File.AppendAllText(m_CommandLine.ExportOutputFile, Resources.AutoExportNoValidId);
                                }
                                return -1;
                            }

                            ConfigDataAccessor.RunInSilentMode = true;
                            ConfigDataAccessor.SilentModeOutputFile = m_CommandLine.ExportOutputFile;

                            try {
                                List<Guid> connectionIds;
                                CsvExportHelper exportHelper = new CsvExportHelper();
                                // The ids to export are collected first and then written using the
                                // configured column list. Any exception returns -1.
                                connectionIds = exportHelper.GetIdListForExportCsv(m_CommandLine.ExportId);

                                exportHelper.ExportCsv(m_CommandLine.ExportOutputFile, connectionIds, ConfigDataAccessor.InternalSettings.CsvColumns);
                                return 1;
                            }
                            catch (Exception) {
                                return -1;
                            }
                        }
                        else {
                            // Any other export action must name a LogTypes member. Enum.Parse here
                            // is case-sensitive and also accepts numeric strings.
                            LogTypes exportAction;

                            try {
                                exportAction = (LogTypes)Enum.Parse(typeof(LogTypes), m_CommandLine.ExportAction);
                            }
                            catch (Exception) {
                                if (!String.IsNullOrEmpty(m_CommandLine.ExportOutputFile)) {
                                    File.AppendAllText(m_CommandLine.ExportOutputFile, Resources.AutoExportNoValidType);
                                }

                                return -1;
                            }
                            ConfigDataAccessor.RunInSilentMode = true;
                            ConfigDataAccessor.SilentModeOutputFile = m_CommandLine.ExportOutputFile;

                            // The export result is returned directly as the exit code.
                            return new LogHelper().Export(m_CommandLine.ExportOutputFile, exportAction, m_CommandLine.ExportStartDate, m_CommandLine.ExportEndDate);
                        }
                    }
                    else if (!String.IsNullOrEmpty(m_CommandLine.ImportAction)) {
                        DataAccessor.LoadAllData(getPermissions, RootNodeType.MainRoot);
                        // Erst ein CleanUp machen, um alte Log-Einträge entfernen
                        DataAccessor.ClearProtocols();

                        if (m_CommandLine.ImportAction.ToLower().Equals("connectionscsv")) { // Sonderlösung für den CSV-Import von Verbindungen

                            if (m_CommandLine.ImportId.Equals(Guid.Empty)) {
                                if (!string.IsNullOrEmpty(m_CommandLine.ImportOutputFile)) {
                                    File.AppendAllText(m_CommandLine.ImportOutputFile, Resources.AutoImportNoValidId);
                                }
                                return -1;
                            }
                            ConfigDataAccessor.RunInSilentMode = true;
                            ConfigDataAccessor.SilentModeOutputFile = m_CommandLine.ImportOutputFile;
                            
                            try {                  
                                // A delete option that doesn't parse throws and returns -1.
                                // Without an option, nothing is deleted. The delimiter is fixed to
                                // a semicolon.
                                PlugInSync.DataObjects.CsvProperties csvOldProperties = new PlugInSync.DataObjects.CsvProperties();
                                if (!String.IsNullOrEmpty(m_CommandLine.SyncDeleteOption)) {
                                    csvOldProperties.DeleteOption = (SyncOptions.SyncDeleteOptions)Enum.Parse(typeof(SyncOptions.SyncDeleteOptions), m_CommandLine.SyncDeleteOption);
                                }
                                else {
                                    csvOldProperties.DeleteOption = SyncOptions.SyncDeleteOptions.DeleteNone;
                                }
                                csvOldProperties.Delimiter = ';';
                                csvOldProperties.SourceFile = m_CommandLine.ImportSourceFile;
                                csvOldProperties.ImportOnly = true;
                                csvOldProperties.MessageImport = true;
                                new PlugInSync.Helper.SyncHelper().SyncCsv(null, m_CommandLine.ImportId, csvOldProperties, null, true, null, true);
                                return 1;
                            }
                            catch (Exception) {
                                return -1;
                            }
                        }
                        // Any other import action returns 0 after the load and clean-up.
                        return 0;
                    }
                    //Main Programm Start
                    try {
                        // Cleared before the Desktop is built.
                        DataAccessor.StartEnvironment = string.Empty;
                        m_MainForm = new Desktop(m_CommandLine);

                        //Starten des Programms auch unter Verwendung einzelner Kommandozeilen-Argumente
                        SingleInstanceApplication.Run(m_MainForm, new StartupNextInstanceEventHandler(NewInstanceHandler), onlyOneInstance);

                        m_MainForm.Close();

                        // Mutex nur freigeben, wenn er auch existiert
                        try {
                            // ReleaseMutex has to run on the thread that owns the mutex, which is
                            // this thread since Run returns here. When single-instance mode is
                            // off, mutex is null.
                            if (mutex != null) {
                                mutex.ReleaseMutex();
                            }
                        }
                        catch (Exception) {

                        }
                    }
                    catch (Exception exc) {
                        // Any error while building or running the window is shown with its stack
                        // trace, and Main still returns 0.
                        XtraMessageBox.Show(Resources.Error_Initialize_Desktop + Environment.NewLine + exc.Message + Environment.NewLine + exc.StackTrace, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else {
                    try {
                        // If the interactive login returns false, the window is never created and
                        // Main returns 0.
                        if (EnvironmentLogin.Login(continueOffline, m_CommandLine)) {
                            DataAccessor.StartEnvironment = string.Empty;
                            m_MainForm = new Desktop(m_CommandLine);

                            SingleInstanceApplication.Run(m_MainForm, new StartupNextInstanceEventHandler(NewInstanceHandler), onlyOneInstance);

                            m_MainForm.Close();

                            // Mutex nur freigeben, wenn er auch existiert
                            try {
                                if (mutex != null) {
                                    mutex.ReleaseMutex();
                                }
                            }
                            catch (Exception) {

                            }
                        }
                    }
                    catch (Exception exc) {
                        XtraMessageBox.Show(Resources.Error_Initialize_Desktop + Environment.NewLine + exc.Message + Environment.NewLine + exc.StackTrace, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else if (onlyOneInstance) {
                // Another process owns the mutex. With isSingleInstance true, the Visual Basic
                // framework sends this command line to the running instance's StartupNextInstance
                // handler, and this process ends without showing its form.
                m_MainForm = new Desktop(true);

                SingleInstanceApplication.Run(m_MainForm, new StartupNextInstanceEventHandler(NewInstanceHandler), onlyOneInstance);
            }
            // Every interactive path and every forwarded start ends with exit code 0.
            return 0;
        }

        /// <summary>
        /// Runs in the first instance when a later launch is forwarded. The window is brought
        /// forward, and the remaining entries go to StartActionCommand.
        /// </summary>
        public static void NewInstanceHandler(object sender, StartupNextInstanceEventArgs e) {
            if (m_MainForm != null) {
                e.BringToForeground = true;

                // The first entry is skipped because Run passes Environment.GetCommandLineArgs,
                // whose first element is the program path. Example: ["app.exe","-x","y"] forwards
                // ["-x","y"]; a lone entry forwards nothing.
                if (e.CommandLine.Count > 1) {
                    string[] args = new string[e.CommandLine.Count - 1];
                    for (int i = 1; i < e.CommandLine.Count; i++) {
                        args[i - 1] = e.CommandLine[i];
                    }
                    Desktop.StartActionCommand(args);
                }
            }
        }

        static void UpgradeConfigFiles() {
            // Each guard returns quietly. The copy needs an existing old folder, no new folder and
            // the user's consent. The profile is reset afterwards so it reloads from the copied
            // files.
            if (ConfigDataAccessor.DisableUpgradeConfigFiles()) return;

            // alles nur, wenn es den alten Ordner gibt
            if (!CloudAdminCommon.Helper.UpgradeConfigHelper.OldConfigFolderExists()) return;

            // alles nur, wenn es den neuen Ordner nicht gibt
            if (CloudAdminCommon.Helper.UpgradeConfigHelper.NewConfigFolderExists()) return;

            if (XtraMessageBox.Show(Resources.UpgradeConfigFilesDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) {
                new CloudAdminCommon.Helper.UpgradeConfigHelper().UpgradeConfigFiles();
                ProfileAccessor.ResetProfile();
            }
        }

        #region EventHandling
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            GlobalExceptionHandler(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e) {
            GlobalExceptionHandler((Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Unhandled UI-thread exceptions become error messages in MessagesAccessor.Messages
        /// instead of ending the process.
        /// </summary>
        static void GlobalExceptionHandler(Exception e) {
            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Resources.UnknownException_Title, Resources.UnknownException_Details, e);
        }
        #endregion

        /// <summary>
        /// Wraps the Visual Basic application model to get single-instance forwarding for a C#
        /// program.
        /// </summary>
        public class SingleInstanceApplication : WindowsFormsApplicationBase
        {
            /// <summary>
            /// Private, so the only way to use the class is the static Run.
            /// </summary>
            private SingleInstanceApplication(bool isSingleInstance) {
                this.IsSingleInstance = isSingleInstance;
            }

            /// <summary>
            /// The handler is subscribed before app.Run, so a forwarded start that arrives during
            /// start-up is still delivered. The call blocks until the main form closes.
            /// </summary>
            public static void Run(Form f, StartupNextInstanceEventHandler startupHandler, bool isSingleInstance) {
                SingleInstanceApplication app = new SingleInstanceApplication(isSingleInstance);
                app.MainForm = f;
                app.StartupNextInstance += startupHandler;
                app.Run(Environment.GetCommandLineArgs());
            }
        }
    }
}

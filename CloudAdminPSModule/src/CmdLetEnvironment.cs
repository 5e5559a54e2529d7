/*
 * Provides PowerShell cmdlets that connect to an environment, report the connection and upgrade
 * state, and run a database upgrade. Connect-RDEnvironment prepares the configuration and
 * plug-ins, passes its bound parameters to a silent login, and on success loads all data and sets
 * the static Connected flag. On failure it may set UpgradeNeeded instead. The two Get cmdlets only
 * return these static flags. Push-RDEnvironmentUpgrade acts only after a Connect in the same
 * session has set UpgradeNeeded, and it reads the connection details of the environment that
 * Connect selected.
 */
using System;
using System.Management.Automation;
using System.Reflection;
using System.IO;
using CloudAdminAPI.Access;
using CloudAdminCommon.Helper;
using CloudAdminPSModule.Properties;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;
using System.Threading;
using CloudAdminConsole.Helper;

namespace CloudAdminPSModule
{
    public class CmdLetEnvironment
    {
        /// <summary>
        /// Becomes true only after both the login and LoadAllData succeed. Any negative login
        /// result sets it to false, while an early return after a plug-in initialization failure
        /// leaves it unchanged.
        /// </summary>
        public static bool Connected = false;
        /// <summary>
        /// Set to true on login result -13 and cleared again by a later successful connect.
        /// </summary>
        public static bool UpgradeNeeded = false;

        [Cmdlet(VerbsCommunications.Connect, "RDEnvironment")]
        public class RDEnvironmentConnectCommand : PSCmdlet
        {
            /// <summary>
            /// The value can come from the pipeline. Once it is bound, it appears in
            /// BoundParameters just like a value that was named directly.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "Environment")]
            public string Environment = string.Empty;
            [Parameter]
            public SwitchParameter PassThrough = false;
            [Parameter]
            public SwitchParameter InternalUser = false;
            [Parameter]
            public SwitchParameter UseEntraID = false;
            [Parameter]
            public string Username = string.Empty;
            [Parameter]
            public string Password = string.Empty;
            [Parameter]
            public string Domain = string.Empty;
            [Parameter]
            public string EnvironmentsXml = string.Empty;

            /// <summary>
            /// Each construction adds another resolve handler. Dependencies that default probing
            /// cannot find are then looked up in the folder holding this assembly.
            /// </summary>
            public RDEnvironmentConnectCommand()
            {
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(this.LoadAssembly);
            }

            protected override void ProcessRecord()
            {
                CmdLineArguments loginArgs = new CmdLineArguments();
                ConfigDataAccessor.RunInPowershellMode = true;
                // If EnvironmentsXml is empty, the accessor keeps whatever configuration file it
                // already had.
                if (!string.IsNullOrEmpty(EnvironmentsXml))
                {
                    EnvironmentAccessor.CustomizedConfigurationFile = EnvironmentsXml;
                }

                // If initialization throws, only a warning is written. Login is never attempted
                // and both flags keep their previous values.
                try
                {
                    PlugInAccessor.InitializeForPS();
                }
                catch (Exception ex)
                {
                    WriteWarning(ex.Message);
                    return;
                }

                // Only explicitly bound values overwrite the static start settings, so unbound
                // parameters never replace them with empty defaults.
                if (MyInvocation.BoundParameters.ContainsKey("Environment"))
                {
                    DataAccessor.StartEnvironment = Environment;
                }

                // Both start values are set only when the switch is present. Without the switch,
                // values from an earlier call stay in place.
                if (PassThrough)
                {
                    DataAccessor.StartPassThrough = PassThrough;
                    DataAccessor.StartPassThroughArgs = true;
                }

                // InternalUser takes precedence when both switches are given. If neither is given,
                // LoginMethod keeps the default from CmdLineArguments.
                if (InternalUser)
                {
                    loginArgs.LoginMethod = "1";
                }
                else if (UseEntraID)
                {
                    loginArgs.LoginMethod = "5";
                }

                if (MyInvocation.BoundParameters.ContainsKey("Username"))
                {
                    loginArgs.LoginUsername = Username;
                }

                if (MyInvocation.BoundParameters.ContainsKey("Password"))
                {
                    loginArgs.LoginPassword = Password;
                }

                if (MyInvocation.BoundParameters.ContainsKey("Domain"))
                {
                    loginArgs.LoginDomain = Domain;
                }


                // StartUpCache is switched on only for the duration of the silent login.
                DataAccessor.StartUpCache = true;
                int loginResult = EnvironmentLogin.LoginSilent(loginArgs);
                DataAccessor.StartUpCache = false;

                // A negative result means failure. For example, -13 sets UpgradeNeeded, but no
                // other negative code clears a value that is already true.
                if (loginResult < 0)
                {
                    Connected = false;
                    if (loginResult == -13)
                    {
                        UpgradeNeeded = true;
                    }

                    // A time-bomb failure gets its own message. Other failures append the text
                    // that GetLoginError maps from the result code.
                    if (EnvironmentLogin.TimeBombError == true)
                    {
                        WriteWarning(Resources.EnvironmentConnectFailedTimebomb);
                    }
                    else
                    {
                        WriteWarning(Resources.EnvironmentConnectFailed + " - " + EnvironmentLogin.GetLoginError(loginResult));
                    }

                    return;
                }

                //
                // Initialize extension plug-ins
                //
                PlugInAccessor.InitializeExtensionPlugIns();

                // Extension plug-ins are initialized only after a successful login. If LoadAllData
                // throws, the flags below are not updated.
                bool permissions = ConfigDataAccessor.PermissionsSettings.ActivatePermissions;
                MessagesAccessor.Messages = new CloudAdminCommon.Access.MessageHandler();
                DataAccessor.LoadAllData(permissions, RootNodeType.MainRoot);
                UpgradeNeeded = false;
                Connected = true;
            }

            private Assembly LoadAssembly(object sender, ResolveEventArgs args)
            {
                FileInfo assemblyInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string directory = assemblyInfo.Directory.FullName;
                string name = args.Name.Split(new[] { ',' })[0];
                string extension = "dll";
                string path = Path.Combine(directory, string.Format("{0}.{1}", name, extension));
                if (File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }

                return args.RequestingAssembly;
            }
        }

        [Cmdlet(VerbsCommon.Get, "RDEnvironmentConnected")]
        public class RDEnvironmentConnectedGetCommand : PSCmdlet
        {
            protected override void ProcessRecord()
            {
                WriteObject(Connected, true);
            }
        }

        [Cmdlet(VerbsCommon.Get, "RDEnvironmentUpgradeNeeded")]
        public class RDEnvironmentUpgradeNeededGetCommand : PSCmdlet
        {
            protected override void ProcessRecord()
            {
                WriteObject(UpgradeNeeded, true);
            }
        }

        [Cmdlet(VerbsData.Push, "RDEnvironmentUpgrade")]
        public class RDEnvironmentUpgradePushCommand : PSCmdlet
        {
            /// <summary>
            /// If this parameter is not bound, its value is replaced by the authentication type
            /// stored in the current connection string.
            /// </summary>
            [Parameter]
            public SqlAuthTypes DatabaseAuth;
            [Parameter]
            public string DatabaseUser = string.Empty;
            [Parameter]
            public string DatabasePassword = string.Empty;
            protected override void ProcessRecord()
            {
                if (UpgradeNeeded)
                {
                    // Decrypts and parses the current environment's connection string. This
                    // supplies the server, database, credentials and encryption settings used for
                    // the upgrade.
                    SqlCustomConnectionStringBuilder dataSource = new SqlCustomConnectionStringBuilder(CommonHelper.Helper.ConnectionHelper.DecryptConnectionString(EnvironmentAccessor.CurrentEnvironment.ConnectionString));
                    if (!MyInvocation.BoundParameters.ContainsKey("DatabaseAuth"))
                    {
                        DatabaseAuth = dataSource.AuthType;
                    }

                    DatabaseScriptParameter scriptParameter = new DatabaseScriptParameter();
                    scriptParameter.CultureInfo = Thread.CurrentThread.CurrentCulture;
                    scriptParameter.CurrentDatabaseVersion = EnvironmentLogin.CurrentDatabaseVersion;
                    scriptParameter.CurrentStoredProcVersion = EnvironmentLogin.CurrentStoredProcVersion;
                    scriptParameter.DatabaseCreateAuth = DatabaseAuth;
                    // An empty password or user parameter falls back to the value stored in the
                    // connection string.
                    scriptParameter.DatabaseCreatePassword = !string.IsNullOrEmpty(DatabasePassword) ? DatabasePassword : dataSource.Password;
                    scriptParameter.DatabaseCreateUser = !string.IsNullOrEmpty(DatabaseUser) ? DatabaseUser : dataSource.User;
                    scriptParameter.DatabaseName = dataSource.DatabaseName;
                    scriptParameter.DatabaseServer = dataSource.DatabaseServer;
                    scriptParameter.TrustServerCertificate = dataSource.TrustServerCertificate;
                    scriptParameter.UseSSLEncryption = dataSource.Encrypt;
                    scriptParameter.SPNServer = dataSource.SPNServer;

                    UpgradeHelper helper = new UpgradeHelper();
                    // The database and stored-procedure versions recorded by the last login tell
                    // the upgrade where to start.
                    ScriptExecuteResults result = helper.RunDatabaseUpgrade(scriptParameter, null);
                    WriteObject(result, true);
                }
                else
                {
                    // When no upgrade is flagged, a string is written instead of a result object,
                    // so callers can receive either type.
                    WriteObject("No update needed", true);
                }
            }
        }
    }
}

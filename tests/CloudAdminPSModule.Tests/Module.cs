using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CommonHelper.Helper;
using Xunit;

namespace CloudAdminPSModule.Tests
{
    /// <summary>What a command line left: its objects, warnings and errors.</summary>
    internal sealed class Result
    {
        public List<object> Objects = new List<object>();
        public List<string> Warnings = new List<string>();
        public List<string> Errors = new List<string>();
    }

    /// <summary>
    /// Runs cmdlets as PowerShell hosts the module: imported into a runspace, a command line at a time.
    /// </summary>
    internal static class Module
    {
        /// <summary>Profile folder of the last environment created.</summary>
        public static string Folder { get; private set; }

        public static Result Run(string script)
        {
            using (PowerShell powershell = PowerShell.Create())
            {
                powershell.AddCommand("Import-Module").AddParameter("Name", typeof(CmdLetEnvironment).Assembly.Location);
                powershell.Invoke();
                powershell.Commands.Clear();
                powershell.AddScript(script);
                Result result = new Result();
                result.Objects.AddRange(powershell.Invoke().Select(output => output.BaseObject));
                result.Warnings.AddRange(powershell.Streams.Warning.Select(warning => warning.Message));
                result.Errors.AddRange(powershell.Streams.Error.Select(error => error.ToString()));
                return result;
            }
        }

        /// <summary>
        /// A new profile with one environment: a file environment, or a database one when its (encrypted)
        /// connection string is given. Returns the environments file Connect-RDEnvironment is pointed at.
        /// </summary>
        public static string NewEnvironment(string name, string databaseConnectionString = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "rrd-ps-" + name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(Folder, "Profile.xml");
            EnvironmentAccessor.CustomizedConfigurationFile = Path.Combine(Folder, "Environments.xml");
            EnvironmentAccessor.AddEnvironment(databaseConnectionString == null ? new EnvironmentData { EnvironmentName = name, ConnectionString = Path.Combine(Folder, "Environment.rrd") }
                : new EnvironmentData { EnvironmentName = name, EnvironmentType = EnvironmentTypes.Database, ConnectionString = databaseConnectionString });
            ProfileAccessor.Profile.CurrentEnvironment = name;
            ProfileAccessor.Profile.CheckForUpdates = false;
            ProfileAccessor.SaveProfile();
            // a new PowerShell session
            CmdLetEnvironment.Connected = false;
            CmdLetEnvironment.UpgradeNeeded = false;
            return EnvironmentAccessor.CustomizedConfigurationFile;
        }

        /// <summary>
        /// A new environment, opened as Connect-RDEnvironment opens it before its licence check
        /// (PowerShell mode, plug-ins of the module's folder, the environment and its user), then left as a
        /// passed check leaves the module: extension plug-ins, messages and data loaded, connected.
        /// </summary>
        public static void Connect(string name, string databaseConnectionString = null)
        {
            NewEnvironment(name, databaseConnectionString);
            ConfigDataAccessor.RunInPowershellMode = true;
            PlugInAccessor.InitializeForPS();
            DataAccessor.StartEnvironment = name;
            if (!DataAccessor.Initialize(string.Empty) || !DataAccessor.InitializeUser("alice", "DOMAIN", "S-1-5-21-alice", default(EnvironmentProtectionTypes), string.Empty))
                throw new InvalidOperationException("environment not opened");

            PlugInAccessor.InitializeExtensionPlugIns();
            MessagesAccessor.Messages = new MessageHandler();
            DataAccessor.LoadAllData(ConfigDataAccessor.PermissionsSettings.ActivatePermissions, RootNodeType.MainRoot);
            CmdLetEnvironment.Connected = true;
        }

        /// <summary>
        /// Creates a new database environment on the MariaDB server at 127.0.0.1 as DatabaseEnvWizard
        /// does (with the login rrd/rrd that .ci/run creates): database, access login, tables and
        /// procedures; returns the environment's encrypted connection string.
        /// </summary>
        public static string NewDatabase()
        {
            string database = "rrd_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            ScriptExecuter executer = new ScriptExecuter
            {
                AssemblyName = "CloudAdminDataAccess.dll",
                RootNamespace = "CloudAdminDataAccess.",
                DatabaseServer = "127.0.0.1",
                DatabaseName = database,
                DatabaseCreateUser = "rrd",
                DatabaseCreatePassword = "rrd",
                DatabaseCreateAuth = SqlAuthTypes.SqlAuthentication,
                DatabaseAccessUser = database,
                DatabaseAccessPassword = database,
                DatabaseAccessAuth = SqlAuthTypes.SqlAuthentication,
                ExecuteCreateDatabase = true
            };
            executer.ExecuteCreateDatabaseScripts.AddRange(new[] { "Scripts.Main.CreateDatabase.sql", "Scripts.Main.CreateAccessSqlUser.sql" });
            executer.ExecuteScripts.AddRange(CloudAdminDataAccess.Scripts.DatabaseScripts.CreateDatabaseCurrent);
            Assert.True(executer.Start(null) == ScriptExecuteResults.NoError, executer.ExecutionException?.ToString());
            return ConnectionHelper.EncryptConnectionString(SqlHelper.GetConnectionString("127.0.0.1", database, database, database, SqlAuthTypes.SqlAuthentication));
        }
    }
}

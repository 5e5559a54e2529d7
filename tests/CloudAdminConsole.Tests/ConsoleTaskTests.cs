/*
 * Sets up a profile and an environment list in a new temporary folder, adds a file environment and
 * makes it current. It then initialises, logs on and loads all data before running the data
 * optimizer. The optimizer dialog is created in its silent form and never shown; StartOptimizer is
 * called directly, and the test checks the log file it writes.
 */
using System;
using System.IO;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using CloudAdminUI.Dialogs;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// The unattended tasks of Program.Main, called as it calls them behind the licence check.
    /// </summary>
    public class ConsoleTaskTests
    {
        [Fact]
        public void DataOptimizerRunsSilentlyAndWritesItsLog()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-optimizer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            EnvironmentAccessor.CustomizedConfigurationFile = Path.Combine(folder, "Environments.xml");
            MessagesAccessor.Messages = new MessageHandler();
            EnvironmentAccessor.AddEnvironment(new EnvironmentData { EnvironmentName = "Optimized", ConnectionString = Path.Combine(folder, "Environment.rrd") });
            ProfileAccessor.Profile.CurrentEnvironment = "Optimized";
            Assert.True(DataAccessor.Initialize(string.Empty));
            Assert.True(DataAccessor.InitializeUser("alice", "DOMAIN", "S-1-5-21-alice", default(EnvironmentProtectionTypes), string.Empty));
            DataAccessor.CacheActive = true;
            DataAccessor.LoadAllData(false, RootNodeType.MainRoot);

            string log = Path.Combine(folder, "optimizer.log");
            using (DataOptimizerDialog dlgOptimizer = new DataOptimizerDialog(true))
            {
                // StartOptimizer must report success; the dialog is disposed straight after.
                Assert.True(dlgOptimizer.StartOptimizer(log, null, null));
            }
            // Only the start line of the log is checked.
            Assert.Contains("DataOptimizer starting", File.ReadAllText(log));
        }
    }
}

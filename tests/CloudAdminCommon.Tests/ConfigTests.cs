/*
 * Tests the profile file, the choice of the current environment and the global settings that are
 * stored in an environment. They change static accessors, so the class shares the
 * "CloudAdminCommon statics" collection with the other test classes, and xUnit does not run tests
 * of one collection at the same time. Each test uses a new temporary folder, which keeps files of
 * earlier runs out of the way.
 */
using System;
using System.IO;
using System.Reflection;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using Xunit;

namespace CloudAdminCommon.Tests
{
    /// <summary>
    /// Profile file and the settings stored on the environment's global settings item.
    /// </summary>
    [Collection("CloudAdminCommon statics")]
    public class ConfigTests
    {
        /// <summary>
        /// Starts a new plain text file environment in an empty temporary folder and returns the
        /// path of its file, which a test can use to start it again. Offline is reset first because
        /// another test leaves the accessor offline, and Initialize must succeed before any
        /// settings are read.
        /// </summary>
        internal static string OpenNewFileEnvironment()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-cfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            DataAccessor.Offline = false;
            string file = Path.Combine(folder, "Environment.rrd");
            EnvironmentAccessor.StartCustomEnvironment(file, EnvironmentTypes.PlainTextFile, string.Empty);
            Assert.True(DataAccessor.Initialize(string.Empty));
            return file;
        }

        [Fact]
        public void ProfileIsCreatedSavedAndReset()
        {
            // The folder is never created, so the profile does not exist yet, and the assert after
            // SaveProfile expects the save to create the folder.
            string file = Path.Combine(Path.GetTempPath(), "rrd-profile-" + Guid.NewGuid().ToString("N"), "Profile.xml");
            ProfileAccessor.ProfileFilePath = file;
            Assert.False(ProfileAccessor.ProfileExists());

            ProfileAccessor.Profile.LastLoginUsername = "alice";
            ProfileAccessor.Profile.OfflineExit = true;
            ProfileAccessor.SaveProfile();
            Assert.True(ProfileAccessor.ProfileExists());

            ProfileAccessor.ProfileFilePath = file;   // read again from the file
            Assert.Equal("alice", ProfileAccessor.Profile.LastLoginUsername);
            Assert.True(ProfileAccessor.Profile.OfflineExit);

            // After the reset, a new read from the file is expected to give an empty user name and
            // false for OfflineExit.
            ProfileAccessor.ResetProfile();
            ProfileAccessor.ProfileFilePath = file;
            Assert.Equal(string.Empty, ProfileAccessor.Profile.LastLoginUsername);
            Assert.False(ProfileAccessor.Profile.OfflineExit);
        }

        [Fact]
        public void ConfiguredEnvironmentIsChosenByProfileOrStartArgument()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-env-" + Guid.NewGuid().ToString("N"));
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            EnvironmentAccessor.CustomizedConfigurationFile = Path.Combine(folder, "Environments.xml");
            // no environment given on the command line (other tests start custom ones)
            typeof(EnvironmentAccessor).GetField("m_CustomEnvironment", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            try
            {
                EnvironmentAccessor.AddEnvironment(new EnvironmentData { EnvironmentName = "Files", ConnectionString = Path.Combine(folder, "files.rrd") });
                // The connection string is never opened here; the test only checks which
                // environment is chosen.
                EnvironmentAccessor.AddEnvironment(new EnvironmentData { EnvironmentName = "Team", EnvironmentType = EnvironmentTypes.Database, ConnectionString = "encrypted" });

                ProfileAccessor.Profile.CurrentEnvironment = "Team";
                Assert.Equal(EnvironmentTypes.Database, EnvironmentAccessor.CurrentEnvironment.EnvironmentType);
                // An environment added without an AccessAuthType is expected to read back as -1.
                Assert.Equal(-1, (int)EnvironmentAccessor.CurrentEnvironment.AccessAuthType);

                // "files" in lower case selects "Files", so the name is matched without regard to
                // case, and the start argument wins over the profile's "Team".
                DataAccessor.StartEnvironment = "files";
                Assert.Equal("Files", EnvironmentAccessor.CurrentEnvironment.EnvironmentName);
                Assert.True(DataAccessor.Initialize(string.Empty));

                EnvironmentAccessor.RemoveEnvironment(new EnvironmentData { EnvironmentName = "Files" });
                DataAccessor.StartEnvironment = string.Empty;
                ProfileAccessor.Profile.CurrentEnvironment = "Files";   // gone: the only one left is used
                Assert.Equal("Team", EnvironmentAccessor.CurrentEnvironment.EnvironmentName);
            }
            finally
            {
                // The start environment and the configuration file are reset so that tests run
                // later do not pick up this test's environments.
                DataAccessor.StartEnvironment = string.Empty;
                EnvironmentAccessor.CustomizedConfigurationFile = string.Empty;
            }
        }

        [Fact]
        public void GlobalSettingsRoundTripThroughTheEnvironment()
        {
            string file = OpenNewFileEnvironment();
            // A new environment starts with the change log switched on.
            Assert.True(ConfigDataAccessor.LogSettings.ActivateChangeLog);

            // The settings are read, changed and set back, and only the set stores them. A later
            // read is expected to show the new values.
            LogSettings log = ConfigDataAccessor.LogSettings;
            log.ActivateChangeLog = false;
            log.DeleteErrorLogOlderThanDays = 7;
            ConfigDataAccessor.LogSettings = log;
            PermissionsSettings permissions = ConfigDataAccessor.PermissionsSettings;
            permissions.MinimumVersion = "9.1";
            ConfigDataAccessor.PermissionsSettings = permissions;

            // a new back end reads the environment file again
            EnvironmentAccessor.StartCustomEnvironment(file, EnvironmentTypes.PlainTextFile, string.Empty);
            Assert.True(DataAccessor.Initialize(string.Empty));
            Assert.False(ConfigDataAccessor.LogSettings.ActivateChangeLog);
            Assert.Equal(7, ConfigDataAccessor.LogSettings.DeleteErrorLogOlderThanDays);
            Assert.Equal("9.1", ConfigDataAccessor.PermissionsSettings.MinimumVersion);
        }
    }
}

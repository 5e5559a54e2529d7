/*
 * Checks that LicenseHelper refuses both a file that holds no licence and a path that does not
 * exist. The test runs in silent mode, where each refusal is written as a line to the silent-mode
 * output file instead of being shown. The silent settings are restored in a finally block because
 * these accessors are static and shared across the test collection.
 */
using System;
using System.IO;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using Xunit;

namespace CloudAdminCommon.Tests
{
    /// <summary>
    /// Only the refusal paths: no licence text exists anywhere in the tests.
    /// </summary>
    [Collection("CloudAdminCommon statics")]
    public class LicenseTests
    {
        [Fact]
        public void ImportOfAFileThatIsNoLicenseIsRefusedAndReported()
        {
            ConfigTests.OpenNewFileEnvironment();
            string folder = Path.GetDirectoryName(ProfileAccessor.ProfileFilePath);
            string notALicense = Path.Combine(folder, "notes.xml");
            File.WriteAllText(notALicense, "<Notes><Note>no licence here</Note></Notes>");
            string output = Path.Combine(folder, "import.log");

            // A new MessageHandler replaces whatever an earlier test left in the static accessor.
            MessagesAccessor.Messages = new MessageHandler();
            bool silent = ConfigDataAccessor.RunInSilentMode;
            ConfigDataAccessor.RunInSilentMode = true;
            ConfigDataAccessor.SilentModeOutputFile = output;
            try
            {
                Assert.False(LicenseHelper.ImportNewLicenseFromFile(notALicense, true));
                Assert.False(LicenseHelper.ImportNewLicenseFromFile(Path.Combine(folder, "missing.xml"), true));
            }
            finally
            {
                ConfigDataAccessor.RunInSilentMode = silent;
                ConfigDataAccessor.SilentModeOutputFile = string.Empty;
            }

            // After both refusals the stored licence text is still empty.
            Assert.Equal(string.Empty, ConfigDataAccessor.LicenseText);
            Assert.Equal(string.Empty, LicenseHelper.GetLicenseText(false, notALicense));
            // There is one output line per refused import: one for the wrong content and one for
            // the missing file.
            Assert.Equal(2, File.ReadAllLines(output).Length);
        }
    }
}

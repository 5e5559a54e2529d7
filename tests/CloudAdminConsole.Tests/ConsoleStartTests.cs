/*
 * Runs the built console program under mono as a separate process, with silent log-in switches and
 * a fresh profile and environment path. It then checks the exit code and that the environment file
 * was created.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Starts CloudAdminConsole.exe as a user does, from its own folder.
    /// </summary>
    public class ConsoleStartTests
    {
        private static int RunConsole(string arguments)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ConsoleStartTests).Assembly.Location), "CloudAdminConsole.exe");
            // The executable path is quoted so a folder containing spaces stays one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                // Waiting is capped at two minutes, so a hang fails the test instead of blocking
                // it.
                Assert.True(process.WaitForExit(120000));
                // The code is read as a signed byte: an exit status of 225, the low byte of -31,
                // becomes -31.
                return (sbyte)process.ExitCode;
            }
        }

        [Fact]
        public void SilentLoginWithoutLicenseEndsWithTheLicenseCode()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-console-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            int exitCode = RunConsole("-LoginSubmit -RunSilent -ProfileFile:" + Path.Combine(folder, "Profile.xml") + " -SettingsFile:" + Path.Combine(folder, "Environment.rrd"));

            Assert.Equal(-31, exitCode);
            Assert.True(File.Exists(Path.Combine(folder, "Environment.rrd")));
        }
    }
}

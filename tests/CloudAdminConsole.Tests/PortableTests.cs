/*
 * Drives the portable-version wizard inside the running console, then checks the result from
 * outside. The test build output is copied into a new temporary folder that stands in for the
 * stick, and the wizard writes its files there with copying of program files switched off. The
 * lines of Portable.ini are then compared. After that a second process starts from that folder
 * under mono, with HOME set to an empty folder, so only the portable files can supply a profile
 * and an environment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CloudAdminUI.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class PortableTests
    {
        [Fact]
        public void PortableVersionWritesThePortableFileThatTheNextStartReads()
        {
            // the program is on the stick already; the wizard adds profile, environment and portable file
            string bin = Path.GetDirectoryName(typeof(PortableTests).Assembly.Location);
            // The N format gives 32 hex digits without hyphens, so every run gets its own folder.
            string stick = Path.Combine(Path.GetTempPath(), "rrd-stick-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(stick);
            // GetFiles is not recursive, so only the top-level files of the build output reach the
            // stick.
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(stick, Path.GetFileName(file)));

            MainWindow.Open("portable", desktop =>
            {
                MainWindow.WhenShown<PortableVersionForm>(form =>
                {
                    WizardControl wizard = MainWindow.Field<WizardControl>(form, "wizardControl1");
                    // The wizard can open on a welcome page, and Next is pressed only in that
                    // case, so the fields set below are on the destination page.
                    if (wizard.SelectedPage is WelcomeWizardPage)
                        MainWindow.Click(wizard, wizard.NextText);
                    MainWindow.Field<ButtonEdit>(form, "buttonEditDestinationDir").Text = stick;
                    MainWindow.Field<CheckEdit>(form, "checkBoxCopyProgramFiles").Checked = false;
                    MainWindow.Click(wizard, wizard.NextText);
                    // The copy page finishes on its own time, so the timer polls every 200 ms
                    // until that page allows Next. It then disposes itself so that Next and Finish
                    // are clicked only once.
                    Timer copied = new Timer { Interval = 200 };
                    copied.Tick += (sender, e) =>
                    {
                        if (!wizard.SelectedPage.AllowNext)
                            return;
                        copied.Dispose();
                        MainWindow.Click(wizard, wizard.NextText);
                        MainWindow.Click(wizard, wizard.FinishText);
                    };
                    copied.Start();
                });
                MainWindow.Call(desktop, "barButtonItemPortableVersion_ItemClick", null, null);
            });

            // The array comparison is ordered, so the file must hold exactly these four lines in
            // this order.
            Assert.Equal(new[] { "ProfileFile=Profile.xml", "SettingsFile=Environment.rrd", "DCS=", "EncryptionMode=WindowsAccount" }, File.ReadAllLines(Path.Combine(stick, "Portable.ini")));

            // started from the stick by a user without any profile of his own: the portable
            // profile and environment are opened, the start stops only at the licence check
            string home = Path.Combine(stick, "home");
            Directory.CreateDirectory(home);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(stick, "CloudAdminConsole.exe") + "\" -LoginSubmit -RunSilent") { UseShellExecute = false, WorkingDirectory = stick };
            start.EnvironmentVariables["HOME"] = home;
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(120000));
                // The cast keeps only the low byte as a signed value, so an exit status reported
                // as 225 compares equal to -31.
                Assert.Equal(-31, (sbyte)process.ExitCode);
            }
            Directory.Delete(stick, true);
        }
    }
}

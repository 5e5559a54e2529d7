/*
 * Runs EnvironmentLogin.Login against a fresh profile folder and answers its modal windows from a
 * Windows Forms Timer. The timer's Tick runs on the UI thread while the log-in's modal loops pump
 * messages. NewProfile points the profile file, the environment file and the message handler at a
 * new temporary folder, so each test starts with no stored environments. LoginAnsweringWindows
 * records every modal title it answers, cancelling the environment manager and confirming
 * everything else. The wizard test uses its own timer to create a file environment. The tests then
 * assert on the titles seen, the stored profile and the log-in result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminConsole.Helper;
using CloudAdminUI.Dialogs;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class EnvironmentLoginTests
    {
        /// <summary>
        /// Runs the log-in and answers every window it opens with Cancel (OK for a message); returns the window titles.
        /// </summary>
        private static List<string> LoginAnsweringWindows(out bool loggedIn)
        {
            List<string> titles = new List<string>();
            // A Windows Forms timer, so each tick runs on the UI thread every 200 ms, including
            // during the log-in's modal dialogs.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Copied to an array first, because setting DialogResult closes a form and changes
                // OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.Modal && !form.IsDisposed)
                    {
                        titles.Add(form.Text);
                        // Cancelling the environment manager ends the log-in without an
                        // environment; every other modal window is confirmed with OK.
                        form.DialogResult = form is EnvironmentManager ? DialogResult.Cancel : DialogResult.OK;
                    }
                }
            };
            timer.Start();
            loggedIn = EnvironmentLogin.Login(false, new CloudAdminCommon.Helper.CmdLineArguments());
            // Stopped as soon as Login returns, so no later tick answers windows that belong to
            // other code.
            timer.Stop();
            return titles;
        }

        private static void NewProfile(string folder)
        {
            Directory.CreateDirectory(folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            EnvironmentAccessor.CustomizedConfigurationFile = Path.Combine(folder, "Environments.xml");
            // Each test gets a new message handler along with the new profile paths.
            MessagesAccessor.Messages = new MessageHandler();
        }

        [Fact]
        public void FirstStartCreatesAFileEnvironmentWithTheWizardAndSelectsIt()
        {
            // The "N" format gives a GUID without dashes, which makes a unique folder name for
            // each run.
            string folder = Path.Combine(Path.GetTempPath(), "rrd-wizard-" + Guid.NewGuid().ToString("N"));
            NewProfile(folder);
            string file = Path.Combine(folder, "Team.rrd");
            // Button captions come from the UI resources, so the click matches the text the
            // manager actually shows.
            ResourceManager resources = new ResourceManager("CloudAdminUI.Properties.Resources", typeof(EnvironmentManager).Assembly);

            // the user creates a file environment from the environment manager, then closes the licence messages
            List<string> titles = new List<string>();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                // Only one form is answered per tick: LastOrDefault takes the modal form that
                // comes last in OpenForms.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(openForm => openForm.Modal && !openForm.IsDisposed);
                if (form == null)
                    return;
                titles.Add(form.Text);
                if (form is EnvironmentManager)
                {
                    // clicked after this tick, as the button opens the wizard's modal loop
                    form.BeginInvoke((Action)(() => MainWindow.Click(form, resources.GetString("EnvironmentManager_ButtonFile"))));
                }
                else if (form is FileEnvWizard)
                {
                    // The environment name and the file path are typed into the wizard's fields
                    // before its buttons are pressed.
                    form.Controls.Find("textEditEnvironmentName", true)[0].Text = "Team";
                    form.Controls.Find("buttonEditFilename", true)[0].Text = file;
                    ((DevExpress.XtraEditors.ComboBoxEdit)form.Controls.Find("comboBoxEditProtectionMode", true)[0]).SelectedIndex = 3;
                    // Next and Finish run together as one queued action, after the fields above
                    // have been filled in.
                    form.BeginInvoke((Action)(() => { MainWindow.Click(form, "&Next >"); MainWindow.Click(form, "&Finish"); }));
                }
                else
                {
                    // Common file dialogs and forms whose type name contains "File" are cancelled;
                    // the licence messages get OK.
                    form.DialogResult = form is CommonDialog || form.GetType().Name.Contains("File") ? DialogResult.Cancel : DialogResult.OK;
                }
            };
            timer.Start();
            bool loggedIn = EnvironmentLogin.Login(false, new CloudAdminCommon.Helper.CmdLineArguments());
            timer.Stop();

            Assert.True(File.Exists(file));
            // The environment created by the wizard becomes the profile's current one, pointing at
            // the chosen file.
            Assert.Equal("Team", ProfileAccessor.Profile.CurrentEnvironment);
            Assert.Equal(file, EnvironmentAccessor.CurrentEnvironment.ConnectionString);
            // Login still returns false, since the licence messages that follow were only closed.
            Assert.False(loggedIn);
        }

        [Fact]
        public void LoginToAnEnvironmentWithoutLicenseReportsItAndOffersTheImport()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-license-" + Guid.NewGuid().ToString("N"));
            NewProfile(folder);
            // The environment points at a file that this test never creates, inside the new
            // profile folder.
            EnvironmentAccessor.AddEnvironment(new EnvironmentData { EnvironmentName = "Files", ConnectionString = Path.Combine(folder, "Environment.rrd") });
            ProfileAccessor.Profile.CurrentEnvironment = "Files";

            bool loggedIn;
            List<string> titles = LoginAnsweringWindows(out loggedIn);

            ResourceManager resources = new ResourceManager("CloudAdminConsole.Properties.Resources", typeof(EnvironmentLogin).Assembly);
            Assert.False(loggedIn);
            // Titles are compared with the resource strings, so the check follows whatever text
            // the resources hold.
            Assert.Contains(resources.GetString("ErrorValidatingLicense"), titles);
            Assert.Contains(resources.GetString("LicenseNotValidTitle"), titles);
        }

        [Fact]
        public void FirstStartWithoutEnvironmentOpensTheEnvironmentManager()
        {
            NewProfile(Path.Combine(Path.GetTempPath(), "rrd-login-" + Guid.NewGuid().ToString("N")));

            // the user cancels the environment manager
            bool loggedIn;
            List<string> titles = LoginAnsweringWindows(out loggedIn);

            // Single shows that the environment manager was the only modal window, because
            // cancelling it ends the log-in.
            Assert.Equal(new ResourceManager("CloudAdminUI.Properties.Resources", typeof(EnvironmentManager).Assembly).GetString("EnvironmentManager_Title"), titles.Single());
            Assert.False(loggedIn);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminConsole.Helper;
using CloudAdminUI.Dialogs;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class EnvironmentLoginTests
    {
        [Fact]
        public void FirstStartWithoutEnvironmentOpensTheEnvironmentManager()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-login-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            EnvironmentAccessor.CustomizedConfigurationFile = Path.Combine(folder, "Environments.xml");
            MessagesAccessor.Messages = new MessageHandler();

            // the user cancels the environment manager
            bool managerShown = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is EnvironmentManager manager)
                    {
                        managerShown = true;
                        manager.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            bool loggedIn = EnvironmentLogin.Login(false, null);
            timer.Stop();

            Assert.True(managerShown);
            Assert.False(loggedIn);
        }
    }
}

/*
 * Calls the program's next-instance handler by reflection with a constructed second command line,
 * and checks that the open window received it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using Microsoft.VisualBasic.ApplicationServices;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class SingleInstanceTests
    {
        /// <summary>
        /// A second start hands its command line (the program's path first) to the running
        /// instance; Program's StartupNextInstance handler passes the arguments on to the Desktop.
        /// </summary>
        [Fact]
        public void SecondStartForwardsItsArgumentsToTheRunningWindow()
        {
            MainWindow.Open("SingleInstance", desktop =>
            {
                Type program = typeof(Desktop).Assembly.GetType("CloudAdminConsole.Program");
                // The static field is set to the test's window so the handler forwards to it.
                program.GetField("m_MainForm", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, desktop);
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    // ToArray copies the modal forms first, since closing them changes OpenForms.
                    // Every 200 ms each modal form is closed with OK.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(openForm => openForm.Modal).ToArray())
                        form.DialogResult = DialogResult.OK;
                };
                timer.Start();

                StartupNextInstanceEventArgs args = new StartupNextInstanceEventArgs(new ReadOnlyCollection<string>(new[] { "CloudAdminConsole.exe", "-loadlayout:Night shift" }), false);
                // The method is static, so the target is null, and the sender is null too.
                program.GetMethod("NewInstanceHandler").Invoke(null, new object[] { null, args });
                timer.Stop();

                Assert.True(args.BringToForeground);
                // The message must mention the layout name taken from the forwarded argument.
                Assert.Contains(((MessageHandler)MessagesAccessor.Messages).GetAllMessages(), message => message.Text.Contains("night shift"));
            });
        }
    }
}

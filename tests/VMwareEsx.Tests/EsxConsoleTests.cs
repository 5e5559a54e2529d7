using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using PlugInHttp.Interfaces;
using PlugInVMware.Controls;
using PlugInVMware.DataObjects;
using prileno.cysaNex.vVM.Frontend;
using SyncPlugIns.Tests;
using Xunit;
using R = VMwareEsx.Tests.EsxMenu.Resources;

namespace VMwareEsx.Tests
{
    public class EsxConsoleTests
    {
        /// <summary>
        /// The program loads its browser engines and the console page from its start folder: run from
        /// elsewhere, the test runs again in a new process with the runner beside the program's files.
        /// </summary>
        private static bool RunBesideProgram(string test)
        {
            string folder = Path.GetDirectoryName(typeof(EsxConsoleTests).Assembly.Location);
            if (Path.GetFullPath(Application.StartupPath).TrimEnd('/') == Path.GetFullPath(folder).TrimEnd('/'))
                return false;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "xunit.console.exe") + "\" \"" + typeof(EsxConsoleTests).Assembly.Location + "\" -method VMwareEsx.Tests.EsxConsoleTests." + test + " -noshadow -parallel none")
            { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = folder };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(300000), output);
                Assert.True(process.ExitCode == 0 && output.Contains("Failed: 0"), output);
            }
            return true;
        }

        [Fact]
        public void TheConsoleMenuOpensTheRunningMachinesHtmlConsoleWithATicket()
        {
            if (RunBesideProgram(nameof(TheConsoleMenuOpensTheRunningMachinesHtmlConsoleWithATicket)))
                return;
            SyncPage.Open("esx-console", desktop =>
            {
                try
                {
                    Esx.Seed();
                    SyncPage.Licence(ProductType.Enterprise);
                    BaseItem folder = Esx.Folder(Esx.Properties(SyncType.HostAndClusters));
                    Assert.Equal(1, SyncPage.CommandLine("VM", folder.ItemId, null));
                    IBaseItem web = Esx.Item(folder.ItemId, "web01");

                    // the page beside the program, with the server's ticket for the machine and the server's address;
                    // a server below 6.5 gets the legacy page
                    OpenConsole(desktop, web, "HtmlConsole.html");
                    File.WriteAllText(Esx.Inventory, File.ReadAllText(Esx.Inventory).Replace("\"version\": \"7.0.3\"", "\"version\": \"6.0.0\""));
                    File.SetLastWriteTimeUtc(Esx.Inventory, DateTime.UtcNow.AddSeconds(1));
                    OpenConsole(desktop, web, "HtmlConsoleLegacy.html");

                    // a machine that is not running has no console ticket: the server's refusal is shown
                    IBaseItem db = Esx.Item(folder.ItemId, "db01");
                    EsxMenu.Click(desktop, db, R.Get("MenuItem_EsxConsole"));
                    Assert.Contains(CloudAdminAPI.Access.MessagesAccessor.Messages.GetAllMessages(), cp => cp.Header == R.Get("ErrorLoadingConsoleControl"));
                }
                finally
                {
                    foreach (IConnectionDocument document in ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.ToList())
                        document.CloseDocument();
                }
            });
        }

        /// <summary>Opens the machine's console from its menu and waits for the page's content.</summary>
        private static void OpenConsole(CloudAdminConsole.Desktop desktop, IBaseItem item, string page)
        {
            EsxMenu.Click(desktop, item, R.Get("MenuItem_EsxConsole"));
            IConnectionDocument document = ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Last(cp => cp.ConnectionParameter.BaseItem.ItemId == item.ItemId);
            EsxConsoleControl console = Assert.IsType<EsxConsoleControl>(document.ClientControl);
            ICustomBrowser browser = MainWindow.Field<ICustomBrowser>(console.Controls.OfType<ESXConsoleHtmlControl>().Single(), "_CustomBrowser");
            TextBox view = MainWindow.AllControls(browser.BrowserControl).OfType<TextBox>().Single();
            Stopwatch watch = Stopwatch.StartNew();
            while (!view.Text.StartsWith("VMware console") && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.StartsWith("VMware console", view.Text);
            Assert.Matches("^file:.*" + Application.StartupPath + "/HtmlConsoleSourceFiles/" + page + "[?]ticket=[0-9a-f]{32}&servername=vcenter.lab$", browser.GetCurrentUrl());
        }
    }
}

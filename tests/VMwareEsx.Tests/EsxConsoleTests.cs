/*
 * Opens a machine's console from the menu and checks the page the embedded browser loads.
 * OpenConsole clicks the console entry and takes the newest connection document for the item. It
 * finds the browser inside that document's HTML control and polls up to 20 seconds for the page
 * text. Finally it matches the URL against the expected page, a 32-hex-digit ticket and the server
 * name. The finally block closes every connection document, even after a failed assertion.
 */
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
        /// <summary>The test again beside the program's files (MainWindow.RunBesideProgram), when the runner started it from elsewhere.</summary>
        private static bool RunBesideProgram(string test)
        {
            return MainWindow.RunBesideProgram("VMwareEsx.Tests.EsxConsoleTests." + test);
        }

        [Fact]
        public void TheConsoleMenuOpensTheRunningMachinesHtmlConsoleWithATicket()
        {
            // A true result means the run beside the program took over, so this instance returns
            // without testing.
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
                    // Replaces the exact version text of the seed to put the server below 6.5. The
                    // write time is moved a second ahead, as in Esx.Remove.
                    File.WriteAllText(Esx.Inventory, File.ReadAllText(Esx.Inventory).Replace("\"version\": \"7.0.3\"", "\"version\": \"6.0.0\""));
                    File.SetLastWriteTimeUtc(Esx.Inventory, DateTime.UtcNow.AddSeconds(1));
                    OpenConsole(desktop, web, "HtmlConsoleLegacy.html");

                    // a machine that is not running has no console ticket: the server's refusal is shown
                    IBaseItem db = Esx.Item(folder.ItemId, "db01");
                    // The failure appears in the message list with the ErrorLoadingConsoleControl
                    // header, so the check reads the messages and not the returned box texts.
                    EsxMenu.Click(desktop, db, R.Get("MenuItem_EsxConsole"));
                    Assert.Contains(CloudAdminAPI.Access.MessagesAccessor.Messages.GetAllMessages(), message => message.Header == R.Get("ErrorLoadingConsoleControl"));
                }
                finally
                {
                    // ToList takes a snapshot, and each document is closed from that copy.
                    foreach (IConnectionDocument document in ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.ToList())
                        document.CloseDocument();
                }
            });
        }

        /// <summary>Opens the machine's console from its menu and waits for the page's content.</summary>
        private static void OpenConsole(CloudAdminConsole.Desktop desktop, IBaseItem item, string page)
        {
            EsxMenu.Click(desktop, item, R.Get("MenuItem_EsxConsole"));
            // Last picks the newest document for this item, because the console opened by an
            // earlier call may still be open.
            IConnectionDocument document = ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Last(openDocument => openDocument.ConnectionParameter.BaseItem.ItemId == item.ItemId);
            EsxConsoleControl console = Assert.IsType<EsxConsoleControl>(document.ClientControl);
            // _CustomBrowser is a private field read through MainWindow.Field. The console must
            // hold exactly one ESXConsoleHtmlControl, and the browser control exactly one TextBox.
            ICustomBrowser browser = MainWindow.Field<ICustomBrowser>(console.Controls.OfType<ESXConsoleHtmlControl>().Single(), "_CustomBrowser");
            TextBox view = MainWindow.AllControls(browser.BrowserControl).OfType<TextBox>().Single();
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents keeps the UI thread pumping so the browser can load while the test waits on
            // that same thread. After 20 seconds the loop gives up and the next assertion reports
            // the failure.
            while (!view.Text.StartsWith("VMware console") && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.StartsWith("VMware console", view.Text);
            // The URL must be the file URL of the page under HtmlConsoleSourceFiles, with a ticket
            // of 32 lowercase hex digits and the server name as its only query parameters.
            Assert.Matches("^file:.*" + Application.StartupPath + "/HtmlConsoleSourceFiles/" + page + "[?]ticket=[0-9a-f]{32}&servername=vcenter.lab$", browser.GetCurrentUrl());
        }
    }
}

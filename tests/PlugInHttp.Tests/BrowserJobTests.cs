using System;
using System.Linq;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Tests;
using DevExpress.XtraBars;
using PlugInHttp.Controls;
using PlugInHttp.DataObjects;
using Xunit;

namespace PlugInHttp.Tests
{
    /// <summary>
    /// Web connections opened from the main window in the browser engines that load here.
    /// </summary>
    public class BrowserJobTests
    {
        [Fact]
        public void AWebConnectionOpensItsPageInTheChosenEngineAndTheAddressBarBackAndForwardFollow()
        {
            if (Web.RunBesideProgram())
                return;
            using (WebServer server = new WebServer())
            {
                MainWindow.Open("web-navigation", Web.Steps(desktop =>
                {
                    BaseItem item = Web.AddConnection("Intranet", server.Root + "/login", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = BrowserTypes.GeckoFX });
                    IConnectionDocument document = Web.Open(desktop, item);
                    HttpClientControl client = Web.Client(document);
                    Web.WaitFor(() => client.CurrentUrl == server.Root + "/login" && Web.Text(client).Contains("Log-in"), () => client.CurrentUrl + " " + Web.Text(client));
                    Assert.Equal("Intranet", document.Title);
                    Assert.Equal("PlugInHttpGecko.Controls.CustomGeckoControl", client.m_CustomBrowser.GetType().FullName);
                    BarEditItem address = MainWindow.Field<BarEditItem>(client, "txtHttpUrl");
                    Assert.Equal(server.Root + "/login", address.EditValue);
                    Assert.False(MainWindow.Field<BarButtonItem>(client, "btnHttpBack").Enabled);

                    client.CurrentUrl = server.Root + "/about";
                    Web.WaitFor(() => Equals(address.EditValue, server.Root + "/about"));
                    Assert.Contains("About this site.", Web.Text(client));
                    Assert.True(MainWindow.Field<BarButtonItem>(client, "btnHttpBack").Enabled);

                    MainWindow.Call(client, "btnHttpBack_Click", null, EventArgs.Empty);
                    Web.WaitFor(() => Equals(address.EditValue, server.Root + "/login"));
                    Assert.True(MainWindow.Field<BarButtonItem>(client, "btnHttpForward").Enabled);
                    MainWindow.Call(client, "btnHttpForward_Click", null, EventArgs.Empty);
                    Web.WaitFor(() => Equals(address.EditValue, server.Root + "/about"));
                }));
            }
        }
    }
}

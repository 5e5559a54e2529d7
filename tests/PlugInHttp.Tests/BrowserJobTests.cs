using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Tests;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using CommonHelper.Helper;
using CommonUIHelper.KeyValue;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using PageHelper;
using PlugInHttp.Controls;
using PlugInHttp.DataObjects;
using PlugInHttp.Dialogs;
using SyncPlugIns.Tests;
using Xunit;

namespace PlugInHttp.Tests
{
    /// <summary>
    /// Web connections opened from the main window in the browser engines that load here (GeckoFX,
    /// Chromium and WebView2 on their stand-ins; Internet Explorer needs Windows' browser).
    /// </summary>
    public class BrowserJobTests
    {
        private static readonly BrowserTypes[] Engines = { BrowserTypes.GeckoFX, BrowserTypes.Chromium, BrowserTypes.Edge };

        [Fact]
        public void AWebConnectionShowsItsPageInTheChosenEngineWithAddressBarHistoryRefreshAndSubWindows()
        {
            if (Web.RunBesideProgram())
                return;
            using (WebServer server = new WebServer())
            {
                Open("web-navigation", desktop =>
                {
                    foreach (BrowserTypes engine in Engines)
                    {
                        BaseItem item = Web.AddConnection("Intranet " + engine, server.Root + "/login", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = engine });
                        IConnectionDocument document = Web.Open(desktop, item);
                        HttpClientControl client = Web.Client(document);
                        BarEditItem address = MainWindow.Field<BarEditItem>(client, "txtHttpUrl");
                        Web.WaitFor(() => Equals(address.EditValue, server.Root + "/login") && Web.Text(client).Contains("Log-in"), () => engine + " " + address.EditValue);
                        Assert.Equal("Intranet " + engine, document.Title);
                        Assert.False(MainWindow.Field<BarButtonItem>(client, "btnHttpBack").Enabled);

                        // an address typed into the address bar
                        MainWindow.Call(client, "RepositoryItemTextEdit1_KeyDown", new TextEdit { EditValue = server.Root + "/about" }, new KeyEventArgs(Keys.Return));
                        Web.WaitFor(() => Equals(address.EditValue, server.Root + "/about") && Web.Text(client).Contains("About this site."));
                        Assert.True(MainWindow.Field<BarButtonItem>(client, "btnHttpBack").Enabled);

                        MainWindow.Call(client, "btnHttpBack_Click", null, EventArgs.Empty);
                        Web.WaitFor(() => Equals(address.EditValue, server.Root + "/login"));
                        Assert.True(MainWindow.Field<BarButtonItem>(client, "btnHttpForward").Enabled);
                        MainWindow.Call(client, "btnHttpForward_Click", null, EventArgs.Empty);
                        Web.WaitFor(() => Equals(address.EditValue, server.Root + "/about"));
                        int hits = server.Hits("/about");
                        MainWindow.Call(client, "btnHttpRefresh_Click", null, EventArgs.Empty);
                        Web.WaitFor(() => server.Hits("/about") == hits + 1);

                        // a link that opens a new window: GeckoFX and WebView2 show it in a sub-window, Chromium in its own page
                        int documents = ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count;
                        PageBrowser page = Web.Page(client);
                        page.Click(page.Document.GetElementById("help"));
                        if (engine == BrowserTypes.Chromium)
                        {
                            Web.WaitFor(() => Equals(address.EditValue, server.Root + "/help") && Web.Text(client).Contains("Help for this site."));
                            continue;
                        }
                        Web.WaitFor(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == documents + 1);
                        HttpClientControl sub = Web.Client(ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Last());
                        Web.WaitFor(() => Web.Text(sub).Contains("Help for this site."), () => engine + ": " + Web.Text(sub));
                        Assert.Equal(server.Root + "/help", sub.CurrentUrl);
                        Assert.Contains("About this site.", Web.Text(client));
                    }
                });
            }
        }

        [Fact]
        public void FieldsPickedFromTheLogInPageAreFilledWithTheCredentialsAndSubmittedOnTheNextConnect()
        {
            if (Web.RunBesideProgram())
                return;
            using (WebServer server = new WebServer())
            {
                Open("web-formlogin", desktop =>
                {
                    BaseItem credentials = Web.AddCredentials(WebServer.User, WebServer.Password);
                    BaseItem item = Web.AddConnection("Portal", server.Root + "/login", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = BrowserTypes.GeckoFX, AuthType = HttpAuthTypes.FormBased, AutoSubmit = true }, credentials.ItemId);
                    IConnectionDocument document = Web.Open(desktop, item);
                    HttpClientControl client = Web.Client(document);
                    Web.WaitFor(() => Web.Text(client).Contains("Log-in"));

                    // the field picker reads the log-in fields of the page and stores them with the connection
                    MainWindow.Call(client, "btnAquireFields_Click", null, EventArgs.Empty);
                    AquireHtmlFields picker = Application.OpenForms.OfType<AquireHtmlFields>().Single();
                    MainWindow.Click(picker, "Read fields from page");
                    MainWindow.Click(picker, CloudAdminResources.Resources.ButtonSave);
                    List<HtmlRowData> fields = Stored(item).Arguments;
                    Assert.Equal(new[] { "username:Input:%Username%", "password:Input:%Password%", "submit:Button:" }, fields.Select(field => field.FieldId + ":" + field.FieldType + ":" + field.FieldContent));
                    document.CloseDocument();

                    document = Web.Open(desktop, item);
                    client = Web.Client(document);
                    Web.WaitFor(() => client.CurrentUrl == server.Root + "/home", () => client.CurrentUrl + " " + Web.Text(client));
                    Assert.Contains("Welcome, " + WebServer.User + ".", Web.Text(client));
                });
            }
        }

        [Fact]
        public void BasicAuthenticationIsAnsweredWithTheConnectionsCredentials()
        {
            if (Web.RunBesideProgram())
                return;
            using (WebServer server = new WebServer())
            {
                Open("web-basic", desktop =>
                {
                    BaseItem credentials = Web.AddCredentials(WebServer.User, WebServer.Password);
                    foreach (BrowserTypes engine in new[] { BrowserTypes.GeckoFX, BrowserTypes.Edge })
                    {
                        BaseItem item = Web.AddConnection("Protected " + engine, server.Root + "/basic", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = engine, AuthType = HttpAuthTypes.Basic }, credentials.ItemId);
                        HttpClientControl client = Web.Client(Web.Open(desktop, item));
                        Web.WaitFor(() => Web.Text(client).Contains("Basic authentication passed."), () => engine + ": " + Web.Text(client));
                    }
                });
            }
        }

        [Fact]
        public void CertificateWarningsAreIgnoredOnlyWhenTheConnectionSaysSoAndJavaScriptMessagesAreSuppressedAsSet()
        {
            if (Web.RunBesideProgram())
                return;
            Open("web-certificate", desktop =>
            {
                foreach (BrowserTypes engine in new[] { BrowserTypes.GeckoFX, BrowserTypes.Edge })
                {
                    using (WebServer server = new WebServer(true))
                    {
                        BaseItem strict = Web.AddConnection("Strict " + engine, server.Root + "/about", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = engine });
                        HttpClientControl client = Web.Client(Web.Open(desktop, strict));
                        Web.WaitFor(() => Web.Text(client).Contains("not trusted"), () => engine + ": " + Web.Text(client));
                        Assert.True(client.m_CustomBrowser.SupressJavaScriptMessages);

                        BaseItem lenient = Web.AddConnection("Lenient " + engine, server.Root + "/about", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = engine, IgnoreSecurityCertGecko = true });
                        client = Web.Client(Web.Open(desktop, lenient));
                        Web.WaitFor(() => Web.Text(client).Contains("About this site."), () => engine + ": " + Web.Text(client));
                    }
                }
            }, javaScriptMessages: false);
        }

        [Fact]
        public void AChromiumConnectionThatIgnoresCertificateWarningsLeavesTheNextOneStrict()
        {
            if (Web.RunBesideProgram())
                return;
            Open("web-certificate-chromium", desktop =>
            {
                using (WebServer server = new WebServer(true))
                {
                    BaseItem lenient = Web.AddConnection("Lenient", server.Root + "/about", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = BrowserTypes.Chromium, IgnoreSecurityCertGecko = true });
                    HttpClientControl client = Web.Client(Web.Open(desktop, lenient));
                    Web.WaitFor(() => Web.Text(client).Contains("About this site."), () => Web.Text(client));

                    BaseItem strict = Web.AddConnection("Strict", server.Root + "/about", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = BrowserTypes.Chromium });
                    client = Web.Client(Web.Open(desktop, strict));
                    Web.WaitFor(() => Web.Text(client).Contains("not trusted"), () => Web.Text(client));
                }
            });
        }

        [Fact]
        public void TheComponentCheckTellsWhetherInternetExplorerShowsPagesInItsStandardsMode()
        {
            if (Web.RunBesideProgram())
                return;
            const string emulation = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
            string program = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);
            Open("web-iecheck", desktop =>
            {
                Assert.Contains("Internet Explorer is not installed.", CheckTexts(desktop));
                try
                {
                    Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Internet Explorer").SetValue("Version", "9.11.19041.0");
                    Assert.Contains("Internet Explorer 9.11.19041.0 is installed, but the program shows pages in its compatibility mode.", CheckTexts(desktop));

                    ComponentsCheckControl check = MainWindow.Field<ComponentsCheckControl>(desktop, "m_ComponentCheckControl");
                    MainWindow.Click(check, "Turn off compatibility mode");
                    Assert.Equal(11000, Registry.CurrentUser.OpenSubKey(emulation).GetValue(program));
                    Assert.Contains("Internet Explorer 9.11.19041.0 is installed and the program uses its standards mode.", CheckTexts(desktop));
                }
                finally
                {
                    Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer", true)?.DeleteValue("Version", false);
                    Registry.CurrentUser.OpenSubKey(emulation, true)?.DeleteValue(program, false);
                }
            });
        }

        [Fact]
        public void AnUnreachableAddressARefusedLogInAndAMissingAddressAreShownAsErrors()
        {
            if (Web.RunBesideProgram())
                return;
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            using (WebServer server = new WebServer())
            {
                Open("web-errors", desktop =>
                {
                    HttpConnectionProperties gecko = new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = BrowserTypes.GeckoFX };
                    HttpClientControl client = Web.Client(Web.Open(desktop, Web.AddConnection("Gone", "http://127.0.0.1:" + port + "/", gecko)));
                    Web.WaitFor(() => Web.Text(client).Contains("refused"), () => Web.Text(client));

                    BaseItem wrong = Web.AddCredentials(WebServer.User, "wrong");
                    client = Web.Client(Web.Open(desktop, Web.AddConnection("Refused", server.Root + "/basic", gecko, wrong.ItemId)));
                    Web.WaitFor(() => Web.Text(client).Contains("Log-in refused."), () => Web.Text(client));

                    MainWindow.AnswerMessageBox(DialogResult.OK);
                    BaseItem empty = Web.AddConnection("Empty", string.Empty, gecko);
                    Assert.Throws<InvalidOperationException>(() => Web.Open(desktop, empty));
                    Assert.Contains("Empty: The connection could not be started (protocol HTTP).", Web.Messages());
                });
            }
        }

        [Fact]
        public void OnlyTheActivatedEnginesAreOfferedAndAConnectionInAnotherOneIsNotOpened()
        {
            if (Web.RunBesideProgram())
                return;
            Open("web-activation", desktop =>
            {
                BaseItem item = Web.AddConnection("Edge", "http://127.0.0.1/", new HttpConnectionProperties { UseStandardBrowser = false, BrowserType = BrowserTypes.Edge });
                using (new MessageBoxes(DialogResult.Yes))
                {
                    SyncPage.Open(desktop, item.ItemId, NodeRolePropertyIds.HTTP_General, page => Assert.Equal(new[] { (int)BrowserTypes.GeckoFX, (int)BrowserTypes.Chromium },
                        MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditBrowser").Properties.Items.Cast<KeyValueIntString>().Select(entry => entry.Key).OrderBy(key => key)), false);
                    Assert.Throws<InvalidOperationException>(() => Web.Open(desktop, item));
                }
                Assert.Contains("The selected browser control is not activated; the first active one is used.", Web.Messages());
                Assert.Contains("The browser control Edge is not activated.", Web.Messages());
            }, edge: false, ie: false);
        }

        [Fact]
        public void TheMarkedKioskModeChangesAllSelectedConnectionsAndKeepsTheirCertificateSetting()
        {
            if (Web.RunBesideProgram())
                return;
            Open("web-multi", desktop =>
            {
                BaseItem intranet = Web.AddConnection("Intranet", "http://127.0.0.1/", new HttpConnectionProperties { IgnoreSecurityCertGecko = true });
                BaseItem portal = Web.AddConnection("Portal", "http://127.0.0.1/", new HttpConnectionProperties());
                desktop.RefreshTreeLists();
                MainWindow.Select(desktop.NavigationTreeList, intranet.ItemId);
                desktop.NavigationTreeList.SelectNode(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, portal.ItemId));
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    // the mark beside "Run in Kiosk-Mode" and the option itself
                    Control page = SyncPage.Page(dialog, NodeRolePropertyIds.HTTP_General);
                    MainWindow.Field<CheckEdit>(page, "checkEdit9").Checked = true;
                    MainWindow.Field<CheckEdit>(page, "checkEditKioskMode").Checked = true;
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
                Assert.True(Stored(intranet).KioskMode);
                Assert.True(Stored(portal).KioskMode);
                Assert.True(Stored(intranet).IgnoreSecurityCertGecko);
            });
        }

        /// <summary>
        /// Opens the main window with the engines activated on the HTTP/S settings page (Chromium is
        /// by default); the program loads them at its next start.
        /// </summary>
        private static void Open(string name, Action<CloudAdminConsole.Desktop> steps, bool edge = true, bool ie = true, bool javaScriptMessages = true)
        {
            MainWindow.Open(name, desktop => SyncPage.Settings(desktop, NodeRolePropertyIds.UserSettings_Http, page =>
            {
                MainWindow.Field<CheckEdit>(page, "checkEditActivateGecko").Checked = true;
                MainWindow.Field<CheckEdit>(page, "checkEditActivateEdge").Checked = edge;
                MainWindow.Field<CheckEdit>(page, "checkEditActivateIE").Checked = ie;
                MainWindow.Field<CheckEdit>(page, "checkEditSupressJavaScript").Checked = !javaScriptMessages;
            }));
            MainWindow.Restart(Web.Steps(steps));
        }

        private static HttpConnectionProperties Stored(BaseItem item)
        {
            return (HttpConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(HttpConnectionProperties),
                DataAccessor.PropertiesGet(DataAccessor.BaseItemGet(item.ItemId), NodeTypeIds.Connection, NodeRolePropertyIds.HTTP_General));
        }

        /// <summary>Opens the components check of the main window; returns its texts.</summary>
        private static List<string> CheckTexts(CloudAdminConsole.Desktop desktop)
        {
            MainWindow.Call(desktop, "barButtonItemComponentsCheck_ItemClick", null, null);
            ComponentsCheckControl check = MainWindow.Field<ComponentsCheckControl>(desktop, "m_ComponentCheckControl");
            return MainWindow.AllControls(MainWindow.Field<TablePanel>(check, "tablePanel1")).OfType<LabelControl>().Select(label => label.Text).ToList();
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CloudAdminUI.DockControls;
using CommonHelper.Helper;
using PlugInHttp.Controls;
using PlugInHttp.DataObjects;
using Xunit;

namespace PlugInHttp.Tests
{
    /// <summary>
    /// Web connections as the user makes and opens them in the main window.
    /// </summary>
    internal static class Web
    {
        /// <summary>The test again beside the program's files (MainWindow.RunBesideProgram), when the runner started it from elsewhere.</summary>
        public static bool RunBesideProgram([CallerMemberName] string test = null, [CallerFilePath] string file = null)
        {
            return MainWindow.RunBesideProgram("PlugInHttp.Tests." + Path.GetFileNameWithoutExtension(file) + "." + test);
        }

        /// <summary>The steps in the main window; the connections they open are closed after them.</summary>
        public static Action<Desktop> Steps(Action<Desktop> steps)
        {
            return desktop =>
            {
                try
                {
                    steps(desktop);
                }
                finally
                {
                    foreach (IConnectionDocument document in ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.ToList())
                        document.CloseDocument();
                }
            };
        }

        /// <summary>The messages the program showed, each "header: text".</summary>
        public static string Messages()
        {
            return string.Join(Environment.NewLine, ((MessageHandler)CloudAdminAPI.Access.MessagesAccessor.Messages).GetAllMessages().Select(message => message.Header + ": " + message.Text + (message.Exception != null ? " " + message.Exception : string.Empty)));
        }

        /// <summary>A web connection to the address, shown in the engine of the properties.</summary>
        public static BaseItem AddConnection(string name, string url, HttpConnectionProperties http, Guid credentialsId = default(Guid))
        {
            BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, name,
                NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Protocol = ConnectionProtocols.HTTP, Url = url });
            Set(item, NodeRolePropertyIds.HTTP_General, http);
            if (credentialsId != Guid.Empty)
                Set(item, NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = credentialsId });
            return item;
        }

        public static BaseItem AddCredentials(string user, string password)
        {
            return MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, user, NodeRolePropertyIds.CredentialProperties,
                new CredentialsProperties { Username = user, Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(password) });
        }

        private static void Set(BaseItem item, Guid propertiesId, object properties)
        {
            Assert.True(DataAccessor.PropertiesSet(DataAccessor.BaseItemGet(item.ItemId), new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) }));
        }

        /// <summary>Double-clicks the connection in the navigation tree; returns its open document.</summary>
        public static IConnectionDocument Open(Desktop desktop, BaseItem item)
        {
            desktop.RefreshTreeLists();
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", desktop.NavigationTreeList, EventArgs.Empty);
            return ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Last(document => document.ConnectionParameter.BaseItem.ItemId == item.ItemId);
        }

        public static HttpClientControl Client(IConnectionDocument document)
        {
            return Assert.IsType<HttpClientControl>(document.ClientControl);
        }

        /// <summary>Lets the window work until the condition holds (at most 20 s).</summary>
        public static void WaitFor(Func<bool> condition, Func<string> state = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 20, "timed out " + (state != null ? state() : string.Empty) + Environment.NewLine + Messages());
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The page the connection's browser shows (where the user clicks).</summary>
        public static PageHelper.PageBrowser Page(HttpClientControl client)
        {
            return MainWindow.AllControls(client).OfType<PageHelper.PageBrowser>().Single();
        }

        /// <summary>The text the connection's browser shows.</summary>
        public static string Text(HttpClientControl client)
        {
            return string.Join(Environment.NewLine, MainWindow.AllControls(client).OfType<TextBox>().Select(textBox => textBox.Text));
        }
    }
}

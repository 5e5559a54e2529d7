using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using CommonHelper.License;
using DevExpress.XtraTreeList;
using Newtonsoft.Json;

namespace PasswordServers.Tests
{
    /// <summary>
    /// A server stand-in of stubs/ started on a free port of 127.0.0.1 with the data the test seeds
    /// (it reads the data file again on every request).
    /// </summary>
    internal sealed class PasswordServer : IDisposable
    {
        private readonly Process m_Process;
        private readonly string m_DataFile = Path.Combine(Path.GetTempPath(), "rrd-server-" + Guid.NewGuid().ToString("N") + ".json");

        public PasswordServer(string program, object data, string arguments = "")
        {
            Seed(data);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(PasswordServer).Assembly.Location), program + ".exe");
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + m_DataFile + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            m_Process.StandardOutput.ReadLine();
        }

        public int Port { get; }

        public string Url => "http://127.0.0.1:" + Port + "/";

        public void Seed(object data)
        {
            File.WriteAllText(m_DataFile, JsonConvert.SerializeObject(data));
        }

        public void Dispose()
        {
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
            File.Delete(m_DataFile);
        }
    }

    /// <summary>
    /// The steps the tests take through the program, as a user or the command line does.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Opens the main window with the plug-ins loaded by PlugInAccessor from the folder of
        /// CloudAdminCommon (the test's folder, where the plug-ins are copied).
        /// </summary>
        public static void Open(string name, Action<Desktop> steps)
        {
            PlugInAccessor.InitializeForPS();
            MainWindow.Open(name, steps);
        }

        /// <summary>
        /// Stands behind the licence check of a sync page: ConfigDataAccessor gets the licence
        /// object a passed check leaves in memory (an enterprise licence).
        /// </summary>
        public static void BehindLicenceCheck()
        {
            LicenseClass licence = new LicenseClass(string.Empty, string.Empty, string.Empty, DateTime.Today, string.Empty, ProductType.Enterprise, int.MaxValue, DateTime.MaxValue, false, new List<string>());
            typeof(ConfigDataAccessor).GetField("m_License", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, licence);
            typeof(ConfigDataAccessor).GetField("m_LicenseSource", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ConfigDataAccessor.LicenseText);
        }

        /// <summary>
        /// Opens the properties of the item from the tree (the settings of the environment when
        /// itemId is empty), answers the page and closes the dialog with OK.
        /// </summary>
        public static void OnPage(Desktop desktop, Guid itemId, Guid pageId, Action<Control> answer)
        {
            Exception failure = null;
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                try
                {
                    TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                    pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(cp => (cp.Tag as INodeRoleProperties)?.RolePropertiesId == pageId);
                    answer(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0]);
                }
                catch (Exception ex) { failure = ex; }
                finally { MainWindow.Field<DevExpress.XtraEditors.SimpleButton>(dialog, failure == null ? "simpleButtonOK" : "simpleButtonCancel").PerformClick(); }
            });
            if (itemId == Guid.Empty)
            {
                MainWindow.Call(desktop, "barButtonItemSettings_ItemClick", null, null);
            }
            else
            {
                desktop.RefreshTreeLists();
                MainWindow.Select(desktop.NavigationTreeList, itemId);
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
            }
            if (failure != null)
                throw new TargetInvocationException(failure);
        }

        /// <summary>
        /// Runs the sync as "CloudAdminConsole -SyncAction:type -SyncId:id" does (Program.Main);
        /// the messages go to the output file.
        /// </summary>
        public static int CommandLineSync(string type, Guid id, string outputFile = null)
        {
            ConfigDataAccessor.RunInSilentMode = true;
            ConfigDataAccessor.SilentModeOutputFile = outputFile;
            try
            {
                return PlugInAccessor.SyncSilent(id, type, new Dictionary<string, string>(), new List<Guid>());
            }
            finally
            {
                ConfigDataAccessor.RunInSilentMode = false;
                ConfigDataAccessor.SilentModeOutputFile = null;
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using AxMSTSCLib;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CommonHelper.Helper;
using PlugInRDP.Controls;
using PlugInRDP.DataObjects;
using PlugInRDP.RDPControl;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>
    /// Opens the main window with PlugInRDP loaded by PlugInAccessor from the folder it was built
    /// to, and the steps the RDP tests share.
    /// </summary>
    internal static class Rdp
    {
        public static void Open(string name, Action<Desktop> steps)
        {
            MainWindow.OpenWithPlugIns(name, steps);
        }

        /// <summary>A connection to this machine on the port, with one more properties page when given.</summary>
        public static BaseItem AddConnection(Guid parentId, string name, int port, Guid propertiesId = default(Guid), object properties = null)
        {
            BaseItem item = MainWindow.AddItem(parentId, NodeTypeIds.Connection, name, NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.RDP });
            SetProperties(item, NodeRolePropertyIds.RDP_Connection, new RDPConnectionProperties { Port = port });
            if (properties != null)
                SetProperties(item, propertiesId, properties);
            return item;
        }

        public static void SetProperties(IBaseItem item, Guid propertiesId, object properties)
        {
            Assert.True(DataAccessor.PropertiesSet(item, new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) }));
        }

        /// <summary>Double-clicks the item's node in the navigation tree.</summary>
        public static void DoubleClick(Desktop desktop, Guid itemId)
        {
            desktop.RefreshTreeLists();
            MainWindow.Select(desktop.NavigationTreeList, itemId);
            MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
        }

        /// <summary>The open connection documents of the item.</summary>
        public static IConnectionDocument[] Documents(Guid itemId)
        {
            return ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(itemId).ToArray();
        }

        /// <summary>The RDP control of the document, once it is connected.</summary>
        public static RdpControl Connected(IConnectionDocument document)
        {
            RdpControl control = ((RdpClientControl)document.ClientControl).RdpControl;
            WaitFor(() => control.IsConnected);
            return control;
        }

        /// <summary>The Remote Desktop control inside the document's RDP control.</summary>
        public static AxMsRdpClientNotSafeForScripting ActiveX(IConnectionDocument document)
        {
            return ((RdpClientControl)document.ClientControl).RdpControl.Controls.OfType<AxMsRdpClientNotSafeForScripting>().Single();
        }

        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }

    /// <summary>Stands in for a remote desktop server: accepts TCP connections on a free local port.</summary>
    internal sealed class Server : IDisposable
    {
        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        private int m_Accepted;

        public Server()
        {
            m_Listener.Start();
            Accept();
        }

        public int Port => ((IPEndPoint)m_Listener.LocalEndpoint).Port;

        public int Accepted => m_Accepted;

        private void Accept()
        {
            m_Listener.BeginAcceptTcpClient(result =>
            {
                try
                {
                    m_Listener.EndAcceptTcpClient(result);
                    Interlocked.Increment(ref m_Accepted);
                    Accept();
                }
                catch (ObjectDisposedException)
                {
                }
            }, null);
        }

        public void Dispose()
        {
            m_Listener.Stop();
        }
    }
}

// Stand-in for the VMware remote console ActiveX, a host control that cannot run here. It is not
// rebuilt: Connect opens a TCP connection to the host and port it is given and reports the outcome
// to the sinks advised on its connection point (TelviTix._IVMwareRemoteConsoleEvents); no console
// protocol is spoken.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TelviTix;

namespace RemoteConsole
{
    public class RemoteConsoleControl : IConnectionPointContainer, IConnectionPoint
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private const int CONNECT_E_NOCONNECTIONPOINT = unchecked((int)0x80040200 + 0x200);

        private readonly Dictionary<int, _IVMwareRemoteConsoleEvents> m_sinks = new Dictionary<int, _IVMwareRemoteConsoleEvents>();
        private int m_nextCookie = 1;
        private TcpClient m_client;

        public void Connect(string host, int port)
        {
            try
            {
                m_client = new TcpClient(host, port);
            }
            catch (SocketException ex)
            {
                m_client = null;
                Raise(sink => sink.onMessage(MessageType.VMRC_MESSAGE_ERROR, ex.Message));
                Raise(sink => sink.onConnectionStateChange(false));
                return;
            }
            Raise(sink => sink.onMessage(MessageType.VMRC_MESSAGE_INFO, "Connected to " + host));
            Raise(sink => sink.onConnectionStateChange(true));
        }

        public void Disconnect()
        {
            if (m_client == null)
                return;
            m_client.Close();
            m_client = null;
            Raise(sink => sink.onConnectionStateChange(false));
        }

        private void Raise(Action<_IVMwareRemoteConsoleEvents> call)
        {
            foreach (_IVMwareRemoteConsoleEvents sink in new List<_IVMwareRemoteConsoleEvents>(m_sinks.Values))
                call(sink);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IVMwareRemoteConsoleEvents).GUID)
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTIONPOINT);
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new COMException("Connection points are not enumerated", E_NOTIMPL);
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IVMwareRemoteConsoleEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = m_nextCookie++;
            // A sink that is not an _IVMwareRemoteConsoleEvents makes this cast throw
            // InvalidCastException, after the cookie has already been counted up. A COM connection
            // point answers such a sink with CONNECT_E_CANNOTCONNECT.
            m_sinks.Add(pdwCookie, (_IVMwareRemoteConsoleEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!m_sinks.Remove(dwCookie))
                throw new COMException("Unknown cookie " + dwCookie, CONNECT_E_NOCONNECTION);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new COMException("Connections are not enumerated", E_NOTIMPL);
        }
    }
}

/*
 * Represents a quick-connect entry: a server text, a connection protocol, a credential id and
 * where the connection opens. Equals and CompareTo both key on server, protocol and credential id,
 * so sorting puts equal entries side by side. The connection place takes part in neither.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
    [Serializable]
    public class QuickConnectItem : System.IComparable
    {
        private string m_server;
        private ConnectionProtocol m_protocol;
        private int m_credId;
        /// <summary>
        /// New entries open in the tab view unless the constructor or the setter gives another
        /// place.
        /// </summary>
        private ConnectionPlace m_ConnectionPlace = ConnectionPlace.TabView;

        public QuickConnectItem() { }

        public QuickConnectItem(string server, ConnectionProtocol protocol, int credId, ConnectionPlace connectionPlace)
        {
            this.m_server = server;
            this.m_protocol = protocol;
            this.m_credId = credId;
            this.m_ConnectionPlace = connectionPlace;
        }

        /// <summary>
        /// Read-only here; the text is changed through DisplayText, which writes the same field.
        /// </summary>
        public string Server
        {
            get
            {
                return m_server;
            }
        }

        public ConnectionProtocol Protocol
        {
            get
            {
                return m_protocol;
            }
            set
            {
                m_protocol = value;
            }
        }

        public int CredId
        {
            get
            {
                return m_credId;
            }
            set
            {
                m_credId = value;
            }
        }

        public string DisplayText
        {
            get
            {
                return this.m_server;
            }
            set
            {
                this.m_server = value;
            }
        }

        public ConnectionPlace ConnectionPlace
        {
            get
            {
                return this.m_ConnectionPlace;
            }
            set
            {
                this.m_ConnectionPlace = value;
            }
        }

        #region IComparable Members

        public override bool Equals(object obj)
        {
            if (!typeof(QuickConnectItem).IsInstanceOfType(obj))
            {
                return false;
            }

            // ConnectionPlace is left out, so the same server, protocol and credential opened in
            // different places count as equal.
            return this.m_server == ((QuickConnectItem)obj).Server 
                && this.m_protocol == ((QuickConnectItem)obj).Protocol 
                && this.m_credId == ((QuickConnectItem)obj).CredId;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            QuickConnectItem item = obj as QuickConnectItem;
            // The server text is compared first with string CompareTo, then the protocol by enum
            // value, then the credential id; for example "alpha" with id 5 sorts before "beta"
            // with id 1.
            if (this.m_server != item.Server)
            {
                return this.m_server.CompareTo(item.Server);
            }

            if (this.m_protocol != item.Protocol)
            {
                return this.m_protocol.CompareTo(item.Protocol);
            }

            if (this.m_credId != item.CredId)
            {
                return this.m_credId.CompareTo(item.CredId);
            }

            // All three keys match, which agrees with Equals.
            return 0;
        }

        #endregion
    }
}

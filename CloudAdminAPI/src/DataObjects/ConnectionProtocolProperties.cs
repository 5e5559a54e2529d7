/*
 * An immutable description of a connection protocol, set once through the constructor. It orders
 * by protocol name so that lists of protocols can be sorted.
 */
using System;
using CloudAdminAPI.Interfaces;
using DevExpress.Utils.Svg;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// A connection protocol a plug-in registers; sorts by its name.
    /// </summary>
    public class ConnectionProtocolProperties : IConnectionProtocol, IComparable
    {
        public ConnectionProtocolProperties(ConnectionProtocols protocol, string protocolName, SvgImage svgImage, bool showInList, Guid assignedNodeRoleId, bool checkConnectState)
        {
            Protocol = protocol;
            ProtocolName = protocolName;
            SvgImage = svgImage;
            ShowInList = showInList;
            AssignedNodeRoleId = assignedNodeRoleId;
            CheckConnectState = checkConnectState;
        }

        public ConnectionProtocols Protocol { get; }
        public string ProtocolName { get; }
        public SvgImage SvgImage { get; }
        public bool ShowInList { get; }
        public Guid AssignedNodeRoleId { get; }
        public bool CheckConnectState { get; }

        public int CompareTo(object obj)
        {
            IConnectionProtocol other = obj as IConnectionProtocol;
            // Anything that is not an IConnectionProtocol, null included, gives a positive result
            // and so sorts before this instance.
            if (other == null) return 1;
            // The comparison ignores case in the current culture, so "ssh" and "SSH" compare as 0.
            return string.Compare(ProtocolName, other.ProtocolName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

/*
 * Read-only description of a connection protocol: its enum value, name, SVG image, list
 * visibility, mapped node role id and a connect-state check flag.
 */
using CloudAdminAPI.DataObjects;
using DevExpress.Utils.Svg;
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface IConnectionProtocol
    {
        ConnectionProtocols Protocol { get; }
        string ProtocolName { get; }
        SvgImage SvgImage { get; }
        bool ShowInList { get; }
        Guid AssignedNodeRoleId { get; }
        bool CheckConnectState { get; }
    }
}

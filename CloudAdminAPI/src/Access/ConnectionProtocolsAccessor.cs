/*
 * Keeps a static, sorted registry of connection protocols with at most one entry per
 * ConnectionProtocols value. SetProtocol registers a protocol only when no entry with that value
 * exists and the protocol has ShowInList set. A protocol without ShowInList never reaches the
 * list, so GetProtocol returns null for it and IsProtocolActive reports it inactive. The other
 * methods search that one list.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.Access
{
    public static class ConnectionProtocolsAccessor
    {
        private static List<IConnectionProtocol> m_ConnectionProtocols = new List<IConnectionProtocol>();

        public static IConnectionProtocol GetProtocol(ConnectionProtocols protocolId)
        {
            return m_ConnectionProtocols.Find(cp => cp.Protocol.Equals(protocolId));
        }

        public static void SetProtocol(IConnectionProtocol protocol)
        {
            if (GetProtocol(protocol.Protocol) != null) return;

            if (protocol.ShowInList)
            {
                m_ConnectionProtocols.Add(protocol);
                // Sorts with the default comparer, so the protocol objects must be comparable; the
                // whole list is re-sorted on every add.
                m_ConnectionProtocols.Sort();
            }
            
        }
        public static List<IConnectionProtocol>GetAllProtocols()
        {
            // Returns the live list, not a copy, so a caller's changes alter the registry itself.
            return m_ConnectionProtocols;
        }

        public static List<IConnectionProtocol> GetActiveProtocols(List<Guid> roleIds)
        {
            var protocolIds = new List<IConnectionProtocol>();

            foreach (var id in roleIds)
            {
                // Takes the first protocol assigned to this role and skips one already collected,
                // so the result follows the order of roleIds without repeats; for roles [A, B, A]
                // where only A has a protocol, the result holds that one protocol.
                var protocol = m_ConnectionProtocols.Find(cp => cp.AssignedNodeRoleId == (id));
                if (protocol != null && !protocolIds.Contains(protocol))
                {
                    protocolIds.Add(protocol);
                }
            }

            return protocolIds;
        }

        public static bool IsProtocolActive(ConnectionProtocols protocol)
        {
            return m_ConnectionProtocols.Find(cp => cp.Protocol.Equals(protocol)) != null;
        }
    }
}

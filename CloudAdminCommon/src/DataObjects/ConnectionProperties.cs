/*
 * Serializable main data of a connection: destination, protocol, addresses, URL, three free custom
 * fields and the ids of applications tied to its start. String members start empty instead of
 * null, so a fresh object needs no null checks.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Main data of a connection (NodeRolePropertyIds.ConnectionProperties): where it goes and with which protocol.
    /// </summary>
    [Serializable]
    public class ConnectionProperties
    {
        public string Destination { get; set; } = string.Empty;
        public ConnectionProtocols Protocol { get; set; }
        public string IpAddress { get; set; } = string.Empty;
        public string MacAddress { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
        public string Custom1 { get; set; } = string.Empty;
        public string Custom2 { get; set; } = string.Empty;
        public string Custom3 { get; set; } = string.Empty;
        /// <summary>
        /// Both ids are Guid.Empty until set, and Protocol holds its enum's zero value until set.
        /// </summary>
        public Guid PreStartAppId { get; set; }
        public Guid PostStartAppId { get; set; }
    }
}

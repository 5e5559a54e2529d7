using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Deviations from an item's stored settings for one connect (other credentials, place,
    /// monitor or protocol, a given tab id when a layout is restored…). Each Set… flag says
    /// whether its value is used.
    /// </summary>
    public class ConnectionOptions
    {
        public bool SetCreds { get; set; }
        public Guid CredentialsId { get; set; }
        public bool SetPlace { get; set; }
        public ConnectionPlace Place { get; set; }
        public bool SetMonitor { get; set; }
        public int Monitor { get; set; }
        public bool SetProtocol { get; set; }
        public ConnectionProtocols Protocol { get; set; }
        /// <summary>Id of the dock panel to use (restored layouts); Guid.Empty makes a new one.</summary>
        public Guid TabId { get; set; }
        /// <summary>Keeps the window where it is instead of the stored position.</summary>
        public bool DoNotSetLocation { get; set; }
        /// <summary>Queues the connect until StartDelayedConnections (restoring many sessions).</summary>
        public bool DelayConnect { get; set; }
        /// <summary>Starts the application ExtAppId in the tab instead of a connection.</summary>
        public bool StartPseudoConnApp { get; set; }
        public Guid ExtAppId { get; set; }
        /// <summary>Opens the HTML client of the server instead of the protocol's client.</summary>
        public bool ConnectUsingHtml { get; set; }
        /// <summary>Connects to the Hyper-V console of the machine.</summary>
        public bool SetHyperVConsole { get; set; }
        /// <summary>Plug-in specific values (e.g. "OverrideLAPS").</summary>
        public Dictionary<string, object> SpecialParams { get; set; }
    }
}

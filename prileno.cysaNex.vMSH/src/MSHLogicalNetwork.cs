/*
 * Represents a logical network as plain mutable state: a name, an ID, two flags, an optional
 * associated MSHVirtualNetwork and the list of its MSHLogicalNetworkDefinition entries, with no
 * validation on any setter.
 */
using System.Collections.Generic;
using prileno;

namespace prileno.cysaNex.vMSH
{
    public class MSHLogicalNetwork
    {
        private string _Name;

        private string _ID;

        private bool _NetworkVirtualizationEnabled;

        private bool _IsLogicalNetworkDefinitionIsolated;

        private MSHVirtualNetwork _VirtualNetwork;

        /// <summary>
        /// Assigned only in the constructor and exposed without a setter, so it is never null;
        /// callers can change its contents but cannot replace it.
        /// </summary>
        private System.Collections.Generic.List<MSHLogicalNetworkDefinition> m_LogicalNetworkDefinitions;

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public string ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        public bool NetworkVirtualizationEnabled
        {
            get
            {
                return _NetworkVirtualizationEnabled;
            }
            set
            {
                _NetworkVirtualizationEnabled = value;
            }
        }

        public bool IsLogicalNetworkDefinitionIsolated
        {
            get
            {
                return _IsLogicalNetworkDefinitionIsolated;
            }
            set
            {
                _IsLogicalNetworkDefinitionIsolated = value;
            }
        }

        public MSHVirtualNetwork VirtualNetwork
        {
            get
            {
                return _VirtualNetwork;
            }
            set
            {
                _VirtualNetwork = value;
            }
        }

        public System.Collections.Generic.List<MSHLogicalNetworkDefinition> LogicalNetworkDefinitions
        {
            get
            {
                return m_LogicalNetworkDefinitions;
            }
        }

        /// <summary>
        /// Name and ID start as empty strings rather than null, and both flags start as false.
        /// </summary>
        public MSHLogicalNetwork()
            : this(string.Empty, string.Empty, false, false)
        {
        }

        public MSHLogicalNetwork(string Name, string ID)
            : this(Name, ID, false, false)
        {
        }

        /// <summary>
        /// Both other constructors chain here, so every instance starts with an empty definitions
        /// list and no virtual network. Adding a definition to the list does not set that
        /// definition's LogicalNetwork reference.
        /// </summary>
        public MSHLogicalNetwork(string Name, string ID, bool NetworkVirtualizationEnabled, bool IsLogicalNetworkDefinitionIsolated)
        {
            this.Name = Name;
            this.ID = ID;
            this.NetworkVirtualizationEnabled = NetworkVirtualizationEnabled;
            this.IsLogicalNetworkDefinitionIsolated = IsLogicalNetworkDefinitionIsolated;
            m_LogicalNetworkDefinitions = new System.Collections.Generic.List<MSHLogicalNetworkDefinition>();
            VirtualNetwork = null;
        }
    }
}

/*
 * Describes one definition inside a logical network: a name, an ID, a reference to its owning
 * MSHLogicalNetwork, and lists of host group paths and VESubnetVLan entries.
 */
using System.Collections.Generic;

namespace prileno.cysaNex.vMSH
{
    public class MSHLogicalNetworkDefinition
    {
        private string _Name;

        private string _ID;

        /// <summary>
        /// Nothing here keeps this reference in step with the owner's LogicalNetworkDefinitions
        /// list, so code that links the two must set both sides.
        /// </summary>
        private MSHLogicalNetwork _LogicalNetwork;

        private System.Collections.Generic.List<string> m_HostGroupPaths;

        private System.Collections.Generic.List<VESubnetVLan> m_SubnetVLans;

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

        public MSHLogicalNetwork LogicalNetwork
        {
            get
            {
                return _LogicalNetwork;
            }
            set
            {
                _LogicalNetwork = value;
            }
        }

        /// <summary>
        /// Both lists are created in the constructor and have no setter, so they are never null;
        /// entries are added to them directly.
        /// </summary>
        public System.Collections.Generic.List<string> HostGroupPaths
        {
            get
            {
                return m_HostGroupPaths;
            }
        }

        public System.Collections.Generic.List<VESubnetVLan> SubnetVLans
        {
            get
            {
                return m_SubnetVLans;
            }
        }

        /// <summary>
        /// Name and ID default to empty strings, and no owning network is set.
        /// </summary>
        public MSHLogicalNetworkDefinition()
            : this(string.Empty, string.Empty)
        {
        }

        public MSHLogicalNetworkDefinition(string Name, string ID)
        {
            this.Name = Name;
            this.ID = ID;
            LogicalNetwork = null;
            m_HostGroupPaths = new System.Collections.Generic.List<string>();
            m_SubnetVLans = new System.Collections.Generic.List<VESubnetVLan>();
        }
    }
}

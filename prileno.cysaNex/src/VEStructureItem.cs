using System;
using System.Collections.Generic;
using prileno.welroNo;

namespace prileno.cysaNex
{
    /// <summary>
    /// Class of virtual environment structure items that are mostly naming codes, where the name and value is the same
    /// </summary>
    public class VEStructureItemPropertyNames
    {
        /// <summary>
        /// Names used as keys in the Properties dictionary of a structure item.
        /// </summary>
        public const string VMPaths = "VMPaths";
        public const string VMNetwork = "VMNetwork";
        public const string VMSubnet = "VMSubnet";
        public const string LogicalNetwork = "LogicalNetwork";
        public const string SCVMMFilePathParts = "SCVMMFilePathParts";
        public const string MinimumMemoryPerVM = "MinimumMemoryPerVM";
        public const string MaximumMemoryPerVM = "MaximumMemoryPerVM";
        public const string SuggestedMaximumMemoryPerVM = "SuggestedMaximumMemoryPerVM";

        public const string EnvironmentBrowserReference = "EnvironmentBrowserReference";
        public const string GuestOsDefaults = "GuestOsDefaults";
        public const string HardwareVersionKey = "HardwareVersionKey";

        /// <summary>
        /// StoragePodSummary and DataStoreSummary share the value "summary". Both read the same
        /// key, so which one applies depends on the item type.
        /// </summary>
        public const string StoragePodSummary = "summary";
        public const string PodConfig = "podConfig";

        public const string DataStoreSummary = "summary";

        public const string VirtualMachine = "VirtualMachine";
        public const string ParentReference = "ParentReference";

    }

    /// <summary>
    /// Class of virtual environment structure items that are mostly naming codes, where the name and value is the same
    /// </summary>
    public class VEStructureItem : ICloneable
    {
        #region Properties

        /// <summary>
        /// Virtual Environment Type
        /// </summary>
        /// <remarks>Describes the Type the Structure element has been reseved for</remarks>
        public VirtualEnvironmentType VEType;

        /// <summary>
        /// Name and Identifier are plain pass-through properties with no checks; null is accepted.
        /// </summary>
        private string m_Name;

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        private string m_Display;

        /// <summary>
        /// An unset or empty display name falls back to Name, so setting it to an empty string
        /// brings the fallback back.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string result;
                if (string.IsNullOrEmpty(m_Display))
                {
                    result = Name;
                }
                else
                {
                    result = m_Display;
                }
                return result;
            }
            set
            {
                m_Display = value;
            }
        }

        /// <summary>
        /// The kind of structure element. Clear resets it to UnKnown.
        /// </summary>
        public VEStructureTypes MyType;

        #region Capacities

        /// <summary>
        /// Free Capacity for a Datastore Object in KB
        /// </summary>
        public long CapacityFreeInKB;
        /// <summary>
        /// Total Capacity for a Datastore, Storage Pool or a Resource Pool Object in MB in a Virtual Environment
        /// </summary>
        public decimal CapacityTotal;
        /// <summary>
        /// Free Capacity for a Datastore, Storage Pool or a Resource Pool Object in MB in a Virtual Environment
        /// </summary>
        public decimal CapacityFree;

        #endregion Capacities

        /// <summary>
        /// The identifier of the virtual environment object
        /// </summary>
        public string Identifier
        {
            get
            {
                return m_Identifier;
            }
            set
            {
                m_Identifier = value;
            }
        }

        private string m_Identifier;



        #region Entity References

        /// <summary>
        /// Additional properties of the virtual environment object
        /// </summary>
        /// <remarks>UnSorted</remarks>
        public Dictionary<string, object> Properties;

        /// <summary>
        /// The list of child virtual environment objects in localized tree structure
        /// </summary>
        /// <remarks>Sorted</remarks>
        public SortedList<string, VEStructureItem> Childs;

        /// <summary>
        /// The list of Virtual Machines or Templates in an Environment
        /// </summary>
        /// <remarks>Sorted</remarks>
        public SortedList<string, VEStructureItem> VMsAndTemplates;

        /// <summary>
        /// The list of available VM Folders
        /// </summary>
        /// <remarks>Sorted</remarks>
        public SortedList<string, VEStructureItem> VMFolders;

        /// <summary>
        /// The list of available VM Networks
        /// </summary>
        /// <remarks>Sorted</remarks>
        public SortedList<string, VEStructureItem> Networks;

        /// <summary>
        /// The list of available VM Datastores
        /// </summary>
        /// <remarks>Sorted</remarks>
        public SortedList<string, VEStructureItem> Datastores;

        /// <summary>
        /// The list of available Resource Pools and vApps
        /// </summary>
        /// <remarks>Sorted</remarks>
        public SortedList<string, VEStructureItem> VAppsAndResPools;


        #endregion Entity References

        #region Network Isolation Options for vSwitches, vPortGroups and VmDevices

        /// <summary>
        /// Subnet Address in the Switch
        /// </summary>
        public SortedList<string, VEStructureItem> Subnets;

        /// <summary>
        /// The list of Subnet VLans
        /// </summary>
        public List<VESubnetVLan> SubnetVLans;

        /// <summary>
        /// Name of the Virtual Network Object in System Center VMM
        /// </summary>
        public string VirtualNetworkName;

        /// <summary>
        /// The Logical Network in System Center VMM
        /// </summary>
        public VEStructureItem LogicalNetwork;

        /// <summary>
        /// Subnet isolation type, determines the type of isolation for the network
        /// </summary>
        public NetworkIsolationTypes NetworkIsolationType;

        /// <summary>
        /// Indicates whether the network is a private VLAN or not
        /// </summary>
        public bool NetworkIsPrivateVLan;

        #endregion Network Isolation Options for vSwitches, vPortGroups and VmDevices

        /// <summary>
        /// Indicates whether the device is visible or not.
        /// </summary>
        public bool IsAccessible;

        /// <summary>
        /// Reset by Clear and copied by Copy, like the other capacity and storage fields.
        /// </summary>
        public bool IsDRSEnabled;

        public decimal CapacityFreeLargest;

        public string PhysicalStorageType;

        /// <summary>
        /// A defined datastore cluster or storage pool will return false if it is not the default datastore cluster (vSphere 6.7), 
        /// or when it is not explicit marked as local physical datastore only.
        /// </summary>
        public bool IsAvailableForPlacement;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public VEStructureItem()
        {
            // All collections start as null, not empty. Callers must check for null before adding
            // to them.
            Clear();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ObjectName">The Resource Name in a virtual environment</param>
        /// <param name="ObjectIdentifier">The Resource Identifier in a virtual environment</param>
        /// <param name="ObjectType">The Resource Type in a virtual environment</param>
        public VEStructureItem(string ObjectName, string ObjectIdentifier, VEStructureTypes ObjectType)
        {
            // Clear runs first so the given name, identifier and type are not overwritten by the
            // defaults.
            Clear();
            Name = ObjectName;
            Identifier = ObjectIdentifier;
            MyType = ObjectType;
        }

        /// <summary>
        /// Clean all Properties
        /// </summary>
        public void Clear()
        {
            // New and cleared items default to accessible and available for placement.
            IsAccessible = true;
            VEType = VirtualEnvironmentType.None;
            MyType = VEStructureTypes.UnKnown;
            Identifier = string.Empty;
            Name = string.Empty;
            // Clearing m_Display here makes DisplayName fall back to Name again.
            DisplayName = string.Empty;
            Childs = null;
            Properties = null;
            Networks = null;
            Subnets = null;
            SubnetVLans = null;
            VirtualNetworkName = null;
            LogicalNetwork = null;
            NetworkIsolationType = NetworkIsolationTypes.Unspecified;
            NetworkIsPrivateVLan = false;
            VMFolders = null;
            VMsAndTemplates = null;
            Datastores = null;
            VAppsAndResPools = null;
            CapacityFree = 0;
            CapacityTotal = 0;
            CapacityFreeInKB = 0L;
            CapacityFreeLargest = 0;
            IsDRSEnabled = false;
            PhysicalStorageType = string.Empty;
            IsAvailableForPlacement = true;
        }

        /// <summary>
        /// Returns a Clone of the Current Object
        /// </summary>
        /// <returns>A copy of the objects data</returns>
        public object Clone()
        {
            return Copy();
        }

        /// <summary>
        /// Copy the Object
        /// </summary>
        /// <returns>A copy of the objects data</returns>
        public VEStructureItem Copy()
        {
            // Each child collection is rebuilt with copied items. Null collections stay null
            // instead of becoming empty.
            VEStructureItem result = new VEStructureItem();

            result.IsAccessible = IsAccessible;
            result.VEType = VEType;
            result.Name = Name;
            result.Identifier = Identifier;
            // This copies the effective DisplayName. When the source has no display name, the copy
            // gets Name as an explicit display name.
            result.DisplayName = DisplayName;
            result.MyType = MyType;
            result.CapacityFree = CapacityFree;
            result.CapacityTotal = CapacityTotal;
            result.CapacityFreeInKB = CapacityFreeInKB;
            result.CapacityFreeLargest = CapacityFreeLargest;
            result.IsDRSEnabled = IsDRSEnabled;
            result.PhysicalStorageType = PhysicalStorageType;

            if (Childs != null)
            {
                result.Childs = new SortedList<string, VEStructureItem>();
                foreach (string i in Childs.Keys)
                    result.Childs.Add(i, Childs[i].Copy());
            }

            // Only the dictionary is new; the values are shared references, so mutable objects
            // stay shared with the source.
            if (Properties != null)
            {
                result.Properties = new Dictionary<string, object>();
                foreach (string i in Properties.Keys)
                    result.Properties.Add(i, Properties[i]);
            }

            if (Datastores != null)
            {
                result.Datastores = new SortedList<string, VEStructureItem>();
                foreach (string i in Datastores.Keys)
                    result.Datastores.Add(i, Datastores[i].Copy());
            }

            if (Networks != null)
            {
                result.Networks = new SortedList<string, VEStructureItem>();
                foreach (string i in Networks.Keys)
                    result.Networks.Add(i, Networks[i].Copy());
            }

            if (VMFolders != null)
            {
                result.VMFolders = new SortedList<string, VEStructureItem>();
                foreach (string i in VMFolders.Keys)
                    result.VMFolders.Add(i, VMFolders[i].Copy());
            }

            if (VMsAndTemplates != null)
            {
                result.VMsAndTemplates = new SortedList<string, VEStructureItem>();
                foreach (string i in VMsAndTemplates.Keys)
                    result.VMsAndTemplates.Add(i, VMsAndTemplates[i].Copy());
            }

            if (VAppsAndResPools != null)
            {
                result.VAppsAndResPools = new SortedList<string, VEStructureItem>();
                foreach (string i in VAppsAndResPools.Keys)
                    result.VAppsAndResPools.Add(i, VAppsAndResPools[i].Copy());
            }

            if (Subnets != null)
            {
                result.Subnets = new SortedList<string, VEStructureItem>();
                foreach (string i in Subnets.Keys)
                    result.Subnets.Add(i, Subnets[i].Copy());
            }

            if (SubnetVLans != null)
            {
                result.SubnetVLans = new List<VESubnetVLan>();
                foreach (VESubnetVLan i in SubnetVLans)
                    result.SubnetVLans.Add(i.Copy());
            }



            // LogicalNetwork is deep-copied, so an item that reaches itself through this reference
            // would recurse without end.
            if (LogicalNetwork != null)
                result.LogicalNetwork = LogicalNetwork.Copy();

            result.NetworkIsolationType = NetworkIsolationType;
            result.NetworkIsPrivateVLan = NetworkIsPrivateVLan;
            result.IsAvailableForPlacement = IsAvailableForPlacement;
            result.VirtualNetworkName = VirtualNetworkName;
            return result;
        }

        public override string ToString()
        {
            return Name;
        }
        #endregion

    }
}

/*
 * Holds the description of one virtual network as optional values. Each field starts null and each
 * property reads or writes it directly with no checks. The only constructor takes a name and an
 * ID, so every instance starts with those two set and everything else null until a caller assigns
 * it. Array-valued properties share the caller's array rather than copying it. Related values,
 * such as the host name and host ID or the compliance status and its error list, are independent
 * fields that the class does not keep consistent.
 */
namespace prileno
{
    namespace cysaNex
    {
        namespace vMSH
        {
            /// <summary>
            /// Declaring a constructor with parameters removes the implicit parameterless one. So
            /// new MSHVirtualNetwork() does not compile, and every creation, including one with an
            /// object initializer, must pass a name and an ID.
            /// </summary>
            public class MSHVirtualNetwork
            {
                private bool? _BoundToVMHost = null;
                private string _Description = null;
                private bool? _HighlyAvailable = null;
                /// <summary>
                /// Unsigned 16-bit, so it holds 0 to 65535. An int must be cast to fit, and an
                /// unchecked cast of 70000 stores 4464.
                /// </summary>
                private ushort? _HostBoundVlanId = null;
                private string _ID = null;
                private bool? _IsFullyCached = null;
                private bool? _IsViewOnly = null;
                /// <summary>
                /// The array fields start null, not empty, so readers must check for null before
                /// taking Length or looping.
                /// </summary>
                private string[] _LogicalNetworks = null;
                private string _LogicalSwitch = null;
                /// <summary>
                /// Kept apart from LogicalSwitchComplianceStatus; setting one does not change the
                /// other.
                /// </summary>
                private string[] _LogicalSwitchComplianceErrors = null;
                private string _LogicalSwitchComplianceStatus = null;
                private bool? _MarkedForDeletion = null;
                private string _Name = null;
                private bool? _NetworkOptimizationAvailable = null;
                private bool? _NetworkOptimizationCapable = null;
                private string _ServerConnection = null;
                /// <summary>
                /// The host is stored twice, as VMHost and as VMHostID, with nothing tying the two
                /// together.
                /// </summary>
                private string _VMHost = null;
                private string _VMHostID = null;
                private string[] _VMHostNetworkAdapters = null;
                private string[] _VMwarePortGroups = null;

                /// <summary>
                /// Three states. BoundToVMHost == true is false when the value is null, while
                /// reading BoundToVMHost.Value throws InvalidOperationException if it was never
                /// set.
                /// </summary>
                public bool? BoundToVMHost
                {
                    get
                    {
                        return _BoundToVMHost;
                    }

                    set
                    {
                        _BoundToVMHost = value;
                    }
                }
                public string Description
                {
                    get
                    {
                        return _Description;
                    }

                    set
                    {
                        _Description = value;
                    }
                }
                public bool? HighlyAvailable
                {
                    get
                    {
                        return _HighlyAvailable;
                    }

                    set
                    {
                        _HighlyAvailable = value;
                    }
                }
                /// <summary>
                /// Stored exactly as given; the setter does no range or consistency check against
                /// BoundToVMHost or VMHost.
                /// </summary>
                public ushort? HostBoundVlanId
                {
                    get
                    {
                        return _HostBoundVlanId;
                    }

                    set
                    {
                        _HostBoundVlanId = value;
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
                public bool? IsFullyCached
                {
                    get
                    {
                        return _IsFullyCached;
                    }

                    set
                    {
                        _IsFullyCached = value;
                    }
                }
                public bool? IsViewOnly
                {
                    get
                    {
                        return _IsViewOnly;
                    }

                    set
                    {
                        _IsViewOnly = value;
                    }
                }
                /// <summary>
                /// The setter stores the caller's array, and the getter returns that same array.
                /// Writing to an element through either reference changes this object, and the same
                /// holds for the other array properties.
                /// </summary>
                public string[] LogicalNetworks
                {
                    get
                    {
                        return _LogicalNetworks;
                    }

                    set
                    {
                        _LogicalNetworks = value;
                    }
                }
                public string LogicalSwitch
                {
                    get
                    {
                        return _LogicalSwitch;
                    }

                    set
                    {
                        _LogicalSwitch = value;
                    }
                }
                public string[] LogicalSwitchComplianceErrors
                {
                    get
                    {
                        return _LogicalSwitchComplianceErrors;
                    }

                    set
                    {
                        _LogicalSwitchComplianceErrors = value;
                    }
                }
                public string LogicalSwitchComplianceStatus
                {
                    get
                    {
                        return _LogicalSwitchComplianceStatus;
                    }

                    set
                    {
                        _LogicalSwitchComplianceStatus = value;
                    }
                }
                public bool? MarkedForDeletion
                {
                    get
                    {
                        return _MarkedForDeletion;
                    }

                    set
                    {
                        _MarkedForDeletion = value;
                    }
                }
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
                /// <summary>
                /// Stored separately from NetworkOptimizationCapable, so any combination of the
                /// two, including null, can be set.
                /// </summary>
                public bool? NetworkOptimizationAvailable
                {
                    get
                    {
                        return _NetworkOptimizationAvailable;
                    }

                    set
                    {
                        _NetworkOptimizationAvailable = value;
                    }
                }
                public bool? NetworkOptimizationCapable
                {
                    get
                    {
                        return _NetworkOptimizationCapable;
                    }

                    set
                    {
                        _NetworkOptimizationCapable = value;
                    }
                }
                /// <summary>
                /// Just a string; nothing here opens or checks a connection.
                /// </summary>
                public string ServerConnection
                {
                    get
                    {
                        return _ServerConnection;
                    }

                    set
                    {
                        _ServerConnection = value;
                    }
                }
                public string VMHost
                {
                    get
                    {
                        return _VMHost;
                    }

                    set
                    {
                        _VMHost = value;
                    }
                }
                public string VMHostID
                {
                    get
                    {
                        return _VMHostID;
                    }

                    set
                    {
                        _VMHostID = value;
                    }
                }
                public string[] VMHostNetworkAdapters
                {
                    get
                    {
                        return _VMHostNetworkAdapters;
                    }

                    set
                    {
                        _VMHostNetworkAdapters = value;
                    }
                }
                public string[] VMwarePortGroups
                {
                    get
                    {
                        return _VMwarePortGroups;
                    }

                    set
                    {
                        _VMwarePortGroups = value;
                    }
                }

                /// <summary>
                /// The parameters share the property names, so this. is needed. Without it, Name =
                /// Name would assign the parameter to itself and leave the Name property null.
                /// Neither argument is checked, so null is stored as given.
                /// </summary>
                public MSHVirtualNetwork(string Name, string ID)
                {
                    this.Name = Name;
                    this.ID = ID;
                }
            }
        }
    }
}

/*
 * Turns PowerShell objects describing a Hyper-V managed environment into the VEStructureItem tree
 * the connector works with: a host with its volume datastores, library servers with their shares,
 * and VM networks with their logical networks or subnets. Every builder reads named PSObject
 * properties through the shared SetXxxFromPSPropertyInfo helpers. The host builder calls
 * SetDatastoreProperties for each disk volume first, because its later VM path filter needs the
 * volume names. The library and network builders resolve links in a single pass over their input,
 * so a child object can only attach to a parent that appears earlier in the same collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Resources;
using System.Security;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;
using prileno.cysaNex;

namespace prileno.cysaNex.vMSH {
    /// <summary>
    /// This is the base class for server side Microsoft Hyper-V Server API (VMMs Powershell)
    /// </summary>
    public partial class MSHEnvironment : VEConnector {

        /// <summary>
        /// Builds a HostSystem item from a host PSObject, or returns null when the object is null
        /// or its Name or ID comes back empty. Capacities, volume datastores, the VM paths that lie
        /// on those volumes, and per-VM memory limits are added only when the matching properties
        /// are present and usable.
        /// </summary>
        private static VEStructureItem SetHostProperties(PSObject hostPSObject) {
            VEStructureItem result;
            if (hostPSObject == null) {
                result = null;
            } else {
                PSMemberInfoCollection<PSPropertyInfo> psProperties = hostPSObject.Properties;
                string hostName = null;
                string hostID = null;
                SetStringFromPSPropertyInfo(psProperties["Name"], ref hostName);
                SetGuidStringFromPSPropertyInfo(psProperties["ID"], ref hostID);
                // A host must have both a name and an ID to be represented; no partial item is
                // returned without them.
                if (string.IsNullOrEmpty(hostName) || string.IsNullOrEmpty(hostID)) {
                    result = null;
                }
                else {
                    // VEType is set so that consumers of the shared structure tree can tell
                    // Hyper-V items apart from other environments.
                    VEStructureItem newItem = new VEStructureItem(hostName, hostID, VEStructureTypes.HostSystem) { VEType = VirtualEnvironmentType.Hyper_V };
                    ulong maximumCapacity = 0L;
                    SetULongFromPSPropertyInfo(psProperties["TotalStorageCapacity"], ref maximumCapacity);
                    // A zero or missing TotalStorageCapacity leaves CapacityTotal at whatever the
                    // constructor set. The value is divided by 1024 three times and rounded to two
                    // places, so 536870912000 becomes 500.00.
                    if (decimal.Compare(maximumCapacity, 0L) > 0) {
                        newItem.CapacityTotal = decimal.Round(Convert.ToDecimal(maximumCapacity / 1024.0 / 1024.0 / 1024.0), 2);
                    }
                    ulong freeCapacity = 0L;
                    SetULongFromPSPropertyInfo(psProperties["AvailableStorageCapacity"], ref freeCapacity);
                    // Free space is stored twice: CapacityFreeInKB is the value divided by 1024
                    // once, and CapacityFree is divided three times and rounded. For example,
                    // 1073741824 gives 1048576 and 1.00.
                    if (decimal.Compare(freeCapacity, 0L) > 0) {
                        newItem.CapacityFreeInKB = Convert.ToInt64(freeCapacity / 1024.0);
                        newItem.CapacityFree = decimal.Round(Convert.ToDecimal(freeCapacity / 1024.0 / 1024.0 / 1024.0), 2);
                    }
                    string platformType = string.Empty;
                    SetStringFromPSPropertyInfo(psProperties["VirtualizationPlatform"], ref platformType);
                    // The label is built from the host name, platform, free and total capacity,
                    // and the localized resource strings. It reads CapacityFree and CapacityTotal,
                    // so it must come after both have been set.
                    newItem.DisplayName = string.Format("{0} ({1}) {2} {3} ({4}) {5}", newItem.Name, platformType, MSHResources.GetString("FreeSpace"), newItem.CapacityFree, newItem.CapacityTotal, MSHResources.GetString("DatastoreUnit"));
                    // The Datastores list is always created, even when there are no volumes, so
                    // the path loop below can enumerate it without a null check.
                    newItem.Datastores = new SortedList<string, VEStructureItem>();
                    // DiskVolumes arrives as a PSObject that wraps an ArrayList. Any other shape
                    // is ignored and leaves the host with no datastores.
                    if (psProperties["DiskVolumes"] != null && psProperties["DiskVolumes"].Value is PSObject) {
                        PSObject disksPSObjects = (PSObject) psProperties["DiskVolumes"].Value;
                        if (disksPSObjects.BaseObject is ArrayList) {
                            ArrayList diskVolumesArray = (ArrayList) disksPSObjects.BaseObject;
                            foreach (object diskVolumeObject in diskVolumesArray) {
                                if (diskVolumeObject is PSObject) {
                                    // SetDatastoreProperties returns null for entries that are not
                                    // VMHostVolume objects or that lack a name or ID, so those
                                    // entries are skipped.
                                    VEStructureItem datastoreStructureItem = MSHEnvironment.SetDatastoreProperties((PSObject) diskVolumeObject);
                                    if (datastoreStructureItem != null) {
                                        // Datastores are keyed by Identifier, and SortedList.Add
                                        // throws ArgumentException if two volumes share the same
                                        // identifier.
                                        newItem.Datastores.Add(datastoreStructureItem.Identifier, datastoreStructureItem);
                                    }
                                }
                            }
                        }
                    }
                    // Each volume name is normalized to end in exactly one backslash. This makes
                    // the prefix test below match whole folder names: volume D:\Data becomes
                    // D:\Data\, which matches D:\Data\VMs\ but not D:\Data2\VMs\.
                    List<string> hostVolumeFolders = new List<string>();
                    foreach (VEStructureItem datastoreItem in newItem.Datastores.Values) {
                        string volumePath = string.Format("{0}\\", datastoreItem.Name.TrimEnd(new char[] {
                            '\\'
                        }));
                        hostVolumeFolders.Add(volumePath);
                    }
                    // Only a VMPaths value wrapping an ArrayList is read. When it is present, a
                    // "VMPaths" list is stored in Properties even if no path survives the filter.
                    if (psProperties["VMPaths"] != null && psProperties["VMPaths"].Value is PSObject) {
                        PSObject vmPathsPSObjects = (PSObject) psProperties["VMPaths"].Value;
                        if (vmPathsPSObjects.BaseObject is ArrayList) {
                            ArrayList vmPathsArray = (ArrayList) vmPathsPSObjects.BaseObject;
                            if (newItem.Properties == null) {
                                newItem.Properties = new Dictionary<string, object>();
                            }
                            List<string> vmPaths;
                            // If Properties already holds a "VMPaths" entry, new paths are
                            // appended to that list instead of replacing it.
                            if (newItem.Properties.ContainsKey("VMPaths")) {
                                vmPaths = (List<string>) newItem.Properties["VMPaths"];
                            } else {
                                vmPaths = new List<string>();
                                newItem.Properties["VMPaths"] = vmPaths;
                            }
                            foreach (object vmPathObject in vmPathsArray) {
                                string vmPath = vmPathObject.ToString();
                                // The path gets the same single-trailing-backslash form as the
                                // volume folders before comparison, so C:\VMs and C:\VMs\ are
                                // treated alike.
                                string vmPathItemWithSlash = string.Format("{0}\\", vmPath.TrimEnd(new char[] {
                                    '\\'
                                }));
                                bool isLocalVolume = false;
                                foreach (string volumesFolder in hostVolumeFolders) {
                                    // A path counts as local when its normalized form begins with
                                    // any volume folder. For example, volume C:\ becomes C:\, and
                                    // path C:\Hyper-V\VMs becomes C:\Hyper-V\VMs\, which starts
                                    // with C:\, so it is kept.
                                    if (vmPathItemWithSlash.StartsWith(volumesFolder)) {
                                        isLocalVolume = true;
                                        break;
                                    }
                                }
                                if (isLocalVolume) {
                                    // The path is stored as the PowerShell object rendered it, not
                                    // in its normalized trailing-slash form.
                                    vmPaths.Add(vmPath);
                                }
                            }
                        }
                    }
                    ulong minMemory = 0;
                    ulong maxMemory = 0;
                    ulong suggestedMaxMemory = 0;
                    // The three memory limits start at zero, so a missing property is
                    // indistinguishable from a reported zero and produces no entry.
                    SetULongFromPSPropertyInfo(psProperties["MinimumMemoryPerVM"], ref minMemory);
                    SetULongFromPSPropertyInfo(psProperties["MaximumMemoryPerVM"], ref maxMemory);
                    SetULongFromPSPropertyInfo(psProperties["SuggestedMaximumMemoryPerVM"], ref suggestedMaxMemory);
                    // Properties is created here only when at least one limit is positive, so a
                    // host without VM paths or memory data may keep a null Properties.
                    if (decimal.Compare(minMemory, 0L) > 0 || decimal.Compare(maxMemory, 0L) > 0 || decimal.Compare(suggestedMaxMemory, 0L) > 0) {
                        if (newItem.Properties == null) {
                            newItem.Properties = new Dictionary<string, object>();
                        }
                        if (decimal.Compare(minMemory, 0L) > 0) {
                            // Each limit is stored as an int under the same key name PowerShell
                            // used, and only the positive ones are written.
                            newItem.Properties["MinimumMemoryPerVM"] = Convert.ToInt32(minMemory);
                        }
                        if (decimal.Compare(maxMemory, 0L) > 0) {
                            newItem.Properties["MaximumMemoryPerVM"] = Convert.ToInt32(maxMemory);
                        }
                        if (decimal.Compare(suggestedMaxMemory, 0L) > 0) {
                            newItem.Properties["SuggestedMaximumMemoryPerVM"] = Convert.ToInt32(suggestedMaxMemory);
                        }
                    }
                    result = newItem;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a Datastore item from one disk volume PSObject. It returns null unless the volume
        /// has a name and an ID and its ObjectType equals VMHostVolume, ignoring case. The caller
        /// passes a non-null PSObject; this method does not check for null itself.
        /// </summary>
        private static VEStructureItem SetDatastoreProperties(PSObject diskVolumePSObject) {
            VEStructureItem result;
            PSMemberInfoCollection<PSPropertyInfo> psProperties = diskVolumePSObject.Properties;
            string dsName = null;
            string dsID = null;
            string dsType = null;
            SetStringFromPSPropertyInfo(psProperties["Name"], ref dsName);
            SetGuidStringFromPSPropertyInfo(psProperties["ID"], ref dsID);
            SetStringFromPSPropertyInfo(psProperties["ObjectType"], ref dsType);
            // The type check filters out entries in the DiskVolumes list that are not host
            // volumes. A missing ObjectType leaves dsType null, which fails string.Equals, so that
            // entry is rejected too.
            if (string.IsNullOrEmpty(dsName) || string.IsNullOrEmpty(dsID) || !string.Equals(dsType, "VMHostVolume", StringComparison.InvariantCultureIgnoreCase)) {
                result = null;
            } else {
                VEStructureItem newItem = new VEStructureItem(dsName, dsID, VEStructureTypes.Datastore) { VEType = VirtualEnvironmentType.Hyper_V };
                ulong capacity = 0L;
                SetULongFromPSPropertyInfo(psProperties["Capacity"], ref capacity);
                // This uses the same conversion as the host: bytes are divided by 1024 three times
                // and rounded to two decimals, and it is applied only when the value is positive.
                if (decimal.Compare(capacity, 0L) > 0) {
                    newItem.CapacityTotal = decimal.Round(Convert.ToDecimal(capacity / 1024.0 / 1024.0 / 1024.0), 2);
                }
                ulong freeSpace = 0L;
                SetULongFromPSPropertyInfo(psProperties["FreeSpace"], ref freeSpace);
                // CapacityFreeInKB keeps the free space divided by 1024 once, while CapacityFree
                // holds the rounded value after dividing three times.
                if (decimal.Compare(freeSpace, 0L) > 0) {
                    newItem.CapacityFreeInKB = Convert.ToInt64(freeSpace / 1024.0);
                    newItem.CapacityFree = decimal.Round(Convert.ToDecimal(freeSpace / 1024.0 / 1024.0 / 1024.0), 2);
                }
                bool sanMigrationPossible = false;
                SetBooleanFromPSPropertyInfo(psProperties["IsSANMigrationPossible"], ref sanMigrationPossible);
                // IsAvailableForPlacement is passed by ref directly, which requires it to be a
                // field of VEStructureItem. The display text below depends on its value.
                SetBooleanFromPSPropertyInfo(psProperties["IsAvailableForPlacement"], ref newItem.IsAvailableForPlacement);
                string volumeLabel = null;
                SetStringFromPSPropertyInfo(psProperties["VolumeLabel"], ref volumeLabel);
                string name;
                // With a volume label the visible name becomes "Label (Name)", for example "Data
                // (D:\)". Without a label only the volume name is shown.
                if (string.IsNullOrEmpty(volumeLabel)) {
                    name = dsName;
                } else {
                    name = string.Format("{0} ({1})", volumeLabel, dsName);
                }
                // The resource format string receives three arguments: free capacity, total
                // capacity and the unit text. It must be built after both capacities have been
                // set.
                string freeOfTotal = string.Format(MSHResources.GetString("FreeSpaceFromTotalSpaceWithUnits"), newItem.CapacityFree, newItem.CapacityTotal, MSHResources.GetString("DatastoreUnit"));
                // Volumes where SAN migration is possible get an extra localized note appended
                // inside the bracketed capacity text.
                if (sanMigrationPossible) {
                    freeOfTotal = string.Format("{0}, {1}", freeOfTotal, MSHResources.GetString("SanMigrationPossible"));
                }
                // Volumes that are not available for placement get a localized suffix after the
                // brackets, so users can see why they should not be chosen.
                if (newItem.IsAvailableForPlacement) {
                    newItem.DisplayName = string.Format("{0} [{1}]", name, freeOfTotal);
                } else {
                    newItem.DisplayName = string.Format("{0} [{1}] ({2})", name, freeOfTotal, MSHResources.GetString("NotAvailableForPlacement"));
                }
                result = newItem;
            }
            return result;
        }

        /// <summary>
        /// Builds LibraryServer items from a mixed collection of server and share objects, or
        /// returns null for a null collection. The returned list holds only server items. Each
        /// share is reached through the Datastores list of the server it names.
        /// </summary>
        private static List<VEStructureItem> SetLibraryServerProperties(Collection<PSObject> libraryServersAndShares) {
            List<VEStructureItem> result;
            if (libraryServersAndShares == null) {
                result = null;
            } else {
                // Servers are indexed by lowercased name so a share's LibraryServer value can find
                // its server regardless of letter case. If two servers have the same name, the
                // later one replaces the earlier in this index, but both stay in the result list.
                SortedList<string, VEStructureItem> libraryServers = new SortedList<string, VEStructureItem>();
                List<VEStructureItem> allLibraryItems = new List<VEStructureItem>();
                foreach (PSObject libraryServerOrShare in libraryServersAndShares) {
                    PSMemberInfoCollection<PSPropertyInfo> psProperties = libraryServerOrShare.Properties;
                    string objectType = null;
                    SetStringFromPSPropertyInfo(psProperties["ObjectType"], ref objectType);
                    // ObjectType is matched with a binary, case-sensitive comparison. Objects that
                    // are neither "LibraryServer" nor "LibraryShare" are ignored.
                    if (Operators.CompareString(objectType, "LibraryServer", false) == 0) {
                        string libraryName = null;
                        string libraryID = null;
                        SetStringFromPSPropertyInfo(psProperties["Name"], ref libraryName);
                        SetGuidStringFromPSPropertyInfo(psProperties["ID"], ref libraryID);
                        // Servers without a name or ID are dropped, and any share pointing to them
                        // will not find a parent.
                        if (!string.IsNullOrEmpty(libraryName) && !string.IsNullOrEmpty(libraryID)) {
                            VEStructureItem newItem = new VEStructureItem(libraryName, libraryID, VEStructureTypes.LibraryServer) { VEType = VirtualEnvironmentType.Hyper_V };
                            libraryServers[newItem.Name.ToLower()] = newItem;
                            allLibraryItems.Add(newItem);
                        }
                    } else if (Operators.CompareString(objectType, "LibraryShare", false) == 0) {
                        string libraryShareName = null;
                        string libraryShareID = null;
                        SetStringFromPSPropertyInfo(psProperties["Name"], ref libraryShareName);
                        SetGuidStringFromPSPropertyInfo(psProperties["ID"], ref libraryShareID);
                        if (!string.IsNullOrEmpty(libraryShareName) && !string.IsNullOrEmpty(libraryShareID)) {
                            // A share is represented as a Datastore item so it fits the same
                            // structure as host volumes.
                            VEStructureItem new2LibraryItem = new VEStructureItem(libraryShareName, libraryShareID, VEStructureTypes.Datastore) { VEType = VirtualEnvironmentType.Hyper_V };
                            string libraryPath = null;
                            SetStringFromPSPropertyInfo(psProperties["Path"], ref libraryPath);
                            // When a path is known, the display name becomes "Name (Path)";
                            // otherwise it is just the share name.
                            if (!string.IsNullOrEmpty(libraryPath)) {
                                new2LibraryItem.DisplayName = string.Format("{0} ({1})", new2LibraryItem.Name, libraryPath);
                            } else {
                                new2LibraryItem.DisplayName = new2LibraryItem.Name;
                            }
                            string storedInLibraryServer = null;
                            SetStringFromPSPropertyInfo(psProperties["LibraryServer"], ref storedInLibraryServer);
                            if (!string.IsNullOrEmpty(storedInLibraryServer)) {
                                string storedInLibraryServerLower = storedInLibraryServer.ToLower();
                                // The share attaches only to a server already read from earlier in
                                // the collection. A share listed before its server, or naming an
                                // unknown server, is built but then discarded.
                                if (libraryServers.ContainsKey(storedInLibraryServerLower)) {
                                    VEStructureItem storedInLibraryServerItem = libraryServers[storedInLibraryServerLower];
                                    if (storedInLibraryServerItem.Datastores == null) {
                                        storedInLibraryServerItem.Datastores = new SortedList<string, VEStructureItem>();
                                    }
                                    // Shares are keyed by Identifier within their server, and
                                    // SortedList.Add throws ArgumentException if the same
                                    // identifier appears twice.
                                    storedInLibraryServerItem.Datastores.Add(new2LibraryItem.Identifier, new2LibraryItem);
                                }
                            }
                        }
                    }
                }
                result = allLibraryItems;
            }
            return result;
        }

        /// <summary>
        /// Builds Network items from a mixed collection of virtual network, logical network and VM
        /// network objects, or returns null for a null collection. The first loop sorts objects by
        /// ObjectType and links them together. The second loop turns each kept VM network into a
        /// structure item, with children that depend on its isolation type.
        /// </summary>
        private static List<VEStructureItem> SetHostNetworkProperties(Collection<PSObject> vmNetworkPSObjects) {
            List<VEStructureItem> result;
            if (vmNetworkPSObjects == null) {
                result = null;
            } else {
                List<MSHVirtualNetwork> virtualNetworks = new List<MSHVirtualNetwork>();
                List<MSHLogicalNetwork> logicalNetworks = new List<MSHLogicalNetwork>();
                List<MSHVMNetwork> vmNetworks = new List<MSHVMNetwork>();

                foreach (PSObject vmNetwork in vmNetworkPSObjects) {
                    PSMemberInfoCollection<PSPropertyInfo> psProperties = vmNetwork.Properties;
                    string networkName = null;
                    // Name, ID and ObjectType are read from each property's Value with ToString,
                    // unlike the helper calls used elsewhere. An object lacking ObjectType matches
                    // none of the branches and is skipped.
                    if (psProperties["Name"] != null) {
                        networkName = psProperties["Name"].Value.ToString();
                    }
                    string networkID = null;
                    if (psProperties["ID"] != null) {
                        networkID = psProperties["ID"].Value.ToString();
                    }
                    string networkObjectType = null;
                    if (psProperties["ObjectType"] != null) {
                        networkObjectType = psProperties["ObjectType"].Value.ToString();
                    }
                    if (Operators.CompareString(networkObjectType, "VirtualNetwork", false) == 0) {
                        // Each field follows the same steps: copy the current value into a local,
                        // let the helper update it by ref, then assign it back. This is needed
                        // because C# cannot pass a property by ref.
                        MSHVirtualNetwork newItem = new MSHVirtualNetwork(networkName, networkID);
                        bool? boolValue = newItem.BoundToVMHost;
                        SetNullableBooleanFromPSPropertyInfo(psProperties["BoundToVMHost"], ref boolValue);
                        newItem.BoundToVMHost = boolValue;
                        string stringValue = newItem.Description;
                        SetStringFromPSPropertyInfo(psProperties["Description"], ref stringValue);
                        newItem.Description = stringValue;
                        boolValue = newItem.HighlyAvailable;
                        SetNullableBooleanFromPSPropertyInfo(psProperties["HighlyAvailable"], ref boolValue);
                        newItem.HighlyAvailable = boolValue;
                        ushort? vlanId = newItem.HostBoundVlanId;
                        SetNullableUShortFromPSPropertyInfo(psProperties["HostBoundVlanId"], ref vlanId);
                        newItem.HostBoundVlanId = vlanId;
                        boolValue = newItem.IsFullyCached;
                        SetNullableBooleanFromPSPropertyInfo(psProperties["IsFullyCached"], ref boolValue);
                        newItem.IsFullyCached = boolValue;
                        boolValue = newItem.IsViewOnly;
                        SetNullableBooleanFromPSPropertyInfo(psProperties["IsViewOnly"], ref boolValue);
                        newItem.IsViewOnly = boolValue;
                        // LogicalNetworks holds names. Logical networks read later compare their
                        // own Name against these entries to find their virtual network.
                        string[] stringArray = newItem.LogicalNetworks;
                        SetStringArrayFromPSPropertyInfo(psProperties["LogicalNetworks"], ref stringArray);
                        newItem.LogicalNetworks = stringArray;
                        stringValue = newItem.LogicalSwitch;
                        SetStringFromPSPropertyInfo(psProperties["LogicalSwitch"], ref stringValue);
                        newItem.LogicalSwitch = stringValue;
                        stringArray = newItem.LogicalSwitchComplianceErrors;
                        SetStringArrayFromPSPropertyInfo(psProperties["LogicalSwitchComplianceErrors"], ref stringArray);
                        newItem.LogicalSwitchComplianceErrors = stringArray;
                        stringValue = newItem.LogicalSwitchComplianceStatus;
                        SetStringFromPSPropertyInfo(psProperties["LogicalSwitchComplianceStatus"], ref stringValue);
                        newItem.LogicalSwitchComplianceStatus = stringValue;
                        boolValue = newItem.MarkedForDeletion;
                        SetNullableBooleanFromPSPropertyInfo(psProperties["MarkedForDeletion"], ref boolValue);
                        newItem.MarkedForDeletion = boolValue;
                        boolValue = newItem.NetworkOptimizationAvailable;
                        SetNullableBooleanFromPSPropertyInfo(psProperties["NetworkOptimizationAvailable"], ref boolValue);
                        newItem.NetworkOptimizationAvailable = boolValue;
                        boolValue = newItem.NetworkOptimizationCapable;
                        SetNullableBooleanFromPSPropertyInfo(psProperties["NetworkOptimizationCapable"], ref boolValue);
                        newItem.NetworkOptimizationCapable = boolValue;
                        stringValue = newItem.ServerConnection;
                        SetStringFromPSPropertyInfo(psProperties["ServerConnection"], ref stringValue);
                        newItem.ServerConnection = stringValue;
                        stringValue = newItem.VMHost;
                        SetStringFromPSPropertyInfo(psProperties["VMHost"], ref stringValue);
                        newItem.VMHost = stringValue;
                        stringValue = newItem.VMHostID;
                        SetStringFromPSPropertyInfo(psProperties["VMHostID"], ref stringValue);
                        newItem.VMHostID = stringValue;
                        stringArray = newItem.VMHostNetworkAdapters;
                        SetStringArrayFromPSPropertyInfo(psProperties["VMHostNetworkAdapters"], ref stringArray);
                        newItem.VMHostNetworkAdapters = stringArray;
                        stringArray = newItem.VMwarePortGroups;
                        SetStringArrayFromPSPropertyInfo(psProperties["VMwarePortGroups"], ref stringArray);
                        newItem.VMwarePortGroups = stringArray;
                        // Virtual networks are never returned directly. They are used only as link
                        // targets for the logical networks read after them.
                        virtualNetworks.Add(newItem);
                    } else if (Operators.CompareString(networkObjectType, "LogicalNetwork", false) == 0) {
                        MSHLogicalNetwork newLogicalNetwork = new MSHLogicalNetwork(networkName, networkID);
                        bool boolValue = newLogicalNetwork.NetworkVirtualizationEnabled;
                        SetBooleanFromPSPropertyInfo(psProperties["NetworkVirtualizationEnabled"], ref boolValue);
                        newLogicalNetwork.NetworkVirtualizationEnabled = boolValue;
                        boolValue = newLogicalNetwork.IsLogicalNetworkDefinitionIsolated;
                        SetBooleanFromPSPropertyInfo(psProperties["IsLogicalNetworkDefinitionIsolated"], ref boolValue);
                        newLogicalNetwork.IsLogicalNetworkDefinitionIsolated = boolValue;
                        // LogicalNetDefs may come as an ArrayList of PSObjects or as a single
                        // PSObject. Both shapes feed the same
                        // AddLogicalNetworkDefinitionProperties call.
                        if (psProperties["LogicalNetDefs"] != null && psProperties["LogicalNetDefs"].Value is PSObject) {
                            PSObject logicalNetworkDefinitions = (PSObject) psProperties["LogicalNetDefs"].Value;
                            object logicalNetworkDefinitionsObject = logicalNetworkDefinitions.BaseObject;
                            if (logicalNetworkDefinitionsObject is ArrayList) {
                                ArrayList logicalNetworkDefinitionsArray = (ArrayList) logicalNetworkDefinitionsObject;
                                foreach (object logicalNetworkDefinition in logicalNetworkDefinitionsArray) {
                                    if (logicalNetworkDefinition is PSObject) {
                                        MSHEnvironment.AddLogicalNetworkDefinitionProperties((PSObject) logicalNetworkDefinition, newLogicalNetwork);
                                    }
                                }
                            } else {
                                MSHEnvironment.AddLogicalNetworkDefinitionProperties(logicalNetworkDefinitions, newLogicalNetwork);
                            }
                        }
                        // Matching uses ordinal, case-sensitive name equality and scans every
                        // virtual network without stopping. If several list this logical network,
                        // the last one read before it wins.
                        foreach (MSHVirtualNetwork virtualNetwork in virtualNetworks) {
                            if (virtualNetwork.LogicalNetworks != null && virtualNetwork.LogicalNetworks.Length > 0) {
                                string[] logicalNetworksList = virtualNetwork.LogicalNetworks;
                                for (int i = 0; i < logicalNetworksList.Length; i = checked(i + 1)) {
                                    if (string.Equals(logicalNetworksList[i], newLogicalNetwork.Name)) {
                                        newLogicalNetwork.VirtualNetwork = virtualNetwork;
                                    }
                                }
                            }
                        }
                        // Only logical networks seen before a VM network can be matched by ID in
                        // the VM network branch below.
                        logicalNetworks.Add(newLogicalNetwork);
                    } else if (Operators.CompareString(networkObjectType, "VMNetwork", false) == 0) {
                        MSHVMNetwork newVMNetwork = new MSHVMNetwork(networkName, networkID);
                        string vmNetworkIsolationType = null;
                        SetStringFromPSPropertyInfo(psProperties["IsolationType"], ref vmNetworkIsolationType);
                        if (!string.IsNullOrEmpty(vmNetworkIsolationType)) {
                            // The IsolationType text is mapped through
                            // MSHVMNetwork.GetVmNetworkIsolationType only when it is not empty.
                            // Otherwise the network keeps its default isolation type.
                            newVMNetwork.IsolationType = MSHVMNetwork.GetVmNetworkIsolationType(vmNetworkIsolationType);
                        }
                        bool isPrivateVLan = newVMNetwork.IsPrivateVLan;
                        SetBooleanFromPSPropertyInfo(psProperties["IsPrivateVlan"], ref isPrivateVLan);
                        newVMNetwork.IsPrivateVLan = isPrivateVLan;
                        // The nested LogicalNetwork object is read only when it is a PSObject. Its
                        // ID is what links this VM network to a logical network already collected.
                        if (psProperties["LogicalNetwork"] != null && psProperties["LogicalNetwork"].Value is PSObject) {
                            PSMemberInfoCollection<PSPropertyInfo> psLogicalNetworkProperties = ((PSObject) psProperties["LogicalNetwork"].Value).Properties;
                            string logicalNetworkID = null;
                            SetGuidStringFromPSPropertyInfo(psLogicalNetworkProperties["ID"], ref logicalNetworkID);
                            if (!string.IsNullOrEmpty(logicalNetworkID)) {
                                foreach (MSHLogicalNetwork logicalNetworkItem in logicalNetworks) {
                                    // The first logical network whose ID matches, using a binary
                                    // comparison, is linked, and the search stops there.
                                    if (Operators.CompareString(logicalNetworkItem.ID, logicalNetworkID, false) == 0) {
                                        newVMNetwork.LogicalNetwork = logicalNetworkItem;
                                        break;
                                    }
                                }
                                // When no earlier logical network matches, a new MSHLogicalNetwork
                                // is built from the nested object's ID, Name and two flags. It has
                                // no definitions and no virtual network link.
                                if (newVMNetwork.LogicalNetwork == null) {
                                    MSHLogicalNetwork unknownLogicalNetwork = new MSHLogicalNetwork {
                                        ID = logicalNetworkID
                                    };
                                    string unknownName = unknownLogicalNetwork.Name;
                                    SetStringFromPSPropertyInfo(psLogicalNetworkProperties["Name"], ref unknownName);
                                    unknownLogicalNetwork.Name = unknownName;
                                    bool boolValue = unknownLogicalNetwork.NetworkVirtualizationEnabled;
                                    SetBooleanFromPSPropertyInfo(psLogicalNetworkProperties["NetworkVirtualizationEnabled"], ref boolValue);
                                    unknownLogicalNetwork.NetworkVirtualizationEnabled = boolValue;
                                    boolValue = unknownLogicalNetwork.IsLogicalNetworkDefinitionIsolated;
                                    SetBooleanFromPSPropertyInfo(psLogicalNetworkProperties["IsLogicalNetworkDefinitionIsolated"], ref boolValue);
                                    unknownLogicalNetwork.IsLogicalNetworkDefinitionIsolated = boolValue;
                                    newVMNetwork.LogicalNetwork = unknownLogicalNetwork;
                                }
                            }
                        }
                        // VMSubnet, like LogicalNetDefs, can be a list or a single object. A
                        // subnet is added only when SetVMSubnetProperties returns true.
                        if (psProperties["VMSubnet"] != null && psProperties["VMSubnet"].Value is PSObject) {
                            PSObject vmSubnetPSObject = (PSObject) psProperties["VMSubnet"].Value;
                            object vmSubnetObject = vmSubnetPSObject.BaseObject;
                            if (vmSubnetObject is ArrayList) {
                                ArrayList vmSubnetPSObjects = (ArrayList) vmSubnetObject;
                                foreach (object vmSubnet in vmSubnetPSObjects) {
                                    if (vmSubnet is PSObject) {
                                        PSObject vmSubnetPSObject2 = (PSObject) vmSubnet;
                                        MSHVMSubnet mshvmSubnet = new MSHVMSubnet();
                                        if (MSHEnvironment.SetVMSubnetProperties(vmSubnetPSObject2, mshvmSubnet, newVMNetwork)) {
                                            newVMNetwork.VMSubnets.Add(mshvmSubnet);
                                        }
                                    }
                                }
                            } else {
                                MSHVMSubnet vmSubnet = new MSHVMSubnet();
                                if (MSHEnvironment.SetVMSubnetProperties(vmSubnetPSObject, vmSubnet, newVMNetwork)) {
                                    newVMNetwork.VMSubnets.Add(vmSubnet);
                                }
                            }
                        }
                        // A VM network is kept only if it has at least one subnet or uses
                        // NoIsolation. For example, a VLAN-isolated network whose subnets all
                        // failed to parse is dropped.
                        if (newVMNetwork.VMSubnets.Count > 0 || newVMNetwork.IsolationType == NetworkIsolationTypes.NoIsolation) {
                            vmNetworks.Add(newVMNetwork);
                        }
                    }
                }
                List<VEStructureItem> enumeratedVMNetworkStructureItems = new List<VEStructureItem>();
                foreach (MSHVMNetwork vmNetwork in vmNetworks) {
                    VEStructureItem newVMNetworkItem = new VEStructureItem(vmNetwork.Name, vmNetwork.ID, VEStructureTypes.Network);
                    newVMNetworkItem.DisplayName = newVMNetworkItem.Name;
                    newVMNetworkItem.VEType = VirtualEnvironmentType.Hyper_V;
                    // The original MSHVMNetwork is kept in Properties under "VMNetwork" so later
                    // operations can reach its full details.
                    newVMNetworkItem.Properties = new Dictionary<string, object> {
                        {
                            "VMNetwork",
                            vmNetwork
                        }
                    };
                    newVMNetworkItem.NetworkIsolationType = vmNetwork.IsolationType;
                    newVMNetworkItem.NetworkIsPrivateVLan = vmNetwork.IsPrivateVLan;
                    // VirtualNetworkName is filled only when the linked logical network found a
                    // virtual network that was read earlier in the input.
                    if (vmNetwork.LogicalNetwork != null && vmNetwork.LogicalNetwork.VirtualNetwork != null) {
                        newVMNetworkItem.VirtualNetworkName = vmNetwork.LogicalNetwork.VirtualNetwork.Name;
                    }
                    // NoIsolation networks expose their logical network as a child item. Its
                    // SubnetVLans are the concatenation of every definition's SubnetVLans, with
                    // null lists skipped.
                    if (vmNetwork.IsolationType == NetworkIsolationTypes.NoIsolation) {
                        MSHLogicalNetwork logicalNetwork = vmNetwork.LogicalNetwork;
                        if (logicalNetwork != null) {
                            VEStructureItem vmNetworkLogicalNetworkItem = new VEStructureItem(logicalNetwork.Name, logicalNetwork.ID, VEStructureTypes.LogicalNetwork) { VEType = VirtualEnvironmentType.Hyper_V };
                            vmNetworkLogicalNetworkItem.DisplayName = vmNetworkLogicalNetworkItem.Name;
                            vmNetworkLogicalNetworkItem.Properties = new Dictionary<string, object> {
                                {
                                    "LogicalNetwork",
                                    logicalNetwork
                                }
                            };
                            // When there are no definitions, SubnetVLans on the logical network
                            // item is left unset rather than set to an empty list.
                            if (logicalNetwork.LogicalNetworkDefinitions != null && logicalNetwork.LogicalNetworkDefinitions.Count > 0) {
                                List<VESubnetVLan> subnetVLans = new List<VESubnetVLan>();
                                foreach (MSHLogicalNetworkDefinition logicalNetworkDefinition in logicalNetwork.LogicalNetworkDefinitions) {
                                    if (logicalNetworkDefinition.SubnetVLans != null) {
                                        foreach (VESubnetVLan subnetVLan in logicalNetworkDefinition.SubnetVLans) {
                                            subnetVLans.Add(subnetVLan);
                                        }
                                    }
                                }
                                vmNetworkLogicalNetworkItem.SubnetVLans = subnetVLans;
                            }
                            newVMNetworkItem.LogicalNetwork = vmNetworkLogicalNetworkItem;
                        }
                    } else if (vmNetwork.IsolationType == NetworkIsolationTypes.ExternalVirtualSwitch || vmNetwork.IsolationType == NetworkIsolationTypes.VlanIsolation) {
                        List<MSHVMSubnet> vmSubnets = vmNetwork.VMSubnets;
                        if (vmSubnets != null) {
                            newVMNetworkItem.Subnets = new SortedList<string, VEStructureItem>();
                            foreach (MSHVMSubnet vmSubnet in vmSubnets) {
                                VEStructureItem vmNetworkSubnetItem = new VEStructureItem(vmSubnet.Name, vmSubnet.ID, VEStructureTypes.SubNet) { VEType = VirtualEnvironmentType.Hyper_V };
                                vmNetworkSubnetItem.DisplayName = vmNetworkSubnetItem.Name;
                                vmNetworkSubnetItem.Properties = new Dictionary<string, object> {
                                    {
                                        "VMSubnet",
                                        vmSubnet
                                    }
                                };
                                // Each subnet's VLAN entries are copied into a new list, so the
                                // structure item does not share the subnet's list object.
                                if (vmSubnet.SubnetVLans != null && vmSubnet.SubnetVLans.Count > 0) {
                                    List<VESubnetVLan> subnetVLans = new List<VESubnetVLan>();
                                    foreach (VESubnetVLan subnetVLan in vmSubnet.SubnetVLans) {
                                        subnetVLans.Add(subnetVLan);
                                    }
                                    vmNetworkSubnetItem.SubnetVLans = subnetVLans;
                                }
                                // SortedList.Add throws ArgumentException if two subnets of one VM
                                // network have the same identifier.
                                newVMNetworkItem.Subnets.Add(vmNetworkSubnetItem.Identifier, vmNetworkSubnetItem);
                            }
                        }
                    }
                    // Every VM network that passed the filter above yields exactly one Network
                    // item, in input order.
                    enumeratedVMNetworkStructureItems.Add(newVMNetworkItem);
                }
                result = enumeratedVMNetworkStructureItems;
            }
            return result;
        }
    }
}

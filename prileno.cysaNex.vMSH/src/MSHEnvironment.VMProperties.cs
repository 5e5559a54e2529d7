/*
 * Converts one PowerShell object that describes a virtual machine or template into the program's
 * VirtualMachine model by reading named properties and mapping their text and numeric values onto
 * typed fields and enums. Reading happens in a fixed order: identity and generation, then runtime
 * state (skipped for templates), host, tools, hardware profile, networks, adapters, disks and
 * guest customization. Networks are read before adapters because each adapter looks up its network
 * ID by name in that list. Adapters also go into the hardware profile built earlier. The method is
 * static, so all state it fills lives on the VirtualMachine under construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

using prileno.cysaNex;
using prileno.welroNo;
using prileno.cysaNex.GuestCustomization;

namespace prileno.cysaNex.vMSH
{
    public partial class MSHEnvironment : VEConnector
    {
        /// <summary>
        /// Builds a VirtualMachine from VMObject. ChildType only seeds IsTemplate, which the
        /// object's own ObjectType property can override. The helper supplies the virtual
        /// environment stamped on the result, and AllProperties is copied onto the model unchanged.
        /// A null VMObject yields null instead of an exception.
        /// </summary>
        private static VirtualMachine SetVMProperties(PSObject VMObject, ObjectTypes ChildType, CPowershellHelper p_PowerShellHelper, bool AllProperties = false)
        {
            // Stays null until every step below has run, so callers get either a fully built
            // VirtualMachine or null.
            VirtualMachine result = default;
            try
            {
                // A null input returns the null result early, before any property is read or any
                // object is allocated.
                if (VMObject is null)
                    return result;
                // IsTemplate starts as true only when the caller asked for Template children; the
                // ObjectType check below may replace that value for this object.
                var vm = new VirtualMachine { VEObject = VMObject, AllProperties = AllProperties, VMVirtualEnvironment = p_PowerShellHelper.VirtualEnvironment, IsTemplate = ChildType == ObjectTypes.Template };
                var VMObjectProperties = VMObject.Properties;
                // base
                SetStringFromPSPropertyInfo(VMObjectProperties["Location"], ref vm.FolderPath);
                SetStringFromPSPropertyInfo(VMObjectProperties["Name"], ref vm.Name);
                // ID is read as a GUID string and copied into Identifier, so UUID and Identifier
                // always hold the same value.
                SetGuidStringFromPSPropertyInfo(VMObjectProperties["ID"], ref vm.UUID);
                vm.Identifier = vm.UUID;
                // VMId goes to ConsoleIdentifier and is kept separate from the UUID taken from ID.
                SetStringFromPSPropertyInfo(VMObjectProperties["VMId"], ref vm.ConsoleIdentifier);
                // Starts as "unknown", which matches neither check below, so a missing ObjectType
                // leaves the ChildType-based IsTemplate value in place.
                string objectType = "unknown";
                SetStringFromPSPropertyInfo(VMObjectProperties["ObjectType"], ref objectType);
                // The comparison ignores case, so "template" and "TEMPLATE" both mark the object
                // as a template whatever ChildType was.
                if (string.Equals(objectType, "Template", StringComparison.InvariantCultureIgnoreCase))
                {
                    vm.IsTemplate = true;
                }
                else
                {
                    // Only an ObjectType of "VM" (any case) clears IsTemplate; any other text
                    // keeps the value seeded from ChildType.
                    if (string.Equals(objectType, "VM", StringComparison.InvariantCultureIgnoreCase))
                    {
                        vm.IsTemplate = false;
                    }
                }

                SetStringFromPSPropertyInfo(VMObjectProperties["Description"], ref vm.Description);

                {
                    // Starts at -1, which falls to the default branch, so HardwareVersion becomes
                    // Unknown if the helper leaves it unchanged.
                    int generation = -1;
                    SetIntegerFromPSPropertyInfo(VMObjectProperties["Generation"], ref generation);
                    // Maps the numeric generation onto the hardware version enum: 1 gives
                    // MSH_Generation_1, 2 gives MSH_Generation_2.
                    switch (generation)
                    {
                        case 1:
                            {
                                vm.HardwareVersion = VirtualHardwareVersion.MSH_Generation_1;
                                break;
                            }
                        case 2:
                            {
                                vm.HardwareVersion = VirtualHardwareVersion.MSH_Generation_2;
                                break;
                            }

                        // Any other generation number, for example 3 or the -1 starting value, is
                        // reported as Unknown instead of failing.
                        default:
                            {
                                vm.HardwareVersion = VirtualHardwareVersion.Unknown;
                                break;
                            }
                    }
                }

                // vm
                SetIntegerFromPSPropertyInfo(VMObjectProperties["CPUCount"], ref vm.vCPU);
                // Templates skip this whole block, so UsedStorage, GuestMemory, PowerStatus and
                // StatusString keep the initial values of a new VirtualMachine.
                if (!vm.IsTemplate)
                {
                    // Starts at -1 so the size is only converted when the helper wrote a value;
                    // the check is "> -1", so a TotalSize of 0 is still stored as 0.
                    double usedStorage = -1d;
                    SetDoubleFromPSPropertyInfo(VMObjectProperties["TotalSize"], ref usedStorage);
                    if (usedStorage > -1)
                    {
                        // Converts bytes to GiB, rounded to two places; for example 5368709120 /
                        // 1024 / 1024 / 1024 = 5.00, and 1610612736 gives 1.50.
                        vm.UsedStorage = decimal.Round(Convert.ToDecimal((usedStorage / 1024d) / 1024d / 1024d), 2);
                    }

                    // PerfMemory feeds GuestMemory here, while the Memory property read further
                    // down feeds a separate field for VMs and templates alike.
                    SetLongFromPSPropertyInfo(VMObjectProperties["PerfMemory"], ref vm.GuestMemory);
                    // The default "unknown" matches no case label, so a missing Status falls to
                    // the default branch and gives PowerState.Unknown.
                    string status = "unknown";
                    SetStringFromPSPropertyInfo(VMObjectProperties["Status"], ref status);
                    // Status text is lowercased before matching, so "Running", "RUNNING" and
                    // "running" all choose the same branch.
                    switch ((status ?? "").ToLower() ?? "")
                    {
                        case "running":
                            {
                                vm.PowerStatus = PowerState.PoweredOn;
                                break;
                            }
                        // Some names differ from the status text: "poweroff" maps to NotRunning,
                        // and the "saved" case below maps to Suspended.
                        case "poweroff":
                            {
                                vm.PowerStatus = PowerState.NotRunning;
                                break;
                            }
                        case "saved":
                            {
                                vm.PowerStatus = PowerState.Suspended;
                                break;
                            }
                        case "paused":
                            {
                                vm.PowerStatus = PowerState.Paused;
                                break;
                            }
                        // A stored VM is reported as Disconnected rather than NotRunning.
                        case "stored":
                            {
                                vm.PowerStatus = PowerState.Disconnected;
                                break;
                            }
                        case "resuming":
                            {
                                vm.PowerStatus = PowerState.Resuming;
                                break;
                            }
                        case "undermigration":
                            {
                                vm.PowerStatus = PowerState.UnderMigration;
                                break;
                            }
                        case "creatingcheckpoint":
                            {
                                vm.PowerStatus = PowerState.CreatingCheckpoint;
                                break;
                            }
                        case "deleting":
                            {
                                vm.PowerStatus = PowerState.Deleting;
                                break;
                            }
                        case "deletingcheckpoint":
                            {
                                vm.PowerStatus = PowerState.DeletingCheckpoint;
                                break;
                            }
                        case "discardingdrives":
                            {
                                vm.PowerStatus = PowerState.DiscardingDrives;
                                break;
                            }
                        // The status text "discardsavedstate" maps to the differently spelled
                        // DiscardingSavedState value.
                        case "discardsavedstate":
                            {
                                vm.PowerStatus = PowerState.DiscardingSavedState;
                                break;
                            }
                        case "finishingcheckpointoperation":
                            {
                                vm.PowerStatus = PowerState.FinishingCheckpointOperation;
                                break;
                            }
                        case "initializingcheckpointoperation":
                            {
                                vm.PowerStatus = PowerState.InitializingCheckpointOperation;
                                break;
                            }
                        case "mergingdrives":
                            {
                                vm.PowerStatus = PowerState.MergingDrives;
                                break;
                            }
                        case "pausing":
                            {
                                vm.PowerStatus = PowerState.Pausing;
                                break;
                            }
                        case "poweringoff":
                            {
                                vm.PowerStatus = PowerState.PoweringOff;
                                break;
                            }
                        case "recoveringcheckpoint":
                            {
                                vm.PowerStatus = PowerState.RecoveringCheckpoint;
                                break;
                            }
                        case "reset":
                            {
                                vm.PowerStatus = PowerState.Reset;
                                break;
                            }
                        case "restoring":
                            {
                                vm.PowerStatus = PowerState.Restoring;
                                break;
                            }
                        case "saving":
                            {
                                vm.PowerStatus = PowerState.Saving;
                                break;
                            }
                        case "starting":
                            {
                                vm.PowerStatus = PowerState.Starting;
                                break;
                            }
                        case "undercreation":
                            {
                                vm.PowerStatus = PowerState.UnderCreation;
                                break;
                            }
                        case "underlivecloning":
                            {
                                vm.PowerStatus = PowerState.UnderLiveCloning;
                                break;
                            }
                        case "underreplacement":
                            {
                                vm.PowerStatus = PowerState.UnderReplacement;
                                break;
                            }
                        case "undertemplatecreation":
                            {
                                vm.PowerStatus = PowerState.UnderTemplateCreation;
                                break;
                            }
                        case "underupdate":
                            {
                                vm.PowerStatus = PowerState.UnderUpdate;
                                break;
                            }
                        // Every status ending in "failed", plus "hostnotresponding",
                        // "incompletevmconfig" and "missing", collapses into the single Failed
                        // state, so the exact failure kind is only kept in StatusString.
                        case "checkpointfailed":
                        case "creationfailed":
                        case "customizationfailed":
                        case "hostnotresponding":
                        case "incompletevmconfig":
                        case "migrationfailed":
                        case "missing":
                        case "p2vcreationfailed":
                        case "replacementfailed":
                        case "templatecreationfailed":
                        case "updatefailed":
                        case "v2vcreationfailed":
                            {
                                vm.PowerStatus = PowerState.Failed;
                                break;
                            }

                        // These unsupported or database-only statuses are listed explicitly but
                        // end in the same Unknown state as any unlisted status.
                        case "dbonly":
                        case "unsupported":
                        case "unsupportedcluster":
                        case "unsupportedsharedfiles":
                            {
                                vm.PowerStatus = PowerState.Unknown;
                                break;
                            }

                        default:
                            {
                                vm.PowerStatus = PowerState.Unknown;
                                break;
                            }
                    }

                    // The raw StatusString is kept next to the enum, so text lost by collapsing
                    // several statuses into Failed or Unknown stays available.
                    SetStringFromPSPropertyInfo(VMObjectProperties["StatusString"], ref vm.StatusString);
                }

                // Mem 
                SetLongFromPSPropertyInfo(VMObjectProperties["Memory"], ref vm.Memory);

                // OS
                SetStringFromPSPropertyInfo(VMObjectProperties["OperatingSystem"], ref vm.OSSystemname);

                // VM
                SetIntegerFromPSPropertyInfo(VMObjectProperties["PerfCPUUtilization"], ref vm.UsedCPUMhz);

                // host
                vm.VMHost = new VEHost();
                // A new VEHost is created for every VM, so host data is not shared between VMs
                // built by this method.
                SetStringFromPSPropertyInfo(VMObjectProperties["HostName"], ref vm.VMHost.Name);
                // A missing HostName becomes the "## TEMPLATES ##" placeholder, which groups
                // host-less objects together.
                if (vm.VMHost.Name is null)
                {
                    vm.VMHost.Name = "## TEMPLATES ##";
                }

                // HostId is read as a GUID string into HostIdentifier before the host type is
                // decided.
                SetGuidStringFromPSPropertyInfo(VMObjectProperties["HostId"], ref vm.VMHost.HostIdentifier);
                string hostType = null;
                SetStringFromPSPropertyInfo(VMObjectProperties["HostType"], ref hostType);
                // The host type comparison ignores case: "LibraryServer" maps to LibraryServer and
                // "VMHost" maps to HostSystem.
                if (string.Equals(hostType, "LibraryServer", StringComparison.InvariantCultureIgnoreCase))
                {
                    vm.VMHost.HostType = VEStructureTypes.LibraryServer;
                }
                else
                {
                    if (string.Equals(hostType, "VMHost", StringComparison.InvariantCultureIgnoreCase))
                    {
                        vm.VMHost.HostType = VEStructureTypes.HostSystem;
                    }
                    else
                    {
                        // Any other or missing HostType overwrites the name read earlier with the
                        // placeholder, so even a VM with a real HostName is grouped under "##
                        // TEMPLATES ##" when its type is not recognized.
                        vm.VMHost.Name = "## TEMPLATES ##";
                        vm.VMHost.HostType = VEStructureTypes.UnKnown;
                    }
                }

                // RoleAssigned is set to true for every object this method builds.
                vm.RoleAssigned = true;

                // tools
                bool hasVMAdditions = false;
                SetBooleanFromPSPropertyInfo(VMObjectProperties["HasVMAdditions"], ref hasVMAdditions);
                // HasVMAdditions only tells whether integration components exist: true maps to
                // ToolsOld and false to NotInstalled, so this method never reports up-to-date
                // tools.
                if (hasVMAdditions)
                {
                    vm.ToolsStatus = VMToolsStatus.ToolsOld;
                }
                else
                {
                    vm.ToolsStatus = VMToolsStatus.NotInstalled;
                }

                // The additions version text is stored as-is and does not change the ToolsStatus
                // chosen above.
                SetStringFromPSPropertyInfo(VMObjectProperties["VMAddition"], ref vm.ToolsVersion);
                // The profile is kept in a local so the adapter loop can add adapters to it; a
                // null profile leaves vm.HardwareProfile untouched.
                var NewHardwareProfile = SetHardwareProfileProperties(VMObject);
                if (NewHardwareProfile is object)
                {
                    vm.HardwareProfile = NewHardwareProfile;
                }

                // network
                var vmNetworks = new List<MSHVMNetwork>();
                // Networks must be collected before the adapter block, because each adapter looks
                // up its network ID by name in vmNetworks.
                if (VMObjectProperties["VMNetwork"] is object && VMObjectProperties["VMNetwork"].Value is PSObject)
                {
                    var vmNetworkObject = (PSObject)VMObjectProperties["VMNetwork"].Value;
                    // The property holds either a list (ArrayList) of network objects or a single
                    // one; both shapes end up in the same vmNetworks list.
                    if (vmNetworkObject.BaseObject is ArrayList)
                    {
                        var items = (ArrayList)vmNetworkObject.BaseObject;
                        foreach (object Obj in items)
                        {
                            if (Obj is PSObject)
                            {
                                // Entries in the list that are not PSObject are skipped, and
                                // networks the helper returns as null are dropped.
                                var vmNetwork = SetVMNetworkProperties((PSObject)Obj, null);
                                if (vmNetwork is object)
                                {
                                    vmNetworks.Add(vmNetwork);
                                }
                            }
                        }
                    }
                    else
                    {
                        var vmNetwork = SetVMNetworkProperties(vmNetworkObject, null);
                        if (vmNetwork is object)
                        {
                            vmNetworks.Add(vmNetwork);
                        }
                    }
                }

                // Adapters are only read when the property holds a PSObject wrapping an ArrayList;
                // any other shape leaves the VM with no adapters from this block.
                if (VMObjectProperties["VirtualNetworkAdapters"] is object && VMObjectProperties["VirtualNetworkAdapters"].Value is PSObject)
                {
                    var adaptersObject = (PSObject)VMObjectProperties["VirtualNetworkAdapters"].Value;
                    if (adaptersObject.BaseObject is ArrayList)
                    {
                        var items = (ArrayList)adaptersObject.BaseObject;
                        // The counter only advances for PSObject entries, so skipped items leave
                        // no gaps: three adapters get 0, 1 and 2.
                        int adapterIndex = 0;
                        foreach (object Obj in items)
                        {
                            if (Obj is PSObject)
                            {
                                var adapterObject = (PSObject)Obj;
                                var adapterProperties = adapterObject.Properties;
                                // Identifier and Order both take the running index, and Order is
                                // later used as the adapter's key in vm.NetworkAdapter.
                                var networkAdapter = new VENetworkAdapter() { Identifier = adapterIndex, Order = adapterIndex };
                                adapterIndex += 1;
                                SetGuidStringFromPSPropertyInfo(adapterProperties["ID"], ref networkAdapter.VEAdapterID);
                                string adapterType = null;
                                SetStringFromPSPropertyInfo(adapterProperties["VirtualNetworkAdapterType"], ref adapterType);
                                // Adapter type is matched without regard to case: "Synthetic" and
                                // "Emulated" map to their controller types, and anything else,
                                // including a missing value, gives Unknown.
                                if (string.Equals(adapterType, "Synthetic", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    networkAdapter.NetWorkControllerType = NetworkControllerTypes.SYNTHETIC;
                                }
                                else
                                {
                                    if (string.Equals(adapterType, "Emulated", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        networkAdapter.NetWorkControllerType = NetworkControllerTypes.EMULATED;
                                    }
                                    else
                                    {
                                        networkAdapter.NetWorkControllerType = NetworkControllerTypes.Unknown;
                                    }
                                }

                                SetStringFromPSPropertyInfo(adapterProperties["Description"], ref networkAdapter.Description);
                                SetStringFromPSPropertyInfo(adapterProperties["MACAddress"], ref networkAdapter.MACAddress);
                                string macAddressType = null;
                                SetStringFromPSPropertyInfo(adapterProperties["MACAddressType"], ref macAddressType);
                                // Only a MACAddressType of "Static" (any case) marks the address
                                // as manual; "Dynamic" or a missing value leaves
                                // UseManualMacAddress false.
                                if (string.Equals(macAddressType, "Static", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    networkAdapter.UseManualMacAddress = true;
                                }
                                else
                                {
                                    networkAdapter.UseManualMacAddress = false;
                                }

                                // These three settings are read into nullable booleans, unlike
                                // VLanEnabled below, which uses the plain boolean helper.
                                SetNullableBooleanFromPSPropertyInfo(adapterProperties["VMNetworkOptimizationEnabled"], ref networkAdapter.VMNetworkOptimizationEnabled);
                                SetNullableBooleanFromPSPropertyInfo(adapterProperties["MACAddressSpoofingEnabled"], ref networkAdapter.MACAddressSpoofingEnabled);
                                SetNullableBooleanFromPSPropertyInfo(adapterProperties["GuestIPNetworkVirtualizationUpdatesEnabled"], ref networkAdapter.GuestIPNetworkVirtualizationUpdatesEnabled);
                                SetStringFromPSPropertyInfo(adapterProperties["LogicalNetwork"], ref networkAdapter.LogicalNetworkName);
                                string vmNetworkName = null;
                                SetStringFromPSPropertyInfo(adapterProperties["VMNetwork"], ref vmNetworkName);
                                // NetworkName first takes the adapter's VM network name. The loop
                                // then looks for a network with exactly that name (case-sensitive)
                                // to fill NetworkId and NetworkType. With no match, both keep
                                // their initial values.
                                if (!string.IsNullOrEmpty(vmNetworkName))
                                {
                                    networkAdapter.VMNetworkName = vmNetworkName;
                                    networkAdapter.NetworkName = vmNetworkName;
                                    foreach (var network in vmNetworks)
                                    {
                                        // If several networks share the name, each match
                                        // overwrites the previous one, so the last one in
                                        // vmNetworks wins.
                                        if (string.Equals(network.Name, vmNetworkName))
                                        {
                                            networkAdapter.NetworkName = network.Name;
                                            networkAdapter.NetworkId = network.ID;
                                            networkAdapter.NetworkType = VEStructureTypes.Network;
                                        }
                                    }
                                }

                                // Subnet, VLAN flag, VLAN ID and address type are copied straight
                                // from the adapter's properties with no mapping.
                                SetStringFromPSPropertyInfo(adapterProperties["VMSubnet"], ref networkAdapter.VMSubnetName);
                                SetBooleanFromPSPropertyInfo(adapterProperties["VLanEnabled"], ref networkAdapter.VLanEnabled);
                                SetIntegerFromPSPropertyInfo(adapterProperties["VLanID"], ref networkAdapter.VLanID);
                                SetStringFromPSPropertyInfo(adapterProperties["IPv4AddressType"], ref networkAdapter.IPv4AddressType);
                                // Only the first IPv4 address is kept, and only when the value
                                // wraps an ArrayList; a single non-list value or an empty list
                                // leaves IP_v4 unset.
                                if (adapterProperties["IPv4Addresses"] is object && adapterProperties["IPv4Addresses"].Value is PSObject)
                                {
                                    var ipv4Object = (PSObject)adapterProperties["IPv4Addresses"].Value;
                                    if (ipv4Object.BaseObject is ArrayList)
                                    {
                                        var addresses = (ArrayList)ipv4Object.BaseObject;
                                        if (addresses.Count > 0)
                                        {
                                            networkAdapter.IP_v4 = addresses[0].ToString();
                                        }
                                    }
                                }

                                SetStringFromPSPropertyInfo(adapterProperties["IPv6AddressType"], ref networkAdapter.IPv6AddressType);
                                // IPv6 follows the same rule as IPv4: the first entry of a
                                // non-empty ArrayList, otherwise IP_v6 stays unset.
                                if (adapterProperties["IPv6Addresses"] is object && adapterProperties["IPv6Addresses"].Value is PSObject)
                                {
                                    var ipv6Object = (PSObject)adapterProperties["IPv6Addresses"].Value;
                                    if (ipv6Object.BaseObject is ArrayList)
                                    {
                                        var addresses = (ArrayList)ipv6Object.BaseObject;
                                        if (addresses.Count > 0)
                                        {
                                            networkAdapter.IP_v6 = addresses[0].ToString();
                                        }
                                    }
                                }

                                // The index starts at 0 and grows by one, so this loop itself
                                // never adds two adapters with the same Order key.
                                vm.NetworkAdapter.Add(networkAdapter.Order, networkAdapter);
                                if (NewHardwareProfile is object)
                                {
                                    // The same adapter object is also added to the hardware
                                    // profile, so both collections refer to one instance.
                                    NewHardwareProfile.VirtualNetworkAdapters.Add(networkAdapter);
                                }
                            }
                        }

                        // After all adapters are added, the first entry in the collection's Values
                        // is marked for PXE; with the indices from this loop that is adapter 0,
                        // and no other adapter is marked.
                        if (vm.NetworkAdapter.Count > 0)
                        {
                            vm.NetworkAdapter.Values[0].PXE = true;
                        }
                    }
                }

                // storage
                if (VMObjectProperties["VirtualHardDisks"] is object && VMObjectProperties["VirtualHardDisks"].Value is PSObject)
                {
                    // Disks are only read from an ArrayList; each PSObject entry is parsed by
                    // SetVirtualHardDiskProperties, and entries that come back null are skipped.
                    var disksObject = (PSObject)VMObjectProperties["VirtualHardDisks"].Value;
                    if (disksObject.BaseObject is ArrayList)
                    {
                        var items = (ArrayList)disksObject.BaseObject;
                        foreach (object Obj in items)
                        {
                            if (Obj is PSObject)
                            {
                                var hardDisk = SetVirtualHardDiskProperties((PSObject)Obj);
                                if (hardDisk is object)
                                {
                                    // The disk list is created on the first parsed disk, so it
                                    // stays null when the VM has no readable disks.
                                    if (vm.VirtualDisks is null)
                                    {
                                        vm.VirtualDisks = new SortedList<string, VEVirtualDisk>();
                                    }

                                    // The parsed disk is kept as Tag so later code can reach the
                                    // full disk data behind the summary record.
                                    var virtualDisk = new VEVirtualDisk(hardDisk.ID) { Tag = hardDisk, Name = hardDisk.Name };
                                    // The datastore depends on where the disk lives: "VMHost" uses
                                    // the host volume name and ID, "LibraryServer" uses the
                                    // library share. Any other host type leaves Datastore unset.
                                    if (string.Equals(hardDisk.HostType, "VMHost", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        var datastore = new VEStructureItem(hardDisk.HostVolume, hardDisk.HostVolumeId, VEStructureTypes.Datastore) { VEType = VirtualEnvironmentType.MicrosoftSCVMM };
                                        virtualDisk.Datastore = datastore;
                                    }
                                    else if (string.Equals(hardDisk.HostType, "LibraryServer", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        var datastore = new VEStructureItem(hardDisk.LibraryShareName, hardDisk.LibraryShareId, VEStructureTypes.Datastore) { VEType = VirtualEnvironmentType.MicrosoftSCVMM };
                                        virtualDisk.Datastore = datastore;
                                    }

                                    // The list is keyed by disk ID, and SortedList.Add throws
                                    // ArgumentException on a duplicate key; that exception reaches
                                    // the caller through the rethrow below.
                                    vm.VirtualDisks.Add(virtualDisk.ID, virtualDisk);
                                    // Only positive sizes are added, so disks with zero or
                                    // negative MaximumSize or Size do not lower the totals.
                                    if (decimal.Compare(hardDisk.MaximumSize, decimal.Zero) > 0)
                                    {
                                        vm.ProvisionedStorage = decimal.Add(vm.ProvisionedStorage, Convert.ToDecimal(hardDisk.MaximumSize));
                                    }

                                    if (decimal.Compare(hardDisk.Size, decimal.Zero) > 0)
                                    {
                                        vm.NotSharedStorage = decimal.Add(vm.NotSharedStorage, Convert.ToDecimal(hardDisk.Size));
                                    }
                                }
                            }
                        }

                        // Both totals are summed in bytes and converted to GiB once, after the
                        // loop. For example, disks of 42949672960 and 10737418240 bytes give
                        // 53687091200 / 1024^3 = 50.00. decimal.Round without a mode rounds
                        // midpoints to even.
                        vm.ProvisionedStorage = decimal.Round(decimal.Divide(decimal.Divide(decimal.Divide(vm.ProvisionedStorage, 1024L), 1024L), 1024L), 2);
                        // NotSharedStorage uses the same byte-to-GiB conversion, applied to the
                        // summed Size values.
                        vm.NotSharedStorage = decimal.Round(decimal.Divide(decimal.Divide(decimal.Divide(vm.NotSharedStorage, 1024L), 1024L), 1024L), 2);
                    }
                }

                // customize
                bool isCustomizable = false;
                // A missing IsCustomizable leaves the false starting value, so no guest profile is
                // read for that VM.
                SetBooleanFromPSPropertyInfo(VMObjectProperties["IsCustomizable"], ref isCustomizable);
                vm.IsCustomizable = isCustomizable;
                if (isCustomizable)
                {
                    // The guest OS profile is read from the same VM object, and its values are
                    // copied into the program's own customization model.
                    var guestOSProfile = SetGuestOSProfileProperties(VMObject);
                    var customization = new GuestCustomizationProperties()
                    {
                        Admin = guestOSProfile.Admin,
                        AdminPasswordHasValue = guestOSProfile.AdminPasswordHasValue
                    };
                    // Related run-as accounts, credentials and operating system are optional; each
                    // is copied as name plus ID only when it is present.
                    if (guestOSProfile.AdminPasswordRunAsAccount is object)
                    {
                        customization.AdminPasswordRunAsAccount = guestOSProfile.AdminPasswordRunAsAccount.Name;
                        customization.AdminPasswordRunAsAccountId = guestOSProfile.AdminPasswordRunAsAccount.ID;
                    }

                    if (guestOSProfile.AutoLogonCount is object)
                    {
                        // AutoLogonCount is optional; when present its value is converted to Int32
                        // into AutoLogonNumber.
                        customization.AutoLogonNumber = Convert.ToInt32(guestOSProfile.AutoLogonCount.Value);
                    }

                    if (guestOSProfile.AutoLogonCredential is object)
                    {
                        customization.AutoLogonCredential = guestOSProfile.AutoLogonCredential.Name;
                        customization.AutoLogonCredentialId = guestOSProfile.AutoLogonCredential.ID;
                    }

                    customization.ComputerName = guestOSProfile.ComputerName;
                    customization.DomainAdminName = guestOSProfile.DomainAdmin;
                    customization.DomainAdminPasswordHasValue = guestOSProfile.DomainAdminPasswordHasValue;
                    customization.DomainJoinOrganizationalUnit = guestOSProfile.DomainJoinOrganizationalUnit;
                    // Some fields are renamed while copying: FullName becomes RegisteredOwnerName,
                    // OrgName becomes RegisteredOwnerOrganization, JoinDomain becomes
                    // DomainToJoin.
                    customization.RegisteredOwnerName = guestOSProfile.FullName;
                    customization.RunOnceCommands = guestOSProfile.GuiRunOnceCommands;
                    customization.DomainToJoin = guestOSProfile.JoinDomain;
                    if (guestOSProfile.JoinDomainRunAsAccount is object)
                    {
                        customization.JoinDomainRunAsAccount = guestOSProfile.JoinDomainRunAsAccount.Name;
                        customization.JoinDomainRunAsAccountId = guestOSProfile.JoinDomainRunAsAccount.ID;
                    }

                    customization.WorkgroupToJoin = guestOSProfile.JoinWorkgroup;
                    if (guestOSProfile.OperatingSystem is object)
                    {
                        customization.OperatingSystem = guestOSProfile.OperatingSystem.Name;
                        customization.OperatingSystemId = guestOSProfile.OperatingSystem.ID;
                    }

                    customization.RegisteredOwnerOrganization = guestOSProfile.OrgName;
                    customization.ProductKey = guestOSProfile.ProductKey;
                    customization.ProductKeyHasValue = guestOSProfile.ProductKeyHasValue;
                    if (guestOSProfile.TimeZone is object)
                    {
                        // The profile's time zone is cast to int and resolved through
                        // TimeZoneSpecification.GetTimeZone; without a time zone the
                        // customization's TimeZone stays unset.
                        customization.TimeZone = TimeZoneSpecification.GetTimeZone((int)guestOSProfile.TimeZone);
                    }

                    if (guestOSProfile.SysprepScript is object)
                    {
                        // Only the share path of the sysprep script is kept, not the script object
                        // itself.
                        customization.SysprepScriptSharePath = guestOSProfile.SysprepScript.SharePath;
                    }

                    customization.UnattendSettings = guestOSProfile.UnattendSettings;
                    vm.GuestCustomizationProperties = customization;
                    // The raw profile is stored next to the mapped customization, so fields that
                    // were not copied can still be reached.
                    vm.GuestOSProfile = guestOSProfile;
                }

                // The result is assigned only after every step succeeds, so a failure part way
                // through never returns a partly built VirtualMachine.
                result = vm;
            }
            catch (Exception)
            {
                // The bare throw passes any exception to the caller with its original stack trace;
                // nothing is logged or swallowed here.
                throw;
            }

            return result;
        }
    }
}

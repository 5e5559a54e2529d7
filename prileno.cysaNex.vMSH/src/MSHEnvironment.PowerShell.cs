/*
 * Turns PowerShell result objects into the program's network and virtual-hardware model objects:
 * logical network definitions, subnet VLANs, VM subnets, VM networks, virtual hard disks, COM
 * ports, SCSI adapters, floppy disks and floppy drives. Each value is read by property name
 * through a Set…FromPSPropertyInfo helper taking a ref argument. The argument is seeded with the
 * model's current value and the result is written back. SetVMNetworkProperties resolves a logical
 * network and then calls SetVMSubnetProperties per subnet, which in turn uses
 * SetSubnetVLanProperties. The floppy drive method calls the floppy disk method. Most methods
 * first check an ObjectType, ID or Name and return false or null when the check fails.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;

namespace prileno.cysaNex.vMSH
{
    public partial class MSHEnvironment : VEConnector
    {
        /// <summary>
        /// Builds one MSHLogicalNetworkDefinition from a PowerShell object and appends it to the
        /// given logical network's LogicalNetworkDefinitions list. SetVMSubnetProperties later
        /// resolves a subnet's definition by name only from that list, so definitions must be added
        /// before subnets that refer to them are read.
        /// </summary>
        private static bool AddLogicalNetworkDefinitionProperties(PSObject logicalNetDefPSObject, MSHLogicalNetwork logicalNetwork)
        {
            // Stays false on the rejection branch; nothing is added to logicalNetwork in that
            // case.
            bool returnValue = false;

            PSMemberInfoCollection<PSPropertyInfo> logicalNetDefPSProps = logicalNetDefPSObject.Properties;

            string strObjectType = null;
            // ObjectType must equal "LogicalNetworkDefinition", ignoring case; a missing or
            // different type rejects the whole object before any model object is created.
            SetStringFromPSPropertyInfo(logicalNetDefPSProps["ObjectType"], ref strObjectType);
            if (!string.Equals(strObjectType, "LogicalNetworkDefinition", StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = false;
            }
            else
            {
                MSHLogicalNetworkDefinition logicalNetDef = new MSHLogicalNetworkDefinition();

                // The back reference is set before the definition is filled and added, so the
                // definition and its owning network always point at each other once it is in the
                // list.
                logicalNetDef.LogicalNetwork = logicalNetwork;

                string stringValue=null;

                // Seed-and-write-back pattern: the local starts as the model's current value, the
                // helper may replace it, and the result is assigned back. The model keeps its
                // value wherever the helper leaves the local unchanged.
                stringValue = logicalNetDef.ID;
                // ID goes through the GUID-string helper, while Name below uses the plain string
                // helper.
                SetGuidStringFromPSPropertyInfo(logicalNetDefPSProps["ID"], ref stringValue);
                logicalNetDef.ID = stringValue;

                stringValue = logicalNetDef.Name;
                SetStringFromPSPropertyInfo(logicalNetDefPSProps["Name"], ref stringValue);
                logicalNetDef.Name = stringValue;

                // HostGroups is read only when its Value is a PSObject wrapping an ArrayList; a
                // single value or any other collection type adds no host group paths.
                if (logicalNetDefPSProps["HostGroups"] != null && logicalNetDefPSProps["HostGroups"].Value is PSObject)
                {
                    object arrHGs = ((PSObject)logicalNetDefPSProps["HostGroups"].Value).BaseObject;
                    if (arrHGs is ArrayList)
                    {
                        ArrayList hostGroups = (ArrayList)arrHGs;
                        foreach (object entry in hostGroups)
                        {
                            // Entries that are PSObjects or strings are stored through ToString();
                            // entries of any other type are skipped silently.
                            if (entry is PSObject || entry is string)
                            {
                                logicalNetDef.HostGroupPaths.Add(entry.ToString());
                            }
                        }
                    }
                }

                // Only PSObject entries become VESubnetVLan objects here. String entries are
                // ignored in this method, while SetVMSubnetProperties parses strings of the same
                // property.
                if (logicalNetDefPSProps["SubnetVLans"] != null && logicalNetDefPSProps["SubnetVLans"].Value is PSObject)
                {
                    object arrSubVLans = ((PSObject)logicalNetDefPSProps["SubnetVLans"].Value).BaseObject;
                        
                    if (arrSubVLans is ArrayList)
                    {
                        ArrayList subnetVLans = (ArrayList)arrSubVLans;
                        foreach (object entry in subnetVLans)
                        {
                            if (entry is PSObject)
                            {
                                PSObject subnetVLanPSObj = (PSObject)entry;
                                VESubnetVLan subnetVLan = new VESubnetVLan();
                                SetSubnetVLanProperties(subnetVLanPSObj, subnetVLan);

                                logicalNetDef.SubnetVLans.Add(subnetVLan);
                            }
                        }
                    }
                }

                // Appended only after all fields and VLANs are filled in, so the list never holds
                // a half-built definition from this method.
                logicalNetwork.LogicalNetworkDefinitions.Add(logicalNetDef);
                returnValue = true;
            }

            // returnValue is true only when a definition was added to the logical network.
            return returnValue;
        }

        /// <summary>
        /// Copies seven VLAN fields from a PowerShell object onto an existing VESubnetVLan in
        /// place. It does no type check and no validation, so a property missing from the object
        /// leaves whatever the helper left in the seeded local, normally the model's earlier value.
        /// </summary>
        private static void SetSubnetVLanProperties(PSObject subnetVLanPSObject, VESubnetVLan subnetVLan)
        {
            PSMemberInfoCollection<PSPropertyInfo> subnetVLanPSProps = subnetVLanPSObject.Properties;

            string stringValue=null;
            int intValue = 0;
            bool boolValue = false;
                    
            stringValue = subnetVLan.Subnet;
            SetStringFromPSPropertyInfo(subnetVLanPSProps["Subnet"], ref stringValue);
            subnetVLan.Subnet = stringValue;
                
            // The same int local is reused for VLanID and SecondaryVLanID. Each read is seeded
            // from the matching model property first, so no value leaks from one field to the
            // other.
            intValue = subnetVLan.VLanID;
            SetIntegerFromPSPropertyInfo(subnetVLanPSProps["VLanID"], ref intValue);
            subnetVLan.VLanID = intValue;

            intValue = subnetVLan.SecondaryVLanID;
            SetIntegerFromPSPropertyInfo(subnetVLanPSProps["SecondaryVLanID"], ref intValue);
            subnetVLan.SecondaryVLanID = intValue;

            boolValue = subnetVLan.IsVLanEnabled;
            SetBooleanFromPSPropertyInfo(subnetVLanPSProps["IsVLanEnabled"], ref boolValue);
            subnetVLan.IsVLanEnabled = boolValue;

            boolValue = subnetVLan.IsSecondaryVLanEnabled;
            SetBooleanFromPSPropertyInfo(subnetVLanPSProps["IsSecondaryVLanEnabled"], ref boolValue);
            subnetVLan.IsSecondaryVLanEnabled = boolValue;

            boolValue = subnetVLan.SupportsDHCP;
            SetBooleanFromPSPropertyInfo(subnetVLanPSProps["SupportsDHCP"], ref boolValue);
            subnetVLan.SupportsDHCP = boolValue;

            boolValue = subnetVLan.IsAssignedToVMSubnet;
            SetBooleanFromPSPropertyInfo(subnetVLanPSProps["IsAssignedToVMSubnet"], ref boolValue);
            subnetVLan.IsAssignedToVMSubnet = boolValue;
        }

        /// <summary>
        /// Fills a caller-created MSHVMSubnet and returns whether the caller should keep it. False
        /// means a wrong ObjectType or a named logical network definition that could not be found.
        /// In the second case the subnet has already been partly filled before the method returns.
        /// </summary>
        private static bool SetVMSubnetProperties(PSObject subnetPSObject, MSHVMSubnet subnet, MSHVMNetwork vmNetwork)
        {
            bool returnValue;

            PSMemberInfoCollection<PSPropertyInfo> subnetPSProps = subnetPSObject.Properties;

            string strObjectType = null;
            SetStringFromPSPropertyInfo(subnetPSProps["ObjectType"], ref strObjectType);
            // ObjectType must be "VMSubnet", ignoring case; otherwise no field of subnet is
            // touched.
            if (!string.Equals(strObjectType,"VMSubnet", StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = false;
            }
            else
            {
                
                string stringValue = subnet.Name;
                SetStringFromPSPropertyInfo(subnetPSProps["Name"], ref stringValue);
                subnet.Name = stringValue;

                stringValue = subnet.ID;
                SetGuidStringFromPSPropertyInfo(subnetPSProps["ID"], ref stringValue);
                subnet.ID = stringValue;

                // VMSubnetID is unsigned, so it goes through the uint helper rather than the int
                // one used for VLAN IDs.
                uint uintValue = subnet.VMSubnetID;
                SetUIntegerFromPSPropertyInfo(subnetPSProps["VMSubnetID"], ref uintValue);
                subnet.VMSubnetID = uintValue;
                

                string strVMNetwork = null;
                SetStringFromPSPropertyInfo(subnetPSProps["VMNetwork"], ref strVMNetwork);
                // The subnet is linked to vmNetwork only when its VMNetwork property names that
                // network, ignoring case. On a mismatch or a missing name, subnet.VMNetwork keeps
                // its earlier value.
                if (string.Equals(strVMNetwork, vmNetwork.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    subnet.VMNetwork = vmNetwork;
                }

                string strLogNetDef = null;
                SetStringFromPSPropertyInfo(subnetPSProps["LogicalNetworkDefinition"], ref strLogNetDef);
                // The definition lookup runs only when a name was read and subnet.LogicalNetwork
                // is already non-null. This method never sets subnet.LogicalNetwork itself, so the
                // lookup depends on what the subnet carried in.
                if (!string.IsNullOrEmpty(strLogNetDef) && subnet.LogicalNetwork != null)
                {
                    MSHLogicalNetworkDefinition logNetDef = null;
                    foreach (MSHLogicalNetworkDefinition existingLogNetDef in subnet.LogicalNetwork.LogicalNetworkDefinitions)
                    {
                        // Operators.CompareString with textCompare false compares in binary,
                        // case-sensitive form and treats null like an empty string. The match here
                        // is exact, unlike the case-insensitive checks used for ObjectType and
                        // VMNetwork.
                        if (Operators.CompareString(strLogNetDef, existingLogNetDef.Name, false)==0)
                        {
                            logNetDef = existingLogNetDef;
                            break;
                        }
                    }

                    // A name that matches no definition rejects the subnet. SetVMNetworkProperties
                    // then leaves it out of VMSubnets even though Name, ID and VMSubnetID were
                    // already set.
                    if (logNetDef==null)
                    {
                        return false;
                    }

                    subnet.LogicalNetworkDefinition = logNetDef;
                }

                // Entries may be strings or PSObjects; each entry produces one Add to
                // subnet.SubnetVLans.
                if (subnetPSProps["SubnetVLans"] != null && subnetPSProps["SubnetVLans"].Value is PSObject)
                {
                    object arrSubnetVLans = ((PSObject)subnetPSProps["SubnetVLans"].Value).BaseObject;
                        
                    if (arrSubnetVLans is ArrayList)
                    {
                        ArrayList subnetVLans = (ArrayList)arrSubnetVLans;
                        foreach (object entry in subnetVLans)
                        {
                            VESubnetVLan addSubVLan = null;
                            // String entries are first matched against the resolved definition's
                            // VLANs by their ToString() text, case-sensitively. A match reuses
                            // that exact VESubnetVLan instance, so the subnet and the definition
                            // share it.
                            if (entry is string)
                            {
                                string strSubVLan = (string)entry;
                                if (subnet.LogicalNetworkDefinition!=null)
                                {
                                    foreach (VESubnetVLan subVLan in subnet.LogicalNetworkDefinition.SubnetVLans)
                                    {
                                        if (Operators.CompareString(subVLan.ToString(), strSubVLan, false)==0) 
                                        {
                                            addSubVLan = subVLan;
                                            break;
                                        }
                                    }
                                }

                                if (addSubVLan==null)
                                {
                                    string[] arrSubVLan = strSubVLan.Split('-');
                                    int vlanNum = 0;
                                    int secVlanNum = 0;

                                    if (arrSubVLan.Length == 1)
                                    {
                                        addSubVLan = new VESubnetVLan(arrSubVLan[0], 0);
                                        addSubVLan.IsVLanEnabled = false;
                                    }
                                    else if (arrSubVLan.Length > 1)
                                    {
                                        // Only the text before the first '-' is the subnet and
                                        // only the text after it is parsed for VLANs; any further
                                        // '-' parts are ignored.
                                        string subStr = arrSubVLan[0];
                                        string[] arrVLs = arrSubVLan[1].Split(' ');
                                        if (arrVLs.Length > 0)
                                        {
                                            if (int.TryParse(arrVLs[0], out vlanNum))
                                            {
                                                addSubVLan = new VESubnetVLan(subStr, vlanNum);
                                                if (vlanNum> 0)
                                                {
                                                    addSubVLan.IsVLanEnabled = true;
                                                }
                                            }


                                            if (addSubVLan!=null && arrVLs.Length > 1 && int.TryParse(arrVLs[1], out secVlanNum))
                                            {
                                                addSubVLan.SecondaryVLanID = secVlanNum;
                                                if (secVlanNum > 0)
                                                {
                                                    addSubVLan.IsSecondaryVLanEnabled = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (entry is PSObject)
                            {
                                // PSObject entries are always built fresh and filled field by
                                // field; they are never matched against the definition's existing
                                // VLANs.
                                PSObject subnetVLanPSObj = (PSObject)entry;
                                addSubVLan = new VESubnetVLan();
                                SetSubnetVLanProperties(subnetVLanPSObj, addSubVLan);
                            }

                            subnet.SubnetVLans.Add(addSubVLan);
                        }
                    }
                }
                // True is reached both with and without a resolved definition; a definition name
                // that could not be found is the only failure after the ObjectType check.
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds an MSHVMNetwork from a PowerShell object, or returns null when Name or ID is
        /// empty or ObjectType is not "VMNetwork". It resolves the logical network from
        /// logicalNetworks by ID before reading subnets, and keeps only the subnets that
        /// SetVMSubnetProperties accepts.
        /// </summary>
        private static MSHVMNetwork SetVMNetworkProperties(PSObject vmNetworkPSObject, List<MSHLogicalNetwork> logicalNetworks)
        {
            MSHVMNetwork returnValue;
            PSMemberInfoCollection<PSPropertyInfo> vmNetworkPSProps = vmNetworkPSObject.Properties;

            string vmNetworkName = null;
            string vmNetworkID = null;
            string vmNetworkObjectType = null;
            SetStringFromPSPropertyInfo(vmNetworkPSProps["Name"], ref vmNetworkName);
            SetGuidStringFromPSPropertyInfo(vmNetworkPSProps["ID"], ref vmNetworkID);
            SetStringFromPSPropertyInfo(vmNetworkPSProps["ObjectType"], ref vmNetworkObjectType);
            // All three checks run after all three reads, so a missing Name, a missing ID or a
            // wrong type each gives null without creating any object.
            if (string.IsNullOrEmpty(vmNetworkName) || string.IsNullOrEmpty(vmNetworkID) || !string.Equals(vmNetworkObjectType,"VMNetwork", StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = null;
            }
            else
            {
                MSHVMNetwork vmNetwork = new MSHVMNetwork(vmNetworkName, vmNetworkID);

                string strIsolType = null;
                SetStringFromPSPropertyInfo(vmNetworkPSProps["IsolationType"], ref strIsolType);
                // An empty or missing IsolationType leaves the constructor's default in place
                // instead of calling the converter with an empty string.
                if (!string.IsNullOrEmpty(strIsolType))
                {
                    vmNetwork.IsolationType = MSHVMNetwork.GetVmNetworkIsolationType(strIsolType);
                }

                bool boolValue = vmNetwork.IsPrivateVLan;
                SetBooleanFromPSPropertyInfo(vmNetworkPSProps["IsPrivateVlan"], ref boolValue);
                vmNetwork.IsPrivateVLan = boolValue;

                //Logical network details
                if (vmNetworkPSProps["LogicalNetwork"] != null && vmNetworkPSProps["LogicalNetwork"].Value is PSObject)
                {
                    // The nested LogicalNetwork object is used only for its ID, and for its other
                    // fields when no known network matches.
                    PSObject logicalNetPSObj = (PSObject)vmNetworkPSProps["LogicalNetwork"].Value;
                    PSMemberInfoCollection<PSPropertyInfo> logicalNetPSProps = logicalNetPSObj.Properties;

                    string strLogicalNetworkID = null;
                    SetGuidStringFromPSPropertyInfo(logicalNetPSProps["ID"], ref strLogicalNetworkID);
                    // Without an ID the VM network gets no logical network at all, even if the
                    // nested object carries a Name.
                    if (!string.IsNullOrEmpty(strLogicalNetworkID))
                    {
                        foreach (MSHLogicalNetwork existingNetwork in logicalNetworks)
                        {
                            // The first network in logicalNetworks whose ID matches exactly,
                            // case-sensitively, is reused, so VM networks that refer to the same
                            // known ID share one instance.
                            if (Operators.CompareString(existingNetwork.ID, strLogicalNetworkID, false)==0)
                            {
                                vmNetwork.LogicalNetwork = existingNetwork;
                                break;
                            }
                        }

                        // An unknown ID builds a new MSHLogicalNetwork attached only to this VM
                        // network. logicalNetworks is not changed, so two VM networks with the
                        // same unknown ID each get their own instance.
                        if (vmNetwork.LogicalNetwork == null)
                        {
                            var newLogicalNetwork = new MSHLogicalNetwork();
                            newLogicalNetwork.ID = strLogicalNetworkID;

                            string stringValue = newLogicalNetwork.Name;
                            SetStringFromPSPropertyInfo(logicalNetPSProps["Name"], ref stringValue);
                            newLogicalNetwork.Name = stringValue;

                            boolValue = newLogicalNetwork.NetworkVirtualizationEnabled;
                            SetBooleanFromPSPropertyInfo(logicalNetPSProps["NetworkVirtualizationEnabled"], ref boolValue);
                            newLogicalNetwork.NetworkVirtualizationEnabled = boolValue;

                            boolValue = newLogicalNetwork.IsLogicalNetworkDefinitionIsolated;
                            SetBooleanFromPSPropertyInfo(logicalNetPSProps["IsLogicalNetworkDefinitionIsolated"], ref boolValue);
                            newLogicalNetwork.IsLogicalNetworkDefinitionIsolated = boolValue;

                            vmNetwork.LogicalNetwork = newLogicalNetwork;
                        }
                    }
                }


                // VMSubnet may hold an ArrayList of subnets or a single subnet object; both shapes
                // end up in vmNetwork.VMSubnets.
                if (vmNetworkPSProps["VMSubnet"] != null && vmNetworkPSProps["VMSubnet"].Value is PSObject)
                {
                    PSObject vmSubnetPSObj = (PSObject)vmNetworkPSProps["VMSubnet"].Value;

                    object arrVMSNet = vmSubnetPSObj.BaseObject;
                    if (arrVMSNet is ArrayList)
                    {
                        ArrayList vmSubnets = (ArrayList)arrVMSNet;

                        foreach (object entry in vmSubnets)
                        {
                            if (entry is PSObject)
                            {
                                PSObject subnetPSObj = (PSObject)entry;
                                MSHVMSubnet vmSubnet = new MSHVMSubnet();

                                // A subnet is added only when SetVMSubnetProperties returns true;
                                // rejected ones are dropped.
                                if (SetVMSubnetProperties(subnetPSObj, vmSubnet, vmNetwork))
                                {
                                    vmNetwork.VMSubnets.Add(vmSubnet);
                                }
                            }
                        }
                    }
                    else 
                    {
                        // With no ArrayList inside, the wrapping PSObject itself is treated as the
                        // one subnet.
                        MSHVMSubnet vmSubnet = new MSHVMSubnet();

                        if (SetVMSubnetProperties(vmSubnetPSObj, vmSubnet, vmNetwork))
                        {
                            vmNetwork.VMSubnets.Add(vmSubnet);
                        }
                    }

                }



                returnValue = vmNetwork;

            }

            return returnValue;
        }

        /// <summary>
        /// Builds an MSHVirtualHardDisk from a PowerShell object. It returns null unless Name and
        /// ID are non-empty and ObjectType is "VirtualHardDisk". Once every field is copied, it
        /// derives LibraryShareName from the share path.
        /// </summary>
        private static MSHVirtualHardDisk SetVirtualHardDiskProperties(PSObject diskPSObject)
        {
            MSHVirtualHardDisk returnValue;
            PSMemberInfoCollection<PSPropertyInfo> diskPSProps = diskPSObject.Properties;

            string strDiskName = null;
            string strDiskID = null;
            string strDiskObjectType = null;
            SetStringFromPSPropertyInfo(diskPSProps["Name"], ref strDiskName);
            SetGuidStringFromPSPropertyInfo(diskPSProps["ID"], ref strDiskID);
            SetStringFromPSPropertyInfo(diskPSProps["ObjectType"], ref strDiskObjectType);
            if (string.IsNullOrEmpty(strDiskName) || string.IsNullOrEmpty(strDiskID) || !string.Equals(strDiskObjectType, "VirtualHardDisk", StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = null;
            }
            else
            {
                // Name and ID go through the constructor; every other field uses the
                // seed-and-write-back pattern.
                MSHVirtualHardDisk vhdDisk = new MSHVirtualHardDisk(strDiskName, strDiskID);

                string stringValue=null;

                stringValue = vhdDisk.Classification;
                SetStringFromPSPropertyInfo(diskPSProps["Classification"], ref stringValue);
                vhdDisk.Classification = stringValue;

                stringValue = vhdDisk.Description;
                SetStringFromPSPropertyInfo(diskPSProps["Description"], ref stringValue);
                vhdDisk.Description = stringValue;

                stringValue = vhdDisk.Directory;
                SetStringFromPSPropertyInfo(diskPSProps["Directory"], ref stringValue);
                vhdDisk.Directory = stringValue;


                bool boolValue = vhdDisk.Enabled;
                SetBooleanFromPSPropertyInfo(diskPSProps["Enabled"], ref boolValue);
                vhdDisk.Enabled = boolValue;

                stringValue = vhdDisk.HostId;
                SetGuidStringFromPSPropertyInfo(diskPSProps["HostId"], ref stringValue);
                vhdDisk.HostId = stringValue;

                stringValue = vhdDisk.HostName;
                SetStringFromPSPropertyInfo(diskPSProps["HostName"], ref stringValue);
                vhdDisk.HostName = stringValue;

                stringValue = vhdDisk.HostType;
                SetStringFromPSPropertyInfo(diskPSProps["HostType"], ref stringValue);
                vhdDisk.HostType = stringValue;

                stringValue = vhdDisk.HostVolume;
                SetStringFromPSPropertyInfo(diskPSProps["HostVolume"], ref stringValue);
                vhdDisk.HostVolume = stringValue;

                stringValue = vhdDisk.HostVolumeId;
                SetGuidStringFromPSPropertyInfo(diskPSProps["HostVolumeId"], ref stringValue);
                vhdDisk.HostVolumeId = stringValue;

                stringValue = vhdDisk.LibraryShareId;
                SetGuidStringFromPSPropertyInfo(diskPSProps["LibraryShareId"], ref stringValue);
                vhdDisk.LibraryShareId = stringValue;

                // MaximumSize and Size share one ulong local, and each read is seeded from its own
                // property first.
                ulong ulongValue = vhdDisk.MaximumSize;
                SetULongFromPSPropertyInfo(diskPSProps["MaximumSize"], ref ulongValue);
                vhdDisk.MaximumSize = ulongValue;

                boolValue = vhdDisk.SANCopyCapable;
                SetBooleanFromPSPropertyInfo(diskPSProps["SANCopyCapable"], ref boolValue);
                vhdDisk.SANCopyCapable = boolValue;

                stringValue = vhdDisk.SharePath;
                SetStringFromPSPropertyInfo(diskPSProps["SharePath"], ref stringValue);
                vhdDisk.SharePath = stringValue;

                ulongValue = vhdDisk.Size;
                SetULongFromPSPropertyInfo(diskPSProps["Size"], ref ulongValue);
                vhdDisk.Size = ulongValue;

                stringValue = vhdDisk.State;
                SetStringFromPSPropertyInfo(diskPSProps["State"], ref stringValue);
                vhdDisk.State = stringValue;
                
                stringValue = vhdDisk.VHDFormatType;
                SetStringFromPSPropertyInfo(diskPSProps["VHDFormatType"], ref stringValue);
                vhdDisk.VHDFormatType = stringValue;

                stringValue = vhdDisk.VHDType;
                SetStringFromPSPropertyInfo(diskPSProps["VHDType"], ref stringValue);
                vhdDisk.VHDType = stringValue;

                stringValue = vhdDisk.VirtualizationPlatform;
                SetStringFromPSPropertyInfo(diskPSProps["VirtualizationPlatform"], ref stringValue);
                vhdDisk.VirtualizationPlatform = stringValue;

                // LibraryShareName is derived only for disks whose HostType is "LibraryServer",
                // ignoring case, and that have a SharePath. The step has to come after HostType,
                // HostName and SharePath are read; on other disks it keeps its earlier value.
                if (string.Equals(vhdDisk.HostType,"LibraryServer", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(vhdDisk.SharePath))
                {
                    // The prefix is "\\" + HostName + "\". For HostName "lib01" it is "\\lib01\",
                    // and a path on another host does not match it.
                    string uncPath = string.Format("\\\\{0}\\", vhdDisk.HostName);
                    if (vhdDisk.SharePath.StartsWith(uncPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The prefix is stripped and the first path part is the share name.
                        // "\\lib01\Share1\VHDs\a.vhdx" becomes "Share1\VHDs\a.vhdx", which gives
                        // "Share1".
                        string[] arrVal = vhdDisk.SharePath.Remove(0, uncPath.Length).Split('\\');
                        if (arrVal.Length > 0)
                        {
                            vhdDisk.LibraryShareName = arrVal[0];
                        }
                    }
                }


                returnValue = vhdDisk;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds an MSHVirtualCOMPort, or returns null when Name or ID is empty or PortNumber
        /// could not be read.
        /// </summary>
        private static MSHVirtualCOMPort SetVirtualCOMPortProperties(PSObject comPortPSObject)
        {
            MSHVirtualCOMPort returnValue;
            PSMemberInfoCollection<PSPropertyInfo> comPortPSProps = comPortPSObject.Properties;

            string strComPort = null;
            string strComPortID = null;
            byte? byteValue = default(byte?);
            SetStringFromPSPropertyInfo(comPortPSProps["Name"], ref strComPort);
            SetGuidStringFromPSPropertyInfo(comPortPSProps["ID"], ref strComPortID);
            SetNullableByteFromPSPropertyInfo(comPortPSProps["PortNumber"], ref byteValue);
            // PortNumber is required, unlike HostPort and VMHostCOMPort below, which may stay
            // null.
            if (string.IsNullOrEmpty(strComPort) || string.IsNullOrEmpty(strComPortID) || byteValue == null)
            {
                returnValue = null;
            }
            else
            {
                // The null check above guarantees the byte? holds a value, so this cast cannot
                // throw.
                MSHVirtualCOMPort comPort = new MSHVirtualCOMPort(strComPort, strComPortID, (byte)byteValue);

                string stringValue=null;
                stringValue = comPort.Connection;
                SetStringFromPSPropertyInfo(comPortPSProps["Connection"], ref stringValue);
                comPort.Connection = stringValue;

                // byteValue is reused here after the constructor call, so the earlier
                // PortNumber value is overwritten on purpose.
                byteValue = comPort.HostPort;
                SetNullableByteFromPSPropertyInfo(comPortPSProps["HostPort"], ref byteValue);
                comPort.HostPort = byteValue;

                stringValue = comPort.NamedPipe;
                SetStringFromPSPropertyInfo(comPortPSProps["NamedPipe"], ref stringValue);
                comPort.NamedPipe = stringValue;


                stringValue = comPort.TextFile;
                SetStringFromPSPropertyInfo(comPortPSProps["TextFile"], ref stringValue);
                comPort.TextFile = stringValue;

                byteValue = comPort.VMHostCOMPort;
                SetNullableByteFromPSPropertyInfo(comPortPSProps["VMHostCOMPort"], ref byteValue);
                comPort.VMHostCOMPort = byteValue;

                // WaitForModem is a nullable bool, so an absent value can stay null instead of
                // turning into false.
                bool? boolValue = comPort.WaitForModem;
                SetNullableBooleanFromPSPropertyInfo(comPortPSProps["WaitForModem"], ref boolValue);
                comPort.WaitForModem = boolValue;

                returnValue = comPort;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds an MSHVirtualScsiAdapter, or returns null when no ID could be read. ID is the
        /// only required field; every other field may stay at the constructor's value.
        /// </summary>
        private static MSHVirtualScsiAdapter SetVirtualSCSIAdapterProperties(PSObject scsiAdapterPSObject)
        {
            MSHVirtualScsiAdapter returnValue;
            PSMemberInfoCollection<PSPropertyInfo> scsiAPSProps = scsiAdapterPSObject.Properties;

            string strAdapID = null;
            SetGuidStringFromPSPropertyInfo(scsiAPSProps["ID"], ref strAdapID);
            if (string.IsNullOrEmpty(strAdapID))
            {
                returnValue = null;
            }
            else
            {
                MSHVirtualScsiAdapter scsiAdap = new MSHVirtualScsiAdapter(strAdapID);

                byte? byteValue = default(byte?);
                string stringValue = null;

                // AdapterID and Bus are nullable bytes sharing one local, and each read is seeded
                // from its own property.
                byteValue = scsiAdap.AdapterID;
                SetNullableByteFromPSPropertyInfo(scsiAPSProps["AdapterID"], ref byteValue);
                scsiAdap.AdapterID = byteValue;

                byteValue = scsiAdap.Bus;
                SetNullableByteFromPSPropertyInfo(scsiAPSProps["Bus"], ref byteValue);
                scsiAdap.Bus = byteValue;

                stringValue = scsiAdap.Description;
                SetStringFromPSPropertyInfo(scsiAPSProps["Description"], ref stringValue);
                scsiAdap.Description = stringValue;

                stringValue = scsiAdap.Name;
                SetStringFromPSPropertyInfo(scsiAPSProps["Name"], ref stringValue);
                scsiAdap.Name = stringValue;

                stringValue = scsiAdap.SCSIControllerType;
                SetStringFromPSPropertyInfo(scsiAPSProps["SCSIControllerType"], ref stringValue);
                scsiAdap.SCSIControllerType = stringValue;
                
                bool? boolValue = scsiAdap.Shared;
                SetNullableBooleanFromPSPropertyInfo(scsiAPSProps["Shared"], ref boolValue);
                scsiAdap.Shared = boolValue;



                returnValue = scsiAdap;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds an MSHVirtualFloppyDisk, or returns null unless both Name and ID are non-empty.
        /// It does no ObjectType check. SetVirtualFloppyDriveProperties relies on it for both of
        /// its disk sources.
        /// </summary>
        private static MSHVirtualFloppyDisk SetVirtualFloppyDiskProperties(PSObject floppyDiskPSObject)
        {
            MSHVirtualFloppyDisk returnValue;
            PSMemberInfoCollection<PSPropertyInfo> floppyDiskPSProps = floppyDiskPSObject.Properties;

            string strVFDID = null;
            string strVFDName = null;
            SetStringFromPSPropertyInfo(floppyDiskPSProps["Name"], ref strVFDName);
            SetGuidStringFromPSPropertyInfo(floppyDiskPSProps["ID"], ref strVFDID);
            if (string.IsNullOrEmpty(strVFDID) || string.IsNullOrEmpty(strVFDName))
            {
                returnValue = null;
            }
            else
            {
                MSHVirtualFloppyDisk virtualFloppyDisk = new MSHVirtualFloppyDisk(strVFDName, strVFDID);

                string stringValue = null;

                stringValue = virtualFloppyDisk.Directory;
                SetStringFromPSPropertyInfo(floppyDiskPSProps["Directory"], ref stringValue);
                virtualFloppyDisk.Directory = stringValue;

                stringValue = virtualFloppyDisk.HostId;
                SetGuidStringFromPSPropertyInfo(floppyDiskPSProps["HostId"], ref stringValue);
                virtualFloppyDisk.HostId = stringValue;

                stringValue = virtualFloppyDisk.HostName;
                SetStringFromPSPropertyInfo(floppyDiskPSProps["HostName"], ref stringValue);
                virtualFloppyDisk.HostName = stringValue;

                stringValue = virtualFloppyDisk.HostType;
                SetStringFromPSPropertyInfo(floppyDiskPSProps["HostType"], ref stringValue);
                virtualFloppyDisk.HostType = stringValue;

                stringValue = virtualFloppyDisk.SharePath;
                SetStringFromPSPropertyInfo(floppyDiskPSProps["SharePath"], ref stringValue);
                virtualFloppyDisk.SharePath = stringValue;

                // Size is a nullable long, so an unknown size can stay null.
                long? longValue = virtualFloppyDisk.Size;
                SetNullableLongFromPSPropertyInfo(floppyDiskPSProps["Size"], ref longValue);
                virtualFloppyDisk.Size = longValue;

                stringValue = virtualFloppyDisk.State;
                SetStringFromPSPropertyInfo(floppyDiskPSProps["State"], ref stringValue);
                virtualFloppyDisk.State = stringValue;



                returnValue = virtualFloppyDisk;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds an MSHVirtualFloppyDrive and attaches its disk. The disk is either nested in the
        /// drive object or given separately as floppyDiskPSObject and matched by name. It returns
        /// null when the drive has no ID.
        /// </summary>
        private static MSHVirtualFloppyDrive SetVirtualFloppyDriveProperties(PSObject floppyDrivePSObject, PSObject floppyDiskPSObject)
        {
            MSHVirtualFloppyDrive returnValue;
            PSMemberInfoCollection<PSPropertyInfo> floppyDrivePSProps = floppyDrivePSObject.Properties;

            string strVFDID = null;
            SetGuidStringFromPSPropertyInfo(floppyDrivePSProps["ID"], ref strVFDID);
            // The ID only decides whether a drive is built; it is not passed to the drive.
            if (string.IsNullOrEmpty(strVFDID))
            {
                returnValue = null;
            }
            else
            {
                MSHVirtualFloppyDrive virtualFloppyDrive = new MSHVirtualFloppyDrive();

                string stringValue = null;

                stringValue = virtualFloppyDrive.Connection;
                SetStringFromPSPropertyInfo(floppyDrivePSProps["Connection"], ref stringValue);
                virtualFloppyDrive.Connection = stringValue;

                stringValue = virtualFloppyDrive.Description;
                SetStringFromPSPropertyInfo(floppyDrivePSProps["Description"], ref stringValue);
                virtualFloppyDrive.Description = stringValue;

                stringValue = virtualFloppyDrive.Name;
                SetStringFromPSPropertyInfo(floppyDrivePSProps["Name"], ref stringValue);
                virtualFloppyDrive.Name = stringValue;

                // The disk link is optional; with no VirtualFloppyDisk property the drive keeps
                // the constructor's value.
                if (floppyDrivePSProps["VirtualFloppyDisk"] != null)
                {
                    if (floppyDrivePSProps["VirtualFloppyDisk"].Value is PSObject)
                    {
                        PSObject innerDiskPSObject = (PSObject)floppyDrivePSProps["VirtualFloppyDisk"].Value;
                        
                        // A nested disk without Name or ID makes the helper return null, and that
                        // null is assigned.
                        virtualFloppyDrive.VirtualFloppyDisk = SetVirtualFloppyDiskProperties(innerDiskPSObject);
                    }
                    else if (floppyDrivePSProps["VirtualFloppyDisk"].Value is string && floppyDiskPSObject != null)
                    {
                        // When the drive holds only the disk's name, the separate disk object is
                        // parsed and kept only if its name matches.
                        string floppyDiskName = floppyDrivePSProps["VirtualFloppyDisk"].Value.ToString();
                        MSHVirtualFloppyDisk virtualFloppyDisk = SetVirtualFloppyDiskProperties(floppyDiskPSObject);
                        // string.Equals without a comparison type is ordinal and case-sensitive,
                        // so names that differ only in case do not link.
                        if (virtualFloppyDisk != null && string.Equals(floppyDiskName, virtualFloppyDisk.Name))
                        {
                            virtualFloppyDrive.VirtualFloppyDisk = virtualFloppyDisk;
                        }
                    }
                }


                // Returned even when no disk could be attached.
                returnValue = virtualFloppyDrive;
            }

            return returnValue;
        }
    }
}

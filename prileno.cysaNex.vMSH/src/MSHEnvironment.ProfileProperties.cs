/*
 * Builds the MSH model objects for virtual DVD drives, hardware profiles, guest OS profiles and
 * run-as accounts out of PowerShell PSObjects by reading named entries from each object's
 * Properties collection. Each builder first checks the identifying entries (ObjectType, ID, Name)
 * and returns null when they do not qualify. Otherwise it constructs the model and copies the
 * remaining entries one by one through the shared Set...FromPSPropertyInfo helpers. The
 * hardware-profile builder calls the DVD-drive builder for each element of its VirtualDVDDrives
 * list, and the guest OS builder calls the run-as-account builder for its three credential
 * entries, so nested PSObjects become nested models in one pass. All methods are static and keep
 * no state between calls.
 */
using System.Management.Automation;

namespace prileno.cysaNex.vMSH
{
    public partial class MSHEnvironment : VEConnector
    {
        #region Function implementations
        
        /// <summary>
        /// Returns null when the ID entry yields no GUID string, which lets callers such as the
        /// hardware-profile loop drop the element. Otherwise the drive is built with that ID and
        /// ten more entries are copied across. It does not look at ObjectType, so any PSObject
        /// whose ID converts to a non-empty string is accepted.
        /// </summary>
        private static MSHVirtualDVDDrive SetVirtualDVDDriveProperties(PSObject dvdDrivePSObject)
        {
            // Fetched once and indexed by entry name for every field below, so all lookups go
            // against the same property set.
            PSMemberInfoCollection<PSPropertyInfo> pSPropertyInfos = dvdDrivePSObject.Properties;

            string id = null;

            // ID goes through the GUID helper rather than the plain string helper. The helper's
            // result, not the raw entry value, decides whether a drive is created.
            MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["ID"], ref id);
            // Both null and empty count as missing, so a drive without a usable ID never reaches
            // the constructor.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            MSHVirtualDVDDrive mSHVirtualDVDDrive = new MSHVirtualDVDDrive(id);
            // Each field follows the same three steps: seed a local with the model's current
            // value, let the helper overwrite it by ref from the matching entry, then assign it
            // back. Whatever the helper leaves in the local, including the seeded value, is what
            // the model ends up with. Bus and Lun reuse one byte? local, which works because each
            // is reseeded from its own property before the helper call.
            byte? byteValue = mSHVirtualDVDDrive.Bus;
            MSHEnvironment.SetNullableByteFromPSPropertyInfo(pSPropertyInfos["Bus"], ref byteValue);
            mSHVirtualDVDDrive.Bus = byteValue;
            string stringValue = mSHVirtualDVDDrive.BusType;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["BusType"], ref stringValue);
            mSHVirtualDVDDrive.BusType = stringValue;
            stringValue = mSHVirtualDVDDrive.Connection;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Connection"], ref stringValue);
            mSHVirtualDVDDrive.Connection = stringValue;
            stringValue = mSHVirtualDVDDrive.Description;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Description"], ref stringValue);
            mSHVirtualDVDDrive.Description = stringValue;
            stringValue = mSHVirtualDVDDrive.HostDrive;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["HostDrive"], ref stringValue);
            mSHVirtualDVDDrive.HostDrive = stringValue;
            stringValue = mSHVirtualDVDDrive.ISO;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["ISO"], ref stringValue);
            mSHVirtualDVDDrive.ISO = stringValue;
            // ISOId, like ID, goes through the GUID helper, while ISO just above is read as a
            // plain string.
            stringValue = mSHVirtualDVDDrive.ISOId;
            MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["ISOId"], ref stringValue);
            mSHVirtualDVDDrive.ISOId = stringValue;
            bool? boolValue = mSHVirtualDVDDrive.ISOLinked;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["ISOLinked"], ref boolValue);
            mSHVirtualDVDDrive.ISOLinked = boolValue;
            byteValue = mSHVirtualDVDDrive.Lun;
            MSHEnvironment.SetNullableByteFromPSPropertyInfo(pSPropertyInfos["Lun"], ref byteValue);
            mSHVirtualDVDDrive.Lun = byteValue;
            stringValue = mSHVirtualDVDDrive.Name;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Name"], ref stringValue);
            mSHVirtualDVDDrive.Name = stringValue;
            // The drive is returned even if every optional entry was missing; only the ID is
            // required.
            return mSHVirtualDVDDrive;
        }

        /// <summary>
        /// Accepts three kinds of source object, chosen by the ObjectType entry. A HardwareProfile
        /// needs both Name and ID and gets them in the constructor, while a Template or VM gets a
        /// parameterless profile; any other type, or a missing ObjectType, returns null. After
        /// that, scalar entries are copied in a fixed sequence, and the COM port, SCSI adapter, DVD
        /// drive and floppy drive entries are converted through their own builders. The type
        /// comparison ignores case, so an ObjectType of "vm" or "TEMPLATE" is accepted.
        /// </summary>
        private static MSHHardwareProfile SetHardwareProfileProperties(PSObject hardwareProfilePSObject)
        {
            // The three enumerators are declared up front and each is assigned only inside its own
            // device loop below. Each stays null when the matching list is absent.
            System.Collections.IEnumerator enumerator = null;
            System.Collections.IEnumerator scsiEnumerator = null;
            System.Collections.IEnumerator dvdEnumerator = null;
            PSMemberInfoCollection<PSPropertyInfo> pSPropertyInfos = hardwareProfilePSObject.Properties;
            string objectType = null;
            // ObjectType is read before anything else because it picks which constructor runs and
            // whether the method continues at all.
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["ObjectType"], ref objectType);
            MSHHardwareProfile mSHHardwareProfile;
            string stringValue;
            if (string.Equals(objectType, "HardwareProfile", System.StringComparison.InvariantCultureIgnoreCase))
            {
                string id = null;
                string name = null;
                // Name and ID are read only on the HardwareProfile branch. Template and VM objects
                // are constructed without them even if those entries exist.
                MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Name"], ref name);
                MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["ID"], ref id);
                // Either value being null or empty rejects the whole profile. For example, a
                // HardwareProfile with a Name but no readable ID returns null before any other
                // entry is looked at.
                if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
                {
                    return null;
                }
                mSHHardwareProfile = new MSHHardwareProfile(name, id);
                // Description is copied only for a named HardwareProfile. On the Template and VM
                // branch the model keeps whatever Description its parameterless constructor
                // leaves.
                stringValue = mSHHardwareProfile.Description;
                MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Description"], ref stringValue);
                mSHHardwareProfile.Description = stringValue;
            }
            else if (string.Equals(objectType, "Template", System.StringComparison.InvariantCultureIgnoreCase) || string.Equals(objectType, "VM", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Template and VM sources produce an unnamed profile. From here on all three
                // source types share the same copy sequence, so any field added below applies to
                // each of them.
                mSHHardwareProfile = new MSHHardwareProfile();
            }
            else
            {
                // An unrecognised or missing ObjectType ends the conversion with null before any
                // other entry is read.
                return null;
            }
            // BootOrder is copied as a whole string array through the array helper. The model's
            // current array is passed in, so it remains the result if the helper leaves the ref
            // untouched.
            string[] stringArray = mSHHardwareProfile.BootOrder;
            MSHEnvironment.SetStringArrayFromPSPropertyInfo(pSPropertyInfos["BootOrder"], ref stringArray);
            mSHHardwareProfile.BootOrder = stringArray;
            stringValue = mSHHardwareProfile.CapabilityProfile;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["CapabilityProfile"], ref stringValue);
            mSHHardwareProfile.CapabilityProfile = stringValue;
            // The CPU fields use different nullable widths: CPUCount and
            // CPUPerVirtualNumaNodeMaximum are byte?, while CPUMax and CPUReserve are int?. Each
            // field must go through the helper matching its property's type, because a ref
            // argument has to match exactly to compile.
            byte? byteValue = mSHHardwareProfile.CPUCount;
            MSHEnvironment.SetNullableByteFromPSPropertyInfo(pSPropertyInfos["CPUCount"], ref byteValue);
            mSHHardwareProfile.CPUCount = byteValue;
            int? intValue = mSHHardwareProfile.CPUMax;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["CPUMax"], ref intValue);
            mSHHardwareProfile.CPUMax = intValue;
            byteValue = mSHHardwareProfile.CPUPerVirtualNumaNodeMaximum;
            MSHEnvironment.SetNullableByteFromPSPropertyInfo(pSPropertyInfos["CPUPerVirtualNumaNodeMaximum"], ref byteValue);
            mSHHardwareProfile.CPUPerVirtualNumaNodeMaximum = byteValue;
            intValue = mSHHardwareProfile.CPUReserve;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["CPUReserve"], ref intValue);
            mSHHardwareProfile.CPUReserve = intValue;
            stringValue = mSHHardwareProfile.CPUType;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["CPUType"], ref stringValue);
            mSHHardwareProfile.CPUType = stringValue;
            intValue = mSHHardwareProfile.DiskIO;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["DiskIO"], ref intValue);
            mSHHardwareProfile.DiskIO = intValue;
            intValue = mSHHardwareProfile.DynamicMemoryBufferPercentage;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["DynamicMemoryBufferPercentage"], ref intValue);
            mSHHardwareProfile.DynamicMemoryBufferPercentage = intValue;
            bool? boolValue = mSHHardwareProfile.DynamicMemoryEnabled;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["DynamicMemoryEnabled"], ref boolValue);
            mSHHardwareProfile.DynamicMemoryEnabled = boolValue;
            intValue = mSHHardwareProfile.DynamicMemoryMaximumMB;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["DynamicMemoryMaximumMB"], ref intValue);
            mSHHardwareProfile.DynamicMemoryMaximumMB = intValue;
            intValue = mSHHardwareProfile.DynamicMemoryMinimumMB;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["DynamicMemoryMinimumMB"], ref intValue);
            mSHHardwareProfile.DynamicMemoryMinimumMB = intValue;
            intValue = mSHHardwareProfile.ExpectedCPUUtilization;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["ExpectedCPUUtilization"], ref intValue);
            mSHHardwareProfile.ExpectedCPUUtilization = intValue;
            stringValue = mSHHardwareProfile.FirstBootDevice;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["FirstBootDevice"], ref stringValue);
            mSHHardwareProfile.FirstBootDevice = stringValue;
            intValue = mSHHardwareProfile.Generation;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["Generation"], ref intValue);
            mSHHardwareProfile.Generation = intValue;
            // HAVMPriority is the only unsigned field here and so the only one routed through the
            // uint? helper. It gets its own local rather than sharing intValue.
            uint? uintValue = mSHHardwareProfile.HAVMPriority;
            MSHEnvironment.SetNullableUIntegerFromPSPropertyInfo(pSPropertyInfos["HAVMPriority"], ref uintValue);
            mSHHardwareProfile.HAVMPriority = uintValue;
            boolValue = mSHHardwareProfile.IsDRProtectionRequired;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["IsDRProtectionRequired"], ref boolValue);
            mSHHardwareProfile.IsDRProtectionRequired = boolValue;
            boolValue = mSHHardwareProfile.IsHighlyAvailable;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["IsHighlyAvailable"], ref boolValue);
            mSHHardwareProfile.IsHighlyAvailable = boolValue;
            boolValue = mSHHardwareProfile.LimitCPUForMigration;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["LimitCPUForMigration"], ref boolValue);
            mSHHardwareProfile.LimitCPUForMigration = boolValue;
            boolValue = mSHHardwareProfile.LimitCPUFunctionality;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["LimitCPUFunctionality"], ref boolValue);
            mSHHardwareProfile.LimitCPUFunctionality = boolValue;
            intValue = mSHHardwareProfile.Memory;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["Memory"], ref intValue);
            mSHHardwareProfile.Memory = intValue;
            intValue = mSHHardwareProfile.MemoryPerVirtualNumaNodeMaximumMB;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["MemoryPerVirtualNumaNodeMaximumMB"], ref intValue);
            mSHHardwareProfile.MemoryPerVirtualNumaNodeMaximumMB = intValue;
            intValue = mSHHardwareProfile.MemoryWeight;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["MemoryWeight"], ref intValue);
            mSHHardwareProfile.MemoryWeight = intValue;
            intValue = mSHHardwareProfile.MonitorMaximumCount;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["MonitorMaximumCount"], ref intValue);
            mSHHardwareProfile.MonitorMaximumCount = intValue;
            stringValue = mSHHardwareProfile.MonitorResolutionMaximum;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["MonitorResolutionMaximum"], ref stringValue);
            mSHHardwareProfile.MonitorResolutionMaximum = stringValue;
            intValue = mSHHardwareProfile.NetworkUtilization;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["NetworkUtilization"], ref intValue);
            mSHHardwareProfile.NetworkUtilization = intValue;
            boolValue = mSHHardwareProfile.NumaIsolationRequired;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["NumaIsolationRequired"], ref boolValue);
            mSHHardwareProfile.NumaIsolationRequired = boolValue;
            boolValue = mSHHardwareProfile.NumLockEnabled;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["NumLockEnabled"], ref boolValue);
            mSHHardwareProfile.NumLockEnabled = boolValue;
            stringValue = mSHHardwareProfile.Owner;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Owner"], ref stringValue);
            mSHHardwareProfile.Owner = stringValue;
            intValue = mSHHardwareProfile.RecoveryPointObjective;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["RecoveryPointObjective"], ref intValue);
            mSHHardwareProfile.RecoveryPointObjective = intValue;
            intValue = mSHHardwareProfile.RelativeWeight;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["RelativeWeight"], ref intValue);
            mSHHardwareProfile.RelativeWeight = intValue;
            boolValue = mSHHardwareProfile.SecureBootEnabled;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["SecureBootEnabled"], ref boolValue);
            mSHHardwareProfile.SecureBootEnabled = boolValue;
            // ServerConnection is converted only when the entry exists and holds a nested
            // PSObject. The null check comes first, so Value is never read on a missing entry.
            // When the entry is skipped, the model's ServerConnection is left as it was.
            if (pSPropertyInfos["ServerConnection"] != null && (pSPropertyInfos["ServerConnection"].Value is PSObject))
            {
                PSObject value = (PSObject)pSPropertyInfos["ServerConnection"].Value;
                // The nested object is handed to SetVMMServerProperties and its return value is
                // assigned directly.
                mSHHardwareProfile.ServerConnection = MSHEnvironment.SetVMMServerProperties(value);
            }

            stringValue = mSHHardwareProfile.UserRole;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["UserRole"], ref stringValue);
            mSHHardwareProfile.UserRole = stringValue;
            stringValue = mSHHardwareProfile.UserRoleID;
            // UserRoleID is read through the GUID helper, the same way as ID.
            MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["UserRoleID"], ref stringValue);
            mSHHardwareProfile.UserRoleID = stringValue;
            byteValue = mSHHardwareProfile.VirtualNumaNodesPerSocketMaximum;
            MSHEnvironment.SetNullableByteFromPSPropertyInfo(pSPropertyInfos["VirtualNumaNodesPerSocketMaximum"], ref byteValue);
            mSHHardwareProfile.VirtualNumaNodesPerSocketMaximum = byteValue;
            boolValue = mSHHardwareProfile.VirtualVideoAdapterEnabled;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["VirtualVideoAdapterEnabled"], ref boolValue);
            mSHHardwareProfile.VirtualVideoAdapterEnabled = boolValue;
            stringValue = mSHHardwareProfile.VMMServer;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["VMMServer"], ref stringValue);
            mSHHardwareProfile.VMMServer = stringValue;
            // Each device list is read only when its entry holds a PSObject whose BaseObject is an
            // ArrayList. A list wrapped in any other collection type, or a single non-list object,
            // adds nothing to VirtualCOMPorts.
            if (pSPropertyInfos["VirtualCOMPorts"] != null && (pSPropertyInfos["VirtualCOMPorts"].Value is PSObject))
            {
                PSObject comPorts = (PSObject)pSPropertyInfos["VirtualCOMPorts"].Value;
                if (comPorts.BaseObject is System.Collections.ArrayList)
                {
                    System.Collections.ArrayList comPortList = (System.Collections.ArrayList)comPorts.BaseObject;
                    enumerator = comPortList.GetEnumerator();
                    // Elements that are not PSObjects are skipped, and so are elements whose
                    // builder returns null. The model's list therefore gains only converted ports,
                    // in source order.
                    while (enumerator.MoveNext())
                    {
                        object current = enumerator.Current;
                        if (!(current is PSObject))
                        {
                            continue;
                        }
                        MSHVirtualCOMPort mSHVirtualCOMPort = MSHEnvironment.SetVirtualCOMPortProperties((PSObject)current);
                        if (mSHVirtualCOMPort == null)
                        {
                            continue;
                        }
                        // Add appends to the list already on the model, so any ports already in it
                        // stay ahead of the converted ones.
                        mSHHardwareProfile.VirtualCOMPorts.Add(mSHVirtualCOMPort);
                    }
                }
            }
            // SCSI adapters follow the same guard-and-filter sequence as the COM ports, with
            // SetVirtualSCSIAdapterProperties as the element builder.
            if (pSPropertyInfos["VirtualSCSIAdapters"] != null && (pSPropertyInfos["VirtualSCSIAdapters"].Value is PSObject))
            {
                PSObject scsiAdapters = (PSObject)pSPropertyInfos["VirtualSCSIAdapters"].Value;
                if (scsiAdapters.BaseObject is System.Collections.ArrayList)
                {
                    System.Collections.ArrayList scsiAdapterList = (System.Collections.ArrayList)scsiAdapters.BaseObject;
                    scsiEnumerator = scsiAdapterList.GetEnumerator();
                    while (scsiEnumerator.MoveNext())
                    {
                        object current = scsiEnumerator.Current;
                        if (!(current is PSObject))
                        {
                            continue;
                        }
                        MSHVirtualScsiAdapter mSHVirtualScsiAdapter = MSHEnvironment.SetVirtualSCSIAdapterProperties((PSObject)current);
                        if (mSHVirtualScsiAdapter == null)
                        {
                            continue;
                        }
                        mSHHardwareProfile.VirtualSCSIAdapters.Add(mSHVirtualScsiAdapter);
                    }
                }
            }
            // DVD drives use SetVirtualDVDDriveProperties from this file, so an element without a
            // usable ID is dropped here because that builder returns null for it. Example: a list
            // of three elements where one is a plain string and one lacks an ID yields one drive
            // in VirtualDVDDrives.
            if (pSPropertyInfos["VirtualDVDDrives"] != null && (pSPropertyInfos["VirtualDVDDrives"].Value is PSObject))
            {
                PSObject dvdDrives = (PSObject)pSPropertyInfos["VirtualDVDDrives"].Value;
                if (dvdDrives.BaseObject is System.Collections.ArrayList)
                {
                    System.Collections.ArrayList dvdDriveList = (System.Collections.ArrayList)dvdDrives.BaseObject;
                    dvdEnumerator = dvdDriveList.GetEnumerator();
                    while (dvdEnumerator.MoveNext())
                    {
                        object current = dvdEnumerator.Current;
                        if (!(current is PSObject))
                        {
                            continue;
                        }
                        MSHVirtualDVDDrive mSHVirtualDVDDrive = MSHEnvironment.SetVirtualDVDDriveProperties((PSObject)current);
                        if (mSHVirtualDVDDrive == null)
                        {
                            continue;
                        }
                        mSHHardwareProfile.VirtualDVDDrives.Add(mSHVirtualDVDDrive);
                    }
                }
            }
            // The floppy disk entry is only gathered here and is never stored on the profile by
            // itself. It is passed to the floppy drive builder, and stays null when the entry is
            // missing or is not a PSObject.
            PSObject floppyDiskPSObject = null;
            if (pSPropertyInfos["VirtualFloppyDisk"] != null && (pSPropertyInfos["VirtualFloppyDisk"].Value is PSObject))
            {
                floppyDiskPSObject = (PSObject)pSPropertyInfos["VirtualFloppyDisk"].Value;
            }
            // Without a VirtualFloppyDrive PSObject no drive is built, even when a floppy disk
            // object was found above.
            if (pSPropertyInfos["VirtualFloppyDrive"] != null && (pSPropertyInfos["VirtualFloppyDrive"].Value is PSObject))
            {
                MSHVirtualFloppyDrive mSHVirtualFloppyDrive = MSHEnvironment.SetVirtualFloppyDriveProperties((PSObject)pSPropertyInfos["VirtualFloppyDrive"].Value, floppyDiskPSObject);
                // A null result leaves the model's existing VirtualFloppyDrive in place rather
                // than overwriting it.
                if (mSHVirtualFloppyDrive != null)
                {
                    mSHHardwareProfile.VirtualFloppyDrive = mSHVirtualFloppyDrive;
                }
            }
            // The profile is returned once the type and identity checks pass, however many
            // optional entries or device lists were missing.
            return mSHHardwareProfile;
        }

        /// <summary>
        /// Works like the hardware-profile builder but with a narrower type check. A GuestOSProfile
        /// needs Name and ID, a Template gets a parameterless profile, and everything else,
        /// including VM, returns null. The nested credentials, operating system, server features,
        /// sysprep script and server connection are each converted by their own builder.
        /// </summary>
        private static MSHGuestOSProfile SetGuestOSProfileProperties(PSObject guestOSProfilePSObject)
        {
            System.Collections.IEnumerator enumerator = null;
            PSMemberInfoCollection<PSPropertyInfo> pSPropertyInfos = guestOSProfilePSObject.Properties;
            string objectType = null;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["ObjectType"], ref objectType);
            MSHGuestOSProfile mSHGuestOSProfile;
            string stringValue;
            // String.Equals with two strings compares ordinally, so the value must match
            // "GuestOSProfile" exactly, including case. For example, "template" fails here,
            // although the hardware builder's case-insensitive check accepts it. A null ObjectType
            // matches neither branch and returns null.
            if (System.String.Equals(objectType, "GuestOSProfile"))
            {
                string id = null;
                string name = null;
                MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Name"], ref name);
                MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["ID"], ref id);
                // A GuestOSProfile missing either its ID or its Name is rejected as a whole, and
                // no other entry is read.
                if (System.String.IsNullOrEmpty(id) || System.String.IsNullOrEmpty(name))
                {
                    return null;
                }
                mSHGuestOSProfile = new MSHGuestOSProfile(name, id);
                stringValue = mSHGuestOSProfile.Description;
                MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Description"], ref stringValue);
                mSHGuestOSProfile.Description = stringValue;
            }
            else if (System.String.Equals(objectType, "Template"))
            {
                mSHGuestOSProfile = new MSHGuestOSProfile();
            }
            else
            {
                return null;
            }
            // From here on the Template and GuestOSProfile branches share the copy sequence, using
            // the same seed-call-assign pattern as the drive and hardware builders.
            stringValue = mSHGuestOSProfile.Admin;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Admin"], ref stringValue);
            mSHGuestOSProfile.Admin = stringValue;
            // For the admin password only a nullable HasValue flag is read from the entry and
            // stored on the model.
            bool? boolValue = mSHGuestOSProfile.AdminPasswordHasValue;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["AdminPasswordHasValue"], ref boolValue);
            mSHGuestOSProfile.AdminPasswordHasValue = boolValue;
            // Each of the three credential entries (AdminPasswordRunAsAccount,
            // AutoLogonCredential, JoinDomainRunAsAccount) is converted only when it holds a
            // PSObject. The builder's result is assigned as returned, so a nested object that is
            // not a RunAsAccount with a Name and an ID sets the property to null.
            if (pSPropertyInfos["AdminPasswordRunAsAccount"] != null && (pSPropertyInfos["AdminPasswordRunAsAccount"].Value is PSObject))
            {
                mSHGuestOSProfile.AdminPasswordRunAsAccount = MSHEnvironment.SetRunAsAccountProperties((PSObject)pSPropertyInfos["AdminPasswordRunAsAccount"].Value);
            }
            uint? uintValue = mSHGuestOSProfile.AutoLogonCount;
            MSHEnvironment.SetNullableUIntegerFromPSPropertyInfo(pSPropertyInfos["AutoLogonCount"], ref uintValue);
            mSHGuestOSProfile.AutoLogonCount = uintValue;
            if (pSPropertyInfos["AutoLogonCredential"] != null && (pSPropertyInfos["AutoLogonCredential"].Value is PSObject))
            {
                mSHGuestOSProfile.AutoLogonCredential = MSHEnvironment.SetRunAsAccountProperties((PSObject)pSPropertyInfos["AutoLogonCredential"].Value);
            }
            stringValue = mSHGuestOSProfile.ComputerName;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["ComputerName"], ref stringValue);
            mSHGuestOSProfile.ComputerName = stringValue;
            stringValue = mSHGuestOSProfile.DNSDomainName;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["DNSDomainName"], ref stringValue);
            mSHGuestOSProfile.DNSDomainName = stringValue;
            stringValue = mSHGuestOSProfile.DomainAdmin;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["DomainAdmin"], ref stringValue);
            mSHGuestOSProfile.DomainAdmin = stringValue;
            boolValue = mSHGuestOSProfile.DomainAdminPasswordHasValue;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["DomainAdminPasswordHasValue"], ref boolValue);
            mSHGuestOSProfile.DomainAdminPasswordHasValue = boolValue;
            stringValue = mSHGuestOSProfile.DomainJoinOrganizationalUnit;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["DomainJoinOrganizationalUnit"], ref stringValue);
            mSHGuestOSProfile.DomainJoinOrganizationalUnit = stringValue;
            stringValue = mSHGuestOSProfile.FullName;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["FullName"], ref stringValue);
            mSHGuestOSProfile.FullName = stringValue;
            // GuiRunOnceCommands is copied as a whole array through the array helper, like
            // BootOrder on hardware profiles.
            string[] stringArray = mSHGuestOSProfile.GuiRunOnceCommands;
            MSHEnvironment.SetStringArrayFromPSPropertyInfo(pSPropertyInfos["GuiRunOnceCommands"], ref stringArray);
            mSHGuestOSProfile.GuiRunOnceCommands = stringArray;
            stringValue = mSHGuestOSProfile.JoinDomain;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["JoinDomain"], ref stringValue);
            mSHGuestOSProfile.JoinDomain = stringValue;
            if (pSPropertyInfos["JoinDomainRunAsAccount"] != null && (pSPropertyInfos["JoinDomainRunAsAccount"].Value is PSObject))
            {
                PSObject value = (PSObject)pSPropertyInfos["JoinDomainRunAsAccount"].Value;
                mSHGuestOSProfile.JoinDomainRunAsAccount = MSHEnvironment.SetRunAsAccountProperties(value);
            }
            stringValue = mSHGuestOSProfile.JoinWorkgroup;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["JoinWorkgroup"], ref stringValue);
            mSHGuestOSProfile.JoinWorkgroup = stringValue;
            stringValue = mSHGuestOSProfile.KeyFile;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["KeyFile"], ref stringValue);
            mSHGuestOSProfile.KeyFile = stringValue;
            stringValue = mSHGuestOSProfile.KeyString;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["KeyString"], ref stringValue);
            mSHGuestOSProfile.KeyString = stringValue;
            boolValue = mSHGuestOSProfile.MergeAnswerFile;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["MergeAnswerFile"], ref boolValue);
            mSHGuestOSProfile.MergeAnswerFile = boolValue;
            // OperatingSystem and SysprepScript are converted by their builders and assigned
            // directly. When an entry is absent or is not a PSObject, the model keeps its current
            // value.
            if (pSPropertyInfos["OperatingSystem"] != null && (pSPropertyInfos["OperatingSystem"].Value is PSObject))
            {
                MSHOperatingSystem mSHOperatingSystem = MSHEnvironment.SetOperatingSystemProperties((PSObject)pSPropertyInfos["OperatingSystem"].Value);
                mSHGuestOSProfile.OperatingSystem = mSHOperatingSystem;
            }
            stringValue = mSHGuestOSProfile.OrgName;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["OrgName"], ref stringValue);
            mSHGuestOSProfile.OrgName = stringValue;
            boolValue = mSHGuestOSProfile.ProductKeyHasValue;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["ProductKeyHasValue"], ref boolValue);
            mSHGuestOSProfile.ProductKeyHasValue = boolValue;
            if (pSPropertyInfos["ServerConnection"] != null && (pSPropertyInfos["ServerConnection"].Value is PSObject))
            {
                PSObject serverConnection = (PSObject)pSPropertyInfos["ServerConnection"].Value;
                mSHGuestOSProfile.ServerConnection = MSHEnvironment.SetVMMServerProperties(serverConnection);
            }
            // Server features follow the same ArrayList-only, skip-on-null loop as the hardware
            // device lists, and each converted feature is appended to the model's ServerFeatures.
            if (pSPropertyInfos["ServerFeatures"] != null && (pSPropertyInfos["ServerFeatures"].Value is PSObject))
            {
                PSObject serverFeatures = (PSObject)pSPropertyInfos["ServerFeatures"].Value;
                if (serverFeatures.BaseObject is System.Collections.ArrayList)
                {
                    System.Collections.ArrayList baseObject = (System.Collections.ArrayList)serverFeatures.BaseObject;
                    enumerator = baseObject.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        object current = enumerator.Current;
                        if (!(current is PSObject))
                        {
                            continue;
                        }
                        MSHServerFeature mSHServerFeature = MSHEnvironment.SetServerFeatureProperties((PSObject)current);
                        if (mSHServerFeature == null)
                        {
                            continue;
                        }
                        mSHGuestOSProfile.ServerFeatures.Add(mSHServerFeature);
                    }
                }
            }
            if (pSPropertyInfos["SysprepScript"] != null && (pSPropertyInfos["SysprepScript"].Value is PSObject))
            {
                MSHScript mSHScript = MSHEnvironment.SetScriptProperties((PSObject)pSPropertyInfos["SysprepScript"].Value);
                mSHGuestOSProfile.SysprepScript = mSHScript;
            }
            // TimeZone is held as int? and copied through the integer helper.
            int? intValue = mSHGuestOSProfile.TimeZone;
            MSHEnvironment.SetNullableIntegerFromPSPropertyInfo(pSPropertyInfos["TimeZone"], ref intValue);
            mSHGuestOSProfile.TimeZone = intValue;
            // UnattendSettings goes through the hashtable helper with a Dictionary<string, string>
            // local. The model's current dictionary is the seed, and whatever dictionary the
            // helper leaves is assigned back.
            System.Collections.Generic.Dictionary<string, string> unattendSettings = mSHGuestOSProfile.UnattendSettings;
            MSHEnvironment.SetHashtableFromPSPropertyInfo(pSPropertyInfos["UnattendSettings"], ref unattendSettings);
            mSHGuestOSProfile.UnattendSettings = unattendSettings;
            stringValue = mSHGuestOSProfile.UserRole;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["UserRole"], ref stringValue);
            mSHGuestOSProfile.UserRole = stringValue;
            stringValue = mSHGuestOSProfile.UserRoleID;
            MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["UserRoleID"], ref stringValue);
            mSHGuestOSProfile.UserRoleID = stringValue;
            // Once a recognised ObjectType is found, only the identity check on the GuestOSProfile
            // branch can make this method return null.
            return mSHGuestOSProfile;
        }

        /// <summary>
        /// ObjectType, Name and ID are all read before a single check, and all three must pass.
        /// ObjectType must be RunAsAccount, ignoring case, and both ID and Name must be non-empty.
        /// There is no unnamed variant, so every account returned carries a name and an ID.
        /// </summary>
        private static MSHRunAsAccount SetRunAsAccountProperties(PSObject runAsAccountPSObject)
        {
            PSMemberInfoCollection<PSPropertyInfo> pSPropertyInfos = runAsAccountPSObject.Properties;
            string objectType = null;
            string name = null;
            string id = null;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["ObjectType"], ref objectType);
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Name"], ref name);
            MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["ID"], ref id);
            // Example: an object with ObjectType "runasaccount", a Name and a readable ID passes.
            // The same object with an empty Name returns null, and so does any guest OS credential
            // property that points at it.
            if (!string.Equals(objectType, "RunAsAccount", System.StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
            {
                return null;
            }
            MSHRunAsAccount mSHRunAsAccount = new MSHRunAsAccount(name, id);
            string stringValue = mSHRunAsAccount.Description;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Description"], ref stringValue);
            mSHRunAsAccount.Description = stringValue;
            stringValue = mSHRunAsAccount.Domain;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["Domain"], ref stringValue);
            mSHRunAsAccount.Domain = stringValue;
            bool? boolValue = mSHRunAsAccount.IsBuiltIn;
            MSHEnvironment.SetNullableBooleanFromPSPropertyInfo(pSPropertyInfos["IsBuiltIn"], ref boolValue);
            mSHRunAsAccount.IsBuiltIn = boolValue;
            stringValue = mSHRunAsAccount.UserName;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["UserName"], ref stringValue);
            mSHRunAsAccount.UserName = stringValue;
            stringValue = mSHRunAsAccount.UserRole;
            MSHEnvironment.SetStringFromPSPropertyInfo(pSPropertyInfos["UserRole"], ref stringValue);
            mSHRunAsAccount.UserRole = stringValue;
            // The entry looked up is UserRoleID and it is read through the GUID helper, though the
            // model property is spelled UserRoleId.
            stringValue = mSHRunAsAccount.UserRoleId;
            MSHEnvironment.SetGuidStringFromPSPropertyInfo(pSPropertyInfos["UserRoleID"], ref stringValue);
            mSHRunAsAccount.UserRoleId = stringValue;
            // The account is returned with whatever optional fields the helpers supplied.
            // Description, Domain, IsBuiltIn, UserName and UserRole are not required.
            return mSHRunAsAccount;
        }
        #endregion

    }
}

/*
 * Keeps the choices for cloning one virtual machine from a template and converts them between
 * these fields and rows of a settings table. These choices are placement items, network adapters,
 * SCVMM options and guest customization. A usable instance comes from the VEType constructor,
 * Clear(VEType) or Initialize, which build the structure items that loading and saving
 * dereference. LoadProperties walks a DataRow array and switches on each SettingID to fill fields.
 * PropertiesInDataTable walks the fields in a fixed order and appends one row per setting under a
 * running negative ID. Clone and Copy give a separate instance whose nested objects are copied,
 * for editing without touching the source.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using prileno.cysaNex.GuestCustomization;
using prileno.vSIT;

namespace prileno.cysaNex
{
    /// <summary>
    /// Settings for creating one virtual machine from a template. The object round-trips through
    /// setting rows: LoadProperties reads them and PropertiesInDataTable writes them, with both
    /// sides keyed by VESettings. A field added here needs a case in both methods, or it will not
    /// survive a save and reload.
    /// </summary>
    public class PropertiesToCommit : ICloneable
    {
        /// <summary>
        /// Placement items for the new machine. Each is null after the parameterless constructor or
        /// Clear, and Initialize gives each its VEType and MyType. LoadProperties fills Identifier
        /// and Name, plus DisplayName for VMFolder, from rows, and saving writes those back. Type
        /// rows exist only for Cluster, Host, Datastore and ResourcePool besides the virtual
        /// machine, so the other items get their type from Initialize alone.
        /// </summary>
        public VEStructureItem Environment;
        public VEStructureItem Datacenter;
        public VEStructureItem Datastore;
        public VEStructureItem Cluster;
        public VEStructureItem Host;
        public VEStructureItem ResourcePool;
        public VEStructureItem VMFolder;

        /// <summary>
        /// The template machine being cloned. Its identifier, name and MyType each have their own
        /// row, so all three survive a save and reload. MyType starts as VirtualMachine from
        /// Initialize, and a TemplateVMType row replaces it on load.
        /// </summary>
        public VEStructureItem VirtualMachineItem;
        /// <summary>
        /// Any int value round-trips here: it is saved through int.ToString and read back with
        /// Convert.ToInt32. For example 3 is written as "3" and loads as 3. A stored value that is
        /// not integer text stops the load with an exception.
        /// </summary>
        public int HardDiskFormat;
        /// <summary>
        /// Saved under TemplatePowerOnByCreate through BooleanToString and read back through
        /// StringToBoolean. The row is written in every save, whatever the value, so a reload
        /// always sets it.
        /// </summary>
        public bool PowerOn;
        /// <summary>
        /// Clear and Initialize reset this to an empty string and Clone copies it. No setting row
        /// carries it, so LoadProperties never sets it.
        /// </summary>
        public string VMDescription;
        /// <summary>
        /// Clear does not touch this field, so it keeps its old value across a plain Clear.
        /// Initialize sets it to an empty string, while the parameterless constructor leaves it
        /// null. Clone copies it, and no setting row carries it.
        /// </summary>
        public string VMName;

        /// <summary>
        /// Adapters keyed by slot. LoadProperties uses key 0 for the adapter built from the older
        /// single-network rows and keys 1 to 4 for controller rows. Clone renumbers the keys from
        /// 0. When saving only the sort order matters, because PropertiesInDataTable numbers
        /// controllers by position.
        /// </summary>
        public SortedList<int, NetworkAdapterOptions> Networks;

        /// <summary>
        /// When true, the saved rows contain no controller entries. The adapters already in
        /// Networks still stay in memory and are still copied by Clone, so turning this back off
        /// before a save writes them again.
        /// </summary>
        public bool UseSameNetworksAsSource;
        
        /// <summary>
        /// Only Clone reads or writes this field. Clear and Initialize leave it alone and no
        /// setting row carries it, so it starts at the int default of 0 and keeps whatever a caller
        /// assigns.
        /// </summary>
        public int TreenodeItemID;

        /// <summary>
        /// StoreInLibrary, FilePath, AddPathToList and PinToPath are written on every save, the
        /// path even when null, and each has a matching LoadProperties case.
        /// </summary>
        public bool SCVMMStoreInLibrary;
        public string SCVMMFilePath;
        /// <summary>
        /// Has no setting row. Clear and Initialize set it to null, so it exists only in memory.
        /// </summary>
        public VEFilePathPart SCVMMFilePathPart;
        public bool SCVMMAddPathToList;
        public bool SCVMMPinToPath;

        /// <summary>
        /// Null is the starting state for these four, set by Clear and Initialize. Clone assigns
        /// the nullable values directly, which carries both the value and its HasValue state.
        /// </summary>
        public bool? SCVMMBlockDynamicOptimization;
        public string SCVMMStartAction;
        public string SCVMMStopAction;
        public int? SCVMMDelayStartSeconds;

        // guest customization
        public GuestOsFamily GuestCustomizationOsFamily;
        /// <summary>
        /// Setting this to true has no effect on saving while GuestCustomizationOsFamily is still
        /// Unsupported, which is its value after Clear and Initialize. Both must change before the
        /// detailed guest rows are written.
        /// </summary>
        public bool GuestCustomizationCustomizeGuestOS;
        /// <summary>
        /// Clear and Initialize replace this with a new instance, so a reference a caller kept to
        /// the old one no longer affects this object. LoadProperties writes into whichever instance
        /// is here when it runs.
        /// </summary>
        public GuestCustomizationProperties GuestCustomizationProperties;


        /// <summary>
        /// Used by Clone as the blank target. Afterwards Networks is an empty list,
        /// GuestCustomizationProperties is a new instance, GuestCustomizationOsFamily is
        /// Unsupported, VMName is null and TreenodeItemID is 0.
        /// </summary>
        public PropertiesToCommit()
        {
            this.Environment = null;
            this.Datacenter = null;
            this.Datastore = null;
            this.Cluster = null;
            this.Host = null;
            this.ResourcePool = null;
            this.VMFolder = null;

            this.VirtualMachineItem = null;
            // -1 is the "no format chosen" value. Clear and Initialize restore it, and it is
            // written out as the string "-1".
            this.HardDiskFormat = -1;
            this.SCVMMStoreInLibrary = false;
            this.SCVMMFilePath = null;
            this.SCVMMFilePathPart = null;
            this.SCVMMAddPathToList = false;
            this.SCVMMPinToPath = false;

            this.GuestCustomizationCustomizeGuestOS = false;
            this.GuestCustomizationProperties = null;

            // Clear overwrites every assignment above and leaves all structure items null. Call
            // Initialize before LoadProperties or PropertiesInDataTable, because both dereference
            // those items.
            this.Clear();
        }

        /// <summary>
        /// The VEType given here is stamped on each structure item. PropertiesInDataTable writes
        /// its own VEType argument into every row, so the two values do not have to match.
        /// </summary>
        public PropertiesToCommit(VirtualEnvironmentType VEType)
        {
            this.Environment = null;
            this.Datacenter = null;
            this.Datastore = null;
            this.Cluster = null;
            this.Host = null;
            this.ResourcePool = null;
            this.VMFolder = null;

            this.VirtualMachineItem = null;
            this.HardDiskFormat = -1;
            this.SCVMMStoreInLibrary = false;
            this.SCVMMFilePath = null;
            this.SCVMMFilePathPart = null;
            this.SCVMMAddPathToList = false;
            this.SCVMMPinToPath = false;

            this.GuestCustomizationCustomizeGuestOS = false;
            this.GuestCustomizationProperties = null;

            // Clear(VEType) runs Clear and then Initialize, so this instance is ready for loading
            // and saving straight away.
            this.Clear(VEType);
        }


        /// <summary>
        /// Returns every field except VMName and TreenodeItemID to its starting value, and drops
        /// all eight structure items. Running it on a loaded instance therefore also removes the
        /// items that the next load or save will dereference.
        /// </summary>
        public void Clear()
        {
            this.Environment = null;
            this.Datacenter = null;
            this.Datastore = null;
            this.Cluster = null;
            this.Host = null;
            this.ResourcePool = null;
            this.VMFolder = null;

            this.VirtualMachineItem = null;
            this.HardDiskFormat = -1;
            this.PowerOn = false;
            this.VMDescription = string.Empty;
            // Clear always gives a fresh, empty list, so Networks is never null after
            // construction.
            this.Networks = new SortedList<int, NetworkAdapterOptions>();
            this.UseSameNetworksAsSource = false;
            this.SCVMMStoreInLibrary = false;
            this.SCVMMFilePath = null;
            this.SCVMMFilePathPart = null;
            this.SCVMMAddPathToList = false;
            this.SCVMMPinToPath = false;

            // Null is the not-set state for these four. Clear restores it even on an instance that
            // had loaded values, so a later save writes none of their rows.
            this.SCVMMBlockDynamicOptimization = null;
            this.SCVMMStartAction = null;
            this.SCVMMStopAction = null;
            this.SCVMMDelayStartSeconds = null;

            this.GuestCustomizationOsFamily = GuestOsFamily.Unsupported;
            this.GuestCustomizationCustomizeGuestOS = false;
            // A non-null GuestCustomizationProperties is required: Clone copies it, and
            // LoadProperties and PropertiesInDataTable write into it and read from it without a
            // null check.
            this.GuestCustomizationProperties = new GuestCustomizationProperties();
        }

        /// <summary>
        /// Fully resets the object and stamps every structure item with the given environment type.
        /// </summary>
        public void Clear(VirtualEnvironmentType VEType)
        {
            // Order matters: Clear drops the structure items and Initialize then rebuilds them. In
            // the reverse order the items would end up null.
            this.Clear();
            this.Initialize(VEType);
        }


        /// <summary>
        /// Builds each structure item from one template item, so all of them share VEType and
        /// differ only in MyType. It also resets the plain settings, as Clear does.
        /// </summary>
        public void Initialize(VirtualEnvironmentType VEType)
        {
            VEStructureItem template = new VEStructureItem();
            template.VEType = VEType;

            // Environment, Datacenter and VMFolder have no type rows, so after a reload their
            // MyType is exactly what is set here.
            this.Environment = template.Copy();
            this.Environment.MyType = prileno.cysaNex.VEStructureTypes.VirtualEnvironment;

            this.Datacenter = template.Copy();
            this.Datacenter.MyType = prileno.cysaNex.VEStructureTypes.Datacenter;

            this.Datastore = template.Copy();
            this.Datastore.MyType = prileno.cysaNex.VEStructureTypes.Datastore;

            this.Cluster = template.Copy();
            // Cluster starts as UnKnown. Its real type comes from the TemplateClusterType row,
            // because a cluster slot can hold more than one kind of item.
            this.Cluster.MyType = prileno.cysaNex.VEStructureTypes.UnKnown;

            this.Host = template.Copy();
            this.Host.MyType = prileno.cysaNex.VEStructureTypes.HostSystem;

            this.ResourcePool = template.Copy();
            this.ResourcePool.MyType = prileno.cysaNex.VEStructureTypes.ResourcePool;

            this.VMFolder = template.Copy();
            this.VMFolder.MyType = prileno.cysaNex.VEStructureTypes.VMFolder;

            this.VirtualMachineItem = template.Copy();
            this.VirtualMachineItem.MyType = prileno.cysaNex.VEStructureTypes.VirtualMachine;

            // HardDiskFormat gets a value only for VMware. For other types it keeps whatever it
            // held before, which is -1 after Clear.
            if (VEType == prileno.cysaNex.VirtualEnvironmentType.VMware)
            {
                this.HardDiskFormat = -1;
            }

            // From here Initialize repeats the resets of Clear, with one difference: VMName
            // becomes an empty string. Calling Initialize alone on a used instance therefore also
            // discards loaded networks, SCVMM options and guest settings.
            this.PowerOn = false;
            this.VMDescription = string.Empty;
            this.VMName = string.Empty;
            this.Networks = new SortedList<int, NetworkAdapterOptions>();
            this.UseSameNetworksAsSource = false;
            this.SCVMMStoreInLibrary = false;
            this.SCVMMFilePath = null;
            this.SCVMMFilePathPart = null;
            this.SCVMMAddPathToList = false;
            this.SCVMMPinToPath = false;

            this.SCVMMBlockDynamicOptimization = null;
            this.SCVMMStartAction = null;
            this.SCVMMStopAction = null;
            this.SCVMMDelayStartSeconds = null;

            this.GuestCustomizationOsFamily = GuestOsFamily.Unsupported;
            this.GuestCustomizationCustomizeGuestOS = false;
            this.GuestCustomizationProperties = new GuestCustomizationProperties();
        }

        /// <summary>
        /// Returns a copy whose structure items, network adapters and guest customization
        /// properties are copied rather than shared. SCVMMFilePathPart is assigned by reference and
        /// is not copied.
        /// </summary>
        public object Clone()
        {
            // The parameterless constructor leaves every structure item null. A source item that
            // is null therefore stays null in the clone.
            PropertiesToCommit clone = new PropertiesToCommit();

            // Each non-null item goes through its own Copy, so the clone holds the result of Copy
            // and not the source's reference. Editing an item of the clone then goes through a
            // different object than the source's item.
            if (this.Cluster != null)
            {
                clone.Cluster = this.Cluster.Copy();
            }

            if (this.Datacenter != null)
            {
                clone.Datacenter = this.Datacenter.Copy();
            }

            if (this.Datastore != null)
            {
                clone.Datastore = this.Datastore.Copy();
            }

            if (this.Environment != null)
            {
                clone.Environment = this.Environment.Copy();
            }

            if (this.Host != null)
            {
                clone.Host = this.Host.Copy();
            }

            if (this.ResourcePool != null)
            {
                clone.ResourcePool = this.ResourcePool.Copy();
            }

            if (this.VirtualMachineItem != null)
            {
                clone.VirtualMachineItem = this.VirtualMachineItem.Copy();
            }

            if (this.VMFolder != null)
            {
                clone.VMFolder = this.VMFolder.Copy();
            }

            // Value fields and strings are assigned directly. Strings are immutable, so sharing
            // one between source and clone has no visible effect on either instance.
            clone.HardDiskFormat = this.HardDiskFormat;
            clone.PowerOn = this.PowerOn;
            clone.VMDescription = this.VMDescription;
            clone.VMName = this.VMName;

            // If the source's Networks was set to null, this block is skipped and the clone keeps
            // the empty list created by its constructor. A clone therefore does not end up with
            // null Networks.
            if (this.Networks != null)
            {
                // Keys are renumbered from 0 in sorted order, so the original keys are not kept.
                // Loaded adapters keyed 0, 1 and 3 become 0, 1 and 2. Saving follows key order, so
                // the result is unaffected.
                clone.Networks = new SortedList<int, NetworkAdapterOptions>();

                foreach (NetworkAdapterOptions adapter in this.Networks.Values)
                {
                    // clone.Networks.Count is read before Add, so it supplies the next free key,
                    // which is 0, then 1, then 2. Each adapter goes through its own Copy instead
                    // of being shared with the source.
                    clone.Networks.Add(clone.Networks.Count, adapter.Copy());
                }
            }

            clone.UseSameNetworksAsSource = this.UseSameNetworksAsSource;

            clone.TreenodeItemID = this.TreenodeItemID;

            clone.SCVMMStoreInLibrary = this.SCVMMStoreInLibrary;
            clone.SCVMMFilePath = this.SCVMMFilePath;
            clone.SCVMMFilePathPart = this.SCVMMFilePathPart;
            clone.SCVMMAddPathToList = this.SCVMMAddPathToList;
            clone.SCVMMPinToPath = this.SCVMMPinToPath;

            clone.SCVMMBlockDynamicOptimization = this.SCVMMBlockDynamicOptimization;
            clone.SCVMMStartAction = this.SCVMMStartAction;
            clone.SCVMMStopAction = this.SCVMMStopAction;
            clone.SCVMMDelayStartSeconds = this.SCVMMDelayStartSeconds;

            clone.GuestCustomizationOsFamily = this.GuestCustomizationOsFamily;
            clone.GuestCustomizationCustomizeGuestOS = this.GuestCustomizationCustomizeGuestOS;
            // This line throws if GuestCustomizationProperties was set to null after construction.
            clone.GuestCustomizationProperties = this.GuestCustomizationProperties.Copy();

            return clone;
        }


        /// <summary>
        /// The cast cannot fail, because Clone builds a PropertiesToCommit on its only path.
        /// </summary>
        public PropertiesToCommit Copy()
        {
            // Typed wrapper around Clone.
            return (PropertiesToCommit)this.Clone();
        }


        /// <summary>
        /// Applies each setting row to the matching field; rows with unknown SettingIDs are
        /// ignored. A null array leaves the object unchanged. Rows overwrite fields but do not
        /// reset the ones they do not mention, so load into a freshly initialized instance.
        /// </summary>
        public void LoadProperties(DataRow[] Settings)
        {
            // A non-null but empty array matches no case, adds no adapter and sets no commands, so
            // the object is left unchanged just as with null.
            if (Settings != null)
            {
                // Collects the older single-adapter settings (network identifier and name, MAC and
                // Wake-on-LAN flags) into one adapter. That adapter is added at key 0 only when a
                // network identifier or name row was seen.
                NetworkAdapterOptions o = new NetworkAdapterOptions();
                bool Loaded = false;
                // Run-once commands come as several rows with the same SettingID. They are
                // gathered here and ordered by their row ID.
                SortedList<int, string> RunOnceCommands = null;

                // Starting the identifier and name as empty means a load with only a network name
                // row still yields a complete adapter, one whose identifier is empty. A load with
                // only an identifier row yields one whose name is empty.
                o.Network = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Network);

                // Rows are applied in array order. For single-valued settings a repeated SettingID
                // simply overwrites, so the last row wins: two TemplateVMName rows "A" then "B"
                // leave the name "B". Controller and run-once rows are the exceptions, keyed as
                // described below.
                foreach (DataRow drCurrent in Settings)
                {
                    // SettingID is stored as an integer and cast to VESettings. A value outside
                    // the enum matches no case and is skipped.
                    switch ((VESettings)Convert.ToInt32(drCurrent["SettingID"]))
                    {
                        case VESettings.TemplateEnvironmentID:
                            {
                                // Structure rows write straight into the items built by
                                // Initialize. Without it the item is null and this line throws. A
                                // DBNull cell becomes an empty string through ToString, so a
                                // missing value loads as empty rather than null.
                                this.Environment.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.TemplateEnvironmentName:
                            {
                                this.Environment.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateVMIdentifier:
                            {
                                this.VirtualMachineItem.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateVMName:
                            {
                                this.VirtualMachineItem.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateVMType:
                            {
                                // Enum.Parse accepts either the member name that
                                // PropertiesInDataTable writes or a numeric string. An unknown
                                // name throws and aborts the rest of the load.
                                this.VirtualMachineItem.MyType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), drCurrent["SettingValue"].ToString()));
                                break;
                            }
                        case VESettings.TemplateDatacenterIdentifier:
                            {
                                // Datacenter, VMFolder, Cluster, Host, Datastore and ResourcePool
                                // rows follow the same pattern. Each fills one field of an item
                                // that must already exist.
                                this.Datacenter.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.TemplateDatacenterName:
                            {
                                this.Datacenter.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateVMFolderIdentifier:
                            {
                                this.VMFolder.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateVMFolderName:
                            {
                                this.VMFolder.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.TemplateVMFolderDisplayName:
                            {
                                this.VMFolder.DisplayName = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateClusterIdentifier:
                            {
                                this.Cluster.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateClusterType:
                            {
                                // Parsed like the virtual machine type. A save of a cluster still
                                // at its Initialize value writes "UnKnown", which parses back to
                                // UnKnown here.
                                this.Cluster.MyType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), drCurrent["SettingValue"].ToString()));
                                break;
                            }
                        case VESettings.TemplateClusterName:
                            {
                                this.Cluster.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateHostIdentifier:
                            {
                                this.Host.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateHostName:
                            {
                                this.Host.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateHostType:
                            {
                                this.Host.MyType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), drCurrent["SettingValue"].ToString()));
                                break;
                            }
                        case VESettings.TemplateDatastoreIdentifier:
                            {
                                this.Datastore.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.TemplateDatastoreName:
                            {
                                this.Datastore.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.TemplateDatastoreType:
                            {
                                this.Datastore.MyType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), drCurrent["SettingValue"].ToString()));
                                break;
                            }
                        case VESettings.TemplateResourcePoolIdentifier:
                            {
                                this.ResourcePool.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.TemplateResourcePoolName:
                            {
                                this.ResourcePool.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.TemplateResourcePoolType:
                            {
                                this.ResourcePool.MyType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), drCurrent["SettingValue"].ToString()));
                                break;
                            }
                        case VESettings.CloneTemplateNetworkIdentifier:
                            {
                                // Setting Loaded here is what causes the older adapter to be added
                                // after the loop. The MAC and Wake-on-LAN rows alone do not add
                                // it.
                                Loaded = true;
                                // These network rows fill the local adapter o, not Networks. The
                                // adapter joins Networks only after every row has been read.
                                o.Network.Identifier = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.CloneTemplateNetworkName:
                            {
                                Loaded = true;
                                // Either network row alone is enough to set Loaded and add the
                                // adapter. Loading a name without an identifier gives an adapter
                                // with an empty identifier.
                                o.Network.Name = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.TemplateHardDiskFormatID:
                            {
                                // The value must be an integer string. Convert.ToInt32 throws on
                                // anything else, including an empty value.
                                this.HardDiskFormat = Convert.ToInt32(drCurrent["SettingValue"]);
                                break;
                            }

                        case VESettings.TemplatePowerOnByCreate:
                            {
                                // StringToBoolean is the read side for every boolean setting in
                                // this switch. The text it accepts must match what BooleanToString
                                // writes in PropertiesInDataTable.
                                this.PowerOn = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }
                        case VESettings.CloneTemplateUseMACAddress:
                            {
                                // PropertiesInDataTable writes none of the older single-adapter
                                // rows. After one save and reload, an adapter loaded at key 0
                                // therefore comes back as controller 1 at key 1.
                                o.UseMACAddress = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.CloneTemplateWakeOnLanEnabled:
                            {
                                o.WakeOnLanEnabled = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.CloneTemplateNetworkController1:
                            {
                                // Each controller row has a fixed key from 1 to 4. A second row
                                // for the same controller makes SortedList.Add throw.
                                this.Networks.Add(1, new NetworkAdapterOptions(drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.CloneTemplateNetworkController2:
                            {
                                this.Networks.Add(2, new NetworkAdapterOptions(drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.CloneTemplateNetworkController3:
                            {
                                this.Networks.Add(3, new NetworkAdapterOptions(drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.CloneTemplateNetworkController4:
                            {
                                this.Networks.Add(4, new NetworkAdapterOptions(drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.CloneTemplateUseSameNetworksAsSource:
                            {
                                this.UseSameNetworksAsSource = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.SCVMMStoreInLibrary:
                            {
                                // This flag, AddPathToList, PinToPath and the file path are
                                // written on every save, so a table written by
                                // PropertiesInDataTable always gives them explicit values on load.
                                this.SCVMMStoreInLibrary = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.SCVMMAddPathToList:
                            {
                                this.SCVMMAddPathToList = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.SCVMMPinToPath:
                            {
                                this.SCVMMPinToPath = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.SCVMMFilePath:
                            {
                                // If the cell holds DBNull, ToString gives an empty string, so the
                                // path then comes back empty rather than null.
                                this.SCVMMFilePath = drCurrent["SettingValue"].ToString();
                                break;
                            }
                        case VESettings.SCVMMBlockDynamicOptimization:
                            {
                                // A stored row yields a definite true or false. The null "not set"
                                // state survives only when the row is absent, which happens
                                // because PropertiesInDataTable skips it when there is no value.
                                this.SCVMMBlockDynamicOptimization = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.SCVMMStartAction:
                            {
                                // Start and stop actions are taken as plain text with no check on
                                // their content. A save writes them only when non-empty, so a row
                                // here always sets a non-empty string when it was written by
                                // PropertiesInDataTable.
                                this.SCVMMStartAction = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.SCVMMStopAction:
                            {
                                this.SCVMMStopAction = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.SCVMMDelayStartSeconds:
                            {
                                // As with the flag above, a missing row keeps the value null and
                                // means "not set".
                                this.SCVMMDelayStartSeconds = Convert.ToInt32(drCurrent["SettingValue"]);
                                break;
                            }
                        case VESettings.GuestCustomizationOsFamily:
                            {
                                // Enum.Parse also accepts a numeric string. A number that matches
                                // no member still parses and is cast, so the family can hold a
                                // value outside the named members.
                                this.GuestCustomizationOsFamily = (GuestOsFamily)Conversions.ToInteger(Enum.Parse(typeof(GuestOsFamily), drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.GuestCustomizationCustomizeGuestOS:
                            {
                                this.GuestCustomizationCustomizeGuestOS = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationRegisteredOwnerName:
                            {
                                // Every guest detail case writes into
                                // GuestCustomizationProperties, which Clear and Initialize create.
                                // A save writes these rows only when customization was on for a
                                // supported family, so a table may lack all of them and the
                                // properties keep their starting values.
                                this.GuestCustomizationProperties.RegisteredOwnerName = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationRegisteredOwnerOrganization:
                            {
                                this.GuestCustomizationProperties.RegisteredOwnerOrganization = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationProductKey:
                            {
                                // The product key is stored and loaded as plain text. Only the two
                                // password settings go through decryption.
                                this.GuestCustomizationProperties.ProductKey = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationIncludeServerLicenseMode:
                            {
                                this.GuestCustomizationProperties.IncludeServerLicenseMode = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationServerLicenseMode:
                            {
                                this.GuestCustomizationProperties.ServerLicenseMode = (GuestServerLicenseMode)Conversions.ToInteger(Enum.Parse(typeof(GuestServerLicenseMode), drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.GuestCustomizationMaximumUserConnections:
                            {
                                // Saved with int.ToString, so any int comes back unchanged. Text
                                // that is not an integer throws FormatException, and a DBNull cell
                                // throws InvalidCastException, either of which stops the load at
                                // this row.
                                this.GuestCustomizationProperties.MaximumUserConnections = Convert.ToInt32(drCurrent["SettingValue"]);
                                break;
                            }

                        case VESettings.GuestCustomizationTimeZone:
                            {
                                // Only the time zone name is stored; GetTimeZone turns that name
                                // back into the object.
                                this.GuestCustomizationProperties.TimeZone = TimeZoneSpecification.GetTimeZone(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationComputerName:
                            {
                                this.GuestCustomizationProperties.ComputerName = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationComputerNamingMode:
                            {
                                this.GuestCustomizationProperties.ComputerNamingMode = (ComputerNamingMode)Conversions.ToInteger(Enum.Parse(typeof(ComputerNamingMode), drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.GuestCustomizationAdminPassword:
                            {
                                // A value that fails to decrypt is taken as a plain-text password.
                                // Rows written without encryption, such as empty passwords, still
                                // load.
                                try
                                {
                                    this.GuestCustomizationProperties.AdminPassword = vSecureIT.Decrypt(drCurrent["SettingValue"].ToString());
                                }
                                catch (Exception)
                                {
                                    // Not encrypted
                                    this.GuestCustomizationProperties.AdminPassword = drCurrent["SettingValue"].ToString();
                                }
                                break;
                            }

                        case VESettings.GuestCustomizationAutoLogon:
                            {
                                this.GuestCustomizationProperties.AutoLogon = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationAutoLogonNumber:
                            {
                                // Same integer rule as MaximumUserConnections: the text must be a
                                // whole number or the load stops.
                                this.GuestCustomizationProperties.AutoLogonNumber = Convert.ToInt32(drCurrent["SettingValue"]);
                                break;
                            }

                        case VESettings.GuestCustomizationRunOnceCommands:
                            {
                                if (RunOnceCommands == null)
                                {
                                    RunOnceCommands = new SortedList<int, string>();
                                }

                                // The key is the row ID, so duplicate row IDs make Add throw. The
                                // commands are ordered by ID and not by their position in the
                                // array.
                                RunOnceCommands.Add(Convert.ToInt32(drCurrent["ID"]), drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationWorkgroupToJoin:
                            {
                                // Workgroup and domain are loaded independently, and neither case
                                // clears the other, so both can hold values after a load.
                                this.GuestCustomizationProperties.WorkgroupToJoin = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationDomainToJoin:
                            {
                                this.GuestCustomizationProperties.DomainToJoin = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationDomainAdminName:
                            {
                                // The domain administrator name is plain text. Only the matching
                                // password goes through the decrypt step.
                                this.GuestCustomizationProperties.DomainAdminName = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationDomainAdminPassword:
                            {
                                try
                                {
                                    // Same decrypt-or-plain rule as the administrator password
                                    // above. A stored value that Decrypt rejects is kept exactly
                                    // as read.
                                    this.GuestCustomizationProperties.DomainAdminPassword = vSecureIT.Decrypt(drCurrent["SettingValue"].ToString());
                                }
                                catch (Exception)
                                {
                                    // Not encrypted
                                    this.GuestCustomizationProperties.DomainAdminPassword = drCurrent["SettingValue"].ToString();
                                }
                                break;
                            }

                        case VESettings.GuestCustomizationGenerateNewComputerSid:
                            {
                                this.GuestCustomizationProperties.GenerateNewComputerSid = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationObtainIPAddress:
                            {
                                // Both Obtain settings are stored by member name and parsed back
                                // here. Like every Enum.Parse case, an unknown name throws and
                                // stops the load.
                                this.GuestCustomizationProperties.ObtainIPAddress = (ObtainIPAddress)Conversions.ToInteger(Enum.Parse(typeof(ObtainIPAddress), drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.GuestCustomizationObtainDNSServerAddress:
                            {
                                this.GuestCustomizationProperties.ObtainDNSServerAddress = (ObtainDNSServerAddress)Conversions.ToInteger(Enum.Parse(typeof(ObtainDNSServerAddress), drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.GuestCustomizationPreferredDNSServerAddress:
                            {
                                this.GuestCustomizationProperties.PreferredDNSServerAddress = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationAlternateDNSServerAddress:
                            {
                                this.GuestCustomizationProperties.AlternateDNSServerAddress = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationDomainJoinOrganizationalUnit:
                            {
                                this.GuestCustomizationProperties.DomainJoinOrganizationalUnit = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationUnattendSettings:
                            {
                                // The dictionary is stored in the string form produced by
                                // DictionaryToString, which is used when saving.
                                this.GuestCustomizationProperties.UnattendSettings = VELogicHelperClass.StringToDictionary<string, string>(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationSysprepScriptSharePath:
                            {
                                this.GuestCustomizationProperties.SysprepScriptSharePath = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationAdmin:
                            {
                                this.GuestCustomizationProperties.Admin = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationAdminPasswordRunAsAccount:
                            {
                                // Each run-as account name and its Id arrive as separate rows and
                                // are set independently. A save writes each only when it is
                                // non-empty.
                                this.GuestCustomizationProperties.AdminPasswordRunAsAccount = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationAdminPasswordRunAsAccountId:
                            {
                                this.GuestCustomizationProperties.AdminPasswordRunAsAccountId = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationJoinDomainRunAsAccount:
                            {
                                this.GuestCustomizationProperties.JoinDomainRunAsAccount = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationJoinDomainRunAsAccountId:
                            {
                                this.GuestCustomizationProperties.JoinDomainRunAsAccountId = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationAutoLogonCredential:
                            {
                                this.GuestCustomizationProperties.AutoLogonCredential = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationAutoLogonCredentialId:
                            {
                                this.GuestCustomizationProperties.AutoLogonCredentialId = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationOperatingSystem:
                            {
                                this.GuestCustomizationProperties.OperatingSystem = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationOperatingSystemId:
                            {
                                this.GuestCustomizationProperties.OperatingSystemId = drCurrent["SettingValue"].ToString();
                                break;
                            }

                        case VESettings.GuestCustomizationUseProductKeyOffTemplate:
                            {
                                // The UseProductKeyOffTemplate row fills
                                // UseProductKeySpecifiedInTemplate. Assigning the parsed bool
                                // gives the nullable a value, so after this row HasValue is true.
                                this.GuestCustomizationProperties.UseProductKeySpecifiedInTemplate = VELogicHelperClass.StringToBoolean(drCurrent["SettingValue"].ToString());
                                break;
                            }

                        case VESettings.GuestCustomizationAdminCredentialTypeToUse:
                            {
                                // Nullable credential types are saved by member name only when
                                // set, and this parse turns the row back into a value. When no row
                                // exists the nullable keeps its starting state.
                                this.GuestCustomizationProperties.AdminCredentialTypeToUse = (CredentialUseType)Conversions.ToInteger(Enum.Parse(typeof(CredentialUseType), drCurrent["SettingValue"].ToString()));
                                break;
                            }

                        case VESettings.GuestCustomizationJoinDomainCredentialTypeToUse:
                            {
                                this.GuestCustomizationProperties.JoinDomainCredentialTypeToUse = (CredentialUseType)Conversions.ToInteger(Enum.Parse(typeof(CredentialUseType), drCurrent["SettingValue"].ToString()));
                                break;
                            }
                    }
                }

                if (Loaded)
                {
                    // This runs after the loop so that the network, MAC and Wake-on-LAN rows are
                    // all gathered first, whatever their order. Key 0 sorts before the controller
                    // keys 1 to 4, so this adapter comes first. It throws if key 0 is already
                    // taken.
                    this.Networks.Add(0, o.Copy());
                }

                // Values are already in ascending ID order. An empty set leaves any existing
                // RunOnceCommands untouched.
                if (RunOnceCommands != null && RunOnceCommands.Count > 0)
                {
                    // The SortedList values are copied into a plain array in sorted order. For IDs
                    // -699951 and -699950, the command with -699951 comes first.
                    string[] Commands = new string[RunOnceCommands.Count];

                    for (int i = 0; i < RunOnceCommands.Count; i++)
                    {
                        Commands[i] = RunOnceCommands.Values[i];
                    }

                    // The new array replaces any earlier commands outright rather than being
                    // appended to them.
                    this.GuestCustomizationProperties.RunOnceCommands = Commands;
                }
            }
        }

        /// <summary>
        /// Appends one row per setting to Table for ObjectID; a null Table does nothing. Every row
        /// gets the same VEType, ObjectID and ModifiedFrom. Nothing is removed, so rows already in
        /// Table for the same object stay. Initialize must have run, because the structure items
        /// are dereferenced without checks.
        /// </summary>
        public void PropertiesInDataTable(ref DataTable Table, int ObjectID, VirtualEnvironmentType VEType, string currentUserFullName)
        {
            // A null Table appends nothing and raises no error. Table is not reassigned in this
            // method, so passing it by ref leaves the caller's variable pointing at the same
            // table.
            if (Table != null)
            {
                // Row IDs are consecutive negative numbers starting at -700000. The first row gets
                // -700000 and the hard disk format row, the 23rd, gets -699978. Each optional row
                // increments the counter only when it is written, so IDs stay unique and gap-free.
                int rowId = -700000;
                // One row variable is reused. Each block takes a fresh NewRow, fills the six
                // columns and adds the row before the next block starts.
                DataRow drNew;

                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                // The VEType argument is written into every row, not the VEType held by the
                // structure items.
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateEnvironmentID;
                // Identifier and name values are written as they are, null included. Only the
                // fields below that have explicit checks are skipped when empty.
                drNew["SettingValue"] = this.Environment.Identifier;
                // ModifiedFrom takes the name the caller supplied, so all rows from one call share
                // it.
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateEnvironmentName;
                drNew["SettingValue"] = this.Environment.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateVMIdentifier;
                drNew["SettingValue"] = this.VirtualMachineItem.Identifier;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateVMName;
                drNew["SettingValue"] = this.VirtualMachineItem.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateVMType;
                // Enum types are saved by member name, which Enum.Parse in LoadProperties reads
                // back.
                drNew["SettingValue"] = this.VirtualMachineItem.MyType.ToString();
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateDatacenterIdentifier;
                drNew["SettingValue"] = this.Datacenter.Identifier;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateDatacenterName;
                drNew["SettingValue"] = this.Datacenter.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateVMFolderIdentifier;
                drNew["SettingValue"] = this.VMFolder.Identifier;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateVMFolderName;
                drNew["SettingValue"] = this.VMFolder.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateVMFolderDisplayName;
                drNew["SettingValue"] = this.VMFolder.DisplayName;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateClusterIdentifier;
                drNew["SettingValue"] = this.Cluster.Identifier;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateClusterType;
                drNew["SettingValue"] = this.Cluster.MyType.ToString();
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateClusterName;
                drNew["SettingValue"] = this.Cluster.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateHostIdentifier;
                drNew["SettingValue"] = this.Host.Identifier;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateHostName;
                drNew["SettingValue"] = this.Host.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateHostType;
                drNew["SettingValue"] = this.Host.MyType.ToString();
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateDatastoreIdentifier;
                drNew["SettingValue"] = this.Datastore.Identifier;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateDatastoreName;
                drNew["SettingValue"] = this.Datastore.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateDatastoreType;
                drNew["SettingValue"] = this.Datastore.MyType.ToString();
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateResourcePoolIdentifier;
                drNew["SettingValue"] = this.ResourcePool.Identifier;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateResourcePoolName;
                drNew["SettingValue"] = this.ResourcePool.Name;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateResourcePoolType;
                drNew["SettingValue"] = this.ResourcePool.MyType.ToString();
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplateHardDiskFormatID;
                // From this row on the number of rows varies with the settings, so each later ID
                // depends on how many optional rows came before it.
                drNew["SettingValue"] = this.HardDiskFormat.ToString();
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                // When the source's networks are reused, no controller rows are written. On reload
                // Networks is then empty, apart from any older single-adapter rows.
                if (!this.UseSameNetworksAsSource)
                {
                    // Clear and Initialize set Networks to a new list, so this check only matters
                    // when a caller assigned null. In that case no controller rows are written.
                    if (this.Networks != null)
                    {
                        int adapterNumber = 0;

                        // Adapters are numbered by position in key order, not by their key. Keys
                        // 0, 2 and 4 become controllers 1, 2 and 3, and an adapter loaded at key 0
                        // becomes controller 1.
                        foreach (NetworkAdapterOptions adapter in this.Networks.Values)
                        {
                            // The counter is incremented before the switch, so the first adapter
                            // is 1 and maps to CloneTemplateNetworkController1.
                            adapterNumber = adapterNumber + 1;
                            // rowId advances once per adapter. Two adapters take -699977 and
                            // -699976, right after the hard disk format row at -699978.
                            rowId = rowId + 1;

                            drNew = Table.NewRow();
                            drNew["ID"] = rowId;
                            drNew["VEType"] = VEType;
                            drNew["ObjectID"] = ObjectID;

                            switch (adapterNumber)
                            {
                                case 1:
                                    {
                                        drNew["SettingID"] = VESettings.CloneTemplateNetworkController1;
                                        break;
                                    }

                                case 2:
                                    {
                                        drNew["SettingID"] = VESettings.CloneTemplateNetworkController2;
                                        break;
                                    }

                                case 3:
                                    {
                                        drNew["SettingID"] = VESettings.CloneTemplateNetworkController3;
                                        break;
                                    }

                                case 4:
                                    {
                                        drNew["SettingID"] = VESettings.CloneTemplateNetworkController4;
                                        break;
                                    }
                            }

                            // NetworkAdapterOptions is serialized to the string form that its
                            // string constructor parses on load.
                            drNew["SettingValue"] = adapter.ToString();
                            drNew["ModifiedFrom"] = currentUserFullName;
                            Table.Rows.Add(drNew);
                        }
                    }
                }

                // With two adapters this row gets -699975. With none, because
                // UseSameNetworksAsSource is true or the list is empty, it gets -699977.
                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.CloneTemplateUseSameNetworksAsSource;
                // This row is always written, so the choice to reuse source networks survives a
                // reload even when no controller rows exist.
                drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.UseSameNetworksAsSource);
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.TemplatePowerOnByCreate;
                drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.PowerOn);
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.SCVMMAddPathToList;
                drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.SCVMMAddPathToList);
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.SCVMMFilePath;
                // The path is written even when null or empty, unlike the nullable SCVMM settings
                // below.
                drNew["SettingValue"] = this.SCVMMFilePath;
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.SCVMMPinToPath;
                drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.SCVMMPinToPath);
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.SCVMMStoreInLibrary;
                // With two adapters this is row -699970, the last of the SCVMM rows written on
                // every save.
                drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.SCVMMStoreInLibrary);
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                // The nullable SCVMM settings below are written only when set. On load their
                // absence leaves them null, which preserves the "not set" state.
                if (this.SCVMMBlockDynamicOptimization.HasValue)
                {
                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.SCVMMBlockDynamicOptimization;
                    drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.SCVMMBlockDynamicOptimization.Value);
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);
                }

                // Null and empty are both skipped, so an empty action reloads as null.
                if (!string.IsNullOrEmpty(this.SCVMMStartAction))
                {
                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.SCVMMStartAction;
                    drNew["SettingValue"] = this.SCVMMStartAction;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);
                }

                if (!string.IsNullOrEmpty(this.SCVMMStopAction))
                {
                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.SCVMMStopAction;
                    drNew["SettingValue"] = this.SCVMMStopAction;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);
                }

                if (this.SCVMMDelayStartSeconds.HasValue)
                {
                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.SCVMMDelayStartSeconds;
                    // Zero counts as set: a delay of 0 writes "0" and reloads as 0, not null.
                    drNew["SettingValue"] = this.SCVMMDelayStartSeconds.Value.ToString();
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);
                }

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.GuestCustomizationOsFamily;
                // The family and the customize flag are always saved, so the detailed properties
                // below can be read back conditionally.
                drNew["SettingValue"] = this.GuestCustomizationOsFamily.ToString();
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                rowId = rowId + 1;
                drNew = Table.NewRow();
                drNew["ID"] = rowId;
                drNew["VEType"] = VEType;
                drNew["ObjectID"] = ObjectID;
                drNew["SettingID"] = VESettings.GuestCustomizationCustomizeGuestOS;
                drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.GuestCustomizationCustomizeGuestOS);
                drNew["ModifiedFrom"] = currentUserFullName;
                Table.Rows.Add(drNew);

                // Detail rows exist only when customization is enabled for a supported family.
                // Otherwise any values held in GuestCustomizationProperties are not saved.
                if (this.GuestCustomizationOsFamily != GuestOsFamily.Unsupported && this.GuestCustomizationCustomizeGuestOS)
                {
                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationRegisteredOwnerName;
                    // Owner name, organization and product key are written even when null or
                    // empty, so each of their rows exists whenever this block runs.
                    drNew["SettingValue"] = this.GuestCustomizationProperties.RegisteredOwnerName;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationRegisteredOwnerOrganization;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.RegisteredOwnerOrganization;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationProductKey;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.ProductKey;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationIncludeServerLicenseMode;
                    // IncludeServerLicenseMode and ServerLicenseMode are separate rows, so the
                    // mode is kept even when the flag is false.
                    drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.GuestCustomizationProperties.IncludeServerLicenseMode);
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationServerLicenseMode;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.ServerLicenseMode.ToString();
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationMaximumUserConnections;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.MaximumUserConnections.ToString();
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationTimeZone;
                    // This throws if TimeZone is null. Only the name is saved, and LoadProperties
                    // resolves it again with GetTimeZone.
                    drNew["SettingValue"] = this.GuestCustomizationProperties.TimeZone.Name;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationComputerName;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.ComputerName;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationComputerNamingMode;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.ComputerNamingMode.ToString();
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationAdminPassword;

                    // Empty or null passwords are stored without encryption. The load side accepts
                    // them through its decrypt-failure fallback.
                    if (string.IsNullOrEmpty(this.GuestCustomizationProperties.AdminPassword))
                    {
                        drNew["SettingValue"] = this.GuestCustomizationProperties.AdminPassword;
                    }
                    else
                    {
                        drNew["SettingValue"] = vSecureIT.Encrypt(this.GuestCustomizationProperties.AdminPassword);
                    }

                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationAutoLogon;
                    // AutoLogon and AutoLogonNumber are written on every pass through this block,
                    // so both reload whenever customization was saved.
                    drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.GuestCustomizationProperties.AutoLogon);
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationAutoLogonNumber;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.AutoLogonNumber.ToString();
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    if (this.GuestCustomizationProperties.RunOnceCommands != null)
                    {
                        // One row per command, with IDs rising in array order. Loading sorts by
                        // those IDs, so the command order is kept.
                        foreach (string i in this.GuestCustomizationProperties.RunOnceCommands)
                        {
                            // rowId rises by one per command. If the AutoLogonNumber row took N,
                            // three commands take N+1, N+2 and N+3, and the workgroup row then
                            // takes N+4.
                            rowId = rowId + 1;
                            drNew = Table.NewRow();
                            drNew["ID"] = rowId;
                            drNew["VEType"] = VEType;
                            drNew["ObjectID"] = ObjectID;
                            drNew["SettingID"] = VESettings.GuestCustomizationRunOnceCommands;
                            drNew["SettingValue"] = i;
                            drNew["ModifiedFrom"] = currentUserFullName;
                            Table.Rows.Add(drNew);
                        }
                    }

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationWorkgroupToJoin;
                    // Workgroup and domain are both written, empty or not, and the load side
                    // restores each as stored.
                    drNew["SettingValue"] = this.GuestCustomizationProperties.WorkgroupToJoin;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationDomainToJoin;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.DomainToJoin;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationDomainAdminName;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.DomainAdminName;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationDomainAdminPassword;

                    // Same rule as the administrator password: an empty or null domain password is
                    // stored as it is, and any other value is encrypted first.
                    if (string.IsNullOrEmpty(this.GuestCustomizationProperties.DomainAdminPassword))
                    {
                        drNew["SettingValue"] = this.GuestCustomizationProperties.DomainAdminPassword;
                    }
                    else
                    {
                        drNew["SettingValue"] = vSecureIT.Encrypt(this.GuestCustomizationProperties.DomainAdminPassword);
                    }

                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationGenerateNewComputerSid;
                    drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.GuestCustomizationProperties.GenerateNewComputerSid);
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationObtainIPAddress;
                    // Both Obtain options are saved by member name and parsed back with
                    // Enum.Parse.
                    drNew["SettingValue"] = this.GuestCustomizationProperties.ObtainIPAddress.ToString();
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationObtainDNSServerAddress;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.ObtainDNSServerAddress.ToString();
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationPreferredDNSServerAddress;
                    // DNS server addresses are stored as plain strings, even when empty.
                    drNew["SettingValue"] = this.GuestCustomizationProperties.PreferredDNSServerAddress;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    rowId = rowId + 1;
                    drNew = Table.NewRow();
                    drNew["ID"] = rowId;
                    drNew["VEType"] = VEType;
                    drNew["ObjectID"] = ObjectID;
                    drNew["SettingID"] = VESettings.GuestCustomizationAlternateDNSServerAddress;
                    drNew["SettingValue"] = this.GuestCustomizationProperties.AlternateDNSServerAddress;
                    drNew["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(drNew);

                    // From here on, empty or unset fields write no row, so on reload they keep the
                    // defaults from Clear.
                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.DomainJoinOrganizationalUnit))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationDomainJoinOrganizationalUnit;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.DomainJoinOrganizationalUnit;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    // An empty dictionary writes no row, just like null. After a reload
                    // UnattendSettings is whatever the new GuestCustomizationProperties holds,
                    // which need not be an empty dictionary.
                    if (this.GuestCustomizationProperties.UnattendSettings != null && this.GuestCustomizationProperties.UnattendSettings.Count > 0)
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationUnattendSettings;
                        // The string form must match StringToDictionary in LoadProperties.
                        drNew["SettingValue"] = VELogicHelperClass.DictionaryToString<string, string>(this.GuestCustomizationProperties.UnattendSettings);
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.SysprepScriptSharePath))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationSysprepScriptSharePath;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.SysprepScriptSharePath;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.Admin))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationAdmin;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.Admin;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    // Each run-as account name and its Id are independent rows, so one can be
                    // saved without the other and each reloads on its own.
                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.AdminPasswordRunAsAccount))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationAdminPasswordRunAsAccount;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.AdminPasswordRunAsAccount;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.AdminPasswordRunAsAccountId))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationAdminPasswordRunAsAccountId;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.AdminPasswordRunAsAccountId;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.JoinDomainRunAsAccount))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationJoinDomainRunAsAccount;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.JoinDomainRunAsAccount;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.JoinDomainRunAsAccountId))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationJoinDomainRunAsAccountId;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.JoinDomainRunAsAccountId;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.AutoLogonCredential))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationAutoLogonCredential;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.AutoLogonCredential;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.AutoLogonCredentialId))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationAutoLogonCredentialId;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.AutoLogonCredentialId;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    // The operating system text and its Id follow the same rule, written only when
                    // non-empty.
                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.OperatingSystem))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationOperatingSystem;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.OperatingSystem;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (!string.IsNullOrEmpty(this.GuestCustomizationProperties.OperatingSystemId))
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationOperatingSystemId;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.OperatingSystemId;
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    // A false value has HasValue set, so false is written and reloads as false.
                    // Only null is left out.
                    if (this.GuestCustomizationProperties.UseProductKeySpecifiedInTemplate.HasValue)
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationUseProductKeyOffTemplate;
                        drNew["SettingValue"] = VELogicHelperClass.BooleanToString(this.GuestCustomizationProperties.UseProductKeySpecifiedInTemplate.Value);
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    // When set, each credential type is written by member name. The two checks are
                    // independent, so either can be saved without the other.
                    if (this.GuestCustomizationProperties.AdminCredentialTypeToUse.HasValue)
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationAdminCredentialTypeToUse;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.AdminCredentialTypeToUse.Value.ToString();
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }

                    if (this.GuestCustomizationProperties.JoinDomainCredentialTypeToUse.HasValue)
                    {
                        rowId = rowId + 1;
                        drNew = Table.NewRow();
                        drNew["ID"] = rowId;
                        drNew["VEType"] = VEType;
                        drNew["ObjectID"] = ObjectID;
                        drNew["SettingID"] = VESettings.GuestCustomizationJoinDomainCredentialTypeToUse;
                        drNew["SettingValue"] = this.GuestCustomizationProperties.JoinDomainCredentialTypeToUse.Value.ToString();
                        drNew["ModifiedFrom"] = currentUserFullName;
                        Table.Rows.Add(drNew);
                    }
                }
            }
        }
    }
}

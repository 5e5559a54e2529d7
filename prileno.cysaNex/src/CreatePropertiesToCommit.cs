/*
 * Holds the settings used to create a virtual machine or template and moves them between object
 * fields and rows of key-value settings. Clear and Initialize4VEType set the starting values, and
 * Initialize4VEType always clears before it applies the VMware defaults. PropertiesInDataTable
 * writes one row per setting, plus one row per network adapter and one per disk, into a caller's
 * DataTable. LoadProperties reads such rows back by matching each SettingID to a field. Clone and
 * Copy build a separate instance and call Copy on each structure item, adapter and disk. VEType
 * must be set before a load, because disk rows are parsed with it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace prileno.cysaNex
{
    /// <summary>
    /// Holds create settings for one virtual machine or template. Clone copies structure items,
    /// adapters and disks, so a clone can be edited on its own.
    /// </summary>
    public class CreatePropertiesToCommit : ICloneable
    {
        /// <summary>
        /// Clear resets this to an empty string. It is stored as plain text in its own row and read
        /// back with ToString.
        /// </summary>
        public string AlternateGuestName;

        /// <summary>
        /// Stored with EnvironmentID in two separate rows. No step here checks that the name and
        /// the ID agree.
        /// </summary>
        public string EnvironmentName;

        /// <summary>
        /// Empty after Clear. Only the VMware case of Initialize4VEType gives it a fixed string,
        /// and it is written and read as plain text.
        /// </summary>
        public string GuestID;

        /// <summary>
        /// Clear resets VMDescription, VMName and SaveAsTemplateName, and Clone copies them.
        /// PropertiesInDataTable writes no row for any of them, so LoadProperties leaves them as
        /// they were before the load.
        /// </summary>
        public string VMDescription;

        public string VMName;

        public string SaveAsTemplateName;

        /// <summary>
        /// Paired with vQARouterIndex. The two go into separate rows: the index as decimal text and
        /// the name as plain text.
        /// </summary>
        public string vQARouterName;

        /// <summary>
        /// Clear does not touch this field. A fresh instance therefore holds null here, and a
        /// reused one keeps its last value through Clear and Initialize4VEType. It is stored under
        /// the GuestType setting.
        /// </summary>
        public string GuestOsFamilyID;

        /// <summary>
        /// Null until a caller or a load sets it. Clone calls Copy on it only when it is not null.
        /// Its identifier, type and name each get their own row.
        /// </summary>
        public VEStructureItem Cluster;

        /// <summary>
        /// Written as identifier and name rows only. On load it is created with the Datacenter
        /// type, and no row can change that type.
        /// </summary>
        public VEStructureItem Datacenter;

        /// <summary>
        /// Written as identifier, name and type rows. The type row must hold an exact enum name to
        /// load.
        /// </summary>
        public VEStructureItem Datastore;

        /// <summary>
        /// Written as identifier and name rows only. An unset Host therefore loads back as an item
        /// with an empty name and identifier and the HostSystem type.
        /// </summary>
        public VEStructureItem Host;

        /// <summary>
        /// Written as identifier, name and type rows, like Datastore. Its type row is loaded with
        /// the same case-sensitive parse.
        /// </summary>
        public VEStructureItem ResourcePool;

        /// <summary>
        /// The only structure item with a display name row. Its type is not written, so a folder
        /// created by the load has the VMFolder type.
        /// </summary>
        public VEStructureItem VMFolder;

        /// <summary>
        /// Reset by Clear and set by neither Initialize4VEType case, so it stays false unless a
        /// caller or a loaded row sets it.
        /// </summary>
        public bool IsCustomConfiguration;

        /// <summary>
        /// Most flags here, this one included, are written as "True" or "False" and read back with
        /// bool.Parse. ConvertToTemplateAfterCreate and the SCVMM flags are read through
        /// StringToBoolean instead.
        /// </summary>
        public bool PowerOnAfterCreate;

        /// <summary>
        /// Read back through VELogicHelperClass.StringToBoolean rather than bool.Parse, unlike most
        /// of the other create flags.
        /// </summary>
        public bool ConvertToTemplateAfterCreate;

        /// <summary>
        /// Only the VMware defaults set this to true. Clear and the Microsoft case leave it false.
        /// </summary>
        public bool UseDefaultNetworkController;

        /// <summary>
        /// True only after the VMware defaults, which also set VideoRAM to 4.
        /// </summary>
        public bool UseDefaultVideoCardSettings;

        public bool VideoCardUseAutoDetect;

        public bool AttachFloppy;

        /// <summary>
        /// The VMware defaults set this to true together with SCSIControllerType LSILogicSAS. Clear
        /// sets it to false and the type to None.
        /// </summary>
        public bool AddSCSIController;

        /// <summary>
        /// 1 after Clear and after either Initialize4VEType case. Stored as decimal text and read
        /// back with Convert.ToInt32.
        /// </summary>
        public int VirtualProcessors;

        /// <summary>
        /// Neither Initialize4VEType case sets this, so after the VMware defaults it is still -1.
        /// The -1 is written as "-1" and Convert.ToInt32 reads it back as -1.
        /// </summary>
        public int CoresPerSocket;

        public int EnvironmentID;

        /// <summary>
        /// Written under the vQARouterDBIndex setting as decimal text. Clear sets it to 0.
        /// </summary>
        public int vQARouterIndex;

        /// <summary>
        /// None after Clear and CreateNewVirtualDisk under the VMware defaults. Like
        /// SCSIControllerType and CDRomType, it is stored by its numeric value rather than its
        /// name.
        /// </summary>
        public VirtualDiskOptions VirtualDiskOption;

        public SCSIControllerTypes SCSIControllerType;

        /// <summary>
        /// Stored as a long and written in full with ToString. The load reads it back through a
        /// narrower Int32 conversion.
        /// </summary>
        public long MemoryinMB;

        /// <summary>
        /// 0 after Clear and 4 under the VMware defaults. Unlike MemoryinMB, it is read back as
        /// Int64, so the whole long range is read.
        /// </summary>
        public long VideoRAM;

        /// <summary>
        /// Null means no adapters and produces no adapter rows. Clone and LoadProperties both build
        /// the list with keys 0..n-1 in value order. LoadProperties adds each entry with
        /// Networks.Count as the key, so that key pattern must already hold before a load appends
        /// to it.
        /// </summary>
        public SortedList<int, NetworkAdapterOptions> Networks;

        /// <summary>
        /// Follows the same rules as Networks: null writes no disk rows, and clones and loads
        /// number the entries 0..n-1.
        /// </summary>
        public SortedList<int, CreateDiskOptions> Disks;

        /// <summary>
        /// NoCDRomDVDDrive after Clear and IDE under the VMware defaults.
        /// </summary>
        public CDRomTypes CDRomType;

        /// <summary>
        /// Clear does not reset this field; Initialize4VEType and Clone set it. No row written by
        /// this class sets it on load. The VEType column of each written row comes from the method
        /// parameter, not from this field.
        /// </summary>
        public VirtualEnvironmentType VEType;

        public VirtualEnvironmentVersion VEVersion;

        public int TreenodeItemID;

        public bool SCVMMStoreInLibrary;

        /// <summary>
        /// Clear resets this to null rather than to an empty string, unlike the other text fields.
        /// After a load it holds the row's text.
        /// </summary>
        public string SCVMMFilePath;

        public bool SCVMMAddPathToList;

        public bool SCVMMPinToPath;

        /// <summary>
        /// The SCVMM fields are also reset by Clear, so setting them here first does not change the
        /// result.
        /// </summary>
        public CreatePropertiesToCommit()
        {
            SCVMMStoreInLibrary = false;
            SCVMMFilePath = null;
            SCVMMAddPathToList = false;
            SCVMMPinToPath = false;
            // Clear leaves VEType and GuestOsFamilyID alone. A new instance therefore keeps their
            // default values: the enum's zero value and null.
            this.Clear();
        }

        /// <summary>
        /// Chains to the parameterless constructor first. Clear runs there and again inside
        /// Initialize4VEType, and the second run gives the same values.
        /// </summary>
        public CreatePropertiesToCommit(VirtualEnvironmentType VEType) : this()
        {
            this.Initialize4VEType(VEType);
        }

        /// <summary>
        /// Resets to neutral values. Lists and structure items become null, memory becomes 512 MB,
        /// processors become 1, and CoresPerSocket becomes -1. VEType and GuestOsFamilyID keep
        /// their values.
        /// </summary>
        public void Clear()
        {
            AddSCSIController = false;
            AttachFloppy = false;
            // Text fields become empty strings, not null. SCVMMFilePath is the only exception.
            AlternateGuestName = string.Empty;
            CDRomType = CDRomTypes.NoCDRomDVDDrive;
            // Clone skips null structure items, and LoadProperties creates them on demand when one
            // of their rows arrives.
            Cluster = null;
            ConvertToTemplateAfterCreate = false;
            Datacenter = null;
            Datastore = null;
            EnvironmentID = 0;
            EnvironmentName = string.Empty;
            GuestID = string.Empty;
            Host = null;
            IsCustomConfiguration = false;
            // For example, after Clear followed by Initialize4VEType(VMware), memory is 1024 MB
            // instead of 512.
            MemoryinMB = 512L;
            // The lists become null, not empty. Clone and PropertiesInDataTable test for null and
            // then write nothing. LoadProperties creates a list only when an adapter or disk row
            // arrives.
            Networks = null;
            PowerOnAfterCreate = false;
            ResourcePool = null;
            SaveAsTemplateName = string.Empty;
            SCSIControllerType = SCSIControllerTypes.None;
            UseDefaultNetworkController = false;
            VirtualDiskOption = VirtualDiskOptions.None;
            VirtualProcessors = 1;
            // -1 is the reset value for CoresPerSocket, which stays apart from any real count of
            // one or more.
            CoresPerSocket = -1;
            VMDescription = string.Empty;
            VMFolder = null;
            VMName = string.Empty;
            vQARouterIndex = 0;
            vQARouterName = string.Empty;
            VideoRAM = 0L;
            VideoCardUseAutoDetect = false;
            UseDefaultVideoCardSettings = false;
            Disks = null;
            SCVMMStoreInLibrary = false;
            SCVMMFilePath = null;
            SCVMMAddPathToList = false;
            SCVMMPinToPath = false;
            // When an instance's version was never set, PropertiesInDataTable writes the name
            // Unknown.
            VEVersion = VirtualEnvironmentVersion.Unknown;
        }

        /// <summary>
        /// Despite its name, this does the same as Initialize4VEType. It clears, applies the
        /// platform defaults and sets VEType to the argument.
        /// </summary>
        public void Clear(VirtualEnvironmentType VEType)
        {
            this.Initialize4VEType(VEType);
        }

        /// <summary>
        /// Builds the copy field by field on a fresh instance. Value fields and enums are copied by
        /// value. Strings are shared, and since a string cannot be changed in place, the two
        /// instances cannot affect each other through them. Each non-null structure item, adapter
        /// and disk goes through its own Copy method.
        /// </summary>
        public object Clone()
        {
            // The new instance starts from Clear's values. Any member that is null in the source
            // and skipped below stays null in the clone as well.
            CreatePropertiesToCommit createPropertiesToCommit = new CreatePropertiesToCommit();
            createPropertiesToCommit.AddSCSIController = AddSCSIController;
            createPropertiesToCommit.AlternateGuestName = AlternateGuestName;
            createPropertiesToCommit.AttachFloppy = AttachFloppy;
            createPropertiesToCommit.CDRomType = CDRomType;
            // A null Cluster is skipped and keeps the null set by Clear. Each of the other
            // structure items below uses the same test.
            if (Cluster != null)
                createPropertiesToCommit.Cluster = Cluster.Copy();
            createPropertiesToCommit.ConvertToTemplateAfterCreate = ConvertToTemplateAfterCreate;
            if (Datacenter != null)
                createPropertiesToCommit.Datacenter = Datacenter.Copy();
            if (Datastore != null)
                createPropertiesToCommit.Datastore = Datastore.Copy();
            createPropertiesToCommit.EnvironmentID = EnvironmentID;
            createPropertiesToCommit.EnvironmentName = EnvironmentName;
            createPropertiesToCommit.GuestID = GuestID;
            // GuestOsFamilyID is copied even though Clear leaves it alone, so a clone of a fresh
            // instance also holds null here.
            createPropertiesToCommit.GuestOsFamilyID = GuestOsFamilyID;
            if (Host != null)
                createPropertiesToCommit.Host = Host.Copy();
            createPropertiesToCommit.IsCustomConfiguration = IsCustomConfiguration;
            createPropertiesToCommit.MemoryinMB = MemoryinMB;
            if (Networks != null)
            {
                createPropertiesToCommit.Networks = new SortedList<int, NetworkAdapterOptions>();
                // The copy is keyed 0..n-1 in the order of the source values, so gaps in the
                // source keys are closed up. Each adapter is copied, so the clone shares no
                // adapter with this instance.
                foreach (NetworkAdapterOptions value in Networks.Values)
                    createPropertiesToCommit.Networks.Add(createPropertiesToCommit.Networks.Count, value.Copy());
            }
            createPropertiesToCommit.PowerOnAfterCreate = PowerOnAfterCreate;
            if (ResourcePool != null)
                createPropertiesToCommit.ResourcePool = ResourcePool.Copy();
            createPropertiesToCommit.SaveAsTemplateName = SaveAsTemplateName;
            createPropertiesToCommit.SCSIControllerType = SCSIControllerType;
            createPropertiesToCommit.UseDefaultNetworkController = UseDefaultNetworkController;
            createPropertiesToCommit.VirtualDiskOption = VirtualDiskOption;
            createPropertiesToCommit.VirtualProcessors = VirtualProcessors;
            createPropertiesToCommit.CoresPerSocket = CoresPerSocket;
            createPropertiesToCommit.VMDescription = VMDescription;
            if (VMFolder != null)
                createPropertiesToCommit.VMFolder = VMFolder.Copy();
            createPropertiesToCommit.VMName = VMName;
            createPropertiesToCommit.vQARouterIndex = vQARouterIndex;
            createPropertiesToCommit.vQARouterName = vQARouterName;
            createPropertiesToCommit.VideoRAM = VideoRAM;
            createPropertiesToCommit.VideoCardUseAutoDetect = VideoCardUseAutoDetect;
            createPropertiesToCommit.UseDefaultVideoCardSettings = UseDefaultVideoCardSettings;
            if (Disks != null)
            {
                createPropertiesToCommit.Disks = new SortedList<int, CreateDiskOptions>();
                // Disks are renumbered 0..n-1 and copied one by one, in the same way as the
                // network adapters.
                foreach (CreateDiskOptions value in Disks.Values)
                    createPropertiesToCommit.Disks.Add(createPropertiesToCommit.Disks.Count, value.Copy());
            }
            createPropertiesToCommit.SCVMMStoreInLibrary = SCVMMStoreInLibrary;
            createPropertiesToCommit.SCVMMFilePath = SCVMMFilePath;
            createPropertiesToCommit.SCVMMAddPathToList = SCVMMAddPathToList;
            createPropertiesToCommit.SCVMMPinToPath = SCVMMPinToPath;
            createPropertiesToCommit.VEVersion = VEVersion;
            // VEType is set last, but no step in Clone reads it, so the order has no effect on the
            // result.
            createPropertiesToCommit.VEType = VEType;
            return createPropertiesToCommit;
        }

        /// <summary>
        /// Typed form of Clone. The cast cannot fail, because Clone always returns a
        /// CreatePropertiesToCommit.
        /// </summary>
        public CreatePropertiesToCommit Copy()
        {
            return (CreatePropertiesToCommit)Clone();
        }

        /// <summary>
        /// Clear runs first so that one platform's defaults never carry over to another. For any
        /// type other than VMware, the neutral values from Clear are kept.
        /// </summary>
        public void Initialize4VEType(VirtualEnvironmentType VEType)
        {
            Clear();
            // Clear would not reset this field anyway. The later disk parsing in LoadProperties
            // reads the value stored here.
            this.VEType = VEType;

            switch (VEType)
            {
                case VirtualEnvironmentType.VMware:
                    // GuestID gets a fixed string here, which is written to the GuestID row as it
                    // is.
                    GuestID = "winNetStandardGuest";
                    MemoryinMB = 1024L;
                    SCSIControllerType = SCSIControllerTypes.LSILogicSAS;
                    UseDefaultNetworkController = true;
                    VirtualDiskOption = VirtualDiskOptions.CreateNewVirtualDisk;
                    // VirtualProcessors and AttachFloppy repeat what Clear set. CoresPerSocket is
                    // not set here and stays -1.
                    VirtualProcessors = 1;
                    // VMware gets 4 here, with UseDefaultVideoCardSettings true and
                    // VideoCardUseAutoDetect left false by Clear.
                    VideoRAM = 4L;
                    UseDefaultVideoCardSettings = true;
                    CDRomType = CDRomTypes.IDE;
                    AttachFloppy = false;
                    AddSCSIController = true;
                    return;
                // These assignments repeat what Clear already set.
                case VirtualEnvironmentType.Microsoft:
                    SCVMMStoreInLibrary = false;
                    SCVMMFilePath = null;
                    SCVMMAddPathToList = false;
                    SCVMMPinToPath = false;
                    return;
            }
        }

        /// <summary>
        /// Appends one row per setting to Table, and does nothing if Table is null. The table needs
        /// the columns ID, VEType, ObjectID, SettingID, SettingValue and ModifiedFrom. Existing
        /// rows are not removed.
        /// </summary>
        public void PropertiesInDataTable(ref DataTable Table, int ObjectID, VirtualEnvironmentType VEType, string currentUserFullName)
        {
            // A null table is ignored rather than raising an error. Table is passed by ref but
            // never reassigned, so the caller's reference does not change.
            if (Table == null)
                return;

            // IDs start at -500000 and go up by one per row; negative values keep these rows apart
            // from IDs a store may hand out, and checked arithmetic throws rather than wrapping.
            // With no networks and no disks, the IDs run from -500000 to -499966.
            int rowId = -500000;
            // Every row is built the same way: NewRow from the table's schema, fill the six
            // columns, then Add. rowId goes up by one before each later row, so the IDs of all
            // rows are consecutive.
            var row = Table.NewRow();
            row["ID"] = rowId;
            // The VEType column comes from the parameter, not from the field, so rows can be
            // tagged with a type different from the one this instance holds.
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateSettings;
            // This first row marks the object as having create-template settings, and its value is
            // always 1. LoadProperties reads it as no field.
            row["SettingValue"] = 1;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            // Without networks or disks the method adds 40 rows, so the IDs run from -500000 to
            // -499961. Each adapter and each disk adds one more row.
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateIsCustomConfiguration;
            // bool.ToString writes "True" or "False", which bool.Parse in LoadProperties reads
            // back.
            row["SettingValue"] = IsCustomConfiguration.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateAlternateGuestName;
            row["SettingValue"] = AlternateGuestName;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateClusterIdentifier;
            // A null item is written as empty strings so that the row count and order stay the
            // same whether or not the item is set.
            row["SettingValue"] = Cluster == null ? string.Empty : Cluster.Identifier;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateClusterType;
            // MyType.ToString writes the enum name, and the cluster load parses it ignoring case.
            row["SettingValue"] = Cluster == null ? string.Empty : Cluster.MyType.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateClusterName;
            row["SettingValue"] = Cluster == null ? string.Empty : Cluster.Name;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateConvertToTemplateAfterCreate;
            row["SettingValue"] = ConvertToTemplateAfterCreate.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateDatacenterIdentifier;
            // Datacenter gets identifier and name rows but no type row, so a load creates it with
            // the Datacenter type.
            row["SettingValue"] = Datacenter == null ? string.Empty : Datacenter.Identifier;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateDatacenterName;
            row["SettingValue"] = Datacenter == null ? string.Empty : Datacenter.Name;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateDatastoreIdentifier;
            row["SettingValue"] = Datastore == null ? string.Empty : Datastore.Identifier;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateDatastoreName;
            row["SettingValue"] = Datastore == null ? string.Empty : Datastore.Name;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateDatastoreType;
            row["SettingValue"] = Datastore == null ? string.Empty : Datastore.MyType.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateEnvironmentID;
            // Integers are written with ToString and read back with Convert.ToInt32, so both sides
            // use the current culture's number format.
            row["SettingValue"] = EnvironmentID.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateEnvironmentName;
            row["SettingValue"] = EnvironmentName;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateGuestID;
            row["SettingValue"] = GuestID;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateGuestType;
            // GuestOsFamilyID is never set by Clear, so when it is null an empty string is written.
            row["SettingValue"] = GuestOsFamilyID == null ? string.Empty : GuestOsFamilyID;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateHostIdentifier;
            row["SettingValue"] = Host == null ? string.Empty : Host.Identifier;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateHostName;
            row["SettingValue"] = Host == null ? string.Empty : Host.Name;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateMemoryinMB;
            row["SettingValue"] = MemoryinMB.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            // Adapter rows come straight after the memory row, each with the next ID in sequence,
            // and there is one per adapter in key order.
            if (Networks != null)
            {
                // adapterNumber counts adapters from 1 to pick the numbered setting. rowId keeps
                // the running ID for the whole table.
                int adapterNumber = 0;
                foreach (NetworkAdapterOptions adapter in Networks.Values)
                {
                    adapterNumber = checked(adapterNumber + 1);
                    rowId = checked(rowId + 1);
                    row = Table.NewRow();
                    row["ID"] = rowId;
                    row["VEType"] = VEType;
                    row["ObjectID"] = ObjectID;

                    // Only the first four adapters get a SettingID. A fifth adapter leaves the
                    // SettingID column unset, and the row is still added.
                    switch (adapterNumber)
                    {
                        case 1:
                            row["SettingID"] = VESettings.CreateTemplateNetworkController1;
                            break;
                        case 2:
                            row["SettingID"] = VESettings.CreateTemplateNetworkController2;
                            break;
                        case 3:
                            row["SettingID"] = VESettings.CreateTemplateNetworkController3;
                            break;
                        case 4:
                            row["SettingID"] = VESettings.CreateTemplateNetworkController4;
                            break;
                    }
                    // The stored value is the adapter's own ToString text. LoadProperties hands it
                    // to FromString on a scratch adapter, so the two formats must stay in step.
                    row["SettingValue"] = adapter.ToString();
                    row["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(row);
                }
            }
            // For example, with two adapters the memory row is -499982. The adapters take -499981
            // and -499980, and this PowerOnAfterCreate row gets -499979.
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplatePowerOnAfterCreate;
            row["SettingValue"] = PowerOnAfterCreate.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateResourcePoolIdentifier;
            row["SettingValue"] = ResourcePool == null ? string.Empty : ResourcePool.Identifier;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateResourcePoolName;
            row["SettingValue"] = ResourcePool == null ? string.Empty : ResourcePool.Name;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateResourcePoolType;
            // The resource pool type is written as a name and read back with the case-sensitive
            // parse used for datastores.
            row["SettingValue"] = ResourcePool == null ? string.Empty : ResourcePool.MyType.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateSCSIControllerType;
            // ToString("d") writes the enum's number as decimal text rather than its name.
            row["SettingValue"] = SCSIControllerType.ToString("d");
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateUseDefaultNetworkController;
            row["SettingValue"] = UseDefaultNetworkController.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateVirtualDiskOption;
            row["SettingValue"] = VirtualDiskOption.ToString("d");
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateVirtualProcessors;
            row["SettingValue"] = VirtualProcessors.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateCoresPerSocket;
            row["SettingValue"] = CoresPerSocket.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateVMFolderIdentifier;
            // VMFolder writes three rows: identifier, name and display name. It writes no type
            // row.
            row["SettingValue"] = VMFolder == null ? string.Empty : VMFolder.Identifier;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateVMFolderName;
            row["SettingValue"] = VMFolder == null ? string.Empty : VMFolder.Name;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateVMFolderDisplayName;
            row["SettingValue"] = VMFolder == null ? string.Empty : VMFolder.DisplayName;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplatevQARouterDBIndex;
            row["SettingValue"] = vQARouterIndex.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplatevQARouterName;
            row["SettingValue"] = vQARouterName;
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateVideoRAMIsCustomized;
            // The "IsCustomized" setting holds VideoCardUseAutoDetect, and LoadProperties reads it back
            // into the same field.
            row["SettingValue"] = VideoCardUseAutoDetect.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;

            // The setting is held in a local before it is assigned. Otherwise the row is filled
            // the same way as the others.
            var currentval = VESettings.CreateTemplateVideoRAM;
            row["SettingID"] = currentval;
            row["SettingValue"] = VideoRAM.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateUseDefaultVideoCardSettings;
            row["SettingValue"] = UseDefaultVideoCardSettings.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateAttachFloppy;
            row["SettingValue"] = AttachFloppy.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateCDRomType;
            // CDRomType is written as its number, and the load reads it back as a byte.
            row["SettingValue"] = CDRomType.ToString("d");
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.CreateTemplateAddSCSIController;
            row["SettingValue"] = AddSCSIController.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
            if (Disks != null)
            {
                // diskNumber picks the numbered disk setting, just as adapterNumber does. Disk
                // rows take the IDs that follow the AddSCSIController row.
                int diskNumber = 0;
                foreach (CreateDiskOptions disk in Disks.Values)
                {
                    diskNumber = checked(diskNumber + 1);
                    rowId = checked(rowId + 1);
                    row = Table.NewRow();
                    row["ID"] = rowId;
                    row["VEType"] = VEType;
                    row["ObjectID"] = ObjectID;
                    // The limit is four disks, handled the same way as adapters: a fifth disk gets
                    // no SettingID, and its row is still added.
                    switch (diskNumber)
                    {
                        case 1:
                            row["SettingID"] = VESettings.CreateTemplateDisk1;
                            break;
                        case 2:
                            row["SettingID"] = VESettings.CreateTemplateDisk2;
                            break;
                        case 3:
                            row["SettingID"] = VESettings.CreateTemplateDisk3;
                            break;
                        case 4:
                            row["SettingID"] = VESettings.CreateTemplateDisk4;
                            break;
                    }
                    // The stored value is the disk's own ToString text. On load it is parsed with
                    // FromString and the instance's VEType, so its format must match what
                    // FromString expects for that type.
                    row["SettingValue"] = disk.ToString();
                    row["ModifiedFrom"] = currentUserFullName;
                    Table.Rows.Add(row);
                }
            }
            // The VEVersion row is written last and stores the enum name, which LoadProperties parses
            // back.
            rowId = checked(rowId + 1);
            row = Table.NewRow();
            row["ID"] = rowId;
            row["VEType"] = VEType;
            row["ObjectID"] = ObjectID;
            row["SettingID"] = VESettings.VEVersion;
            // VEVersion.ToString writes the name. A value with no defined name is written as its
            // number, and Enum.Parse on load also accepts that numeric text.
            row["SettingValue"] = VEVersion.ToString();
            row["ModifiedFrom"] = currentUserFullName;
            Table.Rows.Add(row);
        }

        /// <summary>
        /// Reads only Tables[0] and passes all its rows, sorted, to the array overload. Select with
        /// an empty filter string returns every row.
        /// </summary>
        public void LoadProperties(DataSet Data)
        {
            // Rows are sorted by SettingID so that numbered adapter and disk rows are read in slot
            // order. Only the first table is read, and a null or table-less set is ignored.
            if (Data != null && Data.Tables.Count != 0)
                this.LoadProperties(Data.Tables[0].Select(string.Empty, "SettingID ASC"));
        }

        /// <summary>
        /// Applies each known row to this instance by its numeric SettingID and skips unknown IDs.
        /// Fields with no row keep their current values, so call Clear or Initialize4VEType first
        /// for a clean load. VEType should be set first, because disk rows are parsed with it.
        /// </summary>
        public void LoadProperties(DataRow[] Settings)
        {
            NetworkAdapterOptions networkAdapterOptions = new NetworkAdapterOptions();
            // The scratch disk is built with VEType as it stands when the load starts. Every disk
            // row clears it again with that same VEType.
            CreateDiskOptions createDiskOptions = new CreateDiskOptions(VEType);
            DataRow[] dataRowArray = Settings;
            // Rows are handled strictly in array order. When two rows share a SettingID, the later
            // row wins for plain fields, while adapter and disk rows each add one entry.
            for (int index = 0; index < dataRowArray.Length; index = checked(index + 1))
            {
                DataRow dataRow = dataRowArray[index];
                // Each case is the VESettings value that PropertiesInDataTable writes for the
                // field it reads back.
                switch ((VESettings)Convert.ToInt32(RuntimeHelpers.GetObjectValue(dataRow["SettingID"])))
                {
                    case VESettings.CreateTemplateAlternateGuestName:
                        // DataRow values go through ToString, so a DBNull value becomes an empty
                        // string rather than null.
                        AlternateGuestName = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateClusterIdentifier:
                        // Structure items are created the first time any of their rows appears,
                        // using the default type for that item. The rows that follow fill in the
                        // name, identifier or type.
                        if (Cluster == null)
                            Cluster = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Cluster);
                        // The identifier overwrites any earlier value, including one on an item
                        // that existed before the load.
                        Cluster.Identifier = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateClusterType:
                        if (Cluster == null)
                            Cluster = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Cluster);
                        // This parse ignores case. An unknown name throws and stops the whole
                        // load.
                        Cluster.MyType = (VEStructureTypes)Enum.Parse(typeof(VEStructureTypes), dataRow["SettingValue"].ToString(), true);
                        continue;
                    case VESettings.CreateTemplateClusterName:
                        if (Cluster == null)
                            Cluster = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Cluster);
                        Cluster.Name = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateConvertToTemplateAfterCreate:
                        // StringToBoolean is used here rather than bool.Parse. The text it accepts
                        // is defined by VELogicHelperClass.
                        ConvertToTemplateAfterCreate = VELogicHelperClass.StringToBoolean(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.CreateTemplateDatacenterIdentifier:
                        if (Datacenter == null)
                            Datacenter = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Datacenter);
                        Datacenter.Identifier = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateDatacenterName:
                        if (Datacenter == null)
                            Datacenter = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Datacenter);
                        Datacenter.Name = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateDatastoreIdentifier:
                        if (Datastore == null)
                            Datastore = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Datastore);
                        Datastore.Identifier = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateDatastoreName:
                        if (Datastore == null)
                            Datastore = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Datastore);
                        Datastore.Name = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateDatastoreType:
                        if (Datastore == null)
                            Datastore = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.Datastore);
                        // Unlike the cluster type, which ignores case, this parse is
                        // case-sensitive, so it only accepts the exact enum name written by
                        // MyType.ToString().
                        Datastore.MyType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), dataRow["SettingValue"].ToString()));
                        continue;
                    case VESettings.CreateTemplateEnvironmentID:
                        // Convert.ToInt32 on a string value parses it as culture-sensitive text. A
                        // null value gives 0, while DBNull and non-numeric text throw.
                        EnvironmentID = Convert.ToInt32(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplateEnvironmentName:
                        EnvironmentName = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateGuestID:
                        GuestID = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateGuestType:
                        // The GuestType row is read into GuestOsFamilyID. A value written as an
                        // empty string loads back as empty, not null.
                        GuestOsFamilyID = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateHostIdentifier:
                        if (Host == null)
                            Host = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.HostSystem);
                        // Host is created with the HostSystem type. No host type row exists, so
                        // that type is kept.
                        Host.Identifier = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateHostName:
                        if (Host == null)
                            Host = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.HostSystem);
                        Host.Name = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateIsCustomConfiguration:
                        // bool.Parse accepts only "True" or "False" in any case, which is what
                        // bool.ToString writes. Other text throws, unlike the StringToBoolean
                        // rows.
                        IsCustomConfiguration = bool.Parse(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.CreateTemplateMemoryinMB:
                        // The value is read as an Int32 even though the field is a long, so memory
                        // above Int32.MaxValue MB throws on load.
                        MemoryinMB = Convert.ToInt32(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    // Adapter rows are appended in the order they arrive, and their keys are
                    // 0..n-1 by count, not taken from the SettingID. The rows must therefore be
                    // sorted by SettingID so adapter 1 comes first, as LoadProperties(DataSet)
                    // does. Loading twice without clearing appends again.
                    case VESettings.CreateTemplateNetworkController1:
                    case VESettings.CreateTemplateNetworkController2:
                    case VESettings.CreateTemplateNetworkController3:
                    case VESettings.CreateTemplateNetworkController4:
                        if (Networks == null)
                            Networks = new SortedList<int, NetworkAdapterOptions>();
                        // One scratch object is reused for every adapter row, so it is cleared
                        // before parsing and a copy is stored. If it were stored directly, every
                        // entry would refer to the same object.
                        networkAdapterOptions.Clear();
                        networkAdapterOptions.FromString(dataRow["SettingValue"].ToString());
                        // The key is the current count, so keys stay 0..n-1 only while the list
                        // already uses exactly those keys. If an existing key equals Count, Add
                        // throws ArgumentException.
                        Networks.Add(Networks.Count, networkAdapterOptions.Copy());
                        continue;
                    case VESettings.CreateTemplatePowerOnAfterCreate:
                        // PowerOnAfterCreate is read with bool.Parse, while
                        // ConvertToTemplateAfterCreate uses StringToBoolean.
                        PowerOnAfterCreate = bool.Parse(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.CreateTemplateResourcePoolIdentifier:
                        if (ResourcePool == null)
                            ResourcePool = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.ResourcePool);
                        ResourcePool.Identifier = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateResourcePoolName:
                        if (ResourcePool == null)
                            ResourcePool = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.ResourcePool);
                        ResourcePool.Name = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateResourcePoolType:
                        if (ResourcePool == null)
                            ResourcePool = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.ResourcePool);
                        // Uses the same case-sensitive parse as the datastore type, so an enum
                        // name in a different letter case throws.
                        ResourcePool.MyType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), dataRow["SettingValue"].ToString()));
                        continue;
                    case VESettings.CreateTemplateSCSIControllerType:
                        // Enums written with ToString("d") hold their numeric value, so they are
                        // read back as a byte. A value above 255 or non-numeric text throws.
                        SCSIControllerType = (SCSIControllerTypes)Convert.ToByte(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplateUseDefaultNetworkController:
                        UseDefaultNetworkController = bool.Parse(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.CreateTemplateVirtualDiskOption:
                        VirtualDiskOption = (VirtualDiskOptions)Convert.ToByte(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplateVirtualProcessors:
                        // Processor and core counts are read with Convert.ToInt32. No range check
                        // is done, so 0 or negative values load as they are.
                        VirtualProcessors = Convert.ToInt32(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplateCoresPerSocket:
                        CoresPerSocket = Convert.ToInt32(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplateVMFolderIdentifier:
                        if (VMFolder == null)
                            VMFolder = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.VMFolder);
                        VMFolder.Identifier = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateVMFolderName:
                        if (VMFolder == null)
                            VMFolder = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.VMFolder);
                        VMFolder.Name = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateVMFolderDisplayName:
                        if (VMFolder == null)
                            VMFolder = new VEStructureItem(string.Empty, string.Empty, VEStructureTypes.VMFolder);
                        // Only VMFolder has a display name row.
                        VMFolder.DisplayName = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplatevQARouterDBIndex:
                        vQARouterIndex = Convert.ToInt32(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplatevQARouterName:
                        vQARouterName = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.CreateTemplateUseDefaultVideoCardSettings:
                        UseDefaultVideoCardSettings = bool.Parse(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.CreateTemplateVideoRAMIsCustomized:
                        VideoCardUseAutoDetect = bool.Parse(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.CreateTemplateVideoRAM:
                        // VideoRAM is read as Int64, which matches its long field, unlike
                        // MemoryinMB.
                        VideoRAM = Convert.ToInt64(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplateAttachFloppy:
                        AttachFloppy = bool.Parse(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.CreateTemplateCDRomType:
                        // A byte is read and then cast. A number that fits in a byte but has no
                        // CDRomTypes member still loads, as an unnamed enum value.
                        CDRomType = (CDRomTypes)Convert.ToByte(RuntimeHelpers.GetObjectValue(dataRow["SettingValue"]));
                        continue;
                    case VESettings.CreateTemplateAddSCSIController:
                        AddSCSIController = bool.Parse(dataRow["SettingValue"].ToString());
                        continue;
                    // Disk rows follow the same rules as the adapter rows above: they are appended
                    // by count, the rows must be sorted, and one scratch object is cleared, parsed
                    // with VEType and copied for each row.
                    case VESettings.CreateTemplateDisk1:
                    case VESettings.CreateTemplateDisk2:
                    case VESettings.CreateTemplateDisk3:
                    case VESettings.CreateTemplateDisk4:
                        if (Disks == null)
                            Disks = new SortedList<int, CreateDiskOptions>();
                        // Clearing with VEType resets the disk to the defaults for the current
                        // platform before the row's text is applied.
                        createDiskOptions.Clear(VEType);
                        createDiskOptions.FromString(dataRow["SettingValue"].ToString(), VEType);
                        // As with adapters, the key is Disks.Count. If the list already holds that
                        // key, Add throws.
                        Disks.Add(Disks.Count, createDiskOptions.Copy());
                        continue;
                    // The SCVMM-specific IDs are low numbers (180 to 184), so their rows sort ahead of the
                    // 1000-range rows. PropertiesInDataTable never writes them.
                    case VESettings.SCVMMStoreInLibrary:
                        // The SCVMM flags use StringToBoolean, like ConvertToTemplateAfterCreate,
                        // rather than bool.Parse.
                        SCVMMStoreInLibrary = VELogicHelperClass.StringToBoolean(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.SCVMMAddPathToList:
                        SCVMMAddPathToList = VELogicHelperClass.StringToBoolean(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.SCVMMPinToPath:
                        SCVMMPinToPath = VELogicHelperClass.StringToBoolean(dataRow["SettingValue"].ToString());
                        continue;
                    case VESettings.SCVMMFilePath:
                        // A loaded path is the row's text, so a DBNull value gives an empty string
                        // here, not the null that Clear sets.
                        SCVMMFilePath = dataRow["SettingValue"].ToString();
                        continue;
                    case VESettings.VEVersion:
                        // The version name is parsed exactly, with case-sensitive matching, and an
                        // unknown name throws.
                        VEVersion = (VirtualEnvironmentVersion)Enum.Parse(typeof(VirtualEnvironmentVersion), dataRow["SettingValue"].ToString());
                        continue;
                    default:
                        continue;
                }
            }
        }
    }
}

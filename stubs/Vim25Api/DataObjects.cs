// Stand-in for the data objects of the vSphere web-service client Vim25Api: the types and fields our callers use,
// as plain classes that the inventory file (VimService.cs) holds and RetrieveProperties hands out.
using System;

namespace Vim25Api
{
    public class ManagedObjectReference
    {
        public string type;
        public string Value;
        /// <summary>
        /// Equality by type and Value belongs to this stub; the generated Vim25Api class keeps
        /// object identity, so two references to the same object fetched separately compare unequal
        /// there.
        /// </summary>
        public override bool Equals(object obj) { return obj is ManagedObjectReference o && o.type == type && o.Value == Value; }
        public override int GetHashCode() { return (type + ":" + Value).GetHashCode(); }
    }

    public class ServiceContent
    {
        public AboutInfo about;
        public ManagedObjectReference rootFolder, propertyCollector, viewManager, sessionManager, searchIndex, virtualDiskManager;
    }
    public class AboutInfo { public string name, fullName, version, apiType, instanceUuid; }
    public class UserSession { public string key, userName; public DateTime loginTime; }

    public class SelectionSpec { public string name; }
    public class TraversalSpec : SelectionSpec { public string type, path; public bool skip; public bool skipSpecified; public SelectionSpec[] selectSet; }
    public class PropertySpec { public string type; public bool all; public bool allSpecified; public string[] pathSet; }
    public class ObjectSpec { public ManagedObjectReference obj; public bool skip; public bool skipSpecified; public SelectionSpec[] selectSet; }
    public class PropertyFilterSpec { public PropertySpec[] propSet; public ObjectSpec[] objectSet; }
    public class ObjectContent { public ManagedObjectReference obj; public DynamicProperty[] propSet; }
    public class DynamicProperty { public string name; public object val; }

    public class UpdateSet { public string version; public PropertyFilterUpdate[] filterSet; }
    public class PropertyFilterUpdate { public ManagedObjectReference filter; public ObjectUpdate[] objectSet; }
    public class ObjectUpdate { public ObjectUpdateKind kind; public ManagedObjectReference obj; public PropertyChange[] changeSet; }
    public enum ObjectUpdateKind { modify, enter, leave }
    public class PropertyChange { public string name; public PropertyChangeOp op; public object val; }
    public enum PropertyChangeOp { add, remove, assign, indirectRemove }

    public class TaskInfo
    {
        public string key, descriptionId;
        public ManagedObjectReference task, entity;
        public TaskInfoState state;
        public int progress;
        public object result;
        public LocalizedMethodFault error;
    }
    public enum TaskInfoState { queued, running, success, error }
    public class LocalizedMethodFault { public string localizedMessage; }

    public enum VirtualMachinePowerState { poweredOff, poweredOn, suspended }
    public class VirtualMachineSnapshotInfo { public ManagedObjectReference currentSnapshot; public VirtualMachineSnapshotTree[] rootSnapshotList; }
    public class VirtualMachineSnapshotTree
    {
        public ManagedObjectReference snapshot, vm;
        public string name, description;
        public int id;
        public DateTime createTime;
        public VirtualMachinePowerState state;
        public VirtualMachineSnapshotTree[] childSnapshotList;
    }

    public class VirtualMachineConfigInfo { public string name, guestFullName, guestId, version, uuid; public bool changeTrackingEnabled; public VirtualHardware hardware; }
    public class VirtualHardware { public int numCPU, memoryMB; public VirtualDevice[] device; }
    public class Description { public string label, summary; }
    public class VirtualDevice { public int key; public Description deviceInfo; public VirtualDeviceBackingInfo backing; public VirtualDeviceConnectInfo connectable; public int controllerKey; public bool controllerKeySpecified; public int unitNumber; public bool unitNumberSpecified; }
    public class VirtualDeviceConnectInfo { public bool startConnected, allowGuestControl, connected; }
    public class VirtualDeviceBackingInfo { }
    public class VirtualDeviceFileBackingInfo : VirtualDeviceBackingInfo { public string fileName; public ManagedObjectReference datastore; }
    public class VirtualDiskFlatVer2BackingInfo : VirtualDeviceFileBackingInfo { public string diskMode, changeId; }
    public class VirtualDiskRawDiskMappingVer1BackingInfo : VirtualDeviceFileBackingInfo { public string lunUuid, deviceName, compatibilityMode, diskMode; }
    public class VirtualDisk : VirtualDevice { public long capacityInKB; }
    public class VirtualController : VirtualDevice { public int busNumber; public int[] device; }
    public class VirtualSCSIController : VirtualController { public VirtualSCSISharing sharedBus; }
    public class VirtualLsiLogicController : VirtualSCSIController { }
    public class VirtualLsiLogicSASController : VirtualSCSIController { }
    public enum VirtualSCSISharing { noSharing, virtualSharing, physicalSharing }

    public class VirtualMachineConfigSpec { public bool changeTrackingEnabled; public bool changeTrackingEnabledSpecified; public VirtualDeviceConfigSpec[] deviceChange; }
    public class VirtualDeviceConfigSpec
    {
        public VirtualDeviceConfigSpecOperation operation;
        public bool operationSpecified;
        public VirtualDeviceConfigSpecFileOperation fileOperation;
        public bool fileOperationSpecified;
        public VirtualDevice device;
    }
    public enum VirtualDeviceConfigSpecOperation { add, remove, edit }
    public enum VirtualDeviceConfigSpecFileOperation { create, destroy, replace }

    public class VirtualMachineFileLayoutEx { public VirtualMachineFileLayoutExFileInfo[] file; public VirtualMachineFileLayoutExDiskLayout[] disk; public VirtualMachineFileLayoutExSnapshotLayout[] snapshot; }
    public class VirtualMachineFileLayoutExFileInfo { public int key; public string name, type; public long size; }
    public class VirtualMachineFileLayoutExDiskLayout { public int key; public VirtualMachineFileLayoutExDiskUnit[] chain; }
    public class VirtualMachineFileLayoutExDiskUnit { public int[] fileKey; }
    public class VirtualMachineFileLayoutExSnapshotLayout { public ManagedObjectReference key; public int dataKey; public VirtualMachineFileLayoutExDiskLayout[] disk; }
    public class VirtualMachineUsageOnDatastore { public ManagedObjectReference datastore; public long committed, uncommitted, unshared; }

    public class DiskChangeInfo { public long startOffset, length; public DiskChangeExtent[] changedArea; }
    public class DiskChangeExtent { public long start, length; }

    public class GuestNicInfo { public string network, macAddress; public string[] ipAddress; public bool connected; }
    public class VirtualMachineTicket { public string ticket, host, cfgFile; public int port; }

    public class DatastoreSummary { public ManagedObjectReference datastore; public string name, url, type; public long capacity, freeSpace; public bool accessible; }
    public class DatastoreHostMount { public ManagedObjectReference key; }
    public class ScsiLun { public string uuid, canonicalName, deviceName; }
    public class HostScsiDisk : ScsiLun { public HostDiskDimensionsLba capacity; }
    public class HostDiskDimensionsLba { public int blockSize; public long block; }
    public class DatastoreEvent { }

    public class VirtualDiskSpec { public string diskType, adapterType; }
    public class FileBackedVirtualDiskSpec : VirtualDiskSpec { public long capacityKb; }
    /// <summary>
    /// This stub has only three members, while the API's VirtualDiskType also has eagerZeroedThick,
    /// rdm and others.
    /// </summary>
    public enum VirtualDiskType { preallocated, thin, thick }
    public enum VirtualDiskAdapterType { ide, busLogic, lsiLogic }
    public class HostDatastoreBrowserSearchSpec { public string[] matchPattern; }
    public class HostDatastoreBrowserSearchResults { public ManagedObjectReference datastore; public string folderPath; public FileInfo[] file; }
    public class FileInfo { public string path; public long fileSize; }
}

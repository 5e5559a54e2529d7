using System;
using System.Runtime.InteropServices;
using Vim25Api;

namespace Managed {
    /// <summary>
    /// One virtual machine as EnumVMs reports it; a missing number is -1.
    /// </summary>
    public struct VmInfo {
        public string name;
        public string os;
        public string ip;
        public string host_guid;
        public string vcip;
        public string host_name;
        public string cluster;
        public int? memory;
        public int? cpu;
        public VirtualMachinePowerState? state_power;
        public string version;
        public long? storage;
    }

    /// <summary>
    /// The snapshot shared by the callers of one VM: its moref value and how many use it.
    /// </summary>
    public struct SnapRef {
        public String name;
        public int refs;

        public SnapRef(String _name, int _refs = 1) {
            name = _name;
            refs = _refs;
        }
    }

    public struct ChangedAreaM {
        public long start;
        public long size;
    }

    /// <summary>
    /// The replication context that Replicate writes to, and Increment reads from, the caller's
    /// memory: the disk count, the targets, then one entry per disk.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ReplicationTargets {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string srcVmId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string dstVmId;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DiskIncrementationContext {
        public int srcKey;
        public int dstKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string changeId;
    }

    public struct IncrementationContext {
        public ReplicationTargets targets;
        public DiskIncrementationContext[] disksInfo;
    }

    public struct IOInfo {
        public ulong ullTotalBytes;
        public ulong ulReadBytes;
        public ulong ulWrittenBytes;
    }

    public struct PerformanceInfo {
        public IOInfo SourceInfo;
        public IOInfo TargetInfo;
    }

    /// <summary>
    /// The 64-bit status of VMware's disk libraries; 0 is success.
    /// </summary>
    public enum VixError : ulong {
    }

    public delegate void VixDiskLibGenericLogFunc(string format, IntPtr args);
}

using System;
using System.Runtime.InteropServices;
using Managed;
using VixDiskMessages;

namespace VixDiskMessages {
    public enum VixDiskLibCredType : uint {
        VIXDISKLIB_CRED_UID = 1,
    }

    public enum VixDiskLibFlag : uint {
        VIXDISKLIB_FLAG_OPEN_READ_ONLY = 4,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VixDiskLibUidPasswdCreds {
        public string userName;
        public string password;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VixDiskLibCreds {
        public VixDiskLibUidPasswdCreds uid;
    }

    /// <summary>
    /// Where ConnectEx reaches a disk: a server's NFC port with a user's credentials, or a VM by
    /// its vmx path.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VixDiskLibConnectParams {
        public string vmxSpec;
        public string serverName;
        public uint credType;
        public VixDiskLibCreds creds;
        public uint port;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VixDiskLibGeometry {
        public uint cylinders;
        public uint heads;
        public uint sectors;
    }

    /// <summary>
    /// Read from the pointer GetInfo returns; capacity counts 512-byte sectors.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VixDiskLibInfo {
        public VixDiskLibGeometry biosGeo;
        public VixDiskLibGeometry physGeo;
        public ulong capacity;
    }
}

namespace vixDisk {
    /// <summary>
    /// P/Invoke bindings for VMware's vixDiskLib.dll, which reads and writes the sectors of a
    /// remote virtual disk.
    /// </summary>
    public class vixDisk {
        [DllImport("vixDiskLib.dll", EntryPoint = "VixDiskLib_ConnectEx", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public extern static VixError ConnectEx(ref VixDiskLibConnectParams connectParams, bool readOnly, string snapshotRef, string transportModes, ref IntPtr connection);

        [DllImport("vixDiskLib.dll", EntryPoint = "VixDiskLib_Disconnect", ExactSpelling = true)]
        public extern static VixError Disconnect(IntPtr connection);

        [DllImport("vixDiskLib.dll", EntryPoint = "VixDiskLib_Open", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public extern static VixError Open(IntPtr connection, string path, uint flags, ref IntPtr diskHandle);

        [DllImport("vixDiskLib.dll", EntryPoint = "VixDiskLib_GetInfo", ExactSpelling = true)]
        public extern static VixError GetInfo(IntPtr diskHandle, ref IntPtr info);

        [DllImport("vixDiskLib.dll", EntryPoint = "VixDiskLib_Read", ExactSpelling = true)]
        public extern static VixError Read(IntPtr diskHandle, ulong startSector, ulong numSectors, byte[] readBuffer);

        [DllImport("vixDiskLib.dll", EntryPoint = "VixDiskLib_Write", ExactSpelling = true)]
        public extern static VixError Write(IntPtr diskHandle, ulong startSector, ulong numSectors, byte[] writeBuffer);

        [DllImport("vixDiskLib.dll", EntryPoint = "VixDiskLib_Close", ExactSpelling = true)]
        public extern static VixError Close(IntPtr diskHandle);
    }
}

/*
 * Binds the native vixMntapi.dll mount functions and adds wrappers that hold one lock per call. A
 * caller opens a disk set from disk handles and asks it for volume handles. It then mounts or
 * dismounts each volume and reads disk-set, OS and volume info through pointers that the native
 * side fills. Each info pointer and the volume handle array go back through the matching Free
 * wrapper, and the set is closed last. Init and vixExit have no wrapper and take no lock.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Managed {
    /// <summary>
    /// P/Invoke bindings for vixMntapi.dll. Every public wrapper serializes its native call on one
    /// lock over the type.
    /// </summary>
    public class vixMount {
        #region constants 
        #region version stuff
        /// <summary>
        /// These two values are uint to match the majorVersion and minorVersion parameters of Init.
        /// </summary>
        public const uint VIXMNT_VERSION_MAJOR = 1;
        public const uint VIXMNT_VERSION_MINOR = 0;
        #endregion 
        #region virtual disk flags
        /// <summary>
        /// Disk-definition flag bits that can be OR-ed together, as 1 | 4 = 5.
        /// </summary>
        public const Int64 DDD_RAW_TARGET_PATH = 1;
        public const Int64 DDD_REMOVE_DEFINITION = 2;
        public const Int64 DDD_EXACT_MATCH_ON_REMOVE = 4;
        /// <summary>
        /// Eight is the highest bit defined, so any mix of these flags falls between 0 and 15; for
        /// example, 2 | 8 = 10.
        /// </summary>
        public const Int64 DDD_NO_BROADCAST_SYSTEM = 8;
        #endregion 

        #endregion 

        #region private API 
        #region Init / exit 
        /// <summary>
        /// ExactSpelling stops the runtime from probing for A- or W-suffixed names, so each
        /// EntryPoint must match the export exactly. The delegates passed for log, warn and panic
        /// must stay referenced by the caller for as long as the library may call them, because the
        /// marshaler does not keep them alive.
        /// </summary>
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_Init", ExactSpelling = true)]
        public extern static VixError Init(uint majorVersion, uint minorVersion, VixDiskLibGenericLogFunc log, VixDiskLibGenericLogFunc warn, VixDiskLibGenericLogFunc panic, string libDir, string tmpDir);
        /// <summary>
        /// Bound to VixMntapi_Exit under a shorter name; unlike the info and mount calls, it has no
        /// locked wrapper.
        /// </summary>
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_Exit", ExactSpelling = true)]
        public extern static void vixExit();
        #endregion 

        #region Disk set
        /// <summary>
        /// numberOfDisks tells the native side how many entries of diskHandles to read, and on
        /// success the new set handle is written back through diskset.
        /// </summary>
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_OpenDiskSet", ExactSpelling = true)]
        public extern static VixError VixMntapi_OpenDiskSet(IntPtr[] diskHandles, Int32 numberOfDisks, uint openMode, ref IntPtr diskset);
        #endregion 

        #region Info
        /// <summary>
        /// The pointer written back refers to a native block that is read as VixDiskSetInfo and
        /// released with FreeDiskSetInfo.
        /// </summary>
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_GetDiskSetInfo", ExactSpelling = true)]
        public extern static VixError VixMntapi_GetDiskSetInfo(IntPtr diskSetHandle, ref IntPtr diskSetInfo);

        /// <summary>
        /// The Free and Close bindings are private, so outside code reaches them only through the
        /// locked wrappers.
        /// </summary>
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_FreeDiskSetInfo", ExactSpelling = true)]
        private extern static void VixMntapi_FreeDiskSetInfo(IntPtr diskSetInfo);

        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_GetOsInfo", ExactSpelling = true)]
        public extern static VixError VixMntapi_GetOsInfo(IntPtr diskSet, ref IntPtr info);

        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_FreeOsInfo", ExactSpelling = true)]
        private extern static void VixMntapi_FreeOsInfo(IntPtr osInfo);

        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_GetVolumeInfo", ExactSpelling = true)]
        public extern static VixError VixMntapi_GetVolumeInfo(IntPtr volumeHandle, ref IntPtr info);

        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_FreeVolumeInfo", ExactSpelling = true)]
        private extern static void VixMntapi_FreeVolumeInfo(IntPtr volumeInfo);
        #endregion 

        #region volumes 
        /// <summary>
        /// numberOfVolumes receives the count, and volumeHandles receives a pointer to that many
        /// native handles, which the caller releases as one block with FreeVolumeHandles.
        /// </summary>
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_GetVolumeHandles", ExactSpelling = true)]
        public extern static VixError VixMntapi_GetVolumeHandles(IntPtr diskSet, ref Int64 numberOfVolumes, ref IntPtr volumeHandles);

        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_FreeVolumeHandles", ExactSpelling = true)]
        private extern static void VixMntapi_FreeVolumeHandles(IntPtr volumeHandles);

        /// <summary>
        /// The bool parameters use default P/Invoke marshaling, a four-byte Windows BOOL where any
        /// nonzero value is true.
        /// </summary>
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_MountVolume", ExactSpelling = true)]
        public extern static VixError VixMntapi_MountVolume(IntPtr volumeHandle, bool ro);

        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_DismountVolume", ExactSpelling = true)]
        public extern static VixError VixMntapi_DismountVolume(IntPtr volumeHandle, bool force);
        #endregion 

        #region Closing Disk Set
        [DllImport("vixMntapi.dll", EntryPoint = "VixMntapi_CloseDiskSet", ExactSpelling = true)]
        private extern static VixError VixMntapi_CloseDiskSet(IntPtr diskset);
        #endregion 
        #endregion 

        #region enums and structs

        /// <summary>
        /// Casting a native value that is not listed here to this enum gives an unnamed value
        /// rather than an error, so code switching on it needs a default case.
        /// </summary>
        public enum VixOsFamily {
            VIXMNTAPI_NO_OS = 0,
            VIXMNTAPI_WINDOWS = 1,
            VIXMNTAPI_OTHER = 255,
        }
        public enum VixVolumeType {
            VIXMNTAPI_UNKNOWN_VOLTYPE = 0,
            VIXMNTAPI_BASIC_PARTITION = 1,
            VIXMNTAPI_GPT_PARTITION = 2,
            VIXMNTAPI_DYNAMIC_VOLUME = 3,
            VIXMNTAPI_LVM_VOLUME = 4,
        }

        /// <summary>
        /// These structs mirror native info blocks read from the returned pointers; their field
        /// order and types must stay matched to the native layout.
        /// </summary>
        public struct VixDiskSetInfo {
            public Int64 openFlags;
            /// <summary>
            /// Under default struct marshaling, each string field is read from a pointer to ANSI
            /// text, and a null pointer gives a null string.
            /// </summary>
            public string mountPath;
        }
        public struct VixOsInfo {
            public VixOsFamily family;
            public UInt32 majorVersion;
            public UInt32 minorVersion;
            /// <summary>
            /// A bool field takes four bytes under default marshaling, not one, which shifts the
            /// offsets of the fields after it.
            /// </summary>
            public bool osIs64Bit;
            public string vendor;
            public string edition;
            public string osFolder;
        }
        public struct VixVolumeInfo {
            public VixVolumeType type;
            public bool isMounted;
            public string symbolicLink;
            public Int32 numGuestMountPoints;
            public string inGuestMountPoints;
        }
        #endregion 

        #region Public Wrappers
        public static VixError MountVolume(IntPtr volumeHandle, bool ro) {
            // err is declared before the try so its value survives the finally block and is
            // returned after the lock is released.
            VixError err;
            // The same lock object is used by every wrapper, so mount and dismount never overlap
            // with each other or with info calls.
            Monitor.Enter(typeof(vixMount));
            // Enter is taken before the try, so finally calls Exit only once the lock is held, and
            // Exit still runs if the native call throws.
            try {
                err = VixMntapi_MountVolume(volumeHandle, ro);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        public static VixError DismountVolume(IntPtr volumeHandle, bool force) {
            VixError err;
            // Any other code in the process that locks on typeof(vixMount) shares this same lock
            // with the wrappers.
            Monitor.Enter(typeof(vixMount));
            try {
                err = VixMntapi_DismountVolume(volumeHandle, force);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        public static VixError GetDiskSetInfo(IntPtr diskSetHandle, ref IntPtr diskSetInfo) {
            VixError err;
            Monitor.Enter(typeof(vixMount));
            try {
                err = VixMntapi_GetDiskSetInfo(diskSetHandle, ref diskSetInfo);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        /// <summary>
        /// The Free wrappers return nothing, so a caller has no status to check after releasing a
        /// block.
        /// </summary>
        public static void FreeDiskSetInfo(IntPtr diskSetInfo) {
            Monitor.Enter(typeof(vixMount));
            try {
                VixMntapi_FreeDiskSetInfo(diskSetInfo);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return;
        }
        public static VixError GetVolumeInfo(IntPtr volumeHandle, ref IntPtr info) {
            VixError err;
            Monitor.Enter(typeof(vixMount));
            try {
                err = VixMntapi_GetVolumeInfo(volumeHandle, ref info);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        public static void FreeVolumeInfo(IntPtr volumeInfo) {
            Monitor.Enter(typeof(vixMount));
            try {
                VixMntapi_FreeVolumeInfo(volumeInfo);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return;
        }
        public static void FreeVolumeHandles(IntPtr volumeHandles) {
            Monitor.Enter(typeof(vixMount));
            try {
                VixMntapi_FreeVolumeHandles(volumeHandles);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return;
        }
        /// <summary>
        /// The pointer filled here is read as VixOsInfo and paired with FreeOsInfo for release.
        /// </summary>
        public static VixError GetOsInfo(IntPtr diskSet, ref IntPtr info) {
            VixError err;
            Monitor.Enter(typeof(vixMount));
            try {
                err = VixMntapi_GetOsInfo(diskSet, ref info);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        public static void FreeOsInfo(IntPtr osInfo) {
            Monitor.Enter(typeof(vixMount));
            try {
                VixMntapi_FreeOsInfo(osInfo);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return;
        }
        public static VixError GetVolumeHandles(IntPtr diskSet, ref Int64 numberOfVolumes, ref IntPtr volumeHandles) {
            VixError err;
            Monitor.Enter(typeof(vixMount));
            try {
                err = VixMntapi_GetVolumeHandles(diskSet, ref numberOfVolumes, ref volumeHandles);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        /// <summary>
        /// The lock covers only this one call, so separate steps on different threads can still
        /// interleave, such as one thread opening a set while another mounts a volume.
        /// </summary>
        public static VixError OpenDiskSet(IntPtr[] diskHandles, int numberOfDisks, uint openMode, ref IntPtr diskset) {
            VixError err;
            Monitor.Enter(typeof(vixMount));
            try {
                err = VixMntapi_OpenDiskSet(diskHandles, numberOfDisks, openMode, ref diskset);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        /// <summary>
        /// Close the disk set only after its volumes are dismounted and their handles freed.
        /// </summary>
        public static VixError CloseDiskSet(IntPtr diskset) {
            // As in the other wrappers, the native error code is returned unchanged for the caller
            // to test.
            VixError err;
            Monitor.Enter(typeof(vixMount));
            try {
                err = VixMntapi_CloseDiskSet(diskset);
            } finally {
                Monitor.Exit(typeof(vixMount));
            }
            return err;
        }
        #endregion
    }
}

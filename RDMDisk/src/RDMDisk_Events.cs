using System;
using System.Runtime.InteropServices;

namespace RDMDisk
{
    /// <summary>
    /// The event interface that VmRdm offers COM clients as its source interface; it raises none.
    /// </summary>
    [Guid("5E2B6A1C-8C1D-4F7B-9D0A-3B7E42C6A915")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface RDMDisk_Events
    {
    }
}

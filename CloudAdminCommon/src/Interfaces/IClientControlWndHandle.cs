using System;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control whose session runs in a window of its own (a program it started).</summary>
    public interface IClientControlWndHandle
    {
        /// <summary>The session's window; IntPtr.Zero while there is none.</summary>
        IntPtr ClientControlWndHandle { get; }
    }
}

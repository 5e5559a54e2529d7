namespace CloudAdminCommon
{
    /// <summary>Window message numbers the main window reacts to.</summary>
    public static class NativeMethod
    {
        /// <summary>A device was added or removed (e.g. a monitor or a smart card reader).</summary>
        public const int WM_DEVICECHANGE = 0x0219;
    }
}

namespace CloudAdminCommon.DataObjects
{
    /// <summary>What the shutdown manager does on a remote server.</summary>
    public enum SMOperation
    {
        LogOff,
        SendMessage,
        Shutdown,
        Restart
    }
}

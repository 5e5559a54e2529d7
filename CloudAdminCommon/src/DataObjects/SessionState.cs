namespace CloudAdminCommon.DataObjects
{
    /// <summary>State of a remote desktop session (the Terminal Services connect states, in their order).</summary>
    public enum SessionState
    {
        Active,
        Connected,
        ConnectQuery,
        Shadow,
        Disconnected,
        Idle,
        Listen,
        Reset,
        Down,
        Init
    }
}

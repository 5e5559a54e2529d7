namespace CloudAdminCommon.Interfaces
{
    /// <summary>Event of a client control (connected, disconnected, full screen requests…).</summary>
    public delegate void ClientEventHandlerDelegate();
}

namespace CloudAdminCommon.Interfaces
{
    /// <summary>Event of a connection document (closing, activated, connected…).</summary>
    public delegate void DocumentEventHandlerDelegate(IConnectionDocument connDoc);
}

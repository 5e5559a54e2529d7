namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control that reports the end of the log-in on the remote side.</summary>
    public interface IClientControlLoginCompleted
    {
        event ClientEventHandlerDelegate OnLoginCompleted;
    }
}

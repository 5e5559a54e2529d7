namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control that can reconnect a dropped session.</summary>
    public interface IClientControlReconnect
    {
        bool CloseOnDisconnect { get; }
        bool ConnectUsingExistingPosition { get; set; }

        /// <summary>Connects the session again in this control; false when it could not be started.</summary>
        bool Reconnect();
    }
}

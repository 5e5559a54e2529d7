namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control told when its document is activated.</summary>
    public interface IClientControlActivated
    {
        void ClientControlActivated();
    }
}

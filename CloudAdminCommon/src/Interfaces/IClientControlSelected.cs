namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control told when its document becomes the selected one.</summary>
    public interface IClientControlSelected
    {
        void DocumentSelected();
    }
}

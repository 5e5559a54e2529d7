namespace CloudAdminCommon.Interfaces
{
    /// <summary>A browser client control whose current address can be saved to the item.</summary>
    public interface IClientControlSaveProperties
    {
        string CurrentUrl { get; }
    }
}

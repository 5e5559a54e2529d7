namespace CloudAdminCommon.Interfaces
{
    /// <summary>A document that hosts an external application window.</summary>
    public interface IExtAppDocument
    {
    }
}

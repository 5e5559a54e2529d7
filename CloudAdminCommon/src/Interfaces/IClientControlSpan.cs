namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control that can span its session over all monitors.</summary>
    public interface IClientControlSpan
    {
        void Span();
    }
}

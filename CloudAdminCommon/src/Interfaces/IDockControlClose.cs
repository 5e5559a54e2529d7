namespace CloudAdminCommon.Interfaces
{
    /// <summary>A dock panel content that must be told before its panel closes.</summary>
    public interface IDockControlClose
    {
        void DockControlClosing();
    }
}

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Where the connection toolbar of a tab or window is shown.
    /// </summary>
    public enum ToolbarPosition
    {
        Top,
        Bottom,
        Hidden
    }
}

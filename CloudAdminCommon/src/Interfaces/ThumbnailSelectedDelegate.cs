namespace CloudAdminCommon.Interfaces
{
    /// <summary>Raised by the overview when the user picks the thumbnail of a connection.</summary>
    public delegate void ThumbnailSelectedDelegate(IConnectionDocument connDoc);
}

namespace CloudAdminCommon.Interfaces
{
    /// <summary>Raised by a browser control when it navigates to another address.</summary>
    public delegate void UrlChangedEventHandlerDelegate(string url);
}

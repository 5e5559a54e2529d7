namespace CloudAdminCommon.Dialogs.BrowseAD
{
    /// <summary>Which accounts the browser lists and how.</summary>
    public enum SecurityObjectDisplayType
    {
        /// <summary>Users only, shown with large icons.</summary>
        LargeIcons,
        OnlyUsers,
        UsersAndGroups,
        /// <summary>Groups, built-in ones included.</summary>
        ospsBuiltInObject
    }
}

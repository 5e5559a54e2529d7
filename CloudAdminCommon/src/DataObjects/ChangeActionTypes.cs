namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// What an offline change did to its destination.
    /// </summary>
    public enum ChangeActionTypes
    {
        Add,
        Update,
        Remove,
        Copy
    }
}

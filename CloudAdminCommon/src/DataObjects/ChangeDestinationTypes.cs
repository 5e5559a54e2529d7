namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Which kind of stored data an offline change belongs to.
    /// </summary>
    public enum ChangeDestinationTypes
    {
        Items,
        ItemOrder,
        ItemSort,
        ItemProperties,
        ItemPropertiesUsage,
        ItemRoles,
        Logs
    }
}

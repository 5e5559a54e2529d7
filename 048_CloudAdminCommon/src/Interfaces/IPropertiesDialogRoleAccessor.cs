namespace CloudAdminCommon.Interfaces
{
    /// <summary>Marks the properties dialog that hosts the node role property controls.</summary>
    public interface IPropertiesDialogRoleAccessor
    {
    }
}

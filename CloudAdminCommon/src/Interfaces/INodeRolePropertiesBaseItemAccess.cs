using CloudAdminAPI.Interfaces;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A properties control that gets the item it edits.</summary>
    public interface INodeRolePropertiesBaseItemAccess
    {
        IBaseItem BaseItem { get; set; }
    }
}

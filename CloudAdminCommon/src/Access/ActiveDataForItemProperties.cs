using CloudAdminAPI.Interfaces;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Data that is in effect for an item, and the item that defines it (the item itself or
    /// the folder it is inherited from).
    /// </summary>
    public class ActiveDataForItemProperties
    {
        public IBaseItem BaseItem { get; set; }
        public string XmlData { get; set; } = string.Empty;
    }
}

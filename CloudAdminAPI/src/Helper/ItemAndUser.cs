using System;

namespace CloudAdminAPI.Helper
{
    /// <summary>
    /// An item id with the user id of a property value (Guid.Empty for the shared value).
    /// </summary>
    public class ItemAndUser
    {
        public ItemAndUser(Guid itemId, Guid userId)
        {
            ItemId = itemId;
            UserId = userId;
        }

        public Guid ItemId { get; }
        public Guid UserId { get; }
    }
}

/*
 * Read-only node role: its id, owning role group id, text, image id and two display flags.
 */
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface INodeRole
    {
        Guid NodeRoleId { get; }
        Guid NodeRoleGroupId { get; }
        string Text { get; }
        Guid ImageId { get; }
        bool NotForQuickConnect { get; }
        bool ShowAlways { get; }
    }
}

using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>Marks the properties dialog that hosts the node role property controls.</summary>
    public interface IPropertiesDialogRoleAccessor
    {
        /// <summary>The roles the edited item can take.</summary>
        List<Guid> GetAllRoles();
        /// <summary>Shows or hides the property pages of the role.</summary>
        void SetNodeRole(INodeRole roleCategory, bool active);
    }
}

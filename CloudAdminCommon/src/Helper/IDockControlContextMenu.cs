using System.Collections.Generic;
using DevExpress.Utils.Menu;

namespace CloudAdminCommon.Helper
{
    /// <summary>A dock panel content that offers its own items for the panel's context menu.</summary>
    public interface IDockControlContextMenu
    {
        List<DXMenuItem> ContextMenuItems { get; }
    }
}

using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Which commands the menus and tool bars offer for the focused node of a navigation tree;
    /// the tree sets it on every focus change, the menus read it.
    /// </summary>
    public class TreeListNodeMenuState
    {
        public Guid CurrentItemId { get; set; }
        public string CurrentItemText { get; set; } = string.Empty;
        public bool IsSyncedItem { get; set; }

        public bool NewEnabled { get; set; }
        /// <summary>Node type ids that may be created (or pasted) below the focused node.</summary>
        public List<Guid> PossibleNewTypes { get; set; } = new List<Guid>();
        public bool PropertiesEnabled { get; set; }
        public bool RenameEnabled { get; set; }
        public bool DeleteEnabled { get; set; }
        public string DeleteCaption { get; set; } = string.Empty;
        public bool CopyEnabled { get; set; }
        public bool CutEnabled { get; set; }
        public bool PasteEnabled { get; set; }
        public bool MoveUpEnabled { get; set; }
        public bool MoveDownEnabled { get; set; }
        public bool SortAlphaVisible { get; set; }
        public bool SortAlphaChecked { get; set; }
        public bool MultiEditVisible { get; set; }
        public bool MultiEditEnabled { get; set; }
        public string MultiEditText { get; set; } = string.Empty;
    }
}

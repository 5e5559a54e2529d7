using System;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// Result of one component check: category, text, result and an optional fix button.
    /// </summary>
    public class ComponentCheckData
    {
        public string Category { get; set; }
        public string Text { get; set; }
        public ComponentCheckResult Result { get; set; }

        /// <summary>
        /// Row height in pixels; 0 lets the view choose.
        /// </summary>
        public int Height { get; set; }
        public bool ShowFixButton { get; set; }
        public string FixButtonText { get; set; }
        public EventHandler FixButtonClick { get; set; }
    }
}

/*
 * Serializable layout options with defaults in the initializers; LayoutSettingsControl turns each
 * supported property into one row, so these defaults are what a fresh page shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Layout options of the user (UserSettings_Layout): tabs, toolbars, navigation tree, colours.
    /// </summary>
    [Serializable]
    public class LayoutSettings
    {
        public bool ShowColoredTab { get; set; } = true;
        public bool ShowPinOnTab { get; set; }
        public bool AddTabsToLeft { get; set; }
        public int MaxTabTextLength { get; set; } = 50;
        public bool ShowExtAppTitleForActiveTab { get; set; }
        public bool ShowLogonInfoForActiveTab { get; set; }
        public bool ShowProtocolForActiveTab { get; set; }
        public bool HideStatusBar { get; set; }
        public bool ShowStatusMessagesInWindow { get; set; }
        /// <summary>
        /// Both toolbar positions start at Top; whether they get a row depends on ToolbarPosition
        /// being an enum.
        /// </summary>
        public ToolbarPosition ToolbarPositionTab { get; set; } = ToolbarPosition.Top;
        public ToolbarPosition ToolbarPositionWindow { get; set; } = ToolbarPosition.Top;
        public bool UseCitrixStyle { get; set; }
        public bool AddDescriptionToNodeText { get; set; }
        public bool ShowTreeLines { get; set; } = true;
        public bool FilterInDropDown { get; set; }
        public bool LoadAndShowOnlyBaseFields { get; set; }
        public bool UseCustomFontForTree { get; set; }
        /// <summary>
        /// The three navigation font members together form one font description of name, size and
        /// style; the size is a float, so the page's number field shows two decimals, as in 8.25.
        /// </summary>
        public string NavigationFontName { get; set; } = "Tahoma";
        public float NavigationFontSize { get; set; } = 8.25f;
        /// <summary>
        /// FontStyle is an enum, so the page offers a drop-down of its named members.
        /// </summary>
        public FontStyle NavigationFontStyle { get; set; } = FontStyle.Regular;
        /// <summary>HTML colour of the title bar gradient.</summary>
        public string GradientColor { get; set; } = string.Empty;
        public bool AdjustGradientColor { get; set; }
        public bool CustomEnvironmentNameColor { get; set; }
        /// <summary>HTML colour of the environment name.</summary>
        public string EnvironmentNameColor { get; set; } = string.Empty;
    }
}

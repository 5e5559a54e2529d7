using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// How favourites are shown in the navigation tree (UserSettings_Favorites).
    /// </summary>
    [Serializable]
    public class FavoritesSettings
    {
        public bool ItalicFont { get; set; } = true;
        /// <summary>HTML colour of favourite entries; empty for the default colour.</summary>
        public string CustomColor { get; set; } = string.Empty;
    }
}

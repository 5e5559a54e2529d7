using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// How a connection is shown (NodeRolePropertyIds.BaseDisplay): in a tab, a window or full screen, its size, monitor and tab colour.
    /// </summary>
    [Serializable]
    public class DisplayProperties : ICloneable
    {
        public ConnectionPlace ConnectionPlace { get; set; } = ConnectionPlace.Tab;
        public bool ShowInTab { get; set; } = true;
        public bool AutoSize { get; set; } = true;
        public int ResolutionX { get; set; } = 1024;
        public int ResolutionY { get; set; } = 768;
        /// <summary>Monitor the connection is opened on; -1 for the one of the program.</summary>
        public int Monitor { get; set; } = -1;
        /// <summary>HTML colour of the tab; empty or "random" for a colour chosen at random.</summary>
        public string TabColor { get; set; } = string.Empty;
        
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

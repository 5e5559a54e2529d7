using System;
using CloudAdminCommon.Helper;

namespace PlugInEnpass.DataObjects
{
    /// <summary>
    /// Properties for sync with an Enpass JSON export
    /// </summary>
    public class EnpassSyncProperties : ICloneable
    {
        /// <summary>
        /// Path to the JSON export file of Enpass
        /// </summary>
        public string ExportFile = string.Empty;

        /// <summary>
        /// Username and password are syncronised (0) or resolved from the export file when they are used (1)
        /// </summary>
        public Int32 SyncType = 0;

        /// <summary>
        /// Delete folder and credential items, if not anymore needed
        /// </summary>
        public SyncOptions.SyncDeleteOptions DeleteOption;

        /// <summary>
        ///  Indicate, if a flat structure sync should be apply to avoid ambiguous names
        /// </summary>
        public bool FlatSync = false;

        /// <summary>
        /// Last sync with the export file
        /// </summary>
        public DateTime LastSync = DateTime.MinValue;

        /// <summary>
        /// Create copy of object
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

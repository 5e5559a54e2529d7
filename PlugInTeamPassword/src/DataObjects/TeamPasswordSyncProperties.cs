using System;
using CloudAdminCommon.Helper;

namespace PlugInTeamPassword.DataObjects
{
    /// <summary>
    /// Properties for sync with a TeamPassword server
    /// </summary>
    public class TeamPasswordSyncProperties : ICloneable
    {
        /// <summary>
        /// URL of the server's API, e.g. https://server/index.php/api/v5
        /// </summary>
        public string Url = string.Empty;

        /// <summary>
        /// Credentials id of the user who signs in to the API
        /// </summary>
        public Guid CredentialsId = Guid.Empty;

        /// <summary>
        /// Username and password are syncronised (0) or read from the server when they are used (1)
        /// </summary>
        public Int32 SyncType = 1;

        /// <summary>
        /// Delete folder and credential items, if not anymore needed
        /// </summary>
        public SyncOptions.SyncDeleteOptions DeleteOption;

        /// <summary>
        ///  Indicate, if a flat structure sync should be apply to avoid ambiguous names
        /// </summary>
        public bool FlatSync = false;

        /// <summary>
        /// Last sync with the server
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

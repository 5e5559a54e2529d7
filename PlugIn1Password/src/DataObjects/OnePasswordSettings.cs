/*
 * Holds the plug-in's 1Password command-line settings: sub-domain, tool version, tool path and
 * whether only logins are synced. Instances compare field by field and copy with a shallow
 * member-wise clone.
 */
using System;

namespace PlugIn1Password.DataObjects
{
    /// <summary>
    /// Properties of the 1Password Synchronization
    /// </summary>
    public class OnePasswordSettings : ICloneable
    {
        #region Member
        public string SubDomain = string.Empty;
        /// <summary>
        /// BrowseSyncFolders uses this to pick its syncer: Version1x selects SyncVersion1x, and
        /// every other value selects SyncVersion2x.
        /// </summary>
        public OnePasswordCliVersion Version;
        public string OpPath = string.Empty;
        public bool SyncOnlyLogins = true;
        #endregion

        #region Overrides
        public override bool Equals(object? obj)
        {
            if (!(obj is OnePasswordSettings))
            {
                return false;
            }

            OnePasswordSettings that = (OnePasswordSettings)obj;

            // Two settings are equal only when all four fields match; the string fields compare
            // ordinally and case-sensitively.
            return (SubDomain.Equals(that.SubDomain) &&
                    OpPath.Equals(that.OpPath) &&
                    Version.Equals(that.Version) &&
                    SyncOnlyLogins.Equals(that.SyncOnlyLogins));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}

/*
 * Settings stored per connection folder and edited by the folder control: the credential id, all
 * known and selected connectors, SSH options and a flag for the extended account API. Equals
 * compares six of the fields, and Clone makes a shallow copy.
 */
using RestSharp;
using System;
using System.Collections.Generic;

namespace PlugInCyberArk.DataObjects
{
    public class CyberArkConnFolderProperties : ICloneable
    {
        public Guid CredentialsId = Guid.Empty;
        public List<PSMConnector> ConnectorsForUse = new List<PSMConnector>();
        public List<PSMConnector> ConnectorsAll = new List<PSMConnector>();
        public string CredPwd = string.Empty;
        /// <summary>
        /// Defaults to true, so a fresh folder opens with the component list disabled in the
        /// editor.
        /// </summary>
        public bool UseExtendedAccountAPI = true;
        public string Passphrase = string.Empty;
        public bool UseSSHCacheKey = false;

        public override bool Equals(object obj)
        {
            if (!(obj is CyberArkConnFolderProperties))
            {
                return false;
            } else
            {
                CyberArkConnFolderProperties other = (CyberArkConnFolderProperties)obj;

                // CredPwd takes no part in the comparison. The two lists compare by reference, so
                // a fresh clone, which shares them, compares equal to its source.
                return this.CredentialsId.Equals(other.CredentialsId) &&
                       this.ConnectorsAll.Equals(other.ConnectorsAll) &&
                       this.ConnectorsForUse.Equals(other.ConnectorsForUse) &&
                       this.Passphrase.Equals(other.Passphrase) &&
                       this.UseSSHCacheKey.Equals(other.UseSSHCacheKey) &&
                       this.UseExtendedAccountAPI.Equals(other.UseExtendedAccountAPI);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // MemberwiseClone copies field references, so the clone and the original share both
            // connector lists, and changing one list's contents shows in both.
            return this.MemberwiseClone();
        }
    }
}

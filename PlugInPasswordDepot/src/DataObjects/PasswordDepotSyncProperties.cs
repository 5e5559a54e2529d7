/*
 * Holds one sync configuration: a credential id and password, the chosen database fingerprints and
 * names, a flat-sync flag, a delete option, a sync type and the last sync time. Equals compares
 * every field except CredPwd, and Clone returns a shallow copy.
 */
using System;
using System.Collections.Generic;
using CloudAdminCommon.Helper;

namespace PlugInPasswordDepot.DataObjects
{
    public class PasswordDepotSyncProperties : ICloneable
    {
        public Guid CredentialsId = Guid.Empty;
        public string CredPwd = string.Empty;
        /// <summary>
        /// Clone copies only this list reference, so a clone and its source share the same list,
        /// and a change through one shows in the other.
        /// </summary>
        public List<string> DatabaseFingerprints = new List<string>();
        public string DatabaseNames = string.Empty;
        public bool FlatSync;
        public SyncOptions.SyncDeleteOptions DeleteOption;
        /// <summary>
        /// Compared as a raw int; SyncTypes names only External (1).
        /// </summary>
        public int SyncType;
        public DateTime LastSync = DateTime.MinValue;

        /// <summary>
        /// The values of SyncType: the indexes of the sync type combo box (CredSyncHelper.SetSyncTypeComboBox).
        /// </summary>
        public static class SyncTypes
        {
            /// <summary>Only name and description are kept; the rest is read from the server when used.</summary>
            public const int External = 1;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PasswordDepotSyncProperties)) return false;

            PasswordDepotSyncProperties pdsp = (PasswordDepotSyncProperties)obj;

            // List.Equals is reference equality, so two separately built fingerprint lists with
            // the same items make the objects unequal, while a clone and its source still compare
            // equal here.
            return CredentialsId.Equals(pdsp.CredentialsId)
                   && DatabaseFingerprints.Equals(pdsp.DatabaseFingerprints)
                   && DatabaseNames.Equals(pdsp.DatabaseNames)
                   && FlatSync.Equals(pdsp.FlatSync)
                   && DeleteOption.Equals(pdsp.DeleteOption)
                   && SyncType.Equals(pdsp.SyncType)
                   && LastSync.Equals(pdsp.LastSync);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

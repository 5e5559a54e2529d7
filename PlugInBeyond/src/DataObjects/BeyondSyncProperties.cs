/*
 * Holds sync settings for one item, plus a serializable key/value struct used for its list of int
 * pairs. Equals compares every field except CredPwd, and Clone makes a memberwise copy.
 */
using System;
using System.Collections.Generic;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;

namespace PlugInBeyond.DataObjects
{
    /// <summary>
    /// Serializable struct whose Key and Value both have public setters.
    /// </summary>
    [Serializable]
    public struct CustomKeyValuePair<K, V>
    {
        public K Key { get; set; }
        public V Value { get; set; }
    }

    public class BeyondSyncProperties : ICloneable
    {
        public Guid CredentialsId = Guid.Empty;

        public string CredPwd = string.Empty;

        public bool FlatSync = true;

        public SyncOptions.SyncDeleteOptions DeleteOption;

        public bool ExecutePasswordCheckIn = true;

        public int SyncType;

        public DateTime LastSync = DateTime.MinValue;

        /// <summary>
        /// Starts as an empty list, so it is not null unless set to null.
        /// </summary>
        public List<CustomKeyValuePair<int, int>> AccountSystemList = new List<CustomKeyValuePair<int, int>>();

        public override bool Equals(object obj)
        {
            if (!(obj is BeyondSyncProperties))
            {
                return false;
            }
            else
            {
                BeyondSyncProperties comp = (BeyondSyncProperties)obj;
                // AccountSystemList is compared by reference: an original and its Clone share the
                // list and compare equal, while separately built lists holding the same pairs do
                // not.
                return (this.CredentialsId.Equals(comp.CredentialsId) &&
                        this.FlatSync.Equals(comp.FlatSync) &&
                        this.DeleteOption.Equals(comp.DeleteOption) &&
                        this.SyncType.Equals(comp.SyncType) &&
                        this.ExecutePasswordCheckIn.Equals(comp.ExecutePasswordCheckIn) &&
                        this.AccountSystemList.Equals(comp.AccountSystemList) &&
                        this.LastSync.Equals(comp.LastSync));
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public object Clone()
        {
            // The copy shares AccountSystemList, so adding pairs through the clone also changes
            // the original.
            return this.MemberwiseClone();
        }
    }
}

/*
 * Holds sync settings as public fields with defaults, compared field by field and copied by a
 * memberwise clone.
 */
using System;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using PlugInBeyond.Helper;

namespace PlugInBeyond.DataObjects
{
    public class BeyondConnSyncProperties : ICloneable
    {
        public Guid CredentialsId = Guid.Empty;

        /// <summary>
        /// Not part of Equals, so two instances that differ only in this value compare equal.
        /// </summary>
        public string CredPwd = string.Empty;

        public SyncOptions.SyncDeleteOptions DeleteOption;

        public bool IgnoreDestination = true;

        public BeyondFieldMapping Mapping;

        public DateTime LastSync = DateTime.MinValue;

        public int LastSyncCount = 0;

        public string LastSyncAccountDetails = string.Empty;

        public override bool Equals(object obj)
        {
            if (!(obj is BeyondConnSyncProperties))
            {
                return false;
            }
            else
            {
                BeyondConnSyncProperties comp = (BeyondConnSyncProperties)obj;
                // Compares every field except CredPwd; Mapping is compared through its own Equals.
                return (this.CredentialsId.Equals(comp.CredentialsId) &&
                        this.DeleteOption.Equals(comp.DeleteOption) &&
                        this.IgnoreDestination.Equals(comp.IgnoreDestination) &&
                        this.Mapping.Equals(comp.Mapping) &&
                        this.LastSyncCount.Equals(comp.LastSyncCount) &&
                        this.LastSyncAccountDetails.Equals(comp.LastSyncAccountDetails) &&
                        this.LastSync.Equals(comp.LastSync));
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public object Clone()
        {
            // Memberwise copy: value fields are duplicated, while reference-type fields in the
            // copy refer to the same objects as in the original.
            return this.MemberwiseClone();
        }
    }
}

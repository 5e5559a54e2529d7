/*
 * Holds the settings for syncing resources through an Azure Bastion host: subscription, tenant,
 * credentials, authentication mode, name mapping, delete option and last sync time. Instances can
 * be compared field by field with Equals and copied with Clone.
 */
using System;
using System.Collections.Generic;
using CloudAdminCommon;
using CloudAdminAPI;

namespace PlugInAzure.DataObjects
{
    public class BastionSyncProperties: ICloneable
    {
        public List<AzureResourceGroupInfo> ResourceGroups = null;
        /// <summary>
        /// Serializers that honour NonSerializedAttribute leave the password out, and Equals
        /// ignores it too, so two instances differing only in CredPwd compare equal.
        /// </summary>
        [NonSerialized]
        public string CredPwd = String.Empty;
        public string SubscriptionId = String.Empty;
        public string BastionName = String.Empty;
        public Guid CredentialsId = Guid.Empty;
        public string TenantId= String.Empty;
        public string ClientResourceId = String.Empty;
        public int WaitForTunnel = 3;
        public CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions DeleteOption;
        public SyncField Mapping = SyncField.ResourceId;
        public AuthTypes AuthType = AuthTypes.LoginPrompt;
        public DateTime LastSync = DateTime.MinValue;

        public BastionSyncProperties() { }

        public enum AuthTypes
        {
            LoginPrompt,
            UsernamePwd,
            ServicePrincipal,
            ManagedIdentity,
            ManagedIdentityClientId,
            ManagedIdentityResourceId
        }

        public enum SyncField
        {
            ResourceId,
            Name
        }

        #region General
        public override bool Equals(object obj)
        {
            // A null argument fails this type test, so Equals(null) returns false.
            if (!(obj is BastionSyncProperties))
            {
                return false;
            }
            BastionSyncProperties other = (BastionSyncProperties)obj;

            if (other.DeleteOption != this.DeleteOption) return (false);
            if (other.BastionName != this.BastionName) return (false);
            if (other.CredentialsId != this.CredentialsId) return (false);
            if (other.TenantId != this.TenantId) return (false);
            if (other.SubscriptionId != this.SubscriptionId) return (false);
            if (other.ClientResourceId != this.ClientResourceId) return (false);
            if (other.WaitForTunnel != this.WaitForTunnel) return (false);
            if (other.Mapping != this.Mapping) return (false);
            // The lists are compared by reference, not content, so separate lists holding the same
            // groups make the instances unequal.
            if (other.ResourceGroups != this.ResourceGroups) return (false);
            if (other.AuthType != this.AuthType) return (false);
            if (other.LastSync != this.LastSync) return (false);

            //Checks ok
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
        #region clone
        public Object Clone()
        {
            // MemberwiseClone is shallow: the clone shares the same ResourceGroups list, so
            // changes to that list show in both objects, and the two still compare equal.
            return this.MemberwiseClone();
        }
        #endregion
    }
}

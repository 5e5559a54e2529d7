/*
 * Carries the settings for one Azure sync: which resource groups to import, the tenant,
 * subscription and client identifiers, delete handling, flat or nested layout, and the last sync
 * time. SyncHelper reads these settings to build and apply the sync, then stores them back as XML
 * on the start item. CredPwd is marked to be skipped by XML serialization, so it is never part of
 * that stored XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CloudAdminCommon.Helper;

namespace PlugInAzure.DataObjects
{
    public class AzureSyncProperties : ICloneable
    {
        /// <summary>
        /// A null or empty list selects every resource group; otherwise only groups whose resource
        /// Id equals an entry's Id are synced.
        /// </summary>
        public List<AzureResourceGroupInfo> ResourceGroups;
        public SyncOptions.SyncDeleteOptions DeleteOption;
        public AuthTypes AuthType;
        public bool CacheUser;
        /// <summary>
        /// When true, VMs are added at the top level instead of under one folder per resource
        /// group.
        /// </summary>
        public bool FlatSync;
        // Properties:

        [NonSerialized]
        [XmlIgnore]
        public string CredPwd = string.Empty;
        /// <summary>
        /// TenantId, SubscriptionId and ClientId are passed in this order to
        /// AzureAccessHelper.Initialize.
        /// </summary>
        public string TenantId = string.Empty;
        public string SubscriptionId = string.Empty;
        public string ClientId = string.Empty;
        public bool IncludeStructure = true;
        /// <summary>
        /// Stays DateTime.MinValue until a completed SyncAzure sets it to the current UTC time.
        /// </summary>
        public DateTime LastSync = DateTime.MinValue;

        // Enums:
        public enum AuthTypes { LoginPrompt = 0, UseDefault = 1 }
        public enum SyncField { ResourceId = 0, Name = 1 }
        public enum SyncNameMapping { NameName = 0, NameFQDN = 1, FQDNFQDN = 2, NameDescName = 3, NameDescFQDN = 4 }

        // Methods:
        public override bool Equals(object obj)
        {
            if (!(obj is AzureSyncProperties))
            {
                return false;
            }
            AzureSyncProperties other = (AzureSyncProperties)obj;
            // ResourceGroups are compared by reference through object.Equals, so two separate
            // lists with the same groups differ; IncludeStructure and CredPwd take no part.
            return (this.DeleteOption.Equals(other.DeleteOption)
                    && this.FlatSync.Equals(other.FlatSync)
                    && this.TenantId.Equals(other.TenantId) 
                    && this.SubscriptionId.Equals(other.SubscriptionId) 
                    && this.SubscriptionId.Equals(other.SubscriptionId) 
                    && this.ClientId.Equals(other.ClientId) 
                    && object.Equals(this.ResourceGroups, other.ResourceGroups) 
                    && this.AuthType.Equals(other.AuthType) 
                    && this.CacheUser.Equals(other.CacheUser) 
                    && this.LastSync.Equals(other.LastSync));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The clone shares the same ResourceGroups list, so adding or removing groups through one
        /// instance affects both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

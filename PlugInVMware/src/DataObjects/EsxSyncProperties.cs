/*
 * A serializable settings object for synchronizing from an ESX host. It holds the host, a
 * credential id, the sync mode and its options, and three custom strings. Equals compares fields
 * one by one, and Clone gives a shallow copy. CustomizeWithMultiEditTags takes over only the
 * fields that a list of tags selects from another instance, so one edited object can change chosen
 * settings on many.
 */
using CloudAdminAPI.Interfaces;
using static CloudAdminCommon.Helper.SyncOptions;
using System;
using System.Collections.Generic;

namespace PlugInVMware.DataObjects
{
    [Serializable]
    public class EsxSyncProperties : ICloneable, IMultiEditCustomizeProperties
    {
        public string EsxHost;
        public Guid CredId;
        /// <summary>
        /// DateTime.MinValue marks that no sync has happened yet.
        /// </summary>
        public DateTime LastSync = DateTime.MinValue;
        public SyncType SyncType;
        public SyncField CompareField;
        public SyncDeleteOptions DeleteOption;
        public SyncMapping Mapping;
        public ProtocolMapping ProtocolMapping = ProtocolMapping.WindowsOthers;
        public bool FlatSync;
        public bool IgnoreDestinationStructure;
        public bool ConnectUsingHtml;
        /// <summary>
        /// The custom strings start empty rather than null, so Equals can call Equals on them for a
        /// new object.
        /// </summary>
        public string Custom1 = string.Empty;
        public string Custom2 = string.Empty;
        public string Custom3 = string.Empty;

        public override bool Equals(object obj)
        { 
            if (!(obj is EsxSyncProperties))
                return false;

            EsxSyncProperties esxSyncProperties = (EsxSyncProperties) obj;

            // Strings are compared with case-sensitive ordinal equality, and LastSync takes part
            // too, so two otherwise equal objects with different sync times are unequal.
            return (EsxHost.Equals(esxSyncProperties.EsxHost) &&
                CredId.Equals(esxSyncProperties.CredId) &&
                SyncType.Equals(esxSyncProperties.SyncType) &&
                CompareField.Equals(esxSyncProperties.CompareField) &&
                Mapping.Equals(esxSyncProperties.Mapping) &&
                ProtocolMapping.Equals(esxSyncProperties.ProtocolMapping) &&
                FlatSync.Equals(esxSyncProperties.FlatSync) &&
                DeleteOption.Equals(esxSyncProperties.DeleteOption) &&
                ConnectUsingHtml.Equals(esxSyncProperties.ConnectUsingHtml) &&
                Custom1.Equals(esxSyncProperties.Custom1) &&
                Custom2.Equals(esxSyncProperties.Custom2) &&
                Custom3.Equals(esxSyncProperties.Custom3) && 
                LastSync.Equals(esxSyncProperties.LastSync));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // MemberwiseClone copies field values; reference-typed fields are shared between the
            // copy and the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Copies a field from customizedProperties only when its tag is in multiEditTags; any
        /// other field keeps this object's value, and an argument of another type changes nothing.
        /// For example, the tags "VMEsxHost" and "VMFlatSync" copy EsxHost and FlatSync only.
        /// LastSync, IgnoreDestinationStructure and ConnectUsingHtml have no tag here, so they are
        /// never copied.
        /// </summary>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            if (customizedProperties is EsxSyncProperties)
            {
                EsxSyncProperties syncProperties = (EsxSyncProperties)customizedProperties;

                if (multiEditTags.Contains("VMEsxHost"))
                    this.EsxHost = syncProperties.EsxHost;

                if (multiEditTags.Contains("VMCredentials"))
                    this.CredId = syncProperties.CredId;

                if (multiEditTags.Contains("VMNameMapping"))
                    this.Mapping = syncProperties.Mapping;

                if (multiEditTags.Contains("VMProtocol"))
                    this.ProtocolMapping = syncProperties.ProtocolMapping;

                if (multiEditTags.Contains("VMCustom1"))
                    this.Custom1 = syncProperties.Custom1;

                if (multiEditTags.Contains("VMCustom2"))
                    this.Custom2 = syncProperties.Custom2;

                if (multiEditTags.Contains("VMCustom3"))
                    this.Custom3 = syncProperties.Custom3;

                if (multiEditTags.Contains("VMType"))
                    this.SyncType = syncProperties.SyncType;

                if (multiEditTags.Contains("VMDeleteObjects"))
                    this.DeleteOption = syncProperties.DeleteOption;

                if (multiEditTags.Contains("VMCompareField"))
                    this.CompareField = syncProperties.CompareField;

                if (multiEditTags.Contains("VMFlatSync"))
                    this.FlatSync = syncProperties.FlatSync;
            }
        }
    }
}

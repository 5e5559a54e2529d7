/*
 * Holds the Remote Desktop gateway settings for a connection: whether a gateway is used, its
 * server name, the logon and profile choices, and which credentials apply. Clone, Equals and
 * CustomizeWithMultiEditTags follow the same multi-edit pattern as the other RDP property classes.
 * The last of these copies from another instance only the fields whose tag is listed.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInRDP.DataObjects
{
    public class RDPGatewayProperties : ICloneable, IMultiEditCustomizeProperties
    {
        #region Enums

        /// <summary>
        /// The explicit codes make the default DoNotUse equal to 2 when cast to int, whatever the
        /// member order.
        /// </summary>
        public enum RDGatewayUsageTypes
        {
            AutoDetect = 0,
            UseThese = 1,
            DoNotUse = 2,
        }
        #endregion Enums

        public RDGatewayUsageTypes UsageType = RDGatewayUsageTypes.DoNotUse;
        /// <summary>
        /// It starts as an empty string rather than null, because Equals calls Servername.Equals on
        /// this instance.
        /// </summary>
        public string Servername = string.Empty;
        public RDGatewayLogonTypes LogonType = RDGatewayLogonTypes.Auto;
        public RDGatewayProfileMethodTypes ProfileMethod = RDGatewayProfileMethodTypes.Explicit;
        public bool BypassRDG = false;
        public bool UseConnectionCredentials = false;
        public bool UseSharedCreds = true;
        /// <summary>
        /// Guid.Empty marks that no credentials entry is selected. Multi-edit replaces it only when
        /// the RdpGatewayCredentials tag is listed.
        /// </summary>
        public Guid CredentialsId = Guid.Empty;
        public string AccessToken = string.Empty;

        #region methods for cloning, multi-edit

        public override bool Equals(object obj)
        {
            // Null or a different type returns false straight away.
            if (!(obj is RDPGatewayProperties customizedProperties)) return false;

            // The server name is compared ordinally and case-sensitively, so "GW" and "gw" are not
            // equal.
            return (UsageType.Equals(customizedProperties.UsageType)
                    && Servername.Equals(customizedProperties.Servername)
                    && LogonType.Equals(customizedProperties.LogonType)
                    && BypassRDG.Equals(customizedProperties.BypassRDG)
                    && UseConnectionCredentials.Equals(customizedProperties.UseConnectionCredentials)
                    && UseSharedCreds.Equals(customizedProperties.UseSharedCreds)
                    && CredentialsId.Equals(customizedProperties.CredentialsId));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // The shallow copy shares only immutable strings with the original; the Guid and bool
            // fields are copied by value.
            return MemberwiseClone();
        }
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // A null or mismatched source leaves this instance unchanged; if the type matches,
            // multiEditTags must be non-null.
            if (customizedProperties is RDPGatewayProperties)
            {
                RDPGatewayProperties properties = (RDPGatewayProperties)customizedProperties;

                if (multiEditTags.Contains("RdpGatewayUsage"))
                {
                    UsageType = properties.UsageType;
                }

                if (multiEditTags.Contains("RdpGatewayServer"))
                {
                    Servername = properties.Servername;
                }

                if (multiEditTags.Contains("RdpGatewayLogon"))
                {
                    LogonType = properties.LogonType;
                }

                if (multiEditTags.Contains("RdpGatewayProfile"))
                {
                    ProfileMethod = properties.ProfileMethod;
                }

                if (multiEditTags.Contains("RdpGatewayBypass"))
                {
                    BypassRDG = properties.BypassRDG;
                }

                if (multiEditTags.Contains("RdpGatewayCredentials"))
                {
                    CredentialsId = properties.CredentialsId;
                }

                if (multiEditTags.Contains("RdpGatewayUseConnectionCredentials"))
                {
                    UseConnectionCredentials = properties.UseConnectionCredentials;
                }

                // Each of the eight tags copies exactly one field, so listing only
                // RdpGatewayUseSharedCreds changes UseSharedCreds and nothing else.
                if (multiEditTags.Contains("RdpGatewayUseSharedCreds"))
                {
                    UseSharedCreds = properties.UseSharedCreds;
                }
            }
        }
        #endregion
    }

}

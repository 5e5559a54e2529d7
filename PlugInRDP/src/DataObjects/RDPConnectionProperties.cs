/*
 * Holds the per-connection RDP settings as public fields with defaults and supports the
 * CloudAdminAPI multi-edit flow. Clone makes a field-by-field copy for editing. Equals compares
 * all twelve settings by value. CustomizeWithMultiEditTags copies from another instance only the
 * settings whose tag is in the given list. The two enums give fixed integer codes for the client
 * protocol mode and the authentication level.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInRDP.DataObjects
{
    /// <summary>
    /// With this attribute the class takes part in binary serialization, which stores each public
    /// field by name.
    /// </summary>
    [Serializable]
    public class RDPConnectionProperties : ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// The explicit numbers fix each mode's integer, so (int)ClientSpec.SmallCacheMode is 2
        /// whatever order the members are listed in.
        /// </summary>
        public enum ClientSpec
        {
            FullMode = 0,
            ThinClientMode = 1,
            SmallCacheMode = 2,
        }

        /// <summary>
        /// The explicit codes mean a cast such as (int)AuthenticationLevel.AttemptAuth gives 2, the
        /// default used below.
        /// </summary>
        public enum AuthenticationLevel
        {
            NoAuth = 0,
            RequireAuth = 1,
            AttemptAuth = 2,
        }

        /// <summary>
        /// 3389 is the standard RDP listening port; multi-edit overwrites it only when the RdpPort
        /// tag is listed.
        /// </summary>
        public int Port = 3389;
        public bool ReconnectIfConnectionDroped = true;
        public bool ConnectToConsole = false;
        public bool Compression = false;
        public bool UseMultiMonitor = false;
        public bool DisableCredSSP = false;
        public bool PluginsEnabled = false;


        public ClientSpec ClientProtocolSpec = ClientSpec.SmallCacheMode;
        public AuthenticationLevel Authentication = AuthenticationLevel.AttemptAuth;
        public bool RestrictedAdmin = false;
        public bool RemoteCredentialGuard = false;
        /// <summary>
        /// It starts as an empty string rather than null, because Equals calls
        /// LoadBalancerInfo.Equals directly on this instance.
        /// </summary>
        public string LoadBalancerInfo = string.Empty;

        #region methods for cloning, multi-edit

        public override bool Equals(object obj)
        {
            // The type pattern returns false for null or any other type, and binds the typed
            // instance used in the comparisons below.
            if (!(obj is RDPConnectionProperties customizedProperties)) return false;

            // Each setting is compared by value, and the string comparison is ordinal and
            // case-sensitive, so "abc" and "ABC" count as different.
            return (Port.Equals(customizedProperties.Port)
                    && UseMultiMonitor.Equals(customizedProperties.UseMultiMonitor)
                    && ReconnectIfConnectionDroped.Equals(customizedProperties.ReconnectIfConnectionDroped)
                    && DisableCredSSP.Equals(customizedProperties.DisableCredSSP)
                    && ConnectToConsole.Equals(customizedProperties.ConnectToConsole)
                    && Compression.Equals(customizedProperties.Compression)
                    && ClientProtocolSpec.Equals(customizedProperties.ClientProtocolSpec)
                    && Authentication.Equals(customizedProperties.Authentication)
                    && PluginsEnabled.Equals(customizedProperties.PluginsEnabled)
                    && RestrictedAdmin.Equals(customizedProperties.RestrictedAdmin)
                    && RemoteCredentialGuard.Equals(customizedProperties.RemoteCredentialGuard)
                    && LoadBalancerInfo.Equals(customizedProperties.LoadBalancerInfo));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // MemberwiseClone copies every field into a new object; all fields here are value
            // types or immutable strings, so editing the copy leaves the original unchanged.
            return MemberwiseClone();
        }
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // A null source or a source of another type makes the method do nothing; otherwise
            // multiEditTags must be non-null.
            if (customizedProperties is RDPConnectionProperties)
            {
                RDPConnectionProperties properties = (RDPConnectionProperties)customizedProperties;

                // Each tag is checked on its own with ordinal List.Contains. For example, the tags
                // {"RdpPort", "RdpCompression"} copy Port and Compression and leave the other ten
                // settings as they were.
                if (multiEditTags.Contains("RdpPort"))
                {
                    Port = properties.Port;
                }

                if (multiEditTags.Contains("RdpConnectConsole"))
                {
                    ConnectToConsole = properties.ConnectToConsole;
                }

                if (multiEditTags.Contains("RdpReconnect"))
                {
                    ReconnectIfConnectionDroped = properties.ReconnectIfConnectionDroped;
                }

                if (multiEditTags.Contains("RdpCompression"))
                {
                    Compression = properties.Compression;
                }

                if (multiEditTags.Contains("RdpPluginDlls"))
                {
                    PluginsEnabled = properties.PluginsEnabled;
                }

                if (multiEditTags.Contains("RdpMultiMonitor"))
                {
                    UseMultiMonitor = properties.UseMultiMonitor;
                }

                if (multiEditTags.Contains("RdpAuthentication"))
                {
                    Authentication = properties.Authentication;
                }

                if (multiEditTags.Contains("RdpDisableCredSSP"))
                {
                    DisableCredSSP = properties.DisableCredSSP;
                }

                if (multiEditTags.Contains("RdpRestrictedAdmin"))
                {
                    RestrictedAdmin = properties.RestrictedAdmin;
                }

                if (multiEditTags.Contains("RdpRemoteCredentialGuard"))
                {
                    RemoteCredentialGuard = properties.RemoteCredentialGuard;
                }

                // Unlike the other tags, this one has no Rdp prefix, so the caller must pass
                // exactly "ClientProtocolSpec".
                if (multiEditTags.Contains("ClientProtocolSpec"))
                {
                    ClientProtocolSpec = properties.ClientProtocolSpec;
                }

                if (multiEditTags.Contains("RdpLoadBalancerInfo"))
                {
                    LoadBalancerInfo = properties.LoadBalancerInfo;
                }
            }
        }
        #endregion
    }
}

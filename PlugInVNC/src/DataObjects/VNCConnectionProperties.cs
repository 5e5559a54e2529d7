namespace PlugInVNC.DataObjects
{
    using System;
    using CloudAdminAPI.Interfaces;
    using System.Collections.Generic;
    /// <summary>
    /// Settings that establish the connection. Any difference found by Equals means a running
    /// session would need to reconnect to take effect.
    /// </summary>
    public class VNCConnectionProperties : ICloneable , IMultiEditCustomizeProperties
    {
        /// <summary>
        /// The port is kept as a string. "5900" and " 5900" compare unequal in Equals because the
        /// comparison is ordinal, not numeric.
        /// </summary>
        public string Port = "5900";
        public VNCAuthenticationTypes AuthenticationMode;
        public VNCEncodingTypes Encoding = VNCEncodingTypes.HEXTILE;
        public bool CopyRect = false;
        public bool SharedConnection = false;
        public bool EnableAutoReconnect = true;
        public VNCProxyTypes ProxyType;
        public string ProxyIP = string.Empty;
        /// <summary>
        /// ProxyIP, ProxyPort and ProxyCredentialsId are compared regardless of ProxyType. A stale
        /// proxy address with no proxy selected still makes two entries differ.
        /// </summary>
        public int ProxyPort = 0;
        public Guid ProxyCredentialsId = Guid.Empty;
        /// <summary>
        /// Redefinition De la methode Equals pour verifier l'egalite de 2 connections properties
        /// </summary>
        /// <remarks>
        /// Le resultat permet de savoir si les configurations sont identiques donc si il faut demander
        /// a l'utilisateur de couper ou non la connexion.
        /// /param name="obj"> </param>
        /// </remarks>
        public override bool Equals(object obj)
        {
            if (!(obj is VNCConnectionProperties)) return false;

            VNCConnectionProperties cp = (VNCConnectionProperties)obj;

            // Port and ProxyIP must not be null or this call throws. Both start non-null.
            if (!(Port.Equals(cp.Port))) return false;
            if (!(AuthenticationMode.Equals(cp.AuthenticationMode))) return false;
            if (!(Encoding.Equals(cp.Encoding))) return false;
            if (!(CopyRect.Equals(cp.CopyRect))) return false;
            if (!(SharedConnection.Equals(cp.SharedConnection))) return false;
            if (!(EnableAutoReconnect.Equals(cp.EnableAutoReconnect))) return false;
            if (!(ProxyType.Equals(cp.ProxyType))) return false;
            if (!(ProxyIP.Equals(cp.ProxyIP))) return false;
            if (!(ProxyPort.Equals(cp.ProxyPort))) return false;
            if (!(ProxyCredentialsId.Equals(cp.ProxyCredentialsId))) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public object Clone()
        {
            // This is a shallow copy. Guid is a value type and strings are immutable, so the copy
            // is independent for the shown fields.
            return MemberwiseClone();
        }
        /// <summary>
        /// Customize describes property according to the multi edit tags
        /// </summary>
        /// <param name="customizedProperties">Contains properties to apply on the instance if matching tags</param>
        /// <param name="multiEditTags">contains the tags to take into account for the update</param>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // Any other type is ignored, and no field changes.
            if (customizedProperties is VNCConnectionProperties)
            {
                VNCConnectionProperties customized = (VNCConnectionProperties)customizedProperties;

                // Only tagged fields are overwritten, so an empty tag list leaves the instance as
                // it was. multiEditTags must not be null.
                if (multiEditTags.Contains("VncPort")) Port = customized.Port;
                if (multiEditTags.Contains("VncAuthentication")) AuthenticationMode = customized.AuthenticationMode;
                if (multiEditTags.Contains("VncEncoding")) Encoding = customized.Encoding;
                if (multiEditTags.Contains("VncCopyRect")) CopyRect = customized.CopyRect;
                if (multiEditTags.Contains("VncSharedConnection")) SharedConnection = customized.SharedConnection;
                if (multiEditTags.Contains("VncEnableAutoReconnect")) EnableAutoReconnect = customized.EnableAutoReconnect;
                if (multiEditTags.Contains("VncProxyType")) ProxyType = customized.ProxyType;
                // The tag "VncProxyIpAddress" maps to ProxyIP. Tags must match the editor's
                // strings exactly, because Contains is case-sensitive.
                if (multiEditTags.Contains("VncProxyIpAddress")) ProxyIP = customized.ProxyIP;
                if (multiEditTags.Contains("VncProxyPort")) ProxyPort = customized.ProxyPort;
                if (multiEditTags.Contains("VncProxyCredentials")) ProxyCredentialsId = customized.ProxyCredentialsId;
            }
        }
    }
}

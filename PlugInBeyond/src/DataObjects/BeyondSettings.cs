/*
 * BeyondConfigDataAccessor stores these settings as XML and falls back to a new instance with the
 * field defaults below when deserialization gives null.
 */
using System;

namespace PlugInBeyond.DataObjects
{
    /// <summary>
    /// Class that defines the settings that can be configured
    /// for this plugin
    /// </summary>
    public class BeyondSettings : ICloneable
    {
        public string BaseUrl = string.Empty;

        public string ApiKey = string.Empty;

        /// <summary>
        /// Default of 5 applies whenever a fresh instance is used.
        /// </summary>
        public int SessionDuration = 5;

        /// <summary>
        /// Default of 500 applies whenever a fresh instance is used.
        /// </summary>
        public int ReadLimit = 500;

        public bool SyncRdpApps = true;

        public bool UseCaching = false;

        public string PlatformIdsSSH = string.Empty;

        public override bool Equals(object obj)
        {
            if (!(obj is BeyondSettings))
            {
                return false;
            }
            else
            {
                BeyondSettings comp = (BeyondSettings)obj;
                // All seven fields take part in equality, ApiKey included.
                return (this.BaseUrl.Equals(comp.BaseUrl) && this.ApiKey.Equals(comp.ApiKey) &&
                    this.SessionDuration.Equals(comp.SessionDuration) &&
                    this.ReadLimit.Equals(comp.ReadLimit) &&
                    this.SyncRdpApps.Equals(comp.SyncRdpApps) &&
                    this.UseCaching.Equals(comp.UseCaching) &&
                    this.PlatformIdsSSH.Equals(comp.PlatformIdsSSH));
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public object Clone()
        {
            // All fields are strings or value types, so assigning fields on the copy leaves the
            // original unchanged.
            return this.MemberwiseClone();
        }
    }
}

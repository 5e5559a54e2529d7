using System;

namespace PlugInTopicus.DataObjects
{
    /// <summary>
    /// Data class for all global options.
    /// </summary>
    public class TopicusSettings : ICloneable
    {
        /// <summary>
        /// URI of the Topicus host.
        /// </summary>
        public string HostIp = string.Empty;

        /// <summary>
        /// Client ID.
        /// </summary>
        public string ClientId = string.Empty;


        /// <summary>
        /// Client Secret.
        /// </summary>
        public string ClientSecret = string.Empty;

        /// <summary>
        /// Synchronization.
        /// </summary>
        public int SyncInterval;

        /// <summary>
        /// Do not authenticate
        /// </summary>
        public bool SyncDoNotAuth = true;

        /// <summary>
        /// Overridden method to compare two objects of this type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TopicusSettings == false)
            {
                return false;
            }

            TopicusSettings other = (TopicusSettings)obj;

            // Throws if a string field of this object is null. A null field on the other object
            // only makes the result false.
            return this.HostIp.Equals(other.HostIp) &&
                   this.ClientId.Equals(other.ClientId) &&
                   this.ClientSecret.Equals(other.ClientSecret) &&
                   this.SyncInterval.Equals(other.SyncInterval) &&
                   this.SyncDoNotAuth.Equals(other.SyncDoNotAuth);
        }

        /// <summary>
        /// Overridden method to get the objects hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The base hash is reference based, so two objects that are equal by value can hash
            // differently in dictionaries and sets.
            return base.GetHashCode();
        }

        /// <summary>
        /// Method to clone this object.
        /// </summary>
        public object Clone()
        {
            // A shallow copy is enough here because all fields are strings or value types.
            return this.MemberwiseClone();
        }
    }
}

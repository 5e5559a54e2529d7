/*
 * Folder settings: URL, credential ID and password, delete option, a custom client ID and the last
 * sync time. Unlike RPortConnectionProperties, Equals includes LastSync, so a changed sync time
 * makes two objects unequal; CredPwd is left out of the comparison.
 */
using CloudAdminCommon.Helper;
using System;

namespace PlugInRPort.DataObjects
{
    public class RPortFolderProperties : ICloneable
    {
        public string Url = string.Empty;
        public Guid CredentialsId = Guid.Empty;
        /// <summary>
        /// XmlIgnore keeps the password out of XmlSerializer output, so after an XML round trip it
        /// is back to its empty default.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CredPwd = string.Empty;
        public SyncOptions.SyncDeleteOptions DeleteOption;
        public bool IgnoreDestination = false;
        public string CustomClientId = string.Empty;
        public DateTime LastSync = DateTime.MinValue;
        public override bool Equals(object obj)
        {
            if (!(obj is RPortFolderProperties))
            {
                return false;
            }

            RPortFolderProperties props = (RPortFolderProperties)obj;
            return this.Url.Equals(props.Url) && this.CredentialsId.Equals(props.CredentialsId) && this.DeleteOption.Equals(props.DeleteOption) &&
                this.IgnoreDestination.Equals(props.IgnoreDestination) && this.CustomClientId.Equals(props.CustomClientId) &&
                this.LastSync.Equals(props.LastSync);


        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

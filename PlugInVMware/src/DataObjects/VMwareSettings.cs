/*
 * Serializable plug-in settings for certificate handling, the browser used and HTML client use.
 * Equals compares all three fields, and Clone gives a shallow copy.
 */
using CloudAdminCommon.DataObjects;
using System;

namespace PlugInVMware.DataObjects
{
    [Serializable]
    public class VMwareSettings
    {
        /// <summary>
        /// A new object starts with certificates ignored, the internal browser and the HTML client
        /// on.
        /// </summary>
        public bool IgnoreCertificates = true;
        public BrowserTypes Browser = BrowserTypes.InternalBrowser;
        public bool UseHTMLClient = true;

        public override bool Equals(object obj)
        {
            // A null argument, or one of another type, returns false before the cast.
            if (obj == null || !(obj is VMwareSettings))
                return false;

            VMwareSettings other = (VMwareSettings)obj;

            bool bIsEqual = (this.IgnoreCertificates == other.IgnoreCertificates &&
                            this.Browser == other.Browser &&
                            this.UseHTMLClient == other.UseHTMLClient);
            return bIsEqual;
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

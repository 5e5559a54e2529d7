/*
 * Holds the settings of one ICA connection with their defaults, and compares, copies and partly
 * overwrites them. Equals treats two instances as equal when all six fields match. Clone makes a
 * field-by-field copy. CustomizeWithMultiEditTags pulls only the fields chosen by tag strings from
 * another instance into this one.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInICA.DataObjects
{
    public class ICAConnectionProperties : ICloneable, IMultiEditCustomizeProperties
    {

        /// <summary>
        /// Kept as text; SetPort in the plug-in writes it from an int, so a port of 1494 is stored
        /// as "1494".
        /// </summary>
        public string Port = "1494";

        public ICAEncryptionTypes Encryption = ICAEncryptionTypes._128Bit;

        public ICAColorDepthTypes ColorDepth = ICAColorDepthTypes._16Bit;

        public bool SmartSizing = true;

        public bool SessionReliability = true;

        public bool Compression = false;

        public override bool Equals(object obj)
        {
            if (!(obj is ICAConnectionProperties))
                return false;

            var prop = (ICAConnectionProperties)obj;

            // Null or any other type fails the is check above and gives false. Port is compared
            // with string.Equals, so a null Port on this instance makes the call throw instead of
            // returning false.
            return Port.Equals(prop.Port)
               && Encryption.Equals(prop.Encryption)
               && ColorDepth.Equals(prop.ColorDepth)
               && SessionReliability.Equals(prop.SessionReliability)
               && Compression.Equals(prop.Compression)
               && SmartSizing.Equals(prop.SmartSizing);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #region ICloneable Members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Every field is a string, enum or bool, so the shallow copy shares nothing that can
            // be changed through the other instance.
            return MemberwiseClone();
        }

        #endregion

        #region IMultiEditCustomizeProperties implementation

        /// <summary>
        /// Change the values of the given class with the multiEditTags
        /// </summary>
        /// <param name="customizedProperties">The properties to customize</param>
        /// <param name="multiEditTags">The values, the customizeProperties should be changed with</param>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // Values flow from customizedProperties into this instance, and the argument is only
            // read. Any other type, or null, leaves this instance unchanged. Example: tags
            // {"IcaPort"} with an argument whose Port is "1500" change only Port, to "1500".
            if (customizedProperties is ICAConnectionProperties)
            {
                var icaProp = (ICAConnectionProperties)customizedProperties;

                if (multiEditTags.Contains("IcaPort"))
                {
                    Port = icaProp.Port;
                }
                if (multiEditTags.Contains("IcaEncryption"))
                {
                    Encryption = icaProp.Encryption;
                }
                if (multiEditTags.Contains("IcaColorDepth"))
                {
                    ColorDepth = icaProp.ColorDepth;
                }
                // The tag IcaFontSizing selects SmartSizing. No tag selects Compression, so this
                // method never changes it.
                if (multiEditTags.Contains("IcaFontSizing"))
                {
                    SmartSizing = icaProp.SmartSizing;
                }
                if (multiEditTags.Contains("IcaSessionReliability"))
                {
                    SessionReliability = icaProp.SessionReliability;
                }
            }

        }

        #endregion

    }
}

/*
 * Holds the display and encryption settings of one VNC session and lets them be compared, copied
 * and partly overwritten. Equals checks every field in turn, and Clone makes a field-by-field
 * copy. CustomizeWithMultiEditTags copies from another instance of the same type only the fields
 * whose tags appear in the given list. Together these let a copy be edited by tag and then
 * compared with the original.
 */
namespace PlugInVNC.DataObjects
{
    using System;
    using CloudAdminAPI.Interfaces;
    using System.Collections.Generic;
    public class VNCExperienceProperties : ICloneable , IMultiEditCustomizeProperties
    {
        public VNCDSMPlugin DSMPlugin;
        public string MSRC4KeyPath = string.Empty;
        public string SecureVNCKeyPath = string.Empty;
        public VNCAutoSizeTypes AutoSizeMode;
        public VNCColorDepth ColorDepth = VNCColorDepth.ColorsFull;
        public bool ViewOnly = false;
        public bool ColorMode8Bit = false;
        public bool CustomCompression = false;
        /// <summary>
        /// Defaults to 1, while CustomJpegQualityValue below keeps the int default of 0.
        /// </summary>
        public int CustomCompressionValue = 1;
        public bool CustomJpegQuality = false;
        public int CustomJpegQualityValue;
        /// <summary>
        /// Redefinition De la methode Equals pour verifier l'egalite de 2 experience properties
        /// </summary>
        /// <remarks>
        /// Le resultat permet de savoir si les configurations sont identiques donc si il faut demander
        /// a l'utilisateur de couper ou non la connexion.
        /// /param name="obj"> </param>
        /// </remarks>
        public override bool Equals(object obj)
        {
            // A null or differently typed argument fails this test, so Equals returns false
            // instead of throwing.
            if (!(obj is VNCExperienceProperties)) return false;

            VNCExperienceProperties ep = (VNCExperienceProperties)obj;

            // The first field that differs returns false. The numeric values count even when their
            // CustomCompression or CustomJpegQuality flag is off, so two instances that differ
            // only in an unused value are still unequal.
            if (!(DSMPlugin.Equals(ep.DSMPlugin))) return false;
            if (!(MSRC4KeyPath.Equals(ep.MSRC4KeyPath))) return false;
            if (!(SecureVNCKeyPath.Equals(ep.SecureVNCKeyPath))) return false;
            if (!(AutoSizeMode.Equals(ep.AutoSizeMode))) return false;
            if (!(ColorDepth.Equals(ep.ColorDepth))) return false;
            if (!(ViewOnly.Equals(ep.ViewOnly))) return false;
            if (!(ColorMode8Bit.Equals(ep.ColorMode8Bit))) return false;
            if (!(CustomCompression.Equals(ep.CustomCompression))) return false;
            if (!(CustomJpegQuality.Equals(ep.CustomJpegQuality))) return false;
            if (!(CustomCompressionValue.Equals(ep.CustomCompressionValue))) return false;
            if (!(CustomJpegQualityValue.Equals(ep.CustomJpegQualityValue))) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy: any reference-typed field would point to the same
        /// object in both instances.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        /// <summary>
        /// Customize describes property according to the multi edit tags
        /// </summary>
        /// <param name="customizedProperties">Contains properties to apply on the instance if matching tags</param>
        /// <param name="multiEditTags">contains the tags to take into account for the update</param>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // Any other type, including null, is ignored and leaves this instance unchanged.
            if (customizedProperties is VNCExperienceProperties)
            {
                VNCExperienceProperties customized = (VNCExperienceProperties)customizedProperties;

                // Tags are matched exactly and case-sensitively, and each tag copies one field.
                // For example, the list {"VncCustomCompression"} copies the flag but keeps this
                // instance's CustomCompressionValue, which also needs "VncValueCustomCompression".
                if (multiEditTags.Contains("VncDSMPlugin")) DSMPlugin = customized.DSMPlugin;
                if (multiEditTags.Contains("VncSecureVNCKeyPath")) SecureVNCKeyPath = customized.SecureVNCKeyPath;
                if (multiEditTags.Contains("VncMSRC4KeyPath")) MSRC4KeyPath = customized.MSRC4KeyPath;
                if (multiEditTags.Contains("VncAutoSizeMode")) AutoSizeMode = customized.AutoSizeMode;
                if (multiEditTags.Contains("VncColorDepth")) ColorDepth = customized.ColorDepth;
                if (multiEditTags.Contains("VncViewOnly")) ViewOnly = customized.ViewOnly;
                if (multiEditTags.Contains("Vnc8bitColorMode")) ColorMode8Bit = customized.ColorMode8Bit;
                if (multiEditTags.Contains("VncCustomCompression")) CustomCompression = customized.CustomCompression;
                if (multiEditTags.Contains("VncValueCustomCompression")) CustomCompressionValue = customized.CustomCompressionValue;
                if (multiEditTags.Contains("VncJpegQuality")) CustomJpegQuality = customized.CustomJpegQuality;
                if (multiEditTags.Contains("VncValueJpegQuality")) CustomJpegQualityValue = customized.CustomJpegQualityValue;
            }
        }
    }
}

/*
 * Holds the visual and performance settings for an RDP session and supports multi-edit. Clone
 * yields an independent copy because every field is a value type. Equals compares the display
 * settings by value. CustomizeWithMultiEditTags takes from another instance only the fields whose
 * tag is listed, and leaves the rest unchanged.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInRDP.DataObjects
{
    public class RDPExperienceProperties : ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// Each member's integer equals its bits per pixel; for example,
        /// (int)RDPColorDepthTypes._24bit is 24. The leading underscore is needed because C#
        /// identifiers cannot start with a digit.
        /// </summary>
        public enum RDPColorDepthTypes
        {
            _8bit = 8,
            _15bit = 15,
            _16bit = 16,
            _24bit = 24,
            _32bit = 32
        }

        /// <summary>
        /// The default is 16 bits per pixel. All the on/off options below default to true except
        /// ShowContentsWhileDraging.
        /// </summary>
        public RDPColorDepthTypes ColorDepth = RDPColorDepthTypes._16bit;
        public bool SmartSizing = true;
        public bool VisualStyles = true;
        public bool BitmapCaching = true;
        public bool DirectX = true;
        public bool DesktopBackground = true;
        public bool ShowContentsWhileDraging = false;
        public bool FontSmoothing = true;
        public bool DesktopComposition = true;
        public bool DetectConnectionQuality = true;

        #region methods for cloning, multi-edit

        public override bool Equals(object obj)
        {
            // Null or any other type yields false before any field is read.
            if (!(obj is RDPExperienceProperties customizedProperties)) return false;

            return (ColorDepth.Equals(customizedProperties.ColorDepth)
                    && SmartSizing.Equals(customizedProperties.SmartSizing)
                    && VisualStyles.Equals(customizedProperties.VisualStyles)
                    && BitmapCaching.Equals(customizedProperties.BitmapCaching)
                    && DirectX.Equals(customizedProperties.DirectX)
                    && DesktopBackground.Equals(customizedProperties.DesktopBackground)
                    && ShowContentsWhileDraging.Equals(customizedProperties.ShowContentsWhileDraging)
                    && FontSmoothing.Equals(customizedProperties.FontSmoothing)
                    && DesktopComposition.Equals(customizedProperties.DesktopComposition));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // The fields are an enum and bools, so the shallow copy shares nothing with the
            // original.
            return MemberwiseClone();
        }
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // A source of another type, or null, is ignored; if the type matches, multiEditTags
            // must be non-null.
            if (customizedProperties is RDPExperienceProperties)
            {
                RDPExperienceProperties properties = (RDPExperienceProperties)customizedProperties;

                // Tag names do not always match field names: RdpAutoDetectNetworkType sets
                // DetectConnectionQuality, and RdpContentsWhileDrag below sets
                // ShowContentsWhileDraging.
                if (multiEditTags.Contains("RdpAutoDetectNetworkType"))
                {
                    DetectConnectionQuality = properties.DetectConnectionQuality;
                }

                if (multiEditTags.Contains("RdpColorDepth"))
                {
                    ColorDepth = properties.ColorDepth;
                }

                if (multiEditTags.Contains("RdpSmartSizing"))
                {
                    SmartSizing = properties.SmartSizing;
                }

                if (multiEditTags.Contains("RdpVisualStyles"))
                {
                    VisualStyles = properties.VisualStyles;
                }

                if (multiEditTags.Contains("RdpBitmapCaching"))
                {
                    BitmapCaching = properties.BitmapCaching;
                }

                if (multiEditTags.Contains("RdpDirectX"))
                {
                    DirectX = properties.DirectX;
                }

                if (multiEditTags.Contains("RdpDesktopBackground"))
                {
                    DesktopBackground = properties.DesktopBackground;
                }

                if (multiEditTags.Contains("RdpContentsWhileDrag"))
                {
                    ShowContentsWhileDraging = properties.ShowContentsWhileDraging;
                }

                if (multiEditTags.Contains("RdpFontSmoothing"))
                {
                    FontSmoothing = properties.FontSmoothing;
                }

                if (multiEditTags.Contains("RdpDesktopComposition"))
                {
                    DesktopComposition = properties.DesktopComposition;
                }
            }
        }
        #endregion
    }
}

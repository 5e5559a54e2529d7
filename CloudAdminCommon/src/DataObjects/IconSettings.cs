/*
 * Serializable list of icon definitions. Each IconParams describes one icon either by an image
 * (file name, path flag, raw bytes) or as drawn text with two background colours, a font colour,
 * and a full font description repeated for the 16, 24 and 32 pixel sizes.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// The environment's own icons (EnvironmentSettings_Icons), as the 2012 upgrade takes them over.
    /// </summary>
    [Serializable]
    public class IconSettings
    {
        /// <summary>
        /// Starts as an empty list, so a fresh object can be enumerated without a null check.
        /// </summary>
        public List<IconParams> Icons { get; set; } = new List<IconParams>();
    }

    /// <summary>
    /// One icon: an image file or a drawn text with its colours and fonts at 16, 24 and 32 pixels.
    /// </summary>
    [Serializable]
    public class IconParams
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public string Filename { get; set; } = string.Empty;
        public bool CustomIcon { get; set; }
        public bool CreateFromPath { get; set; }
        /// <summary>
        /// Unlike the string members this starts null, not empty.
        /// </summary>
        public byte[] BinaryData { get; set; }
        /// <summary>
        /// Colours are kept as strings; the class itself does not check their format.
        /// </summary>
        public string BgColor1 { get; set; } = string.Empty;
        public string BgColor2 { get; set; } = string.Empty;
        public string FontColor { get; set; } = string.Empty;
        public string FontName16 { get; set; } = string.Empty;
        public string FontName24 { get; set; } = string.Empty;
        public string FontName32 { get; set; } = string.Empty;
        public string FontFullName16 { get; set; } = string.Empty;
        public string FontFullName24 { get; set; } = string.Empty;
        public string FontFullName32 { get; set; } = string.Empty;
        /// <summary>
        /// Every font member exists once per size suffix, so a change for one size leaves the other
        /// two untouched; sizes start at zero.
        /// </summary>
        public float FontSize16 { get; set; }
        public float FontSize24 { get; set; }
        public float FontSize32 { get; set; }
        public bool FontBold16 { get; set; }
        public bool FontBold24 { get; set; }
        public bool FontBold32 { get; set; }
        public bool FontItalic16 { get; set; }
        public bool FontItalic24 { get; set; }
        public bool FontItalic32 { get; set; }
        public bool FontStrikeout16 { get; set; }
        public bool FontStrikeout24 { get; set; }
        public bool FontStrikeout32 { get; set; }
        public bool FontUnderline16 { get; set; }
        public bool FontUnderline24 { get; set; }
        public bool FontUnderline32 { get; set; }
    }
}

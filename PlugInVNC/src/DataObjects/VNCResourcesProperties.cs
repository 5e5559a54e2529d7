namespace PlugInVNC.DataObjects
{
    using System;
    using CloudAdminAPI.Interfaces;
    using System.Collections.Generic;
    /// <summary>
    /// Settings for local resources during a remote-screen session. Equals decides whether a change
    /// needs the user to drop the connection, so every field that affects the live session must be
    /// compared there.
    /// </summary>
    public class VNCResourcesProperties : ICloneable , IMultiEditCustomizeProperties
    {
        public bool Clipboard = true;
        public bool MouseButtonEmulation = false;
        public bool SwapMouseButtons = false;
        public VNCCursorTypes CursorType;
        public VNCCursorShapeTypes CursorShapeType = VNCCursorShapeTypes.NormalCursor;
        /// <summary>
        /// Redefinition De la methode Equals pour verifier l'egalite de 2 resources properties
        /// </summary>
        /// <remarks>
        /// Le resultat permet de savoir si les configurations sont identiques donc si il faut demander
        /// a l'utilisateur de couper ou non la connexion.
        /// /param name="obj"> </param>
        /// </remarks>
        public override bool Equals(object obj)
        {
            // A null argument or any other type gives false, never an exception.
            if (!(obj is VNCResourcesProperties)) return false;

            VNCResourcesProperties rp = (VNCResourcesProperties)obj;

            if (!(Clipboard.Equals(rp.Clipboard))) return false;
            if (!(MouseButtonEmulation.Equals(rp.MouseButtonEmulation))) return false;
            if (!(SwapMouseButtons.Equals(rp.SwapMouseButtons))) return false;
            // CursorType has no initializer, so a new instance starts at the enum's zero value.
            // Two fresh instances compare equal here.
            if (!(CursorType.Equals(rp.CursorType))) return false;
            if (!(CursorShapeType.Equals(rp.CursorShapeType))) return false;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // This is a shallow copy. The shown fields are bools and enums, so the copy can be
            // edited without touching the source.
            return MemberwiseClone();
        }

        /// <summary>
        /// Customize describes property according to the multi edit tags
        /// </summary>
        /// <param name="customizedProperties">Contains properties to apply on the instance if matching tags</param>
        /// <param name="multiEditTags">contains the tags to take into account for the update</param>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // An argument of any other type is ignored silently and the instance is left
            // unchanged.
            if (customizedProperties is VNCResourcesProperties)
            {
                VNCResourcesProperties customized = (VNCResourcesProperties)customizedProperties;

                // Each tag copies one field only. A field whose tag is absent keeps its current
                // value, so an empty tag list changes nothing. multiEditTags must not be null or
                // Contains throws.
                if (multiEditTags.Contains("VncClipboard")) Clipboard = customized.Clipboard;
                // The tag name does not match the field name. Tags must match the strings the
                // editor emits, not the field names.
                if (multiEditTags.Contains("Vnc3MouseButtons")) MouseButtonEmulation = customized.MouseButtonEmulation;
                if (multiEditTags.Contains("VncSwapMouse")) SwapMouseButtons = customized.SwapMouseButtons;
                if (multiEditTags.Contains("VncCursor")) CursorType = customized.CursorType;
                if (multiEditTags.Contains("VncLocalCursor")) CursorShapeType = customized.CursorShapeType;
            }
        }
    }
}

using System.Collections.Generic;

namespace prileno.cysaNex
{
    /// <summary>
    /// Describes a Database or a Network drive folder
    /// </summary>
    public class VEFilePathPart
    {
        /// <summary>
        /// The parent VEFilePathPart Object
        /// If ParentPart is NULL this is the Root of a List
        /// </summary>
        public VEFilePathPart ParentPart;
        /// <summary>
        /// A subfolder
        /// </summary>
        public VEFilePathPart ChildPart;
        /// <summary>
        /// Every Path Part has a List of Childs
        /// </summary>
        public readonly List<VEFilePathPart> Childs = new List<VEFilePathPart>();
        /// <summary>
        /// The name of the subfolder
        /// </summary>
        public string Name;
        /// <summary>
        /// Path seperator, needed for local and network paths in VMware
        /// </summary>
        public VEFilePathPartType PathPartType;
        /// <summary>
        /// Set when a part may have children that are not yet listed in Childs, so a caller can
        /// load them later.
        /// </summary>
        public bool HasChildsMaybe;
    }
}

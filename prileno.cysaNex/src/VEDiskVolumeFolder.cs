using System;
using System.Collections;
using System.Collections.Generic;

namespace prileno.cysaNex
{
    /// <summary>
    /// Describes a Database or a Network drive folder structure within a Virtual Environment::Host.
    /// </summary>
    public class VEDiskVolumeFolder
    {
        /// <summary>
        /// The Host this folder belongs to
        /// </summary>
        public VEStructureItem Host;
        /// <summary>
        /// The Datastore this folder is stored on. Nothing in this class sets it, so it stays null
        /// until a caller assigns it.
        /// </summary>
        public VEStructureItem Datastore;
        /// <summary>
        /// The folder name
        /// </summary>
        public string Name;
        /// <summary>
        /// The parent VEDiskVolumeFolder Object
        /// If ParentFolder is NULL this is the Root of a List
        /// </summary>
        public VEDiskVolumeFolder ParentFolder;
        /// <summary>
        /// Every Path Part has a List of SubFolders
        /// </summary>
        public readonly SortedList<string, VEDiskVolumeFolder> SubFolders = new SortedList<string, VEDiskVolumeFolder>();
    }
}

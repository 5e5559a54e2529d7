namespace prileno.cysaNex
{
    /// <summary>
    /// A virtual disk with an optional datastore and a free-form tag.
    /// </summary>
    public class VEVirtualDisk
    {
        #region Properties

        /// <summary>
        /// An optional Property for special use cases.
        /// </summary>
        /// <remarks>Can be NULL (Nothing in Basic) specially for SCVMM that needs the Capacity and MaxGrow properties</remarks>
        public object Tag;
        /// <summary>
        /// The Datastore Object, where the virtual disk is stored in
        /// </summary>
        /// <remarks>Can be NULL (Nothing in Basic)</remarks>
        public VEStructureItem Datastore;
        /// <summary>
        /// The Virtual Disk Name
        /// </summary>
        public string Name;

        /// <summary>
        /// The Identifier for this Virtual Disk (Unique)
        /// </summary>
        public string ID;

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public VEVirtualDisk() : this(string.Empty)
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">The Identifier for this Virtual Disk (Unique)</param>
        public VEVirtualDisk(string id)
        {
            Tag = null;
            Datastore = null;
            Name = string.Empty;
            ID = id;
        }

        #endregion Class Constructors

        public VEVirtualDisk Copy()
        {
            // Tag is copied by reference, not cloned, so the copy and the source share the same
            // tag object.
            VEVirtualDisk result = new VEVirtualDisk
            {
                Tag = this.Tag
            };
            // The datastore is deep-copied, so changes to the copy's datastore do not reach the
            // source.
            if (this.Datastore != null)
                result.Datastore = this.Datastore.Copy();
            result.Name = this.Name;
            result.ID = this.ID;
            return result;
        }
    }
}

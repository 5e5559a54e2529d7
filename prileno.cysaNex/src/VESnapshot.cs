using System;
using System.Collections.Generic;

namespace prileno.cysaNex
{
    /// <summary>
    /// Describes a virtual environment snapshot
    /// </summary>
    public class VESnapshot : ICloneable, IDisposable
    {

        #region Properties

        /// <summary>
        /// User assignable unique identifier for a snapshot within a virtual environment.
        /// </summary>
        public string Identifier;

        /// <summary>
        /// User assignable name of the snapshot
        /// </summary>
        public string Name;

        /// <summary>
        /// User definable description of what is stored in the snapshot.
        /// </summary>
        public string Description;

        /// <summary>
        /// Time when the snapshot was created.
        /// </summary>
        /// <remarks>Value is a DateTime object in UTC time, currently only supplied by HyperV hypervisors</remarks>
        public DateTime CreationTime;

        /// <summary>
        /// List of the child snapshots of this snapshot.
        /// </summary>
        public List<VESnapshot> ChildSnapShots;

        /// <summary>
        /// The Virtual Machine Type this Snapshot has been generated for
        /// </summary>
        public VirtualMachine VM;

        #endregion

        /// <summary>
        /// Set once by Dispose and never reset, so a later Dispose call does nothing more.
        /// </summary>
        private bool isDisposed;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public VESnapshot()
        {
            isDisposed = false;
            // The list is created before Clear, because Clear empties it and would throw on null.
            ChildSnapShots = new List<VESnapshot>();
            Clear();
        }

        /// <summary>
        /// Clean all Properties
        /// </summary>
        public void Clear()
        {
            // CreationTime is not reset here, so a cleared snapshot keeps its old time.
            Name = string.Empty;
            Description = string.Empty;
            Identifier = string.Empty;
            ChildSnapShots.Clear();
            VM = null;
        }

        /// <summary>
        /// Returns a Clone of the Current Object
        /// </summary>
        /// <returns>A copy of the objects data</returns>
        public object Clone()
        {
            // The new snapshot keeps the default CreationTime, because Clone does not copy it.
            VESnapshot ret = new VESnapshot();

            ret.Name = Name;
            ret.Description = Description;
            ret.Identifier = Identifier;

            // Child snapshots are copied recursively, so the whole subtree is duplicated rather
            // than shared.
            foreach (VESnapshot i in ChildSnapShots)
                ret.ChildSnapShots.Add(i.Copy());

            // The VM is deep-copied too; when VM is null, the clone's VM stays null.
            if (VM != null)
                ret.VM = VM.Copy();

            return ret;
        }

        /// <summary>
        /// A typed wrapper over Clone, so callers avoid the cast.
        /// </summary>
        public VESnapshot Copy()
        {
            return (VESnapshot)Clone();
        }

        #endregion

        #region Destructor

        #region IDisposable Support

        /// <summary>
        /// Cleanups all resources.
        /// </summary>
        /// <param name="disposing">GC has detected, that the object must be cleaned</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    // Clear empties the child list but does not dispose the children.
                    Clear();
                }
            }
            isDisposed = true;
        }

        /// <summary>
        /// Finalized and Cleans the Object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        #endregion

    }
}

/*
 * Holds descriptive details of one host as settable properties with no validation: identity
 * strings, state and platform strings, and three string arrays. The constructor sets the
 * descriptive strings and arrays to null and sets the type tag to VEStructureTypes.HostSystem. It
 * does not assign ID and Name, which therefore start as null too. The arrays are stored and
 * returned by reference, so a change made through one reference is seen by every holder.
 */
using prileno.cysaNex;

namespace prileno.cysaNex.vMSH
{
    public class MSHVMHostRatingHostDetails
    {
        private string _ID;
        private string _Name;
        private string _Description;
        private string _OverallStateString;
        private string _OperatingSystem;
        private string _VirtualizationPlatformDetail;
        private string _VirtualServerVersionState;
        /// <summary>
        /// All three arrays start null rather than empty, so readers must check for null before
        /// iterating them.
        /// </summary>
        private string[] _VMs;
        private string[] _DiskVolumes;
        private string[] _VMPaths;
        /// <summary>
        /// Always VEStructureTypes.HostSystem after construction unless a caller overwrites it.
        /// </summary>
        private VEStructureTypes _MyType;

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string OverallStateString
        {
            get { return _OverallStateString; }
            set { _OverallStateString = value; }
        }

        public string OperatingSystem
        {
            get { return _OperatingSystem; }
            set { _OperatingSystem = value; }
        }

        public string VirtualizationPlatformDetail
        {
            get { return _VirtualizationPlatformDetail; }
            set { _VirtualizationPlatformDetail = value; }
        }

        public string VirtualServerVersionState
        {
            get { return _VirtualServerVersionState; }
            set { _VirtualServerVersionState = value; }
        }

        public string[] VMs
        {
            get { return _VMs; }
            set { _VMs = value; }
        }

        public string[] DiskVolumes
        {
            get { return _DiskVolumes; }
            set { _DiskVolumes = value; }
        }

        public string[] VMPaths
        {
            get { return _VMPaths; }
            set { _VMPaths = value; }
        }

        /// <summary>
        /// The setter accepts any VEStructureTypes value, so HostSystem is only the starting value.
        /// </summary>
        public VEStructureTypes MyType
        {
            get { return _MyType; }
            set { _MyType = value; }
        }

        /// <summary>
        /// MyType is the only property this constructor gives a non-null value; everything else
        /// reads null until set.
        /// </summary>
        public MSHVMHostRatingHostDetails()
        {
            this.Description = null;
            this.OverallStateString = null;
            this.OperatingSystem = null;
            this.VirtualizationPlatformDetail = null;
            this.VirtualServerVersionState = null;
            this.VMs = null;
            this.DiskVolumes = null;
            this.VMPaths = null;
            this.MyType = VEStructureTypes.HostSystem;
        }
    }
}

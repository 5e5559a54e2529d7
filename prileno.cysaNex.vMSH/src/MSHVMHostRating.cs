/*
 * Holds one host's rating result as a mutable record: a rating and host name given to the
 * constructor, optional details, and five lists of reasons or errors. The lists are created empty
 * in the constructor and exposed through getter-only properties, so callers add or remove entries
 * on those same instances but cannot swap them out. Every other property is a plain get/set pair
 * over a backing field with no validation, and most start out null. The two storage properties are
 * typed by the MSHIHostStorage interface, which MSHVMHostVolume implements, so a volume can be
 * placed in them.
 */
using System.Collections.Generic;
using prileno.cysaNex;

namespace prileno.cysaNex.vMSH
{
    public class MSHVMHostRating
    {
        /// <summary>
        /// The five list fields are assigned only in the constructor and have no setters, so they
        /// are never null after construction and each read returns the same instance.
        /// </summary>
        private List<MSHZeroRatingDescription> m_DeploymentErrorList;
        private List<MSHSANErrorDescription> m_SANErrorDescriptionList;
        private List<MSHZeroRatingDescription> m_InfoReasonList;
        private List<MSHZeroRatingDescription> m_WarningReasonList;
        private List<MSHZeroRatingDescription> m_ZeroRatingReasonList;

        private string _CapabilityProfile;
        private string _Cloud;
        private string _DeploymentPreference;
        private string _Description;
        /// <summary>
        /// Null here means no estimate was given; the constructor leaves both remaining-capacity
        /// values null until a caller sets them.
        /// </summary>
        private long? _EstimatedHostDiskSpaceRemaining;
        private long? _EstimatedHostMemoryRemaining;
        private MSHHostPerf _EstimatedHostPerf;
        private bool? _HasQueriedFabricInformation;
        private string _ID;
        /// <summary>
        /// IsFullyCached and IsViewOnly are not set in the constructor, but as nullable bools they
        /// still start out null like the other optional flags.
        /// </summary>
        private bool? _IsFullyCached;
        private bool? _IsNicOptimizationAvailable;
        private bool? _IsViewOnly;
        private string _Name;
        /// <summary>
        /// Any MSHIHostStorage implementation fits here, for example an MSHVMHostVolume; both start
        /// null, so check before use.
        /// </summary>
        private MSHIHostStorage _PreferredStorage;
        private MSHIHostStorage _PreferredVolume;
        /// <summary>
        /// The constructor's float parameter always gives a non-null rating at first, but the
        /// public setter can make it null later.
        /// </summary>
        private float? _Rating;
        private MSHVMMServer _ServerConnection;
        private string _TransferType;
        private MSHVMHostRatingHostDetails _VMHost;
        private string _VMHostName;

        /// <summary>
        /// Callers get the live list, so entries added through one reference show up for every
        /// holder of this rating.
        /// </summary>
        public List<MSHZeroRatingDescription> DeploymentErrorList
        {
            get { return m_DeploymentErrorList; }
        }

        /// <summary>
        /// This is the only list whose elements are MSHSANErrorDescription; the other four share
        /// MSHZeroRatingDescription.
        /// </summary>
        public List<MSHSANErrorDescription> SANErrorDescriptionList
        {
            get { return m_SANErrorDescriptionList; }
        }

        public List<MSHZeroRatingDescription> InfoReasonList
        {
            get { return m_InfoReasonList; }
        }

        public List<MSHZeroRatingDescription> WarningReasonList
        {
            get { return m_WarningReasonList; }
        }

        public List<MSHZeroRatingDescription> ZeroRatingReasonList
        {
            get { return m_ZeroRatingReasonList; }
        }

        public string CapabilityProfile
        {
            get { return _CapabilityProfile; }
            set { _CapabilityProfile = value; }
        }

        public string Cloud
        {
            get { return _Cloud; }
            set { _Cloud = value; }
        }

        public string DeploymentPreference
        {
            get { return _DeploymentPreference; }
            set { _DeploymentPreference = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public long? EstimatedHostDiskSpaceRemaining
        {
            get { return _EstimatedHostDiskSpaceRemaining; }
            set { _EstimatedHostDiskSpaceRemaining = value; }
        }

        public long? EstimatedHostMemoryRemaining
        {
            get { return _EstimatedHostMemoryRemaining; }
            set { _EstimatedHostMemoryRemaining = value; }
        }

        public MSHHostPerf EstimatedHostPerf
        {
            get { return _EstimatedHostPerf; }
            set { _EstimatedHostPerf = value; }
        }

        public bool? HasQueriedFabricInformation
        {
            get { return _HasQueriedFabricInformation; }
            set { _HasQueriedFabricInformation = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public bool? IsFullyCached
        {
            get { return _IsFullyCached; }
            set { _IsFullyCached = value; }
        }

        public bool? IsNicOptimizationAvailable
        {
            get { return _IsNicOptimizationAvailable; }
            set { _IsNicOptimizationAvailable = value; }
        }

        public bool? IsViewOnly
        {
            get { return _IsViewOnly; }
            set { _IsViewOnly = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public MSHIHostStorage PreferredStorage
        {
            get { return _PreferredStorage; }
            set { _PreferredStorage = value; }
        }

        public MSHIHostStorage PreferredVolume
        {
            get { return _PreferredVolume; }
            set { _PreferredVolume = value; }
        }

        /// <summary>
        /// For example, new MSHVMHostRating(0.5f, "h") makes Rating read 0.5 and VMHostName read
        /// "h" until a setter changes them.
        /// </summary>
        public float? Rating
        {
            get { return _Rating; }
            set { _Rating = value; }
        }

        public MSHVMMServer ServerConnection
        {
            get { return _ServerConnection; }
            set { _ServerConnection = value; }
        }

        public string TransferType
        {
            get { return _TransferType; }
            set { _TransferType = value; }
        }

        /// <summary>
        /// Holds a separate details object, while VMHostName holds only a string; the constructor
        /// leaves this null.
        /// </summary>
        public MSHVMHostRatingHostDetails VMHost
        {
            get { return _VMHost; }
            set { _VMHost = value; }
        }

        public string VMHostName
        {
            get { return _VMHostName; }
            set { _VMHostName = value; }
        }

        /// <summary>
        /// The lists must be created here, because their properties have no setters and would
        /// otherwise stay null.
        /// </summary>
        public MSHVMHostRating(float rating, string hostName)
        {
            this.Rating = rating;
            this.VMHostName = hostName;

            this.m_DeploymentErrorList = new List<MSHZeroRatingDescription>();
            this.m_InfoReasonList = new List<MSHZeroRatingDescription>();
            this.m_SANErrorDescriptionList = new List<MSHSANErrorDescription>();
            this.m_WarningReasonList = new List<MSHZeroRatingDescription>();
            this.m_ZeroRatingReasonList = new List<MSHZeroRatingDescription>();
            // Each of these assignments sets the value a new field already holds, so after
            // construction every optional property reads null.
            this.CapabilityProfile = null;
            this.Cloud = null;
            this.DeploymentPreference = null;
            this.Description = null;
            this.EstimatedHostDiskSpaceRemaining = null;
            this.EstimatedHostMemoryRemaining = null;
            this.EstimatedHostPerf = null;
            this.HasQueriedFabricInformation = null;
            this.ID = null;
            this.IsNicOptimizationAvailable = null;
            this.Name = null;
            this.PreferredStorage = null;
            this.PreferredVolume = null;
            this.ServerConnection = null;
            this.TransferType = null;
            this.VMHost = null;
        }
    }
}

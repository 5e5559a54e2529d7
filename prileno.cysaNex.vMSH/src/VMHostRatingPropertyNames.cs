using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid property names defined on the VMHostRating type.
    /// </summary>
    internal class VMHostRatingPropertyNames
    {
        /// <summary>
        /// The CapabilityProfile property of the VMHostRating type.
        /// </summary>
        public const String CapabilityProfile = "CapabilityProfile";
        /// <summary>
        /// The Cloud property of the VMHostRating type.
        /// </summary>
        public const String Cloud = "Cloud";
        /// <summary>
        /// The DeploymentErrorList property of the VMHostRating type.
        /// </summary>
        public const String DeploymentErrorList = "DeploymentErrorList";
        /// <summary>
        /// The DeploymentPreference property of the VMHostRating type.
        /// </summary>
        public const String DeploymentPreference = "DeploymentPreference";
        /// <summary>
        /// The Description property of the VMHostRating type.
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// The EstimatedHostDiskSpaceRemaining property of the VMHostRating type.
        /// </summary>
        public const String EstimatedHostDiskSpaceRemaining = "EstimatedHostDiskSpaceRemaining";
        /// <summary>
        /// The EstimatedHostMemoryRemaining property of the VMHostRating type.
        /// </summary>
        public const String EstimatedHostMemoryRemaining = "EstimatedHostMemoryRemaining";
        /// <summary>
        /// The EstimatedHostPerf property of the VMHostRating type.
        /// </summary>
        public const String EstimatedHostPerf = "EstimatedHostPerf";
        /// <summary>
        /// The HasQueriedFabricInformation property of the VMHostRating type.
        /// </summary>
        public const String HasQueriedFabricInformation = "HasQueriedFabricInformation";
        /// <summary>
        /// The ID property of the VMHostRating type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The InfoReasonList property of the VMHostRating type.
        /// </summary>
        public const String InfoReasonList = "InfoReasonList";
        /// <summary>
        /// The IsFullyCached property of the VMHostRating type.
        /// </summary>
        public const String IsFullyCached = "IsFullyCached";
        /// <summary>
        /// The IsNicOptimizationAvailable property of the VMHostRating type.
        /// </summary>
        public const String IsNicOptimizationAvailable = "IsNicOptimizationAvailable";
        /// <summary>
        /// The IsViewOnly property of the VMHostRating type.
        /// </summary>
        public const String IsViewOnly = "IsViewOnly";
        /// <summary>
        /// The Name property of the VMHostRating type.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// The ObjectType property of the VMHostRating type.
        /// </summary>
        public const String ObjectType = "ObjectType";
        /// <summary>
        /// The PreferredStorage property of the VMHostRating type.
        /// </summary>
        public const String PreferredStorage = "PreferredStorage";
        /// <summary>
        /// The PreferredVolume property of the VMHostRating type.
        /// </summary>
        public const String PreferredVolume = "PreferredVolume";
        /// <summary>
        /// The Rating property of the VMHostRating type.
        /// </summary>
        public const String Rating = "Rating";
        /// <summary>
        /// The SANErrorDescriptionList property of the VMHostRating type.
        /// </summary>
        public const String SANErrorDescriptionList = "SANErrorDescriptionList";
        /// <summary>
        /// The ServerConnection property of the VMHostRating type.
        /// </summary>
        public const String ServerConnection = "ServerConnection";
        /// <summary>
        /// The TransferType property of the VMHostRating type.
        /// </summary>
        public const String TransferType = "TransferType";
        /// <summary>
        /// The VMHost property of the VMHostRating type.
        /// </summary>
        public const String VMHost = "VMHost";
        /// <summary>
        /// The WarningReasonList property of the VMHostRating type.
        /// </summary>
        public const String WarningReasonList = "WarningReasonList";
        /// <summary>
        /// The ZeroRatingReasonList property of the VMHostRating type.
        /// </summary>
        public const String ZeroRatingReasonList = "ZeroRatingReasonList";
    }
}

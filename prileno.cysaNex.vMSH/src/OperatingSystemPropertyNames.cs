using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid property names defined on the OperatingSystem type.
    /// </summary>
    internal class OperatingSystemPropertyNames
    {
        /// <summary>
        /// The AllowsOrgNameInSysprep property of the OperatingSystem type.
        /// </summary>
        public const String AllowsOrgNameInSysprep = "AllowsOrgNameInSysprep";
        /// <summary>
        /// The Architecture property of the OperatingSystem type.
        /// </summary>
        public const String Architecture = "Architecture";
        /// <summary>
        /// The Description property of the OperatingSystem type.
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// The Edition property of the OperatingSystem type.
        /// </summary>
        public const String Edition = "Edition";
        /// <summary>
        /// The ID property of the OperatingSystem type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The IsApplicationDeploymentAllowed property of the OperatingSystem type.
        /// </summary>
        public const String IsApplicationDeploymentAllowed = "IsApplicationDeploymentAllowed";
        /// <summary>
        /// The IsCustomizationAllowed property of the OperatingSystem type.
        /// </summary>
        public const String IsCustomizationAllowed = "IsCustomizationAllowed";
        /// <summary>
        /// The IsFullyCached property of the OperatingSystem type.
        /// </summary>
        public const String IsFullyCached = "IsFullyCached";
        /// <summary>
        /// The IsViewOnly property of the OperatingSystem type.
        /// </summary>
        public const String IsViewOnly = "IsViewOnly";
        /// <summary>
        /// The IsWindows property of the OperatingSystem type.
        /// </summary>
        public const String IsWindows = "IsWindows";
        /// <summary>
        /// The MarkedForDeletion property of the OperatingSystem type.
        /// </summary>
        public const String MarkedForDeletion = "MarkedForDeletion";
        /// <summary>
        /// The Name property of the OperatingSystem type.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// The ObjectType property of the OperatingSystem type.
        /// </summary>
        public const String ObjectType = "ObjectType";
        /// <summary>
        /// The OSType property of the OperatingSystem type.
        /// </summary>
        public const String OSType = "OSType";
        /// <summary>
        /// The ProductType property of the OperatingSystem type.
        /// </summary>
        public const String ProductType = "ProductType";
        /// <summary>
        /// The RequiresAdministratorAccountNameInSysprep property of the OperatingSystem type.
        /// </summary>
        public const String RequiresAdministratorAccountNameInSysprep = "RequiresAdministratorAccountNameInSysprep";
        /// <summary>
        /// The RequiresPIDInSysprep property of the OperatingSystem type.
        /// </summary>
        public const String RequiresPIDInSysprep = "RequiresPIDInSysprep";
        /// <summary>
        /// The RequiresXMLSysprepFormat property of the OperatingSystem type.
        /// </summary>
        public const String RequiresXMLSysprepFormat = "RequiresXMLSysprepFormat";
        /// <summary>
        /// The ServerConnection property of the OperatingSystem type.
        /// </summary>
        public const String ServerConnection = "ServerConnection";
        /// <summary>
        /// The Version property of the OperatingSystem type.
        /// </summary>
        public const String Version = "Version";
    }
}

using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// Defines constants for referencing the valid property names defined on the VMHostGroup type.
    /// </summary>
    public class VMHostGroupPropertyNames
    {
        /// <summary>
        /// The AllChildGroups property of the VMHostGroup type.
        /// </summary>
        public const String AllChildGroups = "AllChildGroups";
        /// <summary>
        /// The AllChildHosts property of the VMHostGroup type.
        /// </summary>
        public const String AllChildHosts = "AllChildHosts";
        /// <summary>
        /// The AllowUnencryptedTransfers property of the VMHostGroup type.
        /// </summary>
        public const String AllowUnencryptedTransfers = "AllowUnencryptedTransfers";
        /// <summary>
        /// The ChildGroups property of the VMHostGroup type.
        /// </summary>
        public const String ChildGroups = "ChildGroups";
        /// <summary>
        /// The CreationDate property of the VMHostGroup type.
        /// </summary>
        public const String CreationDate = "CreationDate";
        /// <summary>
        /// The Creator property of the VMHostGroup type.
        /// </summary>
        public const String Creator = "Creator";
        /// <summary>
        /// The Description property of the VMHostGroup type.
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// The Hosts property of the VMHostGroup type.
        /// </summary>
        public const String Hosts = "Hosts";
        /// <summary>
        /// The ID property of the VMHostGroup type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The InheritNetworkSettings property of the VMHostGroup type.
        /// </summary>
        public const String InheritNetworkSettings = "InheritNetworkSettings";
        /// <summary>
        /// The IsFullyCached property of the VMHostGroup type.
        /// </summary>
        public const String IsFullyCached = "IsFullyCached";
        /// <summary>
        /// The IsRoot property of the VMHostGroup type.
        /// </summary>
        public const String IsRoot = "IsRoot";
        /// <summary>
        /// The MarkedForDeletion property of the VMHostGroup type.
        /// </summary>
        public const String MarkedForDeletion = "MarkedForDeletion";
        /// <summary>
        /// The ModificationDate property of the VMHostGroup type.
        /// </summary>
        public const String ModificationDate = "ModificationDate";
        /// <summary>
        /// The ModifiedBy property of the VMHostGroup type.
        /// </summary>
        public const String ModifiedBy = "ModifiedBy";
        /// <summary>
        /// The Name property of the VMHostGroup type.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// The ObjectType property of the VMHostGroup type.
        /// </summary>
        public const String ObjectType = "ObjectType";
        /// <summary>
        /// The ParentHostGroup property of the VMHostGroup type.
        /// </summary>
        public const String ParentHostGroup = "ParentHostGroup";
        /// <summary>
        /// The Path property of the VMHostGroup type.
        /// </summary>
        public const String Path = "Path";
        /// <summary>
        /// The ServerConnection property of the VMHostGroup type.
        /// </summary>
        public const String ServerConnection = "ServerConnection";
    }
}

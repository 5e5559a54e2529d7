using System;

namespace prileno.cysaNex.vMSH
{
	/// <summary>
	/// A helper class for referencing the valid property names defined on the VirtualHardDisk type.
	/// </summary>
	internal class VirtualHardDiskPropertyNames
	{
		/// <summary>
		/// The Accessibility property of the System.Object type.
		/// </summary>
		public const String Accessibility = "Accessibility";
		/// <summary>
		/// The AddedTime property of the System.Object type.
		/// </summary>
		public const String AddedTime = "AddedTime";
		/// <summary>
		/// The Classification property of the VirtualHardDisk type.
		/// </summary>
		public const String Classification = "Classification";
		/// <summary>
		/// The Cloud property of the VirtualHardDisk type.
		/// </summary>
		public const String Cloud = "Cloud";
		/// <summary>
		/// The CloudId property of the VirtualHardDisk type.
		/// </summary>
		public const String CloudId = "CloudId";
		/// <summary>
		/// The ComplianceStatus property of the VirtualHardDisk type.
		/// </summary>
		public const String ComplianceStatus = "ComplianceStatus";
		/// <summary>
		/// The Description property of the VirtualHardDisk type.
		/// </summary>
		public const String Description = "Description";
		/// <summary>
		/// The Directory property of the VirtualHardDisk type.
		/// </summary>
		public const String Directory = "Directory";
		/// <summary>
		/// The Enabled property of the VirtualHardDisk type.
		/// </summary>
		public const String Enabled = "Enabled";
		/// <summary>
		/// The FamilyName property of the VirtualHardDisk type.
		/// </summary>
		public const String FamilyName = "FamilyName";
		/// <summary>
		/// The FileShare property of the VirtualHardDisk type.
		/// </summary>
		public const String FileShare = "FileShare";
		/// <summary>
		/// The GrantedToList property of the VirtualHardDisk type.
		/// </summary>
		public const String GrantedToList = "GrantedToList";
		/// <summary>
		/// The HasProductKey property of the VirtualHardDisk type.
		/// </summary>
		public const String HasProductKey = "HasProductKey";
		/// <summary>
		/// The HostId property of the VirtualHardDisk type.
		/// </summary>
		public const String HostId = "HostId";
		/// <summary>
		/// The HostName property of the VirtualHardDisk type.
		/// </summary>
		public const String HostName = "HostName";
		/// <summary>
		/// The HostType property of the VirtualHardDisk type.
		/// </summary>
		public const String HostType = "HostType";
		/// <summary>
		/// The HostVolume property of the VirtualHardDisk type.
		/// </summary>
		public const String HostVolume = "HostVolume";
		/// <summary>
		/// The HostVolumeId property of the VirtualHardDisk type.
		/// </summary>
		public const String HostVolumeId = "HostVolumeId";
		/// <summary>
		/// The ID property of the VirtualHardDisk type.
		/// </summary>
		public const String ID = "ID";
		/// <summary>
		/// The IsCachedVhd property of the VirtualHardDisk type.
		/// </summary>
		public const String IsCachedVhd = "IsCachedVhd";
		/// <summary>
		/// The IsFullyCached property of the VirtualHardDisk type.
		/// </summary>
		public const String IsFullyCached = "IsFullyCached";
		/// <summary>
		/// The IsOrphaned property of the VirtualHardDisk type.
		/// </summary>
		public const String IsOrphaned = "IsOrphaned";
		/// <summary>
		/// The IsViewOnly property of the VirtualHardDisk type.
		/// </summary>
		public const String IsViewOnly = "IsViewOnly";
		/// <summary>
		/// The LibraryGroup property of the VirtualHardDisk type.
		/// </summary>
		public const String LibraryGroup = "LibraryGroup";
		/// <summary>
		/// The LibraryServer property of the VirtualHardDisk type.
		/// </summary>
		public const String LibraryServer = "LibraryServer";
		/// <summary>
		/// The LibraryShareId property of the VirtualHardDisk type.
		/// </summary>
		public const String LibraryShareId = "LibraryShareId";
		/// <summary>
		/// The Location property of the VirtualHardDisk type.
		/// </summary>
		public const String Location = "Location";
		/// <summary>
		/// The MarkedForDeletion property of the VirtualHardDisk type.
		/// </summary>
		public const String MarkedForDeletion = "MarkedForDeletion";
		/// <summary>
		/// The MaximumSize property of the VirtualHardDisk type.
		/// </summary>
		public const String MaximumSize = "MaximumSize";
		/// <summary>
		/// The ModifiedTime property of the VirtualHardDisk type.
		/// </summary>
		public const String ModifiedTime = "ModifiedTime";
		/// <summary>
		/// The MostRecentTask property of the VirtualHardDisk type.
		/// </summary>
		public const String MostRecentTask = "MostRecentTask";
		/// <summary>
		/// The MostRecentTaskIfLocal property of the VirtualHardDisk type.
		/// </summary>
		public const String MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
		/// <summary>
		/// The Name property of the VirtualHardDisk type.
		/// </summary>
		public const String Name = "Name";
		/// <summary>
		/// The Namespace property of the VirtualHardDisk type.
		/// </summary>
		public const String Namespace = "Namespace";
		/// <summary>
		/// The ObjectType property of the VirtualHardDisk type.
		/// </summary>
		public const String ObjectType = "ObjectType";
		/// <summary>
		/// The OperatingSystem property of the VirtualHardDisk type.
		/// </summary>
		public const String OperatingSystem = "OperatingSystem";
		/// <summary>
		/// The Owner property of the VirtualHardDisk type.
		/// </summary>
		public const String Owner = "Owner";
		/// <summary>
		/// The ParentDisk property of the VirtualHardDisk type.
		/// </summary>
		public const String ParentDisk = "ParentDisk";
		/// <summary>
		/// The Release property of the VirtualHardDisk type.
		/// </summary>
		public const String Release = "Release";
		/// <summary>
		/// The ReleaseTime property of the VirtualHardDisk type.
		/// </summary>
		public const String ReleaseTime = "ReleaseTime";
		/// <summary>
		/// The SANCopyCapable property of the VirtualHardDisk type.
		/// </summary>
		public const String SANCopyCapable = "SANCopyCapable";
		/// <summary>
		/// The ServerConnection property of the VirtualHardDisk type.
		/// </summary>
		public const String ServerConnection = "ServerConnection";
		/// <summary>
		/// The SharePath property of the VirtualHardDisk type.
		/// </summary>
		public const String SharePath = "SharePath";
		/// <summary>
		/// The Size property of the VirtualHardDisk type.
		/// </summary>
		public const String Size = "Size";
		/// <summary>
		/// The State property of the VirtualHardDisk type.
		/// </summary>
		public const String State = "State";
		/// <summary>
		/// The Tag property of the VirtualHardDisk type.
		/// </summary>
		public const String Tag = "Tag";
		/// <summary>
		/// The UserRole property of the VirtualHardDisk type.
		/// </summary>
		public const String UserRole = "UserRole";
		/// <summary>
		/// The UserRoleID property of the VirtualHardDisk type.
		/// </summary>
		public const String UserRoleID = "UserRoleID";
		/// <summary>
		/// The VHDFormatType property of the VirtualHardDisk type.
		/// </summary>
		public const String VHDFormatType = "VHDFormatType";
		/// <summary>
		/// The VHDType property of the VirtualHardDisk type.
		/// </summary>
		public const String VHDType = "VHDType";
		/// <summary>
		/// The VirtualizationPlatform property of the VirtualHardDisk type.
		/// </summary>
		public const String VirtualizationPlatform = "VirtualizationPlatform";
		/// <summary>
		/// The VMHost property of the VirtualHardDisk type.
		/// </summary>
		public const String VMHost = "VMHost";
	}
}

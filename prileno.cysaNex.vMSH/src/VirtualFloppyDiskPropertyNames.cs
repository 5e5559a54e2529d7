using System;

namespace prileno.cysaNex.vMSH
{
	/// <summary>
	/// A helper class for referencing the valid property names defined on the VirtualFloppyDisk type.
	/// </summary>
	internal class VirtualFloppyDiskPropertyNames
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
		/// The Classification property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Classification = "Classification";
		/// <summary>
		/// The Cloud property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Cloud = "Cloud";
		/// <summary>
		/// The CloudId property of the VirtualFloppyDisk type.
		/// </summary>
		public const String CloudId = "CloudId";
		/// <summary>
		/// The Description property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Description = "Description";
		/// <summary>
		/// The Directory property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Directory = "Directory";
		/// <summary>
		/// The Enabled property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Enabled = "Enabled";
		/// <summary>
		/// The FamilyName property of the VirtualFloppyDisk type.
		/// </summary>
		public const String FamilyName = "FamilyName";
		/// <summary>
		/// The FileShare property of the VirtualFloppyDisk type.
		/// </summary>
		public const String FileShare = "FileShare";
		/// <summary>
		/// The GrantedToList property of the VirtualFloppyDisk type.
		/// </summary>
		public const String GrantedToList = "GrantedToList";
		/// <summary>
		/// The HostId property of the VirtualFloppyDisk type.
		/// </summary>
		public const String HostId = "HostId";
		/// <summary>
		/// The HostName property of the VirtualFloppyDisk type.
		/// </summary>
		public const String HostName = "HostName";
		/// <summary>
		/// The HostType property of the VirtualFloppyDisk type.
		/// </summary>
		public const String HostType = "HostType";
		/// <summary>
		/// The HostVolume property of the VirtualFloppyDisk type.
		/// </summary>
		public const String HostVolume = "HostVolume";
		/// <summary>
		/// The HostVolumeId property of the VirtualFloppyDisk type.
		/// </summary>
		public const String HostVolumeId = "HostVolumeId";
		/// <summary>
		/// The ID property of the VirtualFloppyDisk type.
		/// </summary>
		public const String ID = "ID";
		/// <summary>
		/// The IsFullyCached property of the VirtualFloppyDisk type.
		/// </summary>
		public const String IsFullyCached = "IsFullyCached";
		/// <summary>
		/// The IsOrphaned property of the VirtualFloppyDisk type.
		/// </summary>
		public const String IsOrphaned = "IsOrphaned";
		/// <summary>
		/// The IsViewOnly property of the VirtualFloppyDisk type.
		/// </summary>
		public const String IsViewOnly = "IsViewOnly";
		/// <summary>
		/// The LibraryGroup property of the VirtualFloppyDisk type.
		/// </summary>
		public const String LibraryGroup = "LibraryGroup";
		/// <summary>
		/// The LibraryServer property of the VirtualFloppyDisk type.
		/// </summary>
		public const String LibraryServer = "LibraryServer";
		/// <summary>
		/// The LibraryShareId property of the VirtualFloppyDisk type.
		/// </summary>
		public const String LibraryShareId = "LibraryShareId";
		/// <summary>
		/// The MarkedForDeletion property of the VirtualFloppyDisk type.
		/// </summary>
		public const String MarkedForDeletion = "MarkedForDeletion";
		/// <summary>
		/// The ModifiedTime property of the VirtualFloppyDisk type.
		/// </summary>
		public const String ModifiedTime = "ModifiedTime";
		/// <summary>
		/// The MostRecentTask property of the VirtualFloppyDisk type.
		/// </summary>
		public const String MostRecentTask = "MostRecentTask";
		/// <summary>
		/// The MostRecentTaskIfLocal property.
		/// </summary>
		public const String MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
		/// <summary>
		/// The Name property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Name = "Name";
		/// <summary>
		/// The Namespace property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Namespace = "Namespace";
		/// <summary>
		/// The ObjectType property of the VirtualFloppyDisk type.
		/// </summary>
		public const String ObjectType = "ObjectType";
		/// <summary>
		/// The Owner property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Owner = "Owner";
		/// <summary>
		/// The Release property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Release = "Release";
		/// <summary>
		/// The ReleaseTime property of the VirtualFloppyDisk type.
		/// </summary>
		public const String ReleaseTime = "ReleaseTime";
		/// <summary>
		/// The ServerConnection property of the VirtualFloppyDisk type.
		/// </summary>
		public const String ServerConnection = "ServerConnection";
		/// <summary>
		/// The SharePath property of the VirtualFloppyDisk type.
		/// </summary>
		public const String SharePath = "SharePath";
		/// <summary>
		/// The Size property of the VirtualFloppyDisk type.
		/// </summary>
		public const String Size = "Size";
		/// <summary>
		/// The State property of the VirtualFloppyDisk type.
		/// </summary>
		public const String State = "State";
		/// <summary>
		/// The UserRole property of the VirtualFloppyDisk type.
		/// </summary>
		public const String UserRole = "UserRole";
		/// <summary>
		/// The UserRoleID property of the VirtualFloppyDisk type.
		/// </summary>
		public const String UserRoleID = "UserRoleID";
		/// <summary>
		/// The VMHost property of the VirtualFloppyDisk type.
		/// </summary>
		public const String VMHost = "VMHost";
	}
}

using System;

namespace prileno.cysaNex.vMSH
{
	/// <summary>
	/// A helper class for referencing the valid property names defined on the VirtualFloppyDrive type.
	/// </summary>
	internal class VirtualFloppyDrivePropertyNames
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
		/// The Connection property of the VirtualFloppyDrive type.
		/// </summary>
		public const String Connection = "Connection";
		/// <summary>
		/// The Description property of the System.Object type.
		/// </summary>
		public const String Description = "Description";
		/// <summary>
		/// The Enabled property of the VirtualFloppyDrive type.
		/// </summary>
		public const String Enabled = "Enabled";
		/// <summary>
		/// The ID property of the System.Object type.
		/// </summary>
		public const String ID = "ID";
		/// <summary>
		/// The IsFullyCached property of the System.Object type.
		/// </summary>
		public const String IsFullyCached = "IsFullyCached";
		/// <summary>
		/// The IsViewOnly property of the System.Object type.
		/// </summary>
		public const String IsViewOnly = "IsViewOnly";
		/// <summary>
		/// The MarkedForDeletion property of the System.Object type.
		/// </summary>
		public const String MarkedForDeletion = "MarkedForDeletion";
		/// <summary>
		/// The ModifiedTime property of the System.Object type.
		/// </summary>
		public const String ModifiedTime = "ModifiedTime";
		/// <summary>
		/// The MostRecentTask property of the System.Object type.
		/// </summary>
		public const String MostRecentTask = "MostRecentTask";
		/// <summary>
		/// The MostRecentTaskIfLocal property of the System.Object type.
		/// </summary>
		public const String MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
		/// <summary>
		/// The Name property of the System.Object type.
		/// </summary>
		public const String Name = "Name";
		/// <summary>
		/// The ObjectType property of the System.Object type.
		/// </summary>
		public const String ObjectType = "ObjectType";
		/// <summary>
		/// The ServerConnection property of the System.Object type.
		/// </summary>
		public const String ServerConnection = "ServerConnection";
		/// <summary>
		/// The VirtualFloppyDisk property of the VirtualFloppyDrive type.
		/// </summary>
		public const String VirtualFloppyDisk = "VirtualFloppyDisk";
	}
}

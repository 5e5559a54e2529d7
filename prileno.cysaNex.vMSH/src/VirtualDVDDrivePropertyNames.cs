using System;

namespace prileno.cysaNex.vMSH
{
	/// <summary>
	/// A helper class for referencing the valid property names defined on the VirtualDVDDrive type.
	/// </summary>
	internal class VirtualDVDDrivePropertyNames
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
		/// The Bus property of the VirtualDVDDrive type.
		/// </summary>
		public const String Bus = "Bus";
		/// <summary>
		/// The BusType property of the VirtualDVDDrive type.
		/// </summary>
		public const String BusType = "BusType";
		/// <summary>
		/// The Connection property of the VirtualDVDDrive type.
		/// </summary>
		public const String Connection = "Connection";
		/// <summary>
		/// The Description property of the System.Object type.
		/// </summary>
		public const String Description = "Description";
		/// <summary>
		/// The Enabled property of the VirtualDVDDrive type.
		/// </summary>
		public const String Enabled = "Enabled";
		/// <summary>
		/// The HostDrive property of the VirtualDVDDrive type.
		/// </summary>
		public const String HostDrive = "HostDrive";
		/// <summary>
		/// The ID property of the System.Object type.
		/// </summary>
		public const String ID = "ID";
		/// <summary>
		/// The IsFullyCached property of the System.Object type.
		/// </summary>
		public const String IsFullyCached = "IsFullyCached";
		/// <summary>
		/// The ISO property of the VirtualDVDDrive type.
		/// </summary>
		public const String ISO = "ISO";
		/// <summary>
		/// The ISOId property of the VirtualDVDDrive type.
		/// </summary>
		public const String ISOId = "ISOId";
		/// <summary>
		/// The ISOLinked property of the VirtualDVDDrive type.
		/// </summary>
		public const String ISOLinked = "ISOLinked";
		/// <summary>
		/// The IsViewOnly property of the System.Object type.
		/// </summary>
		public const String IsViewOnly = "IsViewOnly";
		/// <summary>
		/// The Lun property of the VirtualDVDDrive type.
		/// </summary>
		public const String Lun = "Lun";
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
	}
}

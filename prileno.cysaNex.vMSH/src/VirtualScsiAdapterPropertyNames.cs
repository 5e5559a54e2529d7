using System;

namespace prileno.cysaNex.vMSH
{
	/// <summary>
	/// A helper class for referencing the valid property names defined on the VirtualScsiAdapter type.
	/// </summary>
	internal class VirtualScsiAdapterPropertyNames
	{
		/// <summary>
		/// The Accessibility property of the System.Object type.
		/// </summary>
		public const String Accessibility = "Accessibility";
		/// <summary>
		/// The AdapterID property of the VirtualScsiAdapter type.
		/// </summary>
		public const String AdapterID = "AdapterID";
		/// <summary>
		/// The AddedTime property of the System.Object type.
		/// </summary>
		public const String AddedTime = "AddedTime";
		/// <summary>
		/// The Bus property of the VirtualScsiAdapter type.
		/// </summary>
		public const String Bus = "Bus";
		/// <summary>
		/// The Description property of the System.Object type.
		/// </summary>
		public const String Description = "Description";
		/// <summary>
		/// The Enabled property of the VirtualScsiAdapter type.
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
		/// The SCSIControllerType property of the VirtualScsiAdapter type.
		/// </summary>
		public const String SCSIControllerType = "SCSIControllerType";
		/// <summary>
		/// The ServerConnection property of the System.Object type.
		/// </summary>
		public const String ServerConnection = "ServerConnection";
		/// <summary>
		/// The Shared property of the VirtualScsiAdapter type.
		/// </summary>
		public const String Shared = "Shared";
	}
}

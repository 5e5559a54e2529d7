using System;

namespace prileno.cysaNex.vMSH
{
	/// <summary>
	/// A helper class for referencing the valid property names defined on the VirtualCOMPort type.
	/// </summary>
	internal class VirtualCOMPortPropertyNames
	{
		/// <summary>
		/// The Connection property of the VirtualCOMPort type.
		/// </summary>
		public const String Connection = "Connection";
		/// <summary>
		/// The HostPort property of the VirtualCOMPort type.
		/// </summary>
		public const String HostPort = "HostPort";
		/// <summary>
		/// The ID property of the VirtualCOMPort type.
		/// </summary>
		public const String ID = "ID";
		/// <summary>
		/// The IsFullyCached property of the VirtualCOMPort type.
		/// </summary>
		public const String IsFullyCached = "IsFullyCached";
		/// <summary>
		/// The IsViewOnly property of the VirtualCOMPort type.
		/// </summary>
		public const String IsViewOnly = "IsViewOnly";
		/// <summary>
		/// The MarkedForDeletion property of the VirtualCOMPort type.
		/// </summary>
		public const String MarkedForDeletion = "MarkedForDeletion";
		/// <summary>
		/// The Name property of the VirtualCOMPort type.
		/// </summary>
		public const String Name = "Name";
		/// <summary>
		/// The NamedPipe property of the VirtualCOMPort type.
		/// </summary>
		public const String NamedPipe = "NamedPipe";
		/// <summary>
		/// The ObjectType property of the VirtualCOMPort type.
		/// </summary>
		public const String ObjectType = "ObjectType";
		/// <summary>
		/// The PortNumber property of the VirtualCOMPort type.
		/// </summary>
		public const String PortNumber = "PortNumber";
		/// <summary>
		/// The ServerConnection property of the VirtualCOMPort type.
		/// </summary>
		public const String ServerConnection = "ServerConnection";
		/// <summary>
		/// The TextFile property of the VirtualCOMPort type.
		/// </summary>
		public const String TextFile = "TextFile";
		/// <summary>
		/// The VMHostCOMPort property of the VirtualCOMPort type.
		/// </summary>
		public const String VMHostCOMPort = "VMHostCOMPort";
		/// <summary>
		/// The WaitForModem property of the VirtualCOMPort type.
		/// </summary>
		public const String WaitForModem = "WaitForModem";
	}
}

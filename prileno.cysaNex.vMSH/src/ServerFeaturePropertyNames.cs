/*
 * Groups string constants for the property names of a server feature, each value identical to its
 * member's name. Being const, they are fixed at compile time and built into the code wherever they
 * are used. Type and NumericId are only names here; nothing in this class states the type of the
 * data they name.
 */
using System;
using System.ComponentModel;

namespace prileno.cysaNex.vMSH
{
	public class ServerFeaturePropertyNames
	{
		public const string Accessibility = "Accessibility";
		public const string AddedTime = "AddedTime";
		public const string CompatibleOS = "CompatibleOS";
		public const string Description = "Description";
		public const string DisplayName = "DisplayName";
		public const string Enabled = "Enabled";
		public const string ID = "ID";
		public const string IsFullyCached = "IsFullyCached";
		public const string IsViewOnly = "IsViewOnly";
		public const string MarkedForDeletion = "MarkedForDeletion";
		public const string ModifiedTime = "ModifiedTime";
		public const string MostRecentTask = "MostRecentTask";
		public const string MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
		public const string Name = "Name";
		public const string NumericId = "NumericId";
		public const string ObjectType = "ObjectType";
		public const string ParentServerFeature = "ParentServerFeature";
		public const string ServerConnection = "ServerConnection";
		public const string Type = "Type";
	}
}

/*
 * Groups string constants for the property names of a run-as account, each value spelled exactly
 * as its member name, so callers can refer to a name without repeating a literal. Because they are
 * const, their values are copied into calling code at compile time, and changing one requires
 * rebuilding every assembly that uses it.
 */
namespace prileno.cysaNex.vMSH
{
	public class RunAsAccountPropertyNames
	{
		public const string Accessibility = "Accessibility";
		public const string AddedTime = "AddedTime";
		public const string Description = "Description";
		public const string Domain = "Domain";
		public const string Enabled = "Enabled";
		public const string GrantedToList = "GrantedToList";
		public const string ID = "ID";
		public const string IsBuiltIn = "IsBuiltIn";
		public const string IsFullyCached = "IsFullyCached";
		public const string IsViewOnly = "IsViewOnly";
		public const string MarkedForDeletion = "MarkedForDeletion";
		public const string ModifiedTime = "ModifiedTime";
		public const string MostRecentTask = "MostRecentTask";
		public const string MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
		public const string Name = "Name";
		public const string ObjectType = "ObjectType";
		public const string Owner = "Owner";
		public const string ServerConnection = "ServerConnection";
		public const string UserName = "UserName";
		public const string UserRole = "UserRole";
		public const string UserRoleID = "UserRoleID";
	}
}

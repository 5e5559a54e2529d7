/*
 * Groups string constants for the property names of a script object, listed alphabetically, each
 * equal to its member's name. Many entries, such as Accessibility, ID, Name and ObjectType, repeat
 * constants of the same name in the other property-name classes. Each class keeps its own copy, so
 * changing a value in one class does not change the others.
 */
namespace prileno.cysaNex.vMSH
{
	public class ScriptPropertyNames
	{
		/// <summary>
		/// As const fields, these values are built into calling code at compile time, so editing a
		/// value requires recompiling every caller.
		/// </summary>
		public const string Accessibility = "Accessibility";
		public const string AddedTime = "AddedTime";
		public const string Classification = "Classification";
		public const string Cloud = "Cloud";
		public const string CloudId = "CloudId";
		public const string Description = "Description";
		public const string Directory = "Directory";
		public const string Enabled = "Enabled";
		public const string FamilyName = "FamilyName";
		public const string FileShare = "FileShare";
		public const string GrantedToList = "GrantedToList";
		public const string HostId = "HostId";
		public const string HostName = "HostName";
		public const string HostType = "HostType";
		public const string HostVolume = "HostVolume";
		public const string HostVolumeId = "HostVolumeId";
		public const string ID = "ID";
		public const string IsConfigScript = "IsConfigScript";
		public const string IsFullyCached = "IsFullyCached";
		public const string IsINFAnswerFile = "IsINFAnswerFile";
		public const string IsOrphaned = "IsOrphaned";
		/// <summary>
		/// The strings are case-sensitive as written: IsPowershellScript and IsSQLScript keep their
		/// different capitalization, and any exact, case-sensitive comparison must use the same
		/// spelling.
		/// </summary>
		public const string IsPowershellScript = "IsPowershellScript";
		public const string IsSQLScript = "IsSQLScript";
		public const string IsViewOnly = "IsViewOnly";
		public const string IsXMLAnswerFile = "IsXMLAnswerFile";
		public const string LibraryGroup = "LibraryGroup";
		public const string LibraryServer = "LibraryServer";
		public const string LibraryShareId = "LibraryShareId";
		public const string MarkedForDeletion = "MarkedForDeletion";
		public const string ModifiedTime = "ModifiedTime";
		public const string MostRecentTask = "MostRecentTask";
		public const string MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
		public const string Name = "Name";
		public const string Namespace = "Namespace";
		public const string ObjectType = "ObjectType";
		public const string Owner = "Owner";
		public const string Release = "Release";
		public const string ReleaseTime = "ReleaseTime";
		public const string ServerConnection = "ServerConnection";
		public const string SharePath = "SharePath";
		public const string Size = "Size";
		public const string State = "State";
		public const string UserRole = "UserRole";
		public const string UserRoleID = "UserRoleID";
		public const string VMHost = "VMHost";
	}
}

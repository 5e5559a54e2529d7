/*
 * Plain data types for a Passwordstate sync plug-in: connection settings, the per-sync options
 * stored with each sync item, a tree node type used by the folder picker, and property bags for
 * folder, password and password list records. The two option classes copy through MemberwiseClone
 * and compare by value in Equals. FolderItem forms a tree through SubFolders, and its CompareTo
 * orders items by Path. PasswordstateFolder orders by TreePath in the same way.
 */
using System;
using System.Collections.Generic;

namespace PlugInPasswordstate.DataObjects
{
	#region Settings

	/// <summary>
	/// Equals looks only at ServerUrl, using ordinal string equality, so two settings objects with
	/// the same URL count as equal.
	/// </summary>
	public class PasswordstateSettings : ICloneable
	{
		public string ServerUrl = string.Empty;

		#region Overrides

		public override bool Equals(object obj)
		{
			// The type test is false for null, so Equals(null) returns false instead of throwing.
			if (!(obj is PasswordstateSettings))
				return false;
			var other = (PasswordstateSettings) obj;
			return ServerUrl.Equals(other.ServerUrl);
		}

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// ServerUrl is an immutable string, so this shallow copy behaves as a fully independent
		/// copy.
		/// </summary>
		public object Clone() { return this.MemberwiseClone(); }

		#endregion
	}

	#endregion

	#region Sync

	#region PasswordstateSyncProperties

	public class PasswordstateSyncProperties : ICloneable
	{
		public Guid CredentialsId = Guid.Empty;
		public PasswordstateAuthTypes AuthType = PasswordstateAuthTypes.APIKey;
		public string APIKey = string.Empty;
		/// <summary>
		/// XmlSerializer skips this field, so the password typed into the prompt in
		/// BrowseSyncFolders.ReadFolders lives only in memory.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string CredPwd = string.Empty;
		public bool FlatSync = true;
		public int SyncType = 0;
		/// <summary>
		/// Maps a FolderItem.Id to the check state chosen in BrowseSyncFolders. The dialog's root
		/// item uses Id -1, so a checked root is stored under key -1.
		/// </summary>
		public CommonHelper.Helper.SerializableDictionary<int, System.Windows.Forms.CheckState> SyncFolderIds = new CommonHelper.Helper.SerializableDictionary<int, System.Windows.Forms.CheckState>();
        public CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions DeleteOption = CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions.PromptForDeletion;
        public DateTime LastSync = DateTime.MinValue;

		#region Overrides

		public override bool Equals(object obj)
		{
			if (!(obj is PasswordstateSyncProperties))
				return false;
			var other = (PasswordstateSyncProperties)obj;
			// The result is true only when every field listed here matches. APIKey is compared by
			// calling Equals on this instance's value, so that value must not be null.
			return CredentialsId.Equals(other.CredentialsId)
					&& AuthType.Equals(other.AuthType)
				    && APIKey.Equals(other.APIKey)
					&& FlatSync.Equals(other.FlatSync)
                    && DeleteOption.Equals(other.DeleteOption)
					&& SyncType.Equals(other.SyncType)
					&& LastSync.Equals(other.LastSync)
				;
		}

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// MemberwiseClone copies the SyncFolderIds reference, so the clone and the original share
		/// one dictionary until one of them is given a new one.
		/// </summary>
		public object Clone() { return this.MemberwiseClone(); }

		#endregion
	}

	#endregion

	#region FolderItem

	/// <summary>
	/// A node in the folder tree that BrowseSyncFolders draws. Tag holds the source record, and a
	/// PasswordstatePasswordlist in Tag gives the node the list icon.
	/// </summary>
	public class FolderItem : IComparable
	{
		#region Field variables

		public int Id;
		public string Text;
		public string Path;
		public List<FolderItem> SubFolders;
		public object Tag;

		#endregion

		#region IComparable implementation

		public int CompareTo(object obj)
		{
			// Any object that is not a FolderItem, null included, returns -1 and so sorts after
			// this item.
			if (!(obj is FolderItem))
				return -1;
			FolderItem itemToCheck = obj as FolderItem;
			// string.CompareTo compares culture-sensitively, so "\A" sorts before "\B". This
			// item's Path must not be null, and a null Path on the other item returns 1.
			return this.Path.CompareTo(itemToCheck.Path);
		}

		#endregion
	}

	#endregion

	#region Passwordstate Objects for Serialization

	#region Folders

	/// <summary>
	/// Folder record ordered by TreePath, using the same rules as FolderItem.CompareTo: non-folders
	/// give -1, and this TreePath must be non-null.
	/// </summary>
	public class PasswordstateFolder : IComparable
	{
		public int FolderID { get; set; }
		public string FolderName { get; set; }
		public string Description { get; set; }
		public string TreePath { get; set; }

		#region IComparable implementation

		public int CompareTo(object obj)
		{
			if (!(obj is PasswordstateFolder))
				return -1;
			PasswordstateFolder itemToCheck = obj as PasswordstateFolder;
			return this.TreePath.CompareTo(itemToCheck.TreePath);
		}

		#endregion
	}

	#endregion

	#region Passwords

	public class PasswordstatePassword
	{
		/// <summary>
		/// This is a string here but an int in PasswordstatePasswordlist, so matching the two types
		/// needs a conversion.
		/// </summary>
		public string PasswordListID { get; set; }
		public string PasswordList { get; set; }
		public int PasswordID { get; set; }
		public string Title { get; set; }
		public string Domain { get; set; }
		public string HostName { get; set; }
		public string UserName { get; set; }
		public string Description { get; set; }
		public string GenericField1 { get; set; }
		public string GenericField2 { get; set; }
		public string GenericField3 { get; set; }
		public string GenericField4 { get; set; }
		public string GenericField5 { get; set; }
		public string GenericField6 { get; set; }
		public string GenericField7 { get; set; }
		public string GenericField8 { get; set; }
		public string GenericField9 { get; set; }
		public string GenericField10 { get; set; }
		public List<object> GenericFieldInfo { get; set; }
		public int AccountTypeID { get; set; }
		public string Notes { get; set; }
		public string URL { get; set; }
		public string Password { get; set; }
		public string ExpiryDate { get; set; }
		public bool AllowExport { get; set; }
		public string AccountType { get; set; }
		public object OTP { get; set; }
		public object WebUser_ID { get; set; }
		public object WebPassword_ID { get; set; }
		public object WebOTP_ID { get; set; }
		public object WebGenericField1_ID { get; set; }
		public object WebGenericField2_ID { get; set; }
		public object WebGenericField3_ID { get; set; }
		public object WebGenericField4_ID { get; set; }
		public object WebGenericField5_ID { get; set; }
		public object WebGenericField6_ID { get; set; }
		public object WebGenericField7_ID { get; set; }
		public object WebGenericField8_ID { get; set; }
		public object WebGenericField9_ID { get; set; }
		public object WebGenericField10_ID { get; set; }
	}

	#endregion

	#region Passwordlists

	/// <summary>
	/// Password list record. Its PasswordListID and TreePath describe where the list sits beside
	/// the folders.
	/// </summary>
	public class PasswordstatePasswordlist
	{
		public int PasswordListID { get; set; }
		public string PasswordList { get; set; }
		public string Description { get; set; }
		public string ImageFileName { get; set; }
		public string Guide { get; set; }
		public bool AllowExport { get; set; }
		public bool PrivatePasswordList { get; set; }
		public bool TimeBasedAccessRequired { get; set; }
		public string NoApprovers { get; set; }
		public bool DisableNotifications { get; set; }
		public int PasswordStrengthPolicyID { get; set; }
		public int PasswordGeneratorID { get; set; }
		public string CodePage { get; set; }
		public int PreventPasswordReuse { get; set; }
		public string AuthenticationType { get; set; }
		public bool AuthenticationPerSession { get; set; }
		public bool PreventExpiryDateModification { get; set; }
		public int SetExpiryDate { get; set; }
		public int ResetExpiryDate { get; set; }
		public bool PreventDragDrop { get; set; }
		public bool PreventBadPasswordUse { get; set; }
		public bool ProvideAccessReason { get; set; }
		public string TreePath { get; set; }
		public int TotalPasswords { get; set; }
		public string GeneratorName { get; set; }
		public string PolicyName { get; set; }
		public bool PasswordResetEnabled { get; set; }
		public bool ForcePasswordGenerator { get; set; }
		public string HidePasswords { get; set; }
		public bool ShowGuide { get; set; }
		public bool EnablePasswordResetSchedule { get; set; }
		public string PasswordResetSchedule { get; set; }
		public int AddToExpiryDate { get; set; }
		public string AddToExpiryDateInterval { get; set; }
		public int SiteID { get; set; }
		public object SiteLocation { get; set; }
		public bool OneTimePasswords { get; set; }
		public bool DisableInheritance { get; set; }
	}

	#endregion

	#endregion

	#endregion
}

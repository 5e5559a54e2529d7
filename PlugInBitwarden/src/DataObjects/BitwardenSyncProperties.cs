/*
 * Holds the settings and JSON shapes used to import credentials from Bitwarden.
 * BitwardenSyncProperties carries one folder's sync configuration: which stored credential to log
 * on with, the login method, the 2FA choice, which item groups to import, the delete option and
 * the last sync time. BitwardenSync reads that configuration and writes it back as XML on the
 * start item after a sync. BitwardenSettings holds only the path to the command-line executable
 * and is stored globally by BitwardenConfigDataAccessor. The remaining classes mirror the JSON
 * that the executable prints for items, folders and organizations, so Newtonsoft.Json can
 * deserialize it.
 */
using prileno.vSIT2;

namespace PlugInBitwarden.DataObjects
{
    using CloudAdminCommon.Helper;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using CloudAdminAPI.Access;
    using CloudAdminAPI.Interfaces;
    using CommonHelper.Helper;
    using System.Windows.Forms;
    using global::PlugInBitwarden.Helper;
    using CloudAdminAPI.BaseIds;
    using CloudAdminAPI.DataObjects;

    public class BitwardenSyncProperties : ICloneable
    {
        #region Variables

        /// <summary>
        /// Id of the stored credential whose username and password are used for the logon;
        /// SyncBitwarden stops with a message when no credential is found for it.
        /// </summary>
        public Guid CredentialsId = Guid.Empty;
        /// <summary>
        /// Compared against SyncOptions.SyncTypes.Import; any other value makes the sync resolve
        /// credentials externally.
        /// </summary>
        public int SyncType;
        /// <summary>
        /// When true, ReadOrgsFromBitwarden adds a personal "Private" folder entry that receives
        /// items without an organization; when false, such items are skipped and the personal
        /// folder is excluded from the sync.
        /// </summary>
        public bool SyncPrivateItems;
        /// <summary>
        /// When true, organizations are listed and each becomes a folder holding its items; when
        /// false, no organization is queried and organization items are skipped.
        /// </summary>
        public bool SyncPublicItems;

        public enum LoginMethodTypes { ClientIdSecret, UsernamePwd };

        /// <summary>
        /// XmlIgnore keeps a password typed into the prompt out of the XML that SyncBitwarden
        /// stores on the start item; the value serves only the current logon.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CredPwd = string.Empty;

        public bool FlatSync = true;
        public string ClientId = string.Empty;
        public string ClientSecret = string.Empty;

        /// <summary>
        /// UsernamePwd logs in with the credential's username and password; ClientIdSecret logs in
        /// with ClientId and ClientSecret and then unlocks with the credential's password.
        /// </summary>
        public LoginMethodTypes LoginMethod = LoginMethodTypes.UsernamePwd;

        /// <summary>
        /// Specifies which kind of two factor authentication will be used.
        /// </summary>
        /// <value>
        /// The kind of two factor authentication.
        /// </value>
        public enum TwoFactorAuthTypes
        {
            /// <summary>
            /// None suppresses the --method and --code arguments; every other value is passed as
            /// its integer to --method, so Email yields "--method 1".
            /// </summary>
            None = -1,
            Authenticator = 0,
            Email = 1,
            YubiKey = 3,
        }
        /// <summary>
        /// The 2FA authentication type. Email = 1, Authenticator = 0, YubiKey = 3
        /// </summary>
        public TwoFactorAuthTypes TwoFactorAuth = TwoFactorAuthTypes.None;

        /// <summary>
        /// The 2FA generated code.
        /// </summary>
        [System.NonSerialized]
        public string TwoFactorCode = string.Empty;

        public CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions DeleteOption;

        /// <summary>
        /// Date/time of last sync
        /// </summary>
        /// <value>The last synchronise.</value>
        public DateTime LastSync = DateTime.MinValue;

        #endregion Variables

        /// <summary>
        /// Compares all fields except CredPwd and TwoFactorCode, so two instances that differ only
        /// in a prompted password or a 2FA code are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BitwardenSyncProperties))
            {
                return false;
            }

            BitwardenSyncProperties tBitwardenSyncProperties = (BitwardenSyncProperties)obj;

            return this.CredentialsId.Equals(tBitwardenSyncProperties.CredentialsId) &&
                this.ClientId.Equals(tBitwardenSyncProperties.ClientId) &&
                this.ClientSecret.Equals(tBitwardenSyncProperties.ClientSecret) &&
                this.LoginMethod.Equals(tBitwardenSyncProperties.LoginMethod) &&
                this.FlatSync.Equals(tBitwardenSyncProperties.FlatSync) &&
                this.SyncPrivateItems.Equals(tBitwardenSyncProperties.SyncPrivateItems) &&
                this.SyncPublicItems.Equals(tBitwardenSyncProperties.SyncPublicItems) &&
                this.DeleteOption.Equals(tBitwardenSyncProperties.DeleteOption) &&
                this.TwoFactorAuth.Equals(tBitwardenSyncProperties.TwoFactorAuth) &&
                this.SyncType.Equals(tBitwardenSyncProperties.SyncType) &&
                this.LastSync.Equals(tBitwardenSyncProperties.LastSync);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Shallow copy; every field is a value type or a string, so assigning a field on the copy
        /// leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    public class BitwardenSettings : ICloneable
    {
        #region Variables

        /// <summary>
        /// Full path of the executable; SyncBitwarden refuses to run when it is empty or names no
        /// existing file.
        /// </summary>
        public string Path = string.Empty;

        #endregion Variables

        public override bool Equals(object obj)
        {
            if (!(obj is BitwardenSettings))
            {
                return false;
            }

            BitwardenSettings tBitwardenSettings = (BitwardenSettings)obj;

            return this.Path.Equals(tBitwardenSettings.Path);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Declared in this namespace, so List&lt;Uri&gt; in Login refers to this class rather than
    /// System.Uri.
    /// </summary>
    public class Uri
    {
        public object match { get; set; }
        public string uri { get; set; }
    }

    public class Login
    {
        public string username { get; set; }
        public string password { get; set; }
        public object totp { get; set; }
        public object passwordRevisionDate { get; set; }
        public List<Uri> uris { get; set; }
    }

    public class Field
    {
        public string name { get; set; }
        public string value { get; set; }
        public int type { get; set; }
    }

    public class BwItem
    {
        /// <summary>
        /// The @ prefix lets the JSON key "object" be used as a property name even though it is a
        /// C# keyword.
        /// </summary>
        public string @object { get; set; }
        public string id { get; set; }
        /// <summary>
        /// Null or empty marks an item outside any organization; ReadCredentialsFromBitwarden
        /// places such items under the Private folder entry.
        /// </summary>
        public string organizationId { get; set; }
        public object folderId { get; set; }
        /// <summary>
        /// Item kind as printed by the tool; ReadCredentialsFromBitwarden imports only items whose
        /// type is 1.
        /// </summary>
        public int type { get; set; }
        public int reprompt { get; set; }
        public string name { get; set; }
        public string notes { get; set; }
        public bool favorite { get; set; }
        public Login login { get; set; }
        public List<string> collectionIds { get; set; }
        public DateTime revisionDate { get; set; }
        public List<Field> fields { get; set; }
    }

    public class BwFolder
    {
        public string @object { get; set; }
        public string id { get; set; }
        public string name { get; set; }
    }

    public class BwOrg
    {
        public string @object { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public int status { get; set; }
        public int type { get; set; }
        public bool enabled { get; set; }
    }
}

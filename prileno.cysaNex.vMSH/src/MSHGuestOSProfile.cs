/*
 * Holds a profile's settings as plain properties, each reading and writing its own private field
 * with no checks, conversion or side effects. The constructors set the starting state: Name and ID
 * come from the arguments, ServerFeatures starts as an empty list, and every other member starts
 * as null. After construction, callers fill or overwrite any property in any order. Because the
 * value-type members are nullable (bool?, uint?, int?), an unset value stays null and can be told
 * apart from false or zero.
 */
using System.Collections.Generic;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// Getters return the stored instance itself, so an array, list, dictionary or account object
    /// read from a profile is the same object the caller assigned. Changing it in place changes
    /// what this profile holds.
    /// </summary>
    public class MSHGuestOSProfile
    {
        private string _Admin;
        public string Admin
        {
            get { return _Admin; }
            set { _Admin = value; }
        }

        /// <summary>
        /// This bool? has three states. Null means nothing was recorded, while true and false are
        /// explicit answers, so a reader should not treat null as false without meaning to.
        /// </summary>
        private bool? _AdminPasswordHasValue;
        public bool? AdminPasswordHasValue
        {
            get { return _AdminPasswordHasValue; }
            set { _AdminPasswordHasValue = value; }
        }

        private MSHRunAsAccount _AdminPasswordRunAsAccount;
        public MSHRunAsAccount AdminPasswordRunAsAccount
        {
            get { return _AdminPasswordRunAsAccount; }
            set { _AdminPasswordRunAsAccount = value; }
        }

        /// <summary>
        /// The type is uint?, so a negative count cannot be stored. Null marks the count as unset,
        /// while 0 is a real value of its own.
        /// </summary>
        private uint? _AutoLogonCount;
        public uint? AutoLogonCount
        {
            get { return _AutoLogonCount; }
            set { _AutoLogonCount = value; }
        }

        private MSHRunAsAccount _AutoLogonCredential;
        public MSHRunAsAccount AutoLogonCredential
        {
            get { return _AutoLogonCredential; }
            set { _AutoLogonCredential = value; }
        }

        private string _ComputerName;
        public string ComputerName
        {
            get { return _ComputerName; }
            set { _ComputerName = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _DNSDomainName;
        public string DNSDomainName
        {
            get { return _DNSDomainName; }
            set { _DNSDomainName = value; }
        }

        private string _DomainAdmin;
        public string DomainAdmin
        {
            get { return _DomainAdmin; }
            set { _DomainAdmin = value; }
        }

        private bool? _DomainAdminPasswordHasValue;
        public bool? DomainAdminPasswordHasValue
        {
            get { return _DomainAdminPasswordHasValue; }
            set { _DomainAdminPasswordHasValue = value; }
        }

        private string _DomainJoinOrganizationalUnit;
        public string DomainJoinOrganizationalUnit
        {
            get { return _DomainJoinOrganizationalUnit; }
            set { _DomainJoinOrganizationalUnit = value; }
        }

        private string _FullName;
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        /// <summary>
        /// The setter keeps the caller's array reference as is. The constructor leaves it null, so
        /// code that loops over the commands must check for null first.
        /// </summary>
        private string[] _GuiRunOnceCommands;
        public string[] GuiRunOnceCommands
        {
            get { return _GuiRunOnceCommands; }
            set { _GuiRunOnceCommands = value; }
        }

        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _JoinDomain;
        public string JoinDomain
        {
            get { return _JoinDomain; }
            set { _JoinDomain = value; }
        }

        private MSHRunAsAccount _JoinDomainRunAsAccount;
        public MSHRunAsAccount JoinDomainRunAsAccount
        {
            get { return _JoinDomainRunAsAccount; }
            set { _JoinDomainRunAsAccount = value; }
        }

        private string _JoinWorkgroup;
        public string JoinWorkgroup
        {
            get { return _JoinWorkgroup; }
            set { _JoinWorkgroup = value; }
        }

        private string _KeyFile;
        public string KeyFile
        {
            get { return _KeyFile; }
            set { _KeyFile = value; }
        }

        private string _KeyString;
        public string KeyString
        {
            get { return _KeyString; }
            set { _KeyString = value; }
        }

        /// <summary>
        /// Nullable like the other flags. Null means no choice was made, which is kept distinct
        /// from an explicit false.
        /// </summary>
        private bool? _MergeAnswerFile;
        public bool? MergeAnswerFile
        {
            get { return _MergeAnswerFile; }
            set { _MergeAnswerFile = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private MSHOperatingSystem _OperatingSystem;
        public MSHOperatingSystem OperatingSystem
        {
            get { return _OperatingSystem; }
            set { _OperatingSystem = value; }
        }

        private string _OrgName;
        public string OrgName
        {
            get { return _OrgName; }
            set { _OrgName = value; }
        }

        private string _OSType;
        public string OSType
        {
            get { return _OSType; }
            set { _OSType = value; }
        }

        private string _Owner;
        public string Owner
        {
            get { return _Owner; }
            set { _Owner = value; }
        }

        private string _ProductKey;
        public string ProductKey
        {
            get { return _ProductKey; }
            set { _ProductKey = value; }
        }

        private bool? _ProductKeyHasValue;
        public bool? ProductKeyHasValue
        {
            get { return _ProductKeyHasValue; }
            set { _ProductKeyHasValue = value; }
        }

        private MSHVMMServer _ServerConnection;
        public MSHVMMServer ServerConnection
        {
            get { return _ServerConnection; }
            set { _ServerConnection = value; }
        }

        /// <summary>
        /// This is the only collection the constructor creates, so a new profile can take Add calls
        /// at once. The setter still accepts null, so the list stays non-null only until someone
        /// assigns null.
        /// </summary>
        private List<MSHServerFeature> _ServerFeatures;
        public List<MSHServerFeature> ServerFeatures
        {
            get { return _ServerFeatures; }
            set { _ServerFeatures = value; }
        }

        private MSHScript _SysprepScript;
        public MSHScript SysprepScript
        {
            get { return _SysprepScript; }
            set { _SysprepScript = value; }
        }

        /// <summary>
        /// Stored as int? because 0 is an ordinary int value. Only null can mark the field as not
        /// set.
        /// </summary>
        private int? _TimeZone;
        public int? TimeZone
        {
            get { return _TimeZone; }
            set { _TimeZone = value; }
        }

        /// <summary>
        /// Unlike ServerFeatures, this starts as null. A caller must assign a dictionary before
        /// adding entries, or reads will hit a null reference.
        /// </summary>
        private Dictionary<string, string> _UnattendSettings;
        public Dictionary<string, string> UnattendSettings
        {
            get { return _UnattendSettings; }
            set { _UnattendSettings = value; }
        }

        private string _UserRole;
        public string UserRole
        {
            get { return _UserRole; }
            set { _UserRole = value; }
        }

        private string _UserRoleID;
        public string UserRoleID
        {
            get { return _UserRoleID; }
            set { _UserRoleID = value; }
        }

        /// <summary>
        /// Chains to the two-argument constructor with empty strings. A profile made this way has
        /// Name and ID equal to "", not null, and otherwise the same state.
        /// </summary>
        public MSHGuestOSProfile()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Stores name and id unchanged, so passing null leaves those properties null. No check is
        /// made that either is non-empty or unique.
        /// </summary>
        public MSHGuestOSProfile(string name, string id)
        {
            Name = name;
            ID = id;

            // These assignments only restate the default values the fields already hold. They pass
            // through the setters and give every property an explicit starting value in one place.
            Admin = null;
            AdminPasswordHasValue = null;
            AdminPasswordRunAsAccount = null;
            AutoLogonCount = null;
            AutoLogonCredential = null;
            ComputerName = null;
            Description = null;
            DNSDomainName = null;
            DomainAdmin = null;
            DomainAdminPasswordHasValue = null;
            DomainJoinOrganizationalUnit = null;
            FullName = null;
            GuiRunOnceCommands = null;
            JoinDomain = null;
            JoinDomainRunAsAccount = null;
            JoinWorkgroup = null;
            KeyFile = null;
            KeyString = null;
            MergeAnswerFile = null;
            OperatingSystem = null;
            OrgName = null;
            OSType = null;
            Owner = null;
            ProductKey = null;
            ProductKeyHasValue = null;
            ServerConnection = null;
            // A new list is made per instance, so two profiles never share one ServerFeatures list
            // unless a caller later assigns the same list to both.
            ServerFeatures = new List<MSHServerFeature>();
            SysprepScript = null;
            TimeZone = null;
            // Left null on purpose, in contrast to ServerFeatures two lines above. The two
            // collections therefore need different null handling by readers.
            UnattendSettings = null;
            UserRole = null;
            UserRoleID = null;
        }
    }
}

/*
 * Holds a snapshot of a VMM management server's settings and session details as plain mutable
 * properties, each backed by its own private field with no logic in the getter or setter. The
 * constructor takes only the server name and sets every other property to null. A new instance
 * therefore reports nothing beyond its name until a caller fills in the rest. Nullable value types
 * let null mean "not yet supplied", as distinct from false, zero or an empty list. Nothing
 * validates, derives or cross-checks the values, so properties that describe related facts can
 * disagree.
 */
using System;

namespace prileno.cysaNex.vMSH
{

    /// <summary>
    /// 物件呈現 VMM 伺服器和規格。
    /// </summary>
    public class MSHVMMServer
    {

        #region "Instance Variables"

        /// <summary>
        /// Each backing field is read and written only through its matching property, and the
        /// constructor also assigns through the properties. Any behaviour added to a setter
        /// therefore covers every write made through the property, including those made during
        /// construction.
        /// </summary>
        private string _ActiveVMMNode;
        /// <summary>
        /// The bool? fields hold three states: true, false, and null for a value that has not been
        /// supplied. Code that reads them must handle null, for example with GetValueOrDefault() or
        /// a HasValue check, before treating them as a plain bool.
        /// </summary>
        private bool? _AutomaticLogicalNetworkCreationEnabled;
        private bool? _AutomaticVirtualNetworkCreationEnabled;
        private string _BackupLogicalNetworkMatchOption;
        private bool? _CEIPOptIn;
        private string _Channel;
        private string _CompanyName;
        /// <summary>
        /// Array fields hold whatever array reference the setter receives, without making a copy.
        /// If the caller later changes an array it passed in, this object reports the change. A
        /// null array and an empty array remain distinct.
        /// </summary>
        private string[] _ConnectedUserGroups;
        private string _ConnectedUserName;
        private string _DatabaseInstanceName;
        private string _DatabaseName;
        private string _DatabaseServerName;
        private string _DatabaseVersion;
        /// <summary>
        /// Signed and nullable: null means the count was not supplied, 0 is a real value, and
        /// nothing stops a negative number from being stored.
        /// </summary>
        private Int32? _EvaluationDaysLeft;
        private string[] _FailoverVMMNodes;
        private bool? _ForOnBehalfOf;
        /// <summary>
        /// FQDN and FullyQualifiedDomainName are separate fields with separate setters. Setting one
        /// leaves the other unchanged, so code that fills or reads only one of them will see null
        /// in the other.
        /// </summary>
        private string _FQDN;
        private string _FullyQualifiedDomainName;
        private bool? _IsConnected;
        private bool? _IsEvaluationVersion;
        private bool? _IsHighlyAvailable;
        private bool? _LibraryRefresherEnabled;
        /// <summary>
        /// Unsigned and nullable, so a negative interval cannot be stored; this class applies no
        /// range check and no unit conversion.
        /// </summary>
        private uint? _LibraryRefresherFrequency;
        private string _LicenseType;
        private string _LogicalNetworkMatchOption;
        private string[] _ManagedComputer;
        private string _MinimumSupportedAgentVersion;
        private string _MinimumSupportedGuestAgentVersion;
        /// <summary>
        /// _Name is the only field that the constructor sets from an argument.
        /// </summary>
        private string _Name;
        private string _OpsMgrServer;
        /// <summary>
        /// Port is a signed int?, while VMConnectDefaultPort and VMRCDefaultPort are uint?. Moving
        /// a value between them therefore needs a cast. A negative Port is accepted, because no
        /// check is made against the 0 to 65535 TCP port range.
        /// </summary>
        private Int32? _Port;
        private string _ProductID;
        private string _ProductVersion;
        private string _Profile;
        private string _QFEDatabaseVersion;
        private string _ServerInterfaceVersion;
        private string _UserName;
        private string _UserRole;
        private string _UserRoleId;
        private uint? _VMConnectDefaultPort;
        private string _VMMServiceAccount;
        private string _VMRCAccessAccount;
        /// <summary>
        /// As with VMConnectDefaultPort, null means unset, and any value up to uint.MaxValue is
        /// accepted, including values well above the largest port number, 65535.
        /// </summary>
        private uint? _VMRCDefaultPort;

        #endregion

        #region "Instance Properties"

        /// <summary>
        /// 倘若目前作用中的 VMM 節點 (主機伺服器) 的名稱。
        /// </summary>
        public string ActiveVMMNode
        {
            get
            {
                return _ActiveVMMNode;
            }
            set
            {
                _ActiveVMMNode = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器支援自動網路建立功能。
        /// </summary>
        public bool? AutomaticLogicalNetworkCreationEnabled
        {
            get
            {
                return _AutomaticLogicalNetworkCreationEnabled;
            }
            set
            {
                _AutomaticLogicalNetworkCreationEnabled = value;
            }
        }

        /// <summary>
        /// 倘若虛擬伺服器的 VMM 管理伺服器支援自動虛擬網路生成啟用，則值為「true」。
        /// </summary>
        public bool? AutomaticVirtualNetworkCreationEnabled
        {
            get
            {
                return _AutomaticVirtualNetworkCreationEnabled;
            }
            set
            {
                _AutomaticVirtualNetworkCreationEnabled = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器表示備份應該比對邏輯網路的步驟。
        /// </summary>
        public string BackupLogicalNetworkMatchOption
        {
            get
            {
                return _BackupLogicalNetworkMatchOption;
            }
            set
            {
                _BackupLogicalNetworkMatchOption = value;
            }
        }

        /// <summary>
        /// 倘若指定「是」值，VMM 客戶體驗充實改善計畫參加 VMM 的伺服器。
        /// </summary>
        public bool? CEIPOptIn
        {
            get
            {
                return _CEIPOptIn;
            }
            set
            {
                _CEIPOptIn = value;
            }
        }

        /// <summary>
        /// 倘若 PowerShell 頻道，VMM 伺服器的 Windows Remote Management (WinRM) 服務連線端點。
        /// </summary>
        public string Channel
        {
            get
            {
                return _Channel;
            }
            set
            {
                _Channel = value;
            }
        }

        /// <summary>
        /// 倘若屬性集此 VMM 管理伺服器連線所屬的公司的名稱。
        /// </summary>
        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }

        /// <summary>
        /// 倘若連線使用者所屬的群組。
        /// </summary>
        public string[] ConnectedUserGroups
        {
            get
            {
                // Returns the stored array itself, so a caller that writes into it (for example,
                // setting element 0) changes this object's state without going through the setter.
                return _ConnectedUserGroups;
            }
            set
            {
                // Stores the reference as given. Passing null clears the groups, and assigning the
                // same array to two instances makes the two share it.
                _ConnectedUserGroups = value;
            }
        }

        /// <summary>
        /// 倘若屬性集的 Active Directory 使用者帳戶的名稱用來連線。
        /// </summary>
        public string ConnectedUserName
        {
            get
            {
                return _ConnectedUserName;
            }
            set
            {
                _ConnectedUserName = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器資料庫執行個體名稱，資料庫的名稱。
        /// </summary>
        public string DatabaseInstanceName
        {
            get
            {
                return _DatabaseInstanceName;
            }
            set
            {
                _DatabaseInstanceName = value;
            }
        }

        /// <summary>
        /// 倘若與 VMM 管理伺服器相關聯的資料庫的名稱。
        /// </summary>
        public string DatabaseName
        {
            get
            {
                return _DatabaseName;
            }
            set
            {
                _DatabaseName = value;
            }
        }

        /// <summary>
        /// 倘若儲存 VMM 伺服器資料庫的伺服器。
        /// </summary>
        public string DatabaseServerName
        {
            get
            {
                return _DatabaseServerName;
            }
            set
            {
                _DatabaseServerName = value;
            }
        }

        /// <summary>
        /// 倘若資料庫的 VMM 管理伺服器相關聯的版本。
        /// </summary>
        public string DatabaseVersion
        {
            get
            {
                return _DatabaseVersion;
            }
            set
            {
                _DatabaseVersion = value;
            }
        }

        /// <summary>
        /// 倘若剩餘的驗證天數為 VMM 伺服器。
        /// </summary>
        public Int32? EvaluationDaysLeft
        {
            // Returns the stored count unchanged. The value is not recalculated from
            // IsEvaluationVersion or from any clock, so it goes stale unless a caller sets it
            // again.
            get
            {
                return _EvaluationDaysLeft;
            }
            set
            {
                _EvaluationDaysLeft = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 管理伺服器的容錯移轉節點的名稱 (狀態中的主機伺服器上的 VMM 存取)。只會在 IsHighlyAvailable 為 true 時設定。
        /// </summary>
        public string[] FailoverVMMNodes
        {
            get
            {
                return _FailoverVMMNodes;
            }
            // No check against IsHighlyAvailable is made, so a node list can be stored while
            // IsHighlyAvailable is false or null.
            set
            {
                _FailoverVMMNodes = value;
            }
        }

        /// <summary>
        /// 指定值「是」倘若 VMM 伺服器代表其他使用者執行作業。
        /// </summary>
        public bool? ForOnBehalfOf
        {
            get
            {
                return _ForOnBehalfOf;
            }
            set
            {
                _ForOnBehalfOf = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器的完整網域名稱 (FQDN)。
        /// </summary>
        public string FQDN
        {
            // Returns only _FQDN and does not fall back to FullyQualifiedDomainName when the value
            // is null.
            get
            {
                return _FQDN;
            }
            set
            {
                _FQDN = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器的完整網域名稱。
        /// </summary>
        public string FullyQualifiedDomainName
        {
            // Returns only its own field and does not fall back to FQDN.
            get
            {
                return _FullyQualifiedDomainName;
            }
            set
            {
                _FullyQualifiedDomainName = value;
            }
        }

        /// <summary>
        /// 倘若目前用戶端工作階段是否與正常運作 VMM 管理伺服器的連線。
        /// </summary>
        public bool? IsConnected
        {
            get
            {
                return _IsConnected;
            }
            set
            {
                _IsConnected = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器是評估版，則值為「true」。
        /// </summary>
        public bool? IsEvaluationVersion
        {
            get
            {
                return _IsEvaluationVersion;
            }
            set
            {
                _IsEvaluationVersion = value;
            }
        }

        /// <summary>
        /// 倘若值「是」指示 VMM 伺服器叢集感知的高可用性。
        /// </summary>
        public bool? IsHighlyAvailable
        {
            get
            {
                return _IsHighlyAvailable;
            }
            set
            {
                _IsHighlyAvailable = value;
            }
        }

        /// <summary>
        /// 倘若值為「真」，如果 VMM 的程式庫重新整理已啟用。
        /// </summary>
        public bool? LibraryRefresherEnabled
        {
            get
            {
                return _LibraryRefresherEnabled;
            }
            set
            {
                _LibraryRefresherEnabled = value;
            }
        }

        /// <summary>
        /// 返回 VMM 伺服器執行程式庫的重新整理程序，每隔幾分鐘一次。
        /// </summary>
        public uint? LibraryRefresherFrequency
        {
            // Returned exactly as stored. LibraryRefresherEnabled is not consulted, so a frequency
            // can be present while refreshing is disabled.
            get
            {
                return _LibraryRefresherFrequency;
            }
            set
            {
                _LibraryRefresherFrequency = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器的授權類型。
        /// </summary>
        public string LicenseType
        {
            get
            {
                return _LicenseType;
            }
            set
            {
                _LicenseType = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器表示是否符合現有需求的虛擬網路共用邏輯網路的步驟。
        /// </summary>
        public string LogicalNetworkMatchOption
        {
            get
            {
                return _LogicalNetworkMatchOption;
            }
            set
            {
                _LogicalNetworkMatchOption = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器管理的電腦。
        /// </summary>
        public string[] ManagedComputer
        {
            get
            {
                return _ManagedComputer;
            }
            set
            {
                _ManagedComputer = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 管理伺服器的最低支援的 VMM 代理程式的版本。
        /// </summary>
        public string MinimumSupportedAgentVersion
        {
            // Stored as text; this class never compares it with ProductVersion or with any agent's
            // version.
            get
            {
                return _MinimumSupportedAgentVersion;
            }
            set
            {
                _MinimumSupportedAgentVersion = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 管理伺服器的最低支援的客體代理程式的軟體版本。
        /// </summary>
        public string MinimumSupportedGuestAgentVersion
        {
            get
            {
                return _MinimumSupportedGuestAgentVersion;
            }
            set
            {
                _MinimumSupportedGuestAgentVersion = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 管理伺服器的名稱。
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// 倘若管理伺服器關聯的作業管理員伺服器。
        /// </summary>
        public string OpsMgrServer
        {
            get
            {
                return _OpsMgrServer;
            }
            set
            {
                _OpsMgrServer = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 管理伺服器使用的連接埠號碼。
        /// </summary>
        public Int32? Port
        {
            get
            {
                return _Port;
            }
            set
            {
                _Port = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 管理伺服器的產品 ID。
        /// </summary>
        public string ProductID
        {
            get
            {
                return _ProductID;
            }
            set
            {
                _ProductID = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器的版本。例如，「3.2.7022」。
        /// </summary>
        public string ProductVersion
        {
            // Kept as a string, so an ordinal comparison puts "3.10" before "3.2". A numeric
            // comparison needs parsing first, for example with System.Version.Parse.
            get
            {
                return _ProductVersion;
            }
            set
            {
                _ProductVersion = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器的設定檔。
        /// </summary>
        public string Profile
        {
            get
            {
                return _Profile;
            }
            set
            {
                _Profile = value;
            }
        }

        /// <summary>
        /// 倘若修正的 VMM 伺服器版本。
        /// </summary>
        public string QFEDatabaseVersion
        {
            get
            {
                return _QFEDatabaseVersion;
            }
            set
            {
                _QFEDatabaseVersion = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器介面的版本。
        /// </summary>
        public string ServerInterfaceVersion
        {
            get
            {
                return _ServerInterfaceVersion;
            }
            set
            {
                _ServerInterfaceVersion = value;
            }
        }

        /// <summary>
        /// 倘若 Active Directory 使用者帳戶，作業階段使用者使用的名稱。
        /// </summary>
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        /// <summary>
        /// 倘若目前登入使用者的 Active Directory 角色。
        /// </summary>
        public string UserRole
        {
            get
            {
                return _UserRole;
            }
            set
            {
                _UserRole = value;
            }
        }

        /// <summary>
        /// 倘若目前登入使用者的 Active Directory 角色的 GUID。
        /// </summary>
        public string UserRoleId
        {
            // Held as a string rather than a Guid, so its format is not checked. Callers that
            // compare IDs must settle case and format themselves, because "ABC" and "abc" differ
            // under ordinal equality.
            get
            {
                return _UserRoleId;
            }
            set
            {
                _UserRoleId = value;
            }
        }

        /// <summary>
        /// 倘若主機透過 VMConnect 連線時要使用的連接埠號碼。
        /// </summary>
        public uint? VMConnectDefaultPort
        {
            get
            {
                return _VMConnectDefaultPort;
            }
            set
            {
                _VMConnectDefaultPort = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器的服務帳戶。
        /// </summary>
        public string VMMServiceAccount
        {
            get
            {
                return _VMMServiceAccount;
            }
            set
            {
                _VMMServiceAccount = value;
            }
        }

        /// <summary>
        /// 倘若 Virtual Machine Manager 虛擬機器主機 Virtual Machine Remote Desktop Connection (VMRDC) 存取的帳戶上。
        /// </summary>
        public string VMRCAccessAccount
        {
            get
            {
                return _VMRCAccessAccount;
            }
            set
            {
                _VMRCAccessAccount = value;
            }
        }

        /// <summary>
        /// 倘若 VMM 伺服器，讓 Virtual Machine Remote Desktop Connection (VMRDC) 連線的連接埠號碼。
        /// </summary>
        public uint? VMRCDefaultPort
        {
            get
            {
                return _VMRCDefaultPort;
            }
            set
            {
                _VMRCDefaultPort = value;
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// 建立並初始化新的 MSHVMMServer。
        /// </summary>
        /// <param name="name">VMM 伺服器的名稱。</param>
        public MSHVMMServer(string name)
        {
            // name is stored as given, with no null or empty check, so a server can be built with
            // a null Name.
            Name = name;
            // These explicit null assignments repeat the fields' default values. Because they run
            // through the setters, any logic later added to a setter also runs here during
            // construction.
            ActiveVMMNode = null;
            AutomaticLogicalNetworkCreationEnabled = null;
            AutomaticVirtualNetworkCreationEnabled = null;
            BackupLogicalNetworkMatchOption = null;
            CEIPOptIn = null;
            Channel = null;
            CompanyName = null;
            // Array properties start as null, not as empty arrays. Enumerating
            // ConnectedUserGroups, FailoverVMMNodes or ManagedComputer on a new instance throws a
            // NullReferenceException unless the caller checks for null first.
            ConnectedUserGroups = null;
            ConnectedUserName = null;
            DatabaseInstanceName = null;
            DatabaseName = null;
            DatabaseServerName = null;
            DatabaseVersion = null;
            EvaluationDaysLeft = null;
            FailoverVMMNodes = null;
            ForOnBehalfOf = null;
            // Both domain-name properties start as null and are then set independently.
            FQDN = null;
            FullyQualifiedDomainName = null;
            IsConnected = null;
            IsEvaluationVersion = null;
            IsHighlyAvailable = null;
            LibraryRefresherEnabled = null;
            LibraryRefresherFrequency = null;
            LicenseType = null;
            LogicalNetworkMatchOption = null;
            ManagedComputer = null;
            MinimumSupportedAgentVersion = null;
            MinimumSupportedGuestAgentVersion = null;
            OpsMgrServer = null;
            // Port starts as null rather than as a default port number, and no default is inferred
            // from any other property.
            Port = null;
            ProductID = null;
            ProductVersion = null;
            Profile = null;
            QFEDatabaseVersion = null;
            ServerInterfaceVersion = null;
            UserName = null;
            UserRole = null;
            UserRoleId = null;
            VMConnectDefaultPort = null;
            VMMServiceAccount = null;
            VMRCAccessAccount = null;
            // No property other than Name is derived from the argument, so after this line the
            // object carries only its name.
            VMRCDefaultPort = null;
        }

        #endregion

    }

}

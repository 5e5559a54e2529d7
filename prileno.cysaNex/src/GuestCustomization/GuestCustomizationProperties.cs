/*
 * Holds the settings for customizing a guest operating system, from owner and product key through
 * domain join, networking and unattend entries, and records whether any of them changed. Each
 * setter compares the incoming value with the stored one and, only when they differ, stores it and
 * raises the shared m_HasPropertyChanged flag; only the HasPropertyChanged setter can lower it
 * again. The constructor writes defaults straight into the fields, so a new object starts
 * unflagged. Copy builds a fresh instance through the same setters, duplicates the run-once array
 * and unattend dictionary, and copies the source's flag last so the clone reports the same changed
 * state.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;

namespace prileno.cysaNex.GuestCustomization
{
    /// <summary>
    /// Mutable settings object whose change flag is only raised when callers assign through the
    /// properties, because the setters are where the comparison and the flagging happen.
    /// </summary>
    public class GuestCustomizationProperties : ICloneable
    {

        /// <summary>
        /// Dirty flag shared by every property setter: it becomes true the first time any setter
        /// sees a differing value and stays true until something assigns HasPropertyChanged =
        /// false.
        /// </summary>
        private bool m_HasPropertyChanged;

        #region General Guest Customization Related Fields
        //guestgeneralsettings
        private string m_RegisteredOwnerName;
        //guestgeneralsettings
        private string m_RegisteredOwnerOrganization;
        //guestgeneralsettings
        private string m_ProductKey;
        //guestserverlicensesettings
        private bool m_IncludeServerLicenseMode;
        //guestserverlicensesettings
        private GuestServerLicenseMode m_ServerLicenseMode;
        //guestserverlicensesettings
        private int m_MaximumUserConnections;
        //guesttimezonesettings
        private TimeZoneSpecification m_TimeZone;
        //guestcomputersettings
        private string m_ComputerName;
        //guestcomputersettings
        private ComputerNamingMode m_ComputerNamingMode;
        //guestlogonsettings
        private string m_AdminPassword;
        //guestlogonsettings
        private bool m_AutoLogon;
        //guestlogonsettings
        private int m_AutoLogonNumber;
        //guestrunoncecommands
        private string[] m_RunOnceCommands;
        //guestdomainsettings
        private string m_WorkgroupToJoin;
        //guestdomainsettings
        private string m_DomainToJoin;
        //guestdomainsettings
        private string m_DomainAdminName;
        //guestdomainsettings
        private string m_DomainAdminPassword;
        //guestdomainsettings
        private string m_DomainJoinOrganizationalUnit;
        //guestsecurityidsettings
        private bool m_GenerateNewComputerSid;
        //guestnetworkingsettings
        private ObtainIPAddress m_ObtainIPAddress;
        //guestnetworkingsettings
        private ObtainDNSServerAddress m_ObtainDNSServerAddress;
        //guestnetworkingsettings
        private string m_PreferredDNSServerAddress;
        //guestnetworkingsettings
        private string m_AlternateDNSServerAddress;
        //guestnetworkingsettings
        private NetworkAdapterIpSetting[] m_NetworkAdapterIpSettings;
        //guestunattendsettings
        private Dictionary<string, string> m_UnattendSettings;
        //guestsysprepsettings
        private string m_SysprepScriptSharePath;
        //guestgeneralsettings
        private bool? m_ProductKeyHasValue;
        //guestcomputersettings
        private string m_Admin;
        //guestlogonsettings
        private bool? m_AdminPasswordHasValue;
        //guestlogonsettings
        private string m_AdminPasswordRunAsAccount;
        //guestlogonsettings
        private string m_AdminPasswordRunAsAccountId;
        //guestdomainsettings
        private bool? m_DomainAdminPasswordHasValue;
        //guestdomainsettings
        private string m_JoinDomainRunAsAccount;
        //guestdomainsettings
        private string m_JoinDomainRunAsAccountId;
        //guestlogonsettings
        private string m_AutoLogonCredential;
        //guestlogonsettings
        private string m_AutoLogonCredentialId;
        //guestcomputersettings
        private string m_OperatingSystem;
        //guestcomputersettings
        private string m_OperatingSystemId;
        //guestgeneralsettings
        private bool? m_UseProductKeySpecifiedInTemplate;
        //guestcomputersettings
        private CredentialUseType? m_AdminCredentialTypeToUse;
        //guestdomainsettings
        private CredentialUseType? m_JoinDomainCredentialTypeToUse;
        #endregion

        #region Public properties

        /// <summary>
        /// Plain accessor with no comparison, unlike the other properties; assigning false here is
        /// the only way shown to clear the flag once raised, and assigning true marks the object
        /// changed without touching any setting.
        /// </summary>
        public bool HasPropertyChanged
        {
            get
            {
                return m_HasPropertyChanged;
            }

            set
            {
                m_HasPropertyChanged = value;
            }
        }

        //guestgeneralsettings        
        public string RegisteredOwnerName
        {
            get
            {
                return m_RegisteredOwnerName;
            }

            set
            {
                // Operators.CompareString with false does a binary, case-sensitive comparison and
                // treats null and the empty string as equal, so changing null to "" neither stores
                // the empty string nor raises the flag, while "abc" to "ABC" does both.
                if (Operators.CompareString(m_RegisteredOwnerName, value, false) != 0)
                {
                    m_RegisteredOwnerName = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestgeneralsettings
        public string RegisteredOwnerOrganization
        {
            get
            {
                return m_RegisteredOwnerOrganization;
            }

            set
            {
                // Same string rule as the other string setters: only a case-sensitive difference,
                // with null counted as empty, stores the value and flags the change.
                if (Operators.CompareString(m_RegisteredOwnerOrganization, value, false) != 0)
                {
                    m_RegisteredOwnerOrganization = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestgeneralsettings
        public string ProductKey
        {
            get
            {
                return m_ProductKey;
            }

            set
            {
                // A key that differs only by letter case from the stored one still counts as a
                // change here, because the comparison is binary.
                if (Operators.CompareString(m_ProductKey, value, false) != 0)
                {
                    m_ProductKey = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestserverlicensesettings
        public bool IncludeServerLicenseMode
        {
            get
            {
                return m_IncludeServerLicenseMode;
            }

            set
            {
                // Value-type comparison: reassigning the current bool is a no-op and leaves the
                // flag untouched.
                if (m_IncludeServerLicenseMode != value)
                {
                    m_IncludeServerLicenseMode = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestserverlicensesettings
        public GuestServerLicenseMode ServerLicenseMode
        {
            get
            {
                return m_ServerLicenseMode;
            }

            set
            {
                // Enum values compare by their underlying number, so only a different member
                // raises the flag.
                if (m_ServerLicenseMode != value)
                {
                    m_ServerLicenseMode = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestserverlicensesettings
        public int MaximumUserConnections
        {
            get
            {
                return m_MaximumUserConnections;
            }

            set
            {
                // No range check is made; any int, including zero or a negative number, is stored,
                // and only a different number flags a change.
                if (m_MaximumUserConnections != value)
                {
                    m_MaximumUserConnections = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guesttimezonesettings
        public TimeZoneSpecification TimeZone
        {
            get
            {
                return m_TimeZone;
            }

            set
            {
                // Compared by identity, not contents: assigning a new TimeZoneSpecification with
                // identical settings still flags a change, whereas editing the stored instance in
                // place never raises the flag.
                if (!ReferenceEquals(m_TimeZone, value))
                {
                    m_TimeZone = value;
                    m_HasPropertyChanged = true;
                }
            }
        }
        //guestcomputersettings

        public string ComputerName
        {
            get
            {
                return m_ComputerName;
            }

            set
            {
                // Stored as given; for example "vm01" replacing "VM01" flags a change, but null
                // replacing "" is treated as equal and keeps the empty string.
                if (Operators.CompareString(m_ComputerName, value, false) != 0)
                {
                    m_ComputerName = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestcomputersettings
        public ComputerNamingMode ComputerNamingMode
        {
            get
            {
                return m_ComputerNamingMode;
            }

            set
            {
                // Changing the naming mode does not clear or alter ComputerName; the two are
                // tracked independently.
                if (m_ComputerNamingMode != value)
                {
                    m_ComputerNamingMode = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public string AdminPassword
        {
            get
            {
                return m_AdminPassword;
            }

            set
            {
                // Password text is compared exactly, so a case-only difference is a change; null
                // and empty count as equal here, so assigning null over an empty password does
                // nothing.
                if (Operators.CompareString(m_AdminPassword, value, false) != 0)
                {
                    m_AdminPassword = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public bool AutoLogon
        {
            get
            {
                return m_AutoLogon;
            }

            set
            {
                // Toggling AutoLogon leaves AutoLogonNumber as it is; each is flagged separately.
                if (m_AutoLogon != value)
                {
                    m_AutoLogon = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public int AutoLogonNumber
        {
            get
            {
                return m_AutoLogonNumber;
            }

            set
            {
                // Any int is accepted; the constructor default is 0.
                if (m_AutoLogonNumber != value)
                {
                    m_AutoLogonNumber = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestrunoncecommands
        public string[] RunOnceCommands
        {
            get
            {
                return m_RunOnceCommands;
            }

            set
            {
                // Arrays have no overloaded equality, so this is a reference check: a new array
                // holding the same commands still flags a change, and writing into the stored
                // array's elements does not.
                if (m_RunOnceCommands != value)
                {
                    m_RunOnceCommands = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public string WorkgroupToJoin
        {
            get
            {
                return m_WorkgroupToJoin;
            }

            set
            {
                // Workgroup and domain names are independent fields; setting one does not clear
                // the other.
                if (Operators.CompareString(m_WorkgroupToJoin, value, false) != 0)
                {
                    m_WorkgroupToJoin = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public string DomainToJoin
        {
            get
            {
                return m_DomainToJoin;
            }

            set
            {
                // Case-sensitive comparison, so a domain name differing only by letter case counts
                // as a change.
                if (Operators.CompareString(m_DomainToJoin, value, false) != 0)
                {
                    m_DomainToJoin = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public string DomainAdminName
        {
            get
            {
                return m_DomainAdminName;
            }

            set
            {
                // DomainAdminName and DomainAdminPassword are set separately; no setter requires
                // one when the other is present.
                if (Operators.CompareString(m_DomainAdminName, value, false) != 0)
                {
                    m_DomainAdminName = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public string DomainAdminPassword
        {
            get
            {
                return m_DomainAdminPassword;
            }

            set
            {
                // Compared like AdminPassword: an exact match is needed to skip the assignment,
                // and null equals empty.
                if (Operators.CompareString(m_DomainAdminPassword, value, false) != 0)
                {
                    m_DomainAdminPassword = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public string DomainJoinOrganizationalUnit
        {
            get
            {
                return m_DomainJoinOrganizationalUnit;
            }

            set
            {
                // Organizational unit text is stored verbatim with no format check.
                if (Operators.CompareString(m_DomainJoinOrganizationalUnit, value, false) != 0)
                {
                    m_DomainJoinOrganizationalUnit = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestsecurityidsettings
        public bool GenerateNewComputerSid
        {
            get
            {
                return m_GenerateNewComputerSid;
            }

            set
            {
                // Plain bool with no dependency on other fields; only a real toggle flags a
                // change.
                if (m_GenerateNewComputerSid != value)
                {
                    m_GenerateNewComputerSid = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestnetworkingsettings
        public ObtainIPAddress ObtainIPAddress
        {
            get
            {
                return m_ObtainIPAddress;
            }

            set
            {
                // Switching the IP mode leaves NetworkAdapterIpSettings as it is; any stored
                // adapter settings stay in place.
                if (m_ObtainIPAddress != value)
                {
                    m_ObtainIPAddress = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestnetworkingsettings
        public ObtainDNSServerAddress ObtainDNSServerAddress
        {
            get
            {
                return m_ObtainDNSServerAddress;
            }

            set
            {
                // Switching the DNS mode leaves the preferred and alternate server addresses as
                // they were.
                if (m_ObtainDNSServerAddress != value)
                {
                    m_ObtainDNSServerAddress = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestnetworkingsettings
        public string PreferredDNSServerAddress
        {
            get
            {
                return m_PreferredDNSServerAddress;
            }

            set
            {
                // The address string is stored verbatim with no format check; only a
                // case-sensitive text difference flags a change.
                if (Operators.CompareString(m_PreferredDNSServerAddress, value, false) != 0)
                {
                    m_PreferredDNSServerAddress = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestnetworkingsettings
        public string AlternateDNSServerAddress
        {
            get
            {
                return m_AlternateDNSServerAddress;
            }

            set
            {
                // Same rule as the preferred address; both may be null, and nothing checks that
                // one is set before the other.
                if (Operators.CompareString(m_AlternateDNSServerAddress, value, false) != 0)
                {
                    m_AlternateDNSServerAddress = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestnetworkingsettings
        public NetworkAdapterIpSetting[] NetworkAdapterIpSettings
        {
            get
            {
                return m_NetworkAdapterIpSettings;
            }

            set
            {
                // Reference check as with RunOnceCommands: replacing the array flags a change, but
                // editing a NetworkAdapterIpSetting inside it does not.
                if (m_NetworkAdapterIpSettings != value)
                {
                    m_NetworkAdapterIpSettings = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestunattendsettings
        public Dictionary<string, string> UnattendSettings
        {
            get
            {
                return m_UnattendSettings;
            }

            set
            {
                // Reference check on the dictionary: adding, removing or changing entries of the
                // stored dictionary leaves the flag as it is; only assigning a different
                // dictionary object raises it.
                if (m_UnattendSettings != value)
                {
                    m_UnattendSettings = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestsysprepsettings
        public string SysprepScriptSharePath
        {
            get
            {
                return m_SysprepScriptSharePath;
            }

            set
            {
                // Path text is stored as given; a trailing slash or a letter-case difference
                // counts as a change.
                if (Operators.CompareString(m_SysprepScriptSharePath, value, false) != 0)
                {
                    m_SysprepScriptSharePath = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestgeneralsettings
        public bool? ProductKeyHasValue
        {
            get
            {
                return m_ProductKeyHasValue;
            }

            set
            {
                bool? localValue = m_ProductKeyHasValue;
                // Lifted-bool equality spelled out: the inner expression is true only when old and
                // new both have a value and those values match, and GetValueOrDefault turns every
                // other outcome into false. Traced: true to true skips; true to false stores; null
                // to true stores; and null to null also stores and raises the flag, because a
                // missing value never counts as equal.
                if (!((localValue.HasValue & value.HasValue) ? (localValue.GetValueOrDefault() == value.GetValueOrDefault() ? new bool?(true) : default(bool?)) : default(bool?)).GetValueOrDefault())
                {
                    m_ProductKeyHasValue = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestcomputersettings
        public string Admin
        {
            get
            {
                return m_Admin;
            }

            set
            {
                // Admin is a separate field from AdminPassword and AdminPasswordRunAsAccount;
                // nothing here links or validates them together.
                if (Operators.CompareString(m_Admin, value, false) != 0)
                {
                    m_Admin = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public bool? AdminPasswordHasValue
        {
            get
            {
                return m_AdminPasswordHasValue;
            }

            set
            {
                bool? localValue = m_AdminPasswordHasValue;
                // Same nullable test as ProductKeyHasValue, so assigning null over a stored null
                // still marks the object changed.
                if (!((localValue.HasValue & value.HasValue) ? (localValue.GetValueOrDefault() == value.GetValueOrDefault() ? new bool?(true) : default(bool?)) : default(bool?)).GetValueOrDefault())
                {
                    m_AdminPasswordHasValue = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public string AdminPasswordRunAsAccount
        {
            get
            {
                return m_AdminPasswordRunAsAccount;
            }

            set
            {
                // The account name and its Id below are independent fields; changing one does not
                // update the other.
                if (Operators.CompareString(m_AdminPasswordRunAsAccount, value, false) != 0)
                {
                    m_AdminPasswordRunAsAccount = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public string AdminPasswordRunAsAccountId
        {
            get
            {
                return m_AdminPasswordRunAsAccountId;
            }

            set
            {
                if (Operators.CompareString(m_AdminPasswordRunAsAccountId, value, false) != 0)
                {
                    m_AdminPasswordRunAsAccountId = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public bool? DomainAdminPasswordHasValue
        {
            get
            {
                return m_DomainAdminPasswordHasValue;
            }

            set
            {
                bool? localValue = m_DomainAdminPasswordHasValue;
                // Any assignment with null on either side, including null over null, counts as a
                // change under this test.
                if (!((localValue.HasValue & value.HasValue) ? (localValue.GetValueOrDefault() == value.GetValueOrDefault() ? new bool?(true) : default(bool?)) : default(bool?)).GetValueOrDefault())
                {
                    m_DomainAdminPasswordHasValue = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public string JoinDomainRunAsAccount
        {
            get
            {
                return m_JoinDomainRunAsAccount;
            }

            set
            {
                if (Operators.CompareString(m_JoinDomainRunAsAccount, value, false) != 0)
                {
                    m_JoinDomainRunAsAccount = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public string JoinDomainRunAsAccountId
        {
            get
            {
                return m_JoinDomainRunAsAccountId;
            }

            set
            {
                // Id and account name are independent strings compared the same binary way;
                // setting one leaves the other unchanged.
                if (Operators.CompareString(m_JoinDomainRunAsAccountId, value, false) != 0)
                {
                    m_JoinDomainRunAsAccountId = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public string AutoLogonCredential
        {
            get
            {
                return m_AutoLogonCredential;
            }

            set
            {
                // AutoLogonCredential and AutoLogonCredentialId are set separately, and neither is
                // tied to the AutoLogon bool.
                if (Operators.CompareString(m_AutoLogonCredential, value, false) != 0)
                {
                    m_AutoLogonCredential = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestlogonsettings
        public string AutoLogonCredentialId
        {
            get
            {
                return m_AutoLogonCredentialId;
            }

            set
            {
                if (Operators.CompareString(m_AutoLogonCredentialId, value, false) != 0)
                {
                    m_AutoLogonCredentialId = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestcomputersettings
        public string OperatingSystem
        {
            get
            {
                return m_OperatingSystem;
            }

            set
            {
                // OperatingSystem and OperatingSystemId are set separately and nothing here keeps
                // them consistent.
                if (Operators.CompareString(m_OperatingSystem, value, false) != 0)
                {
                    m_OperatingSystem = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestcomputersettings
        public string OperatingSystemId
        {
            get
            {
                return m_OperatingSystemId;
            }

            set
            {
                if (Operators.CompareString(m_OperatingSystemId, value, false) != 0)
                {
                    m_OperatingSystemId = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestgeneralsettings
        public bool? UseProductKeySpecifiedInTemplate
        {
            get
            {
                return m_UseProductKeySpecifiedInTemplate;
            }

            set
            {
                bool? localValue = m_UseProductKeySpecifiedInTemplate;
                // Only a matching pair of non-null values is treated as unchanged; for example
                // false over false skips, while null over false stores null and flags.
                if (!((localValue.HasValue & value.HasValue) ? (localValue.GetValueOrDefault() == value.GetValueOrDefault() ? new bool?(true) : default(bool?)) : default(bool?)).GetValueOrDefault())
                {
                    m_UseProductKeySpecifiedInTemplate = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestcomputersettings
        public CredentialUseType? AdminCredentialTypeToUse
        {
            get
            {
                return m_AdminCredentialTypeToUse;
            }

            set
            {
                CredentialUseType? localValue = m_AdminCredentialTypeToUse;
                // The same test applied to a nullable enum: two equal members skip the assignment,
                // while any null on either side stores the value and raises the flag.
                if (!((localValue.HasValue & value.HasValue) ? (localValue.GetValueOrDefault() == value.GetValueOrDefault() ? new bool?(true) : default(bool?)) : default(bool?)).GetValueOrDefault())
                {
                    m_AdminCredentialTypeToUse = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        //guestdomainsettings
        public CredentialUseType? JoinDomainCredentialTypeToUse
        {
            get
            {
                return m_JoinDomainCredentialTypeToUse;
            }

            set
            {
                CredentialUseType? localValue = m_JoinDomainCredentialTypeToUse;
                // Identical logic to AdminCredentialTypeToUse, applied to this field.
                if (!((localValue.HasValue & value.HasValue) ? (localValue.GetValueOrDefault() == value.GetValueOrDefault() ? new bool?(true) : default(bool?)) : default(bool?)).GetValueOrDefault())
                {
                    m_JoinDomainCredentialTypeToUse = value;
                    m_HasPropertyChanged = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets every field explicitly to its default: null for strings, arrays, the dictionary,
        /// the time zone and nullable values; false or 0 for plain bools and ints; and perSeat,
        /// UseVirtualMachineName and DynamicalViaDHCP for the enums.
        /// </summary>
        public GuestCustomizationProperties()
        {
            // Fields are written directly rather than through the setters, so none of these
            // defaults raises the change flag.
            m_HasPropertyChanged = false;
            //guestgeneralsettings
            m_RegisteredOwnerName = null;
            //guestgeneralsettings
            m_RegisteredOwnerOrganization = null;
            //guestgeneralsettings
            m_ProductKey = null;
            //guestserverlicensesettings
            m_IncludeServerLicenseMode = false;
            //guestserverlicensesettings
            m_ServerLicenseMode = GuestServerLicenseMode.perSeat;
            //guestserverlicensesettings
            m_MaximumUserConnections = 0;
            //guesttimezonesettings
            m_TimeZone = null;
            //guestcomputersettings
            m_ComputerName = null;
            //guestcomputersettings
            m_ComputerNamingMode = ComputerNamingMode.UseVirtualMachineName;
            //guestlogonsettings
            m_AdminPassword = null;
            //guestlogonsettings
            m_AutoLogon = false;
            //guestlogonsettings
            m_AutoLogonNumber = 0;
            //guestrunoncecommands
            m_RunOnceCommands = null;
            //guestdomainsettings
            m_WorkgroupToJoin = null;
            //guestdomainsettings
            m_DomainToJoin = null;
            //guestdomainsettings
            m_DomainAdminName = null;
            //guestdomainsettings
            m_DomainAdminPassword = null;
            //guestdomainsettings
            m_DomainJoinOrganizationalUnit = null;
            //guestsecurityidsettings
            m_GenerateNewComputerSid = false;
            //guestnetworkingsettings
            m_ObtainIPAddress = ObtainIPAddress.DynamicalViaDHCP;
            //guestnetworkingsettings
            m_ObtainDNSServerAddress = ObtainDNSServerAddress.DynamicalViaDHCP;
            //guestnetworkingsettings
            m_PreferredDNSServerAddress = null;
            //guestnetworkingsettings
            m_AlternateDNSServerAddress = null;
            //guestnetworkingsettings
            m_NetworkAdapterIpSettings = null;
            //guestunattendsettings
            m_UnattendSettings = null;
            //guestsysprepsettings
            m_SysprepScriptSharePath = null;
            //guestgeneralsettings
            m_ProductKeyHasValue = null;
            //guestcomputersettings
            m_Admin = null;
            //guestlogonsettings
            m_AdminPasswordHasValue = null;
            //guestlogonsettings
            m_AdminPasswordRunAsAccount = null;
            //guestlogonsettings
            m_AdminPasswordRunAsAccountId = null;
            //guestdomainsettings
            m_DomainAdminPasswordHasValue = null;
            //guestdomainsettings
            m_JoinDomainRunAsAccount = null;
            //guestdomainsettings
            m_JoinDomainRunAsAccountId = null;
            //guestlogonsettings
            m_AutoLogonCredential = null;
            //guestlogonsettings
            m_AutoLogonCredentialId = null;
            //guestcomputersettings
            m_OperatingSystem = null;
            //guestcomputersettings
            m_OperatingSystemId = null;
            //guestgeneralsettings
            m_UseProductKeySpecifiedInTemplate = null;
            //guestcomputersettings
            m_AdminCredentialTypeToUse = null;
            //guestdomainsettings
            m_JoinDomainCredentialTypeToUse = null;
        }

        /// <summary>
        /// ICloneable entry point; returns the object Copy builds, typed as object.
        /// </summary>
        public object Clone()
        {
            return Copy();
        }

        /// <summary>
        /// Builds a new instance and copies each setting through its public setter, putting
        /// run-once commands and unattend entries into fresh collections while other references are
        /// shared.
        /// </summary>
        public GuestCustomizationProperties Copy()
        {
            // The clone starts from constructor defaults, so each setter below compares the source
            // value against a default and raises the clone's flag whenever they differ.
            GuestCustomizationProperties returnClone = new GuestCustomizationProperties();

            // Each of these assignments can flip returnClone's flag to true; that interim state is
            // overwritten at the end.
            returnClone.RegisteredOwnerName= RegisteredOwnerName;
            returnClone.RegisteredOwnerOrganization= RegisteredOwnerOrganization;
            returnClone.ProductKey= ProductKey;
            returnClone.IncludeServerLicenseMode= IncludeServerLicenseMode;
            returnClone.ServerLicenseMode= ServerLicenseMode;
            returnClone.MaximumUserConnections= MaximumUserConnections;
            // TimeZone is shared, not duplicated: source and clone hold the same
            // TimeZoneSpecification object afterwards.
            returnClone.TimeZone= TimeZone;
            returnClone.ComputerName= ComputerName;
            returnClone.ComputerNamingMode = ComputerNamingMode;
            returnClone.AdminPassword= AdminPassword;
            returnClone.AutoLogon= AutoLogon;
            returnClone.AutoLogonNumber= AutoLogonNumber;
            // A null source array stays null on the clone rather than becoming empty.
            if (RunOnceCommands == null)
            {
                returnClone.RunOnceCommands = null;
            }
            else
            {
                // (Length - 1) + 1 is just Length, and the loop bound i is the last index; for
                // three commands the array has size 3 and j runs 0, 1, 2. An empty source array
                // gives size 0, i = -1, and the loop body never runs.
                var bufferArray = new string[(RunOnceCommands.Length - 1) + 1];
                int i = RunOnceCommands.Length - 1;
                for (int j = 0; j <= i; j++)
                    bufferArray[j] = RunOnceCommands[j];
                // The array is new, so replacing an element on one side does not affect the other;
                // the string elements are the same instances, and .NET strings cannot be modified.
                returnClone.RunOnceCommands = bufferArray;
            }
            returnClone.WorkgroupToJoin= WorkgroupToJoin;
            returnClone.DomainToJoin= DomainToJoin;
            returnClone.DomainAdminName= DomainAdminName;
            returnClone.DomainAdminPassword= DomainAdminPassword;
            returnClone.GenerateNewComputerSid= GenerateNewComputerSid;
            returnClone.ObtainIPAddress = ObtainIPAddress;
            returnClone.ObtainDNSServerAddress = ObtainDNSServerAddress;
            returnClone.PreferredDNSServerAddress= PreferredDNSServerAddress;
            returnClone.AlternateDNSServerAddress= AlternateDNSServerAddress;
            // Unlike RunOnceCommands, this assigns the same array, so source and clone share the
            // NetworkAdapterIpSetting objects and edits to them show through both.
            returnClone.NetworkAdapterIpSettings= NetworkAdapterIpSettings;

            // Null is preserved here too; an empty dictionary becomes a new empty dictionary.
            if (UnattendSettings == null)
            {
                returnClone.UnattendSettings = null;
            }
            else
            {
                // The new dictionary uses the default string comparer, not the source dictionary's
                // comparer.
                var returnClonedDictionary = new Dictionary<string, string>();

                foreach (var key in UnattendSettings.Keys)
                {
                    // Each pair is added to the new dictionary, so later additions or removals on
                    // the source do not appear in the clone.
                    returnClonedDictionary.Add(key, UnattendSettings[key]);
                }

                // Assigned through the setter only after it is filled, so the clone receives the
                // finished dictionary.
                returnClone.UnattendSettings = returnClonedDictionary;
            }

            returnClone.SysprepScriptSharePath= SysprepScriptSharePath;
            // Nullable setters flag the clone even when a null is copied over the default null,
            // which is one more reason the flag must be copied last.
            returnClone.ProductKeyHasValue= ProductKeyHasValue;
            returnClone.Admin= Admin;
            returnClone.AdminPasswordHasValue= AdminPasswordHasValue;
            returnClone.AdminPasswordRunAsAccount= AdminPasswordRunAsAccount;
            returnClone.AdminPasswordRunAsAccountId= AdminPasswordRunAsAccountId;
            returnClone.AutoLogonCredential= AutoLogonCredential;
            returnClone.AutoLogonCredentialId= AutoLogonCredentialId;
            returnClone.DomainAdminPasswordHasValue= DomainAdminPasswordHasValue;
            // Copied here rather than beside the other domain fields; the order of these
            // assignments does not matter except for the final flag copy.
            returnClone.DomainJoinOrganizationalUnit= DomainJoinOrganizationalUnit;
            returnClone.JoinDomainRunAsAccount= JoinDomainRunAsAccount;
            returnClone.JoinDomainRunAsAccountId= JoinDomainRunAsAccountId;
            returnClone.OperatingSystem= OperatingSystem;
            returnClone.OperatingSystemId= OperatingSystemId;
            returnClone.UseProductKeySpecifiedInTemplate= UseProductKeySpecifiedInTemplate;
            // The two nullable enum choices are copied through setters that flag on null, the same
            // as the nullable bools.
            returnClone.AdminCredentialTypeToUse = AdminCredentialTypeToUse;
            returnClone.JoinDomainCredentialTypeToUse = JoinDomainCredentialTypeToUse;
            // Must stay the last assignment: it replaces whatever the setters above left in the
            // clone's flag with the source's value, so an unflagged source yields an unflagged
            // clone. Any setter call placed after it could raise the flag again.
            returnClone.HasPropertyChanged = HasPropertyChanged;

            return returnClone;
        }

    }

    /// <summary>
    /// Network Adapters IP Settings
    /// </summary>
    public class NetworkAdapterIpSetting
    {
        /// <summary>
        /// Network adapter Mac Address
        /// </summary>        
        public string MacAddress;

        /// <summary>
        /// IPv4 address
        /// </summary>
        public string IPv4Address;

        /// <summary>
        /// IPv4 Subnet mask
        /// </summary>        
        public string IPv4SubnetMask;

        /// <summary>
        /// IPv4 gateway addresses
        /// </summary>        
        public string[] IPv4Gateways;

        /// <summary>
        /// IPv6 address
        /// </summary>        
        public string IPv6Address;

        /// <summary>
        /// IPv6 Subnet mask
        /// </summary>        
        public string IPv6SubnetMask;

        /// <summary>
        /// IPv6 gateway addresses
        /// </summary>             
        public string[] IPv6Gateways;
    }
}

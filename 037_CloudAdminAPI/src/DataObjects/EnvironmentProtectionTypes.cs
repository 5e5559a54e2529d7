namespace CloudAdminAPI.DataObjects
{
    public enum EnvironmentProtectionTypes
    {
        /// <summary>
        /// Ways an environment can be protected, using implicit numbering.
        /// </summary>
        WindowsAccount,
        UsernamePassword,
        StandardPassword,
        EnvironmentPassword,
        Smartcard,
        EntraID,
        RoamingProfile,

        // Second names used by the login dialog, the file environment wizard and the protection
        // menu. NotSet and None are the zero value, protection by the Windows account.
        NotSet = WindowsAccount, None = WindowsAccount, Automatic = WindowsAccount,
        WindowsLogon = WindowsAccount, WinNTLogin = WindowsAccount, IntegratedWindowsAccount = WindowsAccount,
        WindowsSID = WindowsAccount, Profile = WindowsAccount,
        UsernameAndPassword = UsernamePassword, UserPassword = UsernamePassword,
        CloudPassword = UsernamePassword, PublicKeyInfrastructureDPAPI_PasswordBased = UsernamePassword,
        StandardLogin = StandardPassword, PasswordOnly = StandardPassword, ApplicationPassword = StandardPassword,
        Standard = StandardPassword, PublicKeyInfrastructureDPAPI_FileBased = StandardPassword,
        Password = EnvironmentPassword, DefaultProtected = EnvironmentPassword, PBKDF2 = EnvironmentPassword,
        LockedProfile = EnvironmentPassword,
        SmartCard = Smartcard, WinKeyCardLogin = Smartcard,
        MicrosoftEntraId = EntraID
    }
}

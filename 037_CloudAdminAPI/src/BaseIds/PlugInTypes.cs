namespace CloudAdminAPI.BaseIds
{
    public enum PlugInTypes
    {
        /// <summary>
        /// The values are implicit, so reordering them changes the stored numbers.
        /// </summary>
        Base,
        RemoteAccess,
        PasswordManager,
        Virtualization,

        // Second names the plug-ins use for their kind.
        Protocols = RemoteAccess, Proprietary = RemoteAccess, ShellOptions = RemoteAccess,
        MainForm = RemoteAccess, user = RemoteAccess,
        Credentials = PasswordManager, Credentials_Full = PasswordManager, Password = PasswordManager,
        Sync = PasswordManager, External = PasswordManager, General = PasswordManager, RES = PasswordManager,
        AdSyncPlugIn = Virtualization, IOIO = Virtualization
    }
}

namespace CloudAdminAPI.DataObjects
{
    public enum PropertiesAllowedUsageTypes
    {
        /// <summary>
        /// The property usage modes a property allows.
        /// </summary>
        Default,
        DefaultInherit,
        DefaultInheritPersonal,
        DefaultPersonal,
        Personal,

        // Second names used by the dialogs: None offers no usage choice, OnlyInherited and
        // Inherited add inheritance, PersonalOnAssignment and AllUsage add personal values,
        // PersonalAndInherited, InheritedOrPersonal, All and AllowAll offer all three.
        None = Default, Nothing = Default, Undefined = Default,
        OnlyInherited = DefaultInherit, Inherited = DefaultInherit, GlobalOnly = DefaultInherit,
        PersonalAndInherited = DefaultInheritPersonal, InheritedOrPersonal = DefaultInheritPersonal,
        All = DefaultInheritPersonal, AllowAll = DefaultInheritPersonal,
        PersonalOnAssignment = DefaultPersonal, AllUsage = DefaultPersonal,
        OnlyPersonal = Personal, PersonalUsage = Personal, UserOnly = Personal,

        // Names the plug-ins give their pages. Sync, settings and credential pages keep one
        // default value; connection pages allow inherited and personal values as well.
        DisableOnly = Default, AddAndDisable = Default, ForPublicFolders = Default, ForGlobalSettings = Default,
        Provider = Default, Environment = Default, OnlyReal = Default, SingleOnNode = Default,
        AddPropertiesFromNodeRole = Default, ShowPropertiesAsOnlyProperty = Default, Sync = Default,
        Settings = Default, GeneralOnly = Default, CredFolder = Default, Connection = Default,
        ExternalSync = Default, Credential = Default, ExternalCredential = Default,
        // AddOnly pages are written by a sync; the machines below a synced folder inherit them.
        AddOnly = DefaultInherit, AddModifyRead = Default,
        ConnectionOnly = DefaultInheritPersonal, UserRights = DefaultInheritPersonal,
        FolderConnection = DefaultInheritPersonal
    }
}

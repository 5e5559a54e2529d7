/*
 * Names the global rights as string idents, each value being the member name framed by
 * underscores. A right is checked by passing its ident to
 * DataAccessor.SecurityItemIsAllowedForIdent; the desktop, for example, enables the user accounts
 * command only when it is online and UserAccountsAdmin is allowed.
 */
namespace CloudAdminCommon.Security
{
    /// <summary>
    /// Idents of the global rights a security group can be given (item id Guid.Empty); the
    /// standard item rights are in CloudAdminAPI.Security.StandardSecurityIdents.
    /// </summary>
    public static class SecurityIdents
    {
        public const string AdministrationMenu = "_AdministrationMenu_";
        public const string AllowMultiEdit = "_AllowMultiEdit_";
        public const string ChangeLogRead = "_ChangeLogRead_";
        public const string ChangeLoginType = "_ChangeLoginType_";
        public const string ChangeOfCreds = "_ChangeOfCreds_";
        public const string ChangeOfDefaultCreds = "_ChangeOfDefaultCreds_";
        public const string ChangeOfPersonalCreds = "_ChangeOfPersonalCreds_";
        public const string ChangeOfRoles = "_ChangeOfRoles_";
        public const string ConnectionHistoryDelete = "_ConnectionHistoryDelete_";
        public const string ConnectionHistoryRead = "_ConnectionHistoryRead_";
        public const string CopyItems = "_CopyItems_";
        public const string CredSyncChooseType = "_CredSyncChooseType_";
        public const string EditDefaultConnection = "_EditDefaultConnection_";
        public const string EnvironmentManagerRead = "_EnvironmentManagerRead_";
        public const string ErrorLogRead = "_ErrorLogRead_";
        public const string ExportImport = "_ExportImport_";
        public const string LogbookRead = "_LogbookRead_";
        public const string MoveItems = "_MoveItems_";
        public const string OfflineMode = "_OfflineMode_";
        public const string PortableVersion = "_PortableVersion_";
        public const string QuickConnect = "_QuickConnect_";
        public const string RebootAll = "_RebootAll_";
        public const string RecordVideos = "_RecordVideos_";
        /// <summary>
        /// The desktop enables the security groups command only when it is online, this right is
        /// allowed and permissions are activated in the settings.
        /// </summary>
        public const string SecurityGroupsAdmin = "_SecurityGroupsAdmin_";
        public const string SecurityItemAdmin = "_SecurityItemAdmin_";
        public const string SecurityLogRead = "_SecurityLogRead_";
        public const string SetUseForAll = "_SetUseForAll_";
        public const string SyncEdit = "_SyncEdit_";
        public const string SyncRun = "_SyncRun_";
        public const string UserAccountsAdmin = "_UserAccountsAdmin_";
    }
}

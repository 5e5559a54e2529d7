namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Topics of the help (Help\&lt;topic&gt;.htm beside the program). Properties pages of plug-ins
    /// pass their own topic numbers, which open Help\&lt;number&gt;.htm.
    /// </summary>
    public enum HelpTopicIds
    {
        AllAppsManageSessions,
        COMPONENTSCHECK,
        CloudAdmin_Dialog_Database_Environment_Upgrade,
        CustomPropertiesMultiEditDialog,
        DBWiz_DatabaseWizard,
        DataOptimizerDialog,
        DialogAccountSettings,
        Export,
        Find,
        HTMLHelp_SecurityGroups,
        HelpAbout,
        HelpTopicEnvironment_Create,
        HelpTopicIdQuickConnectPAM,
        IDH_OfflineSync,
        LayoutsTreeControl,
        LocalAccountInfo,
        LoginDialog,
        ManageSecurityAboutGlobalAssignments,
        Menu_PlugInSSHSettings_KeyFiles,
        Navigation,
        OfflineReconnectDialog,
        OverviewDocument,
        PropertySummary,
        QuickConnect,
        SearchDocuments,
        TOOLS__PortableVersion,
        VSphereAddRemoveConnections,
    }
}

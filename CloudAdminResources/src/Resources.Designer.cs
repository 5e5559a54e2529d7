namespace CloudAdminResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CloudAdminResources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Add....
        /// </summary>
        public static string ButtonAddWithDots {
            get {
                return ResourceManager.GetString("ButtonAddWithDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Back.
        /// </summary>
        public static string ButtonBack {
            get {
                return ResourceManager.GetString("ButtonBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Cancel.
        /// </summary>
        public static string ButtonCancel {
            get {
                return ResourceManager.GetString("ButtonCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Close.
        /// </summary>
        public static string ButtonClose {
            get {
                return ResourceManager.GetString("ButtonClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C&amp;ontinue.
        /// </summary>
        public static string ButtonContinue {
            get {
                return ResourceManager.GetString("ButtonContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Edit.
        /// </summary>
        public static string ButtonEdit {
            get {
                return ResourceManager.GetString("ButtonEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Finish.
        /// </summary>
        public static string ButtonFinish {
            get {
                return ResourceManager.GetString("ButtonFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Next.
        /// </summary>
        public static string ButtonNext {
            get {
                return ResourceManager.GetString("ButtonNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;OK.
        /// </summary>
        public static string ButtonOK {
            get {
                return ResourceManager.GetString("ButtonOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string ButtonRefreshTooltip {
            get {
                return ResourceManager.GetString("ButtonRefreshTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Remove.
        /// </summary>
        public static string ButtonRemove {
            get {
                return ResourceManager.GetString("ButtonRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Save.
        /// </summary>
        public static string ButtonSave {
            get {
                return ResourceManager.GetString("ButtonSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Select.
        /// </summary>
        public static string ButtonSelect {
            get {
                return ResourceManager.GetString("ButtonSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select &amp;all.
        /// </summary>
        public static string ButtonSelectAll {
            get {
                return ResourceManager.GetString("ButtonSelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select &amp;none.
        /// </summary>
        public static string ButtonSelectNone {
            get {
                return ResourceManager.GetString("ButtonSelectNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command &amp;line....
        /// </summary>
        public static string Button_CommandLineSync {
            get {
                return ResourceManager.GetString("Button_CommandLineSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (None).
        /// </summary>
        public static string ComboBox_None {
            get {
                return ResourceManager.GetString("ComboBox_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not supported in 64-bit mode.
        /// </summary>
        public static string NoSupportIn64BitMode_Header {
            get {
                return ResourceManager.GetString("NoSupportIn64BitMode_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chromium.
        /// </summary>
        public static string Properties_Browser_Chromium {
            get {
                return ResourceManager.GetString("Properties_Browser_Chromium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edge.
        /// </summary>
        public static string Properties_Browser_Edge {
            get {
                return ResourceManager.GetString("Properties_Browser_Edge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GeckoFx.
        /// </summary>
        public static string Properties_Browser_GeckoFx {
            get {
                return ResourceManager.GetString("Properties_Browser_GeckoFx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field &amp;mapping:.
        /// </summary>
        public static string Properties_FieldMapping {
            get {
                return ResourceManager.GetString("Properties_FieldMapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Properties_Options_Caption {
            get {
                return ResourceManager.GetString("Properties_Options_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Connect.
        /// </summary>
        public static string QuickConnectDialog_ButtonConnect {
            get {
                return ResourceManager.GetString("QuickConnectDialog_ButtonConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use connection &amp;dialog....
        /// </summary>
        public static string QuickConnectDialog_ButtonUseConnectionDialog {
            get {
                return ResourceManager.GetString("QuickConnectDialog_ButtonUseConnectionDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C&amp;lose after connect.
        /// </summary>
        public static string QuickConnectDialog_CloseAfterConnect {
            get {
                return ResourceManager.GetString("QuickConnectDialog_CloseAfterConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C&amp;redentials:.
        /// </summary>
        public static string QuickConnectDialog_LabelCred {
            get {
                return ResourceManager.GetString("QuickConnectDialog_LabelCred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Display:.
        /// </summary>
        public static string QuickConnectDialog_LabelDisplay {
            get {
                return ResourceManager.GetString("QuickConnectDialog_LabelDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Protocol:.
        /// </summary>
        public static string QuickConnectDialog_LabelProtocol {
            get {
                return ResourceManager.GetString("QuickConnectDialog_LabelProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Server name:.
        /// </summary>
        public static string QuickConnectDialog_LabelServerName {
            get {
                return ResourceManager.GetString("QuickConnectDialog_LabelServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fullscreen.
        /// </summary>
        public static string QuickConnect_Display_Fullscreen {
            get {
                return ResourceManager.GetString("QuickConnect_Display_Fullscreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab view.
        /// </summary>
        public static string QuickConnect_Display_TabView {
            get {
                return ResourceManager.GetString("QuickConnect_Display_TabView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window.
        /// </summary>
        public static string QuickConnect_Display_Window {
            get {
                return ResourceManager.GetString("QuickConnect_Display_Window", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The changes take effect after the application has been restarted..
        /// </summary>
        public static string RestartApp_Info {
            get {
                return ResourceManager.GetString("RestartApp_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you really wish to perform the synchronization for the following item(s)?.
        /// </summary>
        public static string RunSyncAreYouSure {
            get {
                return ResourceManager.GetString("RunSyncAreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the password for the credential '{0}'.
        /// </summary>
        public static string SyncEnterPwdForCred {
            get {
                return ResourceManager.GetString("SyncEnterPwdForCred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The credentials for the synchronization could not be read..
        /// </summary>
        public static string SyncErrorReadingCreds {
            get {
                return ResourceManager.GetString("SyncErrorReadingCreds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create &amp;root folder.
        /// </summary>
        public static string Sync_CreateRootNode {
            get {
                return ResourceManager.GetString("Sync_CreateRootNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Sync_DeleteOptionDelete {
            get {
                return ResourceManager.GetString("Sync_DeleteOptionDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore.
        /// </summary>
        public static string Sync_DeleteOptionIgnore {
            get {
                return ResourceManager.GetString("Sync_DeleteOptionIgnore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show delete icon.
        /// </summary>
        public static string Sync_DeleteOptionShowDeleteIcon {
            get {
                return ResourceManager.GetString("Sync_DeleteOptionShowDeleteIcon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Deleted objects:.
        /// </summary>
        public static string Sync_DeleteOptions {
            get {
                return ResourceManager.GetString("Sync_DeleteOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The synchronization is not available in the free edition..
        /// </summary>
        public static string Sync_Freeware_NotAllowed {
            get {
                return ResourceManager.GetString("Sync_Freeware_NotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Ignore destination structure.
        /// </summary>
        public static string Sync_IgnoreDestination {
            get {
                return ResourceManager.GetString("Sync_IgnoreDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not synchronize the &amp;description.
        /// </summary>
        public static string Sync_NoDescription {
            get {
                return ResourceManager.GetString("Sync_NoDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not synchronize the des&amp;tination.
        /// </summary>
        public static string Sync_NoDestination {
            get {
                return ResourceManager.GetString("Sync_NoDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The synchronization settings could not be saved..
        /// </summary>
        public static string Sync_SaveFailedDetails {
            get {
                return ResourceManager.GetString("Sync_SaveFailedDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronization failed.
        /// </summary>
        public static string Sync_SaveFailedTitle {
            get {
                return ResourceManager.GetString("Sync_SaveFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronize de&amp;activated objects.
        /// </summary>
        public static string Sync_SyncDeactivatedObjects {
            get {
                return ResourceManager.GetString("Sync_SyncDeactivatedObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronize &amp;flat (without folders).
        /// </summary>
        public static string Sync_SyncFlat {
            get {
                return ResourceManager.GetString("Sync_SyncFlat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Synchronize now.
        /// </summary>
        public static string Sync_SynchNow {
            get {
                return ResourceManager.GetString("Sync_SynchNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronize &amp;subfolders.
        /// </summary>
        public static string Sync_SynchSubFolders {
            get {
                return ResourceManager.GetString("Sync_SynchSubFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}

namespace CloudAdminAPI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CloudAdminAPI.Properties.Resources", typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard permissions.
        /// </summary>
        internal static string SecurityGroup_Standard {
            get {
                return ResourceManager.GetString("SecurityGroup_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Private objects.
        /// </summary>
        internal static string SecurityGroup_StandardPrivate {
            get {
                return ResourceManager.GetString("SecurityGroup_StandardPrivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create sub items.
        /// </summary>
        internal static string SecurityIdent_CreateSubItems {
            get {
                return ResourceManager.GetString("SecurityIdent_CreateSubItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        internal static string SecurityIdent_Delete {
            get {
                return ResourceManager.GetString("SecurityIdent_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit personal settings.
        /// </summary>
        internal static string SecurityIdent_EditPersonal {
            get {
                return ResourceManager.GetString("SecurityIdent_EditPersonal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        internal static string SecurityIdent_EditStandard {
            get {
                return ResourceManager.GetString("SecurityIdent_EditStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full control of private objects.
        /// </summary>
        internal static string SecurityIdent_PrivateFullControl {
            get {
                return ResourceManager.GetString("SecurityIdent_PrivateFullControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read.
        /// </summary>
        internal static string SecurityIdent_Read {
            get {
                return ResourceManager.GetString("SecurityIdent_Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Directory.
        /// </summary>
        internal static string SecurityUserType_ActiveDirectory {
            get {
                return ResourceManager.GetString("SecurityUserType_ActiveDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microsoft Entra ID.
        /// </summary>
        internal static string SecurityUserType_EntraId {
            get {
                return ResourceManager.GetString("SecurityUserType_EntraId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal user name.
        /// </summary>
        internal static string SecurityUserType_InternalUsername {
            get {
                return ResourceManager.GetString("SecurityUserType_InternalUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local account.
        /// </summary>
        internal static string SecurityUserType_LocalAccount {
            get {
                return ResourceManager.GetString("SecurityUserType_LocalAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart card.
        /// </summary>
        internal static string SecurityUserType_Smartcard {
            get {
                return ResourceManager.GetString("SecurityUserType_Smartcard", resourceCulture);
            }
        }
    }
}

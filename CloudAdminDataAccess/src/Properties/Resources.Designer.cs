namespace CloudAdminDataAccess.Properties {
    using System;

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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CloudAdminDataAccess.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to The backup file could not be read either. The program will exit..
        /// </summary>
        internal static string BackupCouldNotBeRead_Exit {
            get {
                return ResourceManager.GetString("BackupCouldNotBeRead_Exit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error on SQL command.
        /// </summary>
        internal static string ErrorOnSqlCommand {
            get {
                return ResourceManager.GetString("ErrorOnSqlCommand", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The environment file could not be read. Do you want to use the backup file?.
        /// </summary>
        internal static string FileCouldNotBeRead_UseBackup {
            get {
                return ResourceManager.GetString("FileCouldNotBeRead_UseBackup", resourceCulture);
            }
        }
    }
}

namespace PlugInKeePass.Properties
{
    using System.Reflection;
    using System.Globalization;
    using System.Resources;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using DevExpress.Utils.Svg;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode, CompilerGenerated]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PlugInKeePass.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ErrorOpeningDatabase
        {
            get
            {
                return ResourceManager.GetString("ErrorOpeningDatabase", resourceCulture);
            }
        }

        internal static string FileNotSpecifiedFound
        {
            get
            {
                return ResourceManager.GetString("FileNotSpecifiedFound", resourceCulture);
            }
        }

        internal static string KeePassSettings_Path
        {
            get
            {
                return ResourceManager.GetString("KeePassSettings_Path", resourceCulture);
            }
        }

        internal static string KeePassSettings_UseOf
        {
            get
            {
                return ResourceManager.GetString("KeePassSettings_UseOf", resourceCulture);
            }
        }

        internal static SvgImage KeePassSvg
        {
            get
            {
                return (SvgImage) ResourceManager.GetObject("KeePassSvg", resourceCulture);
            }
        }

        internal static string NodeRole_KeePass
        {
            get
            {
                return ResourceManager.GetString("NodeRole_KeePass", resourceCulture);
            }
        }

        internal static string NodeRoleProperty_KeePass_General
        {
            get
            {
                return ResourceManager.GetString("NodeRoleProperty_KeePass_General", resourceCulture);
            }
        }

        internal static string PlugIn_Name
        {
            get
            {
                return ResourceManager.GetString("PlugIn_Name", resourceCulture);
            }
        }

        internal static string Properties_File
        {
            get
            {
                return ResourceManager.GetString("Properties_File", resourceCulture);
            }
        }

        internal static string Properties_General_Caption
        {
            get
            {
                return ResourceManager.GetString("Properties_General_Caption", resourceCulture);
            }
        }

        internal static string Properties_KeyFile
        {
            get
            {
                return ResourceManager.GetString("Properties_KeyFile", resourceCulture);
            }
        }

        internal static string Properties_Options
        {
            get
            {
                return ResourceManager.GetString("Properties_Options", resourceCulture);
            }
        }

        internal static string Properties_SetMasterPassword
        {
            get
            {
                return ResourceManager.GetString("Properties_SetMasterPassword", resourceCulture);
            }
        }

        internal static string Properties_SyncType
        {
            get
            {
                return ResourceManager.GetString("Properties_SyncType", resourceCulture);
            }
        }

        internal static string Properties_WindowsAcount
        {
            get
            {
                return ResourceManager.GetString("Properties_WindowsAcount", resourceCulture);
            }
        }

        internal static string SyncEnterMasterPwd
        {
            get
            {
                return ResourceManager.GetString("SyncEnterMasterPwd", resourceCulture);
            }
        }

        internal static string SyncErrorReadingFromKeePass
        {
            get
            {
                return ResourceManager.GetString("SyncErrorReadingFromKeePass", resourceCulture);
            }
        }
    }
}

/*
 * Exposes the application's name, version and patch constants, plus the assembly version read at
 * run time.
 */
using System.Reflection;

namespace CloudAdminAPI.Access
{
    public class ProgramName
    {
        public const string EVENTLOGSOURCE = "Rocket Remote Desktop";
        public const string AppName = "Rocket Remote Desktop";
        public const string AppVersion = "18.0";
        public const string FriendlyName = "Rocket Remote Desktop 2025 (ARM64)";

        public const string PatchLevel = "Patch5";

        public static string BuildVersion()
        {
            // ToString(4) gives all four parts, major.minor.build.revision.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
        }

        public static string Fullname
        {
            get { return FriendlyName; }
        }

        public static string FullnameWithPatch
        {
            get
            {
                // A blank value, or the text null in any case, gives FriendlyName alone. Otherwise
                // a dash joins the two, so Patch5 gives FriendlyName followed by " - Patch5".
                if (string.IsNullOrEmpty(PatchLevel.Trim()) || PatchLevel.ToLower().Equals("null")) return FriendlyName;
                return FriendlyName + " - " + PatchLevel;
            }
        }
    }
}

using System;
using System.IO;
using CloudAdminCommon.Access;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Takes over the configuration files (profile, environments, settings) of the previous
    /// version, whose folder beside the user's application data is named after it.
    /// </summary>
    public class UpgradeConfigHelper
    {
        private const string OldFolderName = "Rocket Remote Desktop 2012";

        private static string OldConfigFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), OldFolderName); }
        }

        public static bool OldConfigFolderExists()
        {
            return Directory.Exists(OldConfigFolder);
        }

        public static bool NewConfigFolderExists()
        {
            return Directory.Exists(ProfileAccessor.GetCurrentUserEnvironmentPath);
        }

        /// <summary>
        /// Copies the old folder with its subfolders into the new one; files already there are
        /// kept.
        /// </summary>
        public void UpgradeConfigFiles()
        {
            CopyFolder(OldConfigFolder, ProfileAccessor.GetCurrentUserEnvironmentPath);
        }

        private static void CopyFolder(string source, string destination)
        {
            Directory.CreateDirectory(destination);
            foreach (string file in Directory.GetFiles(source))
            {
                string target = Path.Combine(destination, Path.GetFileName(file));
                if (!File.Exists(target))
                    File.Copy(file, target);
            }
            foreach (string folder in Directory.GetDirectories(source))
                CopyFolder(folder, Path.Combine(destination, Path.GetFileName(folder)));
        }
    }
}

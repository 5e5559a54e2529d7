using System;

namespace CloudAdminDataAccess.Scripts
{
    /// <summary>
    /// Installs a local SQL Server Express instance on Windows. SQL Server cannot be had here (the
    /// environments run on MariaDB), so no instance is ever found and an install is refused with
    /// the reason.
    /// </summary>
    public class EmbeddedInstall
    {
        private const string NotPossible = "A local SQL Server Express cannot be installed on this system. Install a MariaDB server and choose an existing server instead.";

        public bool DisableNetworkProtocols { get; set; }
        public string SysadminPassword { get; set; } = string.Empty;
        public bool UseSQLSecurityMode { get; set; }
        public string TargetComputer { get; set; } = string.Empty;
        public bool AutostartSQLBrowserService { get; set; }

        public static bool IsExpressInstalled()
        {
            return false;
        }

        public bool DownloadSetupFiles()
        {
            throw new PlatformNotSupportedException(NotPossible);
        }

        public bool InstallExpress()
        {
            throw new PlatformNotSupportedException(NotPossible);
        }

        /// <summary>
        /// Nothing is ever downloaded, so there is no setup file to remove.
        /// </summary>
        public void RemoveSetupFile()
        {
        }
    }
}

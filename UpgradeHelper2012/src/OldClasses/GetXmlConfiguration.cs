/*
 * Locates and reads the 2012 settings. SettingsFilePath returns CustomizedSettingsFilePath when
 * that is non-empty, and otherwise the settings file inside the user's application-data folder.
 * The typed getters read the application's appSettings. CryptoHelper moves a settings file between
 * its encrypted text on disk and an XmlDocument. All state here is static and shared by the whole
 * process.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// Where the 2012 version kept its files: the user's configuration folder, the settings file
    /// (or the one the upgrade names), and the values of the application's configuration.
    /// </summary>
    public class GetXmlConfiguration
    {
        private const string ProgramFolder = "Rocket Remote Desktop 2012";
        private const string SettingsFileName = "vRDConfig.xml";

        /// <summary>
        /// Setting this to a non-empty path redirects SettingsFilePath. Setting it back to empty
        /// restores the default location.
        /// </summary>
        public static string CustomizedSettingsFilePath = string.Empty;
        /// <summary>
        /// Null until a caller assigns a document.
        /// </summary>
        public static XmlDocument SettingsFile;
        public static bool OfflineMode;
        public static bool UpgradeSilent;
        public static bool ReadLicenseFromRegistry;

        public static string ConfigurationFolderUser
        {
            // ApplicationData is the user's roaming application-data folder, so each user has a
            // separate folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProgramFolder); }
        }

        public static string SettingsFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(CustomizedSettingsFilePath))
                    return CustomizedSettingsFilePath;

                return Path.Combine(ConfigurationFolderUser, SettingsFileName);
            }
        }

        public static string GetValueAsString(string key)
        {
            // A missing key gives an empty string, never null.
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }

        public static bool GetValueAsBoolean(string key)
        {
            bool result;
            // bool.TryParse ignores case, so "true" and "True" give true. "yes", "1", an empty
            // string and a missing key all give false.
            return bool.TryParse(GetValueAsString(key), out result) && result;
        }
    }

    /// <summary>
    /// The encrypted form of a settings file: its XML text, encrypted as a whole.
    /// </summary>
    public class CryptoHelper
    {
        public static SPResult DecryptWithPassword(string filePath, XmlDocument target)
        {
            try
            {
                // Any failure gives Fail_FileFormat and swallows the exception: an unreadable
                // file, a failed decryption or text that is not XML. The caller sees only the
                // code.
                target.LoadXml(prileno.vSIT.vSecureIT.Decrypt(File.ReadAllText(filePath)));
                return SPResult.Ok;
            }
            catch (Exception)
            {
                return SPResult.Fail_FileFormat;
            }
        }

        public static SPResult EncryptWithPassword(XmlDocument source, string filePath)
        {
            try
            {
                // File.WriteAllText replaces an existing file. Any failure, including an
                // unwritable path, is returned as Fail.
                File.WriteAllText(filePath, prileno.vSIT.vSecureIT.Encrypt(source.OuterXml));
                return SPResult.Ok;
            }
            catch (Exception)
            {
                return SPResult.Fail;
            }
        }
    }
}

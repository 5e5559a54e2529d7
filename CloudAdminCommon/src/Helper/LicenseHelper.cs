using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using CommonHelper.License;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminDataAccess;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Reads licence files and stores a licence with the environment. A file is accepted only
    /// when LicenseHandler.readLicense accepts it; nothing here makes up a licence.
    /// </summary>
    public class LicenseHelper
    {
        /// <summary>Evaluation licence a distribution may ship beside the program.</summary>
        private const string EvalLicenseFileName = "EvalLicense.xml";

        /// <summary>
        /// Imports the licence file into the current environment. Returns false (and says why)
        /// when the file cannot be read or is not a licence.
        /// </summary>
        public static bool ImportNewLicenseFromFile(string fileName, bool showMessages)
        {
            string text;
            try
            {
                text = File.ReadAllText(fileName);
                LicenseHandler.readLicense(text);
            }
            catch (Exception ex)
            {
                if (showMessages)
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, "License import", "The file " + fileName + " is not a valid license.", ex);
                return false;
            }

            ConfigDataAccessor.LicenseText = StampTimeBomb(text);
            if (showMessages && ConfigDataAccessor.RunInSilentMode)
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "License import", "The license " + fileName + " was imported.");
            return true;
        }

        /// <summary>
        /// The text of the licence chosen in the database wizard: the evaluation licence shipped
        /// beside the program, or the licence file given. An empty string when no usable licence
        /// is found.
        /// </summary>
        public static string GetLicenseText(bool useEvalLicense, string licenseFile)
        {
            string fileName = useEvalLicense ? Path.Combine(Application.StartupPath, EvalLicenseFileName) : licenseFile;
            try
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                    return string.Empty;
                string text = File.ReadAllText(fileName);
                LicenseHandler.readLicense(text);
                return text;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The licence text to store in a new environment. A time-limited licence gets its
        /// time bomb: installed at the data source's creation date, last logon now.
        /// </summary>
        public static string CreateLicenseString(string licenseText, IDataAccessor dataAccessor)
        {
            LicenseClass license = LicenseHandler.readLicense(licenseText);
            if (!license.IsTimeBombed || LicenseHandler.GetTimeBombInfoFromLicense(licenseText) != null)
                return licenseText;

            TimeBomb timeBomb = new TimeBomb(dataAccessor.GetCreateDate().Ticks, dataAccessor.GetCurrentDate().Ticks);
            return LicenseHandler.SetTimeBombInfoToLicense(licenseText, timeBomb);
        }

        /// <summary>
        /// Fetches the licence at the environment's licence location (file path or URL) and
        /// imports it when it is a valid licence different from the stored one. Returns true
        /// when a new licence was imported (the program then restarts).
        /// </summary>
        public static bool CheckForAutoLicenseUpdate(CommonEnvSettings settings, bool showMessages)
        {
            string text;
            try
            {
                Uri uri;
                if (Uri.TryCreate(settings.LicLocation, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    using (WebClient client = new WebClient())
                        text = client.DownloadString(uri);
                }
                else
                {
                    text = File.ReadAllText(settings.LicLocation);
                }
                LicenseHandler.readLicense(text);
            }
            catch (Exception ex)
            {
                if (showMessages)
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, "License update", "No valid license found at " + settings.LicLocation + ".", ex);
                return false;
            }

            string stored = ConfigDataAccessor.LicenseText;
            if (stored != null && (stored == text || StripTimeBomb(stored) == StripTimeBomb(text)))
                return false;

            ConfigDataAccessor.LicenseText = StampTimeBomb(text);
            return true;
        }

        /// <summary>
        /// A time-limited licence gets a time bomb before it is stored. The one of the licence
        /// stored so far is carried over, so that importing a licence again does not restart
        /// its time; without one the time starts now.
        /// </summary>
        private static string StampTimeBomb(string licenseText)
        {
            if (!LicenseHandler.readLicense(licenseText).IsTimeBombed || LicenseHandler.GetTimeBombInfoFromLicense(licenseText) != null)
                return licenseText;

            TimeBomb timeBomb = null;
            try
            {
                timeBomb = LicenseHandler.GetTimeBombInfoFromLicense(ConfigDataAccessor.LicenseText);
            }
            catch (Exception)
            {
            }
            if (timeBomb == null)
            {
                long now = DataAccessor.GetCurrentDate().Ticks;
                timeBomb = new TimeBomb(now, now);
            }
            return LicenseHandler.SetTimeBombInfoToLicense(licenseText, timeBomb);
        }

        /// <summary>
        /// The licence without the time bomb stamped into it, so that a stored licence is
        /// recognised as the same file.
        /// </summary>
        private static string StripTimeBomb(string licenseText)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(licenseText);
                System.Xml.XmlNode node = doc.SelectSingleNode("descendant::LicenseInfo");
                return node != null ? node.OuterXml : licenseText;
            }
            catch (Exception)
            {
                return licenseText;
            }
        }
    }
}

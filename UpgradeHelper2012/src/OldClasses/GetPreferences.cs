/*
 * Keeps preferences in one static Hashtable keyed by strings, mostly PreferencesTypes names. The
 * table is filled either from the database through ConfigDb or from the XML settings file plus a
 * license read from the registry. Until one of these loaders, UpdateConfigValue or the
 * ConfigValues setter creates it, the table is null. In that state the typed getters catch the
 * resulting exception and return their defaults. The getters turn missing or bad values into empty
 * strings, 0, false or null rather than throwing, except for non-numeric text in the Int32
 * getters. Writes go through AddValueToConfigs, which also records the value as an XML attribute,
 * or through UpdateConfigValue, which changes only the table.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UpgradeHelper2012.OldClasses
{

    /// <summary>
    /// Class to get access to stored values in configuration xml file or 
    /// in database
    /// </summary>
    public class GetPreferences
    {
        /// <summary>
        /// Path under HKEY_LOCAL_MACHINE from which ReadLicenseOffline reads the CoreLicense value,
        /// opened read-only.
        /// </summary>
        public const string VCC_REGISTRYKEY = @"Software\JALVOTRO\RemoteDesktop2018";

        private static Hashtable m_config;
        public static Hashtable ConfigValues
        {
            get { return m_config; }
            set { m_config = value; }
        }

        /// <summary>
        /// Written as the Version attribute on the root element that CreateRootElem builds.
        /// </summary>
        private const string CONFIGVER = "4.2";

        public static string GetValueAsString(PreferencesTypes key)
        {
            return GetValueAsString(key, true);
        }
        /// <summary>
        /// Missing or empty gives 0, "12" gives 12, and non-numeric text throws FormatException to
        /// the caller, since nothing here catches it.
        /// </summary>
        public static int GetValueAsInt32(PreferencesTypes key)
        {
            string res = GetValueAsString(key, true);
            if (string.IsNullOrEmpty(res))
            {
                return 0;
            }
            return Convert.ToInt32(res);
        }
        /// <summary>
        /// defaultVal is used only for a missing or empty value; non-numeric text still throws.
        /// </summary>
        public static int GetValueAsInt32(PreferencesTypes key, int defaultVal)
        {
            string res = GetValueAsString(key, true);
            if (string.IsNullOrEmpty(res))
            {
                return defaultVal;
            }
            return Convert.ToInt32(res);
        }

        /// <summary>
        /// Looks up the enum's name. A null table or a stored value that is not a string ends in
        /// the catch and gives an empty string.
        /// </summary>
        public static string GetValueAsString(PreferencesTypes key, bool logError)
        {
            try
            {
                if (!m_config.ContainsKey(key.ToString()))
                {
                    return string.Empty;
                }
                string res = (string)m_config[key.ToString()];
                if (res == null)
                {
                    res = string.Empty;
                }
                return res;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The stored value must be Base64 text of an XmlSerializer document for typeOfObject. A
        /// missing key, bad Base64 or a deserialization error all return null.
        /// </summary>
        public static object GetValueAsObject(PreferencesTypes key, Type typeOfObject, bool logError)
        {
            try
            {
                if (!m_config.ContainsKey(key.ToString()))
                {
                    return null;
                }

                string encodedObj = (string)m_config[key.ToString()];
                if (encodedObj == null)
                {
                    return null;
                }

                MemoryStream ms = new MemoryStream(Convert.FromBase64String(encodedObj));
                XmlSerializer xs = new XmlSerializer(typeOfObject);
                return xs.Deserialize(ms);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool GetValueAsBoolean(PreferencesTypes key)
        {
            return GetValueAsBoolean(key, true);
        }
        /// <summary>
        /// "0" or "false" in any case gives false, "1" or "true" gives true, and missing or empty
        /// gives false. Other text such as "yes" makes Convert.ToBoolean throw, which is caught and
        /// gives false.
        /// </summary>
        public static bool GetValueAsBoolean(PreferencesTypes key, bool logError)
        {
            try
            {
                string val = string.Empty;
                if (m_config.ContainsKey(key.ToString()))
                    val = Convert.ToString(m_config[key.ToString()]);
                if (string.IsNullOrEmpty(val))
                    val = "false";
                if (val == "0" || val.ToLower() == "false")
                    val = "false";
                if (val == "1" || val.ToLower() == "true")
                    val = "true";
                return Convert.ToBoolean(val);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void AddValueToConfigs(XmlDocument xmlDoc, XmlNode curr, string configKey, string configValue)
        {
            AddValueToConfigs(xmlDoc, curr, configKey, configValue, false);
        }
        /// <summary>
        /// The XML attribute is appended before the table is touched. Hashtable.Add throws on a key
        /// already present, and in that case the attribute has already been added to the node.
        /// </summary>
        public static void AddValueToConfigs(XmlDocument xmlDoc, XmlNode curr, string configKey, string configValue, bool storeOnlyInXml)
        {
            XmlAttribute attribute = xmlDoc.CreateAttribute(configKey);
            attribute.Value = configValue;
            curr.Attributes.Append(attribute);

            if (!storeOnlyInXml) //In most case it will store only in xml file, not in vCC database
                m_config.Add(configKey, configValue);
        }

        /// <summary>
        /// Builds an empty settings document with fixed child sections. The Preferences element is
        /// left for InitializeSettingsFile to add.
        /// </summary>
        public static void CreateRootElem(XmlDocument xmlDoc)
        {
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-16", null));
            XmlElement root = xmlDoc.CreateElement("vRDConfig");
            XmlAttribute attribute = xmlDoc.CreateAttribute("Version");
            attribute.Value = CONFIGVER;
            root.Attributes.Append(attribute);
            root.AppendChild(xmlDoc.CreateElement("Credentials"));
            root.AppendChild(xmlDoc.CreateElement("Connections"));
            root.AppendChild(xmlDoc.CreateElement("Folders"));
            root.AppendChild(xmlDoc.CreateElement("IndexTable"));
            root.AppendChild(xmlDoc.CreateElement("History"));
            root.AppendChild(xmlDoc.CreateElement("ExternalApps"));
            xmlDoc.AppendChild(root);
        }

        /// <summary>
        /// A String value is used directly. Any other kind is cast to a string array and joined, so
        /// {"AB","CD"} becomes "ABCD". A missing key or value ends in the catch with an empty
        /// license, which then falls back to ProfileData.
        /// </summary>
        public static void ReadLicenseOffline()
        {
            string licenseCode = string.Empty;
            RegistryKey key = null;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(VCC_REGISTRYKEY, false);
                if (key.GetValueKind(PreferencesTypes.CoreLicense.ToString()) == RegistryValueKind.String)
                {   // typical case
                    licenseCode = (string)key.GetValue(PreferencesTypes.CoreLicense.ToString(), string.Empty);
                }
                else
                {   // in the past this was stored with entries in a string array; subsequent added licenses were added as new array entries
                    // thus we read all entries and sum them up
                    foreach (string part in (string[])key.GetValue(PreferencesTypes.CoreLicense.ToString()))
                    {
                        licenseCode += part;
                    }
                }
            }
            catch (Exception)
            {
                licenseCode = string.Empty;
            }
            finally
            {
                if (key != null)
                    key.Close();
                key = null;
            }
            if (string.IsNullOrEmpty(licenseCode))
            {
                licenseCode = ProfileData.GetValueAsString(ProfileKeys.License);
            }
            else
            {
                // Marks that the license came from the registry, and not from the profile
                // fallback.
                GetXmlConfiguration.ReadLicenseFromRegistry = true;
            }
            // Add throws if CoreLicense is already in the table, which is why
            // LoadConfigurationFromDatabase clears the table before calling this.
            m_config.Add(PreferencesTypes.CoreLicense.ToString(), licenseCode);
        }

        /// <summary>
        /// With database true, the whole table is replaced by what ConfigDb returns. With false,
        /// the table is cleared, the license read, and then the settings file merged in. False is
        /// returned only when the user declines to create a missing settings file. Errors while
        /// reading the file show a message and still return true.
        /// </summary>
        public static bool LoadConfigurationFromDatabase(string connectionString, bool database)
        {
            if (!database)
            {
                if (m_config == null)
                    m_config = new Hashtable();
                else
                    m_config.Clear();

                // Running before InitializeSettingsFile means the registry or profile license
                // stays, because the settings merge skips keys already in the table.
                ReadLicenseOffline();

                try
                {
                    string settingsFileName = GetXmlConfiguration.SettingsFilePath;
                    // A document already held by GetXmlConfiguration is reused; the file on disk
                    // is loaded only when none is held.
                    XmlDocument xmlDoc = GetXmlConfiguration.SettingsFile;
                    if (xmlDoc == null)
                    {
                        xmlDoc = new XmlDocument();
                        if (new FileInfo(settingsFileName).Exists)
                        {
                            xmlDoc.Load(settingsFileName);
                        }
                        else
                        {
                            if (MessageBox.Show("Settings file not found", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                            {
                                Application.Exit();
                                return false;
                            }
                            CreateRootElem(xmlDoc);
                        }
                    }

                    // A protection mode of 1 is written only if the document has no Preferences
                    // element yet.
                    InitializeSettingsFile(xmlDoc, 1);
                    #region Special Code
                    // Save to file
                    xmlDoc.Save(settingsFileName);
                    #endregion
                }
                catch (Exception)
                {
                    MessageBox.Show("Error reading configuration file", "Error");
                }
            }
            else
            {
                m_config = ConfigDb.LoadConfigurationValues(connectionString);
            }
            return true;
        }
        /// <summary>
        /// A new Preferences element gets ProtectionMode with storeOnlyInXml set, but the copy loop
        /// below still brings it into the table as an attribute. Keys already in the table keep
        /// their values. A document with no root element throws here, which
        /// LoadConfigurationFromDatabase catches.
        /// </summary>
        public static void InitializeSettingsFile(XmlDocument xmlDoc, int protectionMode)
        {
            if (m_config == null)
                m_config = new Hashtable();

            XmlNode settings = xmlDoc.DocumentElement["Preferences"];
            if (settings == null)
            {
                settings = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("Preferences"));
                AddValueToConfigs(xmlDoc, settings, PreferencesTypes.ProtectionMode.ToString(), protectionMode.ToString(), true);
            }

            foreach (XmlAttribute item in settings.Attributes)
            {
                if (!m_config.Contains(item.Name))
                {
                    m_config.Add(item.Name, item.Value);
                }
            }
        }

        /// <summary>
        /// Changes only the in-memory table; nothing is written to the XML document or the
        /// database.
        /// </summary>
        public static void UpdateConfigValue(string key, string val)
        {
            if (m_config == null)
                m_config = new Hashtable();

            if (m_config.Contains(key))
            {
                m_config[key] = val;
            }
            else
            {
                m_config.Add(key, val);
            }
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using CommonHelper.Helper;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// Process-wide static cache of the per-user XML profile; the document and the table load once
    /// and are shared by every caller.
    /// </summary>
    public class ProfileData
    {
        #region Public Properties

        /// <summary>
        /// Holds the profile data
        /// </summary>
        private static Hashtable m_Data = null;
        /// <summary>
        /// The actual Hashtable
        /// </summary>
        public static Hashtable UserProfileData
        {
            // Loads on first read. If loading fails the application exits, so later reads may hit
            // a null document.
            get
            {
                if (ProfileData.m_Data == null)
                {
                    ProfileData.m_Data = LoadProfile();
                }

                return ProfileData.m_Data;
            }
            set
            {
                ProfileData.m_Data = value;
            }
        }

        private static string m_ProfileFilePath = string.Empty;
        public static string DefaultProfileFileName = "profile.xml";
        public static string ProfileFilePath
        {
            get
            {
                // An explicitly set path wins; otherwise the file is profile.xml in the user
                // configuration folder.
                if(!string.IsNullOrEmpty(m_ProfileFilePath))
                {
                    return m_ProfileFilePath;
                }

                return Path.Combine(GetXmlConfiguration.ConfigurationFolderUser, DefaultProfileFileName);
            }
            set
            {
                m_ProfileFilePath = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The Key of the Data you want queried, returns the default value if the value isn't found or is not convertible
        /// </summary>
        /// <param name="key">The Key you want queried</param>
        public static int GetValueAsInt32(ProfileKeys key, int defaultValue)
        {
            // Missing keys and values that do not convert both return defaultValue; a stored "abc"
            // gives the default, not an exception.
            try
            {
                if (ProfileData.UserProfileData.ContainsKey(key.ToString()))
                {
                    return Convert.ToInt32(ProfileData.UserProfileData[key.ToString()]);
                }
            }
            catch(Exception)
            {
                return defaultValue;
            }

            return defaultValue;
        }
        public static int GetValueAsInt32(ProfileKeys key)
        {
            return GetValueAsInt32(key,0);
        }


        /// <summary>
        /// The Key of the Data you want queried, returns the default value if the value isn't found or is not convertible
        /// </summary>
        /// <param name="key">The Key you want queried</param>
        public static string GetValueAsString(ProfileKeys key, string defaultValue)
        {
            try
            {
                if (ProfileData.UserProfileData.ContainsKey(key.ToString()))
                {
                    return Convert.ToString(ProfileData.UserProfileData[key.ToString()]);
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }

            return defaultValue;
        }
        public static string GetValueAsString(ProfileKeys key)
        {
            return GetValueAsString(key, string.Empty);
        }

        /// <summary>
        /// The Key of the Data you want queried, returns the default value if the value isn't found or is not convertible
        /// </summary>
        /// <param name="key">The Key you want queried</param>
        public static bool GetValueAsBoolean(ProfileKeys key, bool defaultValue)
        {
            // Convert.ToBoolean on a string accepts only "True" or "False" in any case; "1" or
            // "yes" falls back to the default.
            try
            {
                if (ProfileData.UserProfileData.ContainsKey(key.ToString()))
                {
                    return Convert.ToBoolean(ProfileData.UserProfileData[key.ToString()]);
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }

            return defaultValue;
        }
        public static bool GetValueAsBoolean(ProfileKeys key)
        {
            return GetValueAsBoolean(key, false);
        }

        /// <summary>
        /// Loads the Profile, if not existing it creates a new document
        /// </summary>
        public static Hashtable LoadProfile()
        {
            try
            {
                // The document is parsed only once per process; later calls rebuild the table from
                // the document already held.
                if (ProfileData.ProfileXmlData == null)
                {
                    ProfileData.ProfileXmlData = new XmlDocument();

                    FileInfo fi = new FileInfo(ProfileFilePath);
                    if (fi.Exists)
                    {
                        ProfileData.ProfileXmlData.Load(ProfileFilePath);
                    }
                    else
                    {
                        // A missing file produces an empty Profile root in memory only; nothing is
                        // written until a value is set or deleted.
                        ProfileData.ProfileXmlData.AppendChild(ProfileData.ProfileXmlData.CreateXmlDeclaration("1.0", "utf-16", null));
                        ProfileData.ProfileXmlData.AppendChild(ProfileData.ProfileXmlData.CreateElement("Profile"));
                    }
                }
            }
            catch (Exception e)
            {
                // The first argument is the message body and the second the caption. After Exit
                // the unreadable document is dropped and an empty table is returned.
                System.Windows.Forms.MessageBox.Show("Profile data corrupt", "Can't read the profile data: " + e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Windows.Forms.Application.Exit();
                ProfileData.ProfileXmlData = null;
                return new Hashtable();
            }

            return LoadValuesFromProfile(ProfileData.ProfileXmlData);
        }

        private static Hashtable LoadValuesFromProfile(XmlDocument xmlDoc)
        {
            Hashtable returnTable = new Hashtable();

            // All values are attributes of a single Data element under the root; it is created
            // when absent so later writes have a target.
            XmlNode profData = xmlDoc.DocumentElement["Data"];
            if (profData == null)
            {
                profData = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("Data"));
            }

            foreach (XmlAttribute attr in profData.Attributes)
            {
                // Attribute names in one element are unique by XML rules, so this check only
                // guards the Add.
                if (!returnTable.Contains(attr.Name))
                {
                    returnTable.Add(attr.Name, attr.Value);
                }
            }

            // With no stored LCID, uses the installer language from the registry, then the UI
            // culture, and saves whatever it picked.
            if (!returnTable.ContainsKey(ProfileKeys.LCID.ToString()))
            {
                string sLatestUsedLcid = string.Empty;

                try
                {
                    RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\JALVOTRO\\RemoteDesktop2018", false);
                    if (regKey != null)
                    {
                        // A missing value returns null, which converts to an empty string, so the
                        // culture fallback below is used.
                        sLatestUsedLcid = Convert.ToString(regKey.GetValue("Installer Language", null));
                    }
                }
                catch (Exception)
                {
                }

                // use ui culture, german or english
                if (string.IsNullOrEmpty(sLatestUsedLcid))
                {
                    sLatestUsedLcid = Thread.CurrentThread.CurrentUICulture.LCID.ToString();
                    // Keeps 1031 and maps every other UI culture to 1033, for example 1036 becomes
                    // 1033.
                    if (sLatestUsedLcid != "1031")
                    {
                        sLatestUsedLcid = "1033";
                    }
                }

                // Written into returnTable and into the document, and the file is saved, so the
                // defaults persist after the first load.
                SetValue(returnTable, ProfileKeys.LCID, sLatestUsedLcid);
            }

            if (!returnTable.ContainsKey(ProfileKeys.ImportExportDelimiter.ToString()))
            {
                // Defaults are also saved to the file on first load, so they appear there from
                // then on.
                SetValue(returnTable, ProfileKeys.ImportExportDelimiter, ";");
            }

            if (!returnTable.ContainsKey(ProfileKeys.IconSize.ToString()))
            {
                SetValue(returnTable, ProfileKeys.IconSize, "0");
            }

            if (!returnTable.ContainsKey(ProfileKeys.SaveTree.ToString()))
            {
                SetValue(returnTable, ProfileKeys.SaveTree, true.ToString());
            }

            if (!returnTable.ContainsKey(ProfileKeys.SaveLastSelected.ToString()))
            {
                SetValue(returnTable, ProfileKeys.SaveLastSelected, true.ToString());
            }
         
            return returnTable;
        }

        /// <summary>
        /// Not supported, always returns null
        /// </summary>
        /// <param name="xmlDoc">Unused</param>
        public static Hashtable LoadProfile(XmlDocument xmlDoc)
        {
            // Kept for signature compatibility only; the document argument is ignored.
            return null;
        }

        /// <summary>
        /// Removes a key and its value from the profile
        /// </summary>
        /// <param name="key">The key to remove</param>
        public static void DeleteKey(ProfileKeys key)
        {
            try
            {
                // Nothing to delete before the profile has been loaded.
                if (ProfileData.ProfileXmlData == null)
                {
                    return;
                }

                XmlNode profData = ProfileData.ProfileXmlData.DocumentElement["Data"];
                if (profData == null)
                {
                    profData = ProfileData.ProfileXmlData.DocumentElement.AppendChild(ProfileData.ProfileXmlData.CreateElement("Data"));
                }

                if (profData.Attributes[key.ToString()] != null)
                {
                    profData.Attributes.Remove(profData.Attributes[key.ToString()]);
                }

                // Throws if the table was never loaded, and the empty catch then skips the save,
                // so the removal stays in the document only.
                if (ProfileData.m_Data.ContainsKey(key.ToString()))
                {
                    ProfileData.m_Data.Remove(key.ToString());
                }
                string directory = CommonHelper.Helper.Files.GetDirectoryFromPath(ProfileData.ProfileFilePath);

                // Creates the profile folder before saving so a first save into a new user folder
                // does not fail.
                DirectoryInfo di = new FileInfo(ProfileData.ProfileFilePath).Directory;
                if (!di.Exists)
                {
                    di.Create();
                }

                ProfileData.ProfileXmlData.Save(ProfileData.ProfileFilePath);

            }
            catch (Exception) { }
        }


        /// <summary>
        /// write a value to the profile
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="val">the value</param>
        /// <returns>true if successful, false if not</returns>
        public static bool SetValue(ProfileKeys key, bool val)
        {
            return SetValue(key, val.ToString());
        }

        /// <summary>
        /// write a value to the profile
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="val">the value</param>
        /// <returns>true if successful, false if not</returns>
        public static bool SetValue(ProfileKeys key, int val)
        {
            return SetValue(key, val.ToString());
        }

        /// <summary>
        /// write a value to the profile
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="val">the value</param>
        /// <returns>true if successful, false if not</returns>
        public static bool SetValue(ProfileKeys key, string val)
        {
            // Writes into the shared cache; if it is still null, a throwaway table is used instead
            // and the cache stays unset.
            return SetValue(ProfileData.m_Data, key, val);
        }

        /// <summary>
        /// write a value to the profile
        /// </summary>
        /// <param name="hash">The hashtable of the profile, might be null</param>
        /// <param name="key">The Key to set</param>
        /// <param name="val">The value to set</param>
        /// <returns>True if successfull, false if file wasn't saved</returns>
        public static bool SetValue(Hashtable hash, ProfileKeys key, string val)
        {
            try
            {
                // Returns false without writing when no profile document has been loaded.
                if (ProfileData.ProfileXmlData == null)
                {
                    return false;
                }

                XmlNode profData = ProfileData.ProfileXmlData.DocumentElement["Data"];
                if (profData == null)
                {
                    profData = ProfileData.ProfileXmlData.DocumentElement.AppendChild(ProfileData.ProfileXmlData.CreateElement("Data"));
                }

                // Adds the attribute if missing, otherwise overwrites it, so each key appears at
                // most once.
                if (profData.Attributes[key.ToString()] == null)
                {
                    XmlAttribute xatt = ProfileData.ProfileXmlData.CreateAttribute(key.ToString());
                    xatt.Value = val;
                    profData.Attributes.Append(xatt);
                }
                else
                {
                    profData.Attributes[key.ToString()].Value = val;
                }

                // A new table here is local and is dropped after the call; only the XML document
                // and the file keep the value.
                if (hash == null)
                {
                    hash = new Hashtable();
                }

                if (hash.ContainsKey(key.ToString()))
                {
                    hash[key.ToString()] = val;
                }
                else
                {
                    hash.Add(key.ToString(), val);
                }

                string directory = CommonHelper.Helper.Files.GetDirectoryFromPath(ProfileData.ProfileFilePath);

                DirectoryInfo di = new FileInfo(ProfileData.ProfileFilePath).Directory;
                if (!di.Exists)
                {
                    di.Create();
                }

                // Every single set saves the whole file, so setting many keys writes it many
                // times.
                ProfileData.ProfileXmlData.Save(ProfileData.ProfileFilePath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }



        #endregion

        /// <summary>
        /// Hold the profile xml file
        /// </summary>
        private static XmlDocument ProfileXmlData = null;
    }
}

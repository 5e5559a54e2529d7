/*
 * Saves and loads an XmlDataStruct wrapped in a SettingsData envelope, which is written to a file
 * as XML, with the payload optionally encrypted using a password. Saving stamps the envelope with
 * the encryption flag and FileDataAccessor.FileVersion, then stores the payload in Data as either
 * an encrypted string or an XML string. Loading reverses this and picks the decryption routine
 * from the stored scheme version. CheckSettingsFile and LoadSettingsData read only the envelope,
 * and read failures become null or Invalid results rather than exceptions.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonHelper.Helper;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using System.IO;
using CloudAdminAPI;

namespace CloudAdminDataAccess {
    public class SettingsHelper {
        /// <summary>
        /// Forwards to the full overload with an empty password.
        /// </summary>
        public static void SaveDataToSettings(IWin32Window owner, XmlDataStruct data, SettingsData settings, bool encrypt, string filename) {
            SaveDataToSettings(owner, data, settings, encrypt, String.Empty, filename);
        }
        /// <summary>
        /// The caller's settings object is changed in place: Encrypted, SchemeVersion and Data are
        /// overwritten before serialization, so it ends up matching what was written.
        /// </summary>
        public static void SaveDataToSettings(IWin32Window owner, XmlDataStruct data, SettingsData settings, bool encrypt, string password, string filename) {
            settings.Encrypted = encrypt;
            settings.SchemeVersion = FileDataAccessor.FileVersion;
            if (encrypt) {
                settings.Data = CryptoHelper2.EncryptToString(data, password);
            } else {
                settings.Data = SerializerFunctions.GetXmlForObject(typeof(XmlDataStruct), data);
            }
            StreamWriter wr = null;
            try {
                XmlSerializer ser = new XmlSerializer(settings.GetType());
                // The false argument truncates an existing file instead of appending to it.
                wr = new StreamWriter(filename, false);
                ser.Serialize(wr, settings);
            } catch (Exception ex) {
                // The failure is shown through the message system with owner as the parent window,
                // and the method returns normally without rethrowing.
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, String.Format("SAVE ERROR {0}", filename), ex);
                return;
            } finally {
                if (wr != null) {
                    wr.Close();
                }
            }
        }
        /// <summary>
        /// Returns Invalid if the envelope cannot be deserialized, Encrypted if it is flagged as
        /// encrypted, and Unknown otherwise; internalSettings is assigned only in the unencrypted
        /// case when the property exists.
        /// </summary>
        public static CheckSettingsTypes CheckSettingsFile(string filename, ref string internalSettings) {
            StreamReader rd = null;
            SettingsData data = null;
            try {
                XmlSerializer xs = new XmlSerializer(typeof(SettingsData));
                rd = new StreamReader(filename);
                data = (SettingsData)xs.Deserialize(rd);
            } catch (Exception) {
            } finally {
                if (rd != null) {
                    rd.Close();
                }
            }
            if (data == null) {
                return CheckSettingsTypes.Invalid;
            }
            if (data.Encrypted) {
                return CheckSettingsTypes.Encrypted;
            }
            // The same file is opened a second time through FileDataAccessor so the internal
            // user-settings property can be read from it.
            FileDataAccessor da = new FileDataAccessor(filename);
            IPropertiesItemData settingsData = da.PropertiesGet(Guid.Empty, Guid.Empty, BaseIds.NodeRolePropertyIds.UserSettings_Internal);
            if (settingsData != null) {
                internalSettings = settingsData.XmlData;
            }
            return CheckSettingsTypes.Unknown;
        }
        /// <summary>
        /// This overload and the two below it all forward to the full overload and discard
        /// readError; only the third one passes a password through.
        /// </summary>
        public static XmlDataStruct LoadDataFromSettingsFile(IWin32Window owner, string filename, out int schemeVersion) {
            bool error;
            return LoadDataFromSettingsFile(owner, filename, String.Empty, false, out schemeVersion, out error);
        }
        public static XmlDataStruct LoadDataFromSettingsFile(IWin32Window owner, string filename, bool doNotReadContent, out int schemeVersion) {
            bool error;
            return LoadDataFromSettingsFile(owner, filename, String.Empty, doNotReadContent, out schemeVersion, out error);
        }
        public static XmlDataStruct LoadDataFromSettingsFile(IWin32Window owner, string filename, string password, bool doNotReadContent, out int schemeVersion) {
            bool error;
            return LoadDataFromSettingsFile(owner, filename, password, doNotReadContent, out schemeVersion, out error);
        }
        /// <summary>
        /// Returns null both when the envelope cannot be read, which sets readError, and when
        /// doNotReadContent is set; in that second case schemeVersion is still filled, so a call
        /// with doNotReadContent can be used to read only the version.
        /// </summary>
        public static XmlDataStruct LoadDataFromSettingsFile(IWin32Window owner, string filename, string password, bool doNotReadContent, out int schemeVersion, out bool readError) {
            readError = false;
            schemeVersion = 0;
            Exception error = null;
            StreamReader rd = null;
            SettingsData data = null;
            try {
                XmlSerializer xs = new XmlSerializer(typeof(SettingsData));
                rd = new StreamReader(filename);
                data = (SettingsData)xs.Deserialize(rd);
                if (data != null) {
                    schemeVersion = data.SchemeVersion;
                }
            } catch (Exception ex) {
                readError = true;
                error = ex;
            } finally {
                if (rd != null) {
                    rd.Close();
                }
            }
            if (data == null) {
                return null;
            }
            if (doNotReadContent) {
                return null;
            }
            XmlDataStruct structData;
            if (data.Encrypted) {
                // Files with scheme version 5 go through CryptoHelper.DecryptWithPassword, and
                // every other version uses CryptoHelper2, the same class that SaveDataToSettings
                // encrypts with.
                if (schemeVersion == 5) {
                    structData = (XmlDataStruct)CryptoHelper.DecryptWithPassword(data.Data, ref error, password);
                } else {
                    structData = CryptoHelper2.DecryptFromString<XmlDataStruct>(data.Data, password, ref error);
                }
            } else {
                // An unencrypted payload is parsed directly, and the password is ignored.
                structData = (XmlDataStruct)SerializerFunctions.GetObjectFromXml(typeof(XmlDataStruct), data.Data);
            }
            return structData;
        }
        /// <summary>
        /// Returns the raw envelope without decoding Data, or null if the file cannot be opened or
        /// deserialized.
        /// </summary>
        public static SettingsData LoadSettingsData(IWin32Window owner, string filename) {
            StreamReader rd = null;
            SettingsData data = null;
            try {
                XmlSerializer xs = new XmlSerializer(typeof(SettingsData));
                rd = new StreamReader(filename);
                data = (SettingsData)xs.Deserialize(rd);
            } catch (Exception) {
            } finally {
                if (rd != null) {
                    rd.Close();
                }
            }
            return data;
        }
    }
}

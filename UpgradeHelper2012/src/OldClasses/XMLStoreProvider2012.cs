/*
 * Loads a settings store kept as one XML document and turns its records into parameter objects for
 * credentials, folders, connections, external applications, history and icons. The document has
 * sections named Credentials, Connections, Folders, IndexTable, History and ExternalApps. Each
 * record's parent and sort position sit in an IndexTable Item with the same Id, so most getters
 * read the record first and then its index entry. OpenConnection loads the file or creates an
 * empty document and upgrades 4.0 and 4.1 files to 4.2. A nesting counter lets callers share one
 * loaded document, and CloseConnection writes it back only on the outermost close, and only when
 * something marked it as changed. The getters read m_XmlDoc directly, so they need a successful
 * OpenConnection first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace UpgradeHelper2012.OldClasses
{
	/// <summary>
	/// Provider over the XML settings format at version 4.2. Open and close calls are counted,
	/// migration happens on load, and the read methods resolve hierarchy, credentials and tab
	/// colours through the IndexTable.
	/// </summary>
	public class XMLStoreProvider2012 : OldClasses.IStoreProvider
	{
		/// <summary>
		/// The whole settings document. It is null until OpenConnection loads it, and it is set
		/// back to null whenever a load, decrypt or version check fails, so the next OpenConnection
		/// starts from the file again.
		/// </summary>
		private XmlDocument m_XmlDoc;
		private string m_SettingFolder; // the folder where we store the setting files
		private string m_SettingFilePath; // Full path to the current loaded setting file (normal XML or encrypted file)
		/// <summary>
		/// Current user's full name in lower case. CreateRootFolders writes it into the
		/// LastUpdateBy element of each root folder it creates.
		/// </summary>
		private string m_UserFullName;
		/// <summary>
		/// When true, version upgrades neither prompt nor mark the document for saving, an
		/// unsupported version fails without a message box, Initialize does not publish the
		/// document, and GetCredentials decodes stored passwords through the decryptors instead of
		/// plain base64.
		/// </summary>
		private bool m_ExportImport;
		/// <summary>
		/// Chooses between the decrypt/encrypt helpers and plain XmlDocument Load/Save in
		/// OpenConnection and CloseConnection.
		/// </summary>
		private bool m_Encrypt;

		/// <summary>
		/// Nesting depth of OpenConnection calls. Only the call that finds it at zero loads the
		/// document, and only a CloseConnection at depth one or less saves and resets it.
		/// </summary>
		private int m_ConnCount;
		/// <summary>
		/// Marks the in-memory document as changed: set by migrations, by creating a new document
		/// and by adding root folders. CloseConnection writes the file only while it is true.
		/// </summary>
		private bool m_bNeedSave;

		private const int TS_PERF_DISABLE_WALLPAPER = 1;
		private const int TS_PERF_DISABLE_FULLWINDOWDRAG = 2;
		private const int TS_PERF_DISABLE_THEMING = 8;

		/// <summary>
		/// Version written to new documents and the target of the upgrade chain. After migration,
		/// OpenConnection rejects any document whose Version attribute differs from this.
		/// </summary>
		private const string CONFIGVER = "4.2";

		/// <summary>
		/// Takes the full path of the settings file and derives its folder from it. The folder is
		/// created on save if missing. Both mode flags start off, so plain XML and the interactive
		/// upgrade path are the defaults.
		/// </summary>
		public XMLStoreProvider2012(string settingsFile)
		{
			m_SettingFilePath = settingsFile;
			m_SettingFolder = CommonHelper.Helper.Files.GetDirectoryFromPath(m_SettingFilePath);
			m_ExportImport = false;
			m_Encrypt = false;

			this.m_UserFullName = CloudAdminAPI.User.vCCUser.GetUserIdentity().FullName.ToLower();
		}

		public bool IgnoreErrorOnRootFolders = false;		
		private bool m_GetAllCredentialsForPwdChange = false;
		public bool GetAllCredentialsForPwdChange
		{
			set { this.m_GetAllCredentialsForPwdChange = value; }
		}

		#region XML Write Helper methods
		/// <summary>
		/// Creates the attribute through m_XmlDoc so it belongs to the same document as the parent.
		/// A node created by another XmlDocument could not be appended. The parent must be an
		/// element, or Attributes is null.
		/// </summary>
		private void AddNewAttribute(XmlNode parent, string attribName, string value)
		{
			XmlAttribute nAttrib = this.m_XmlDoc.CreateAttribute(attribName);
			nAttrib.Value = value;
			parent.Attributes.Append(nAttrib);
		}

		/// <summary>
		/// Appends a new child element holding one text node, without checking for an existing
		/// child of the same name. The migrations rely on this to add elements blindly. An empty
		/// text still yields an element that reads back as an empty string.
		/// </summary>
		private void AddNewElement(XmlNode parent, string elemName, string text)
		{
			XmlElement nElement = this.m_XmlDoc.CreateElement(elemName);
			nElement.AppendChild(this.m_XmlDoc.CreateTextNode(text));
			parent.AppendChild(nElement);
		}

		/// <summary>
		/// Selects the first text node under the first matching child. It returns an empty string
		/// when the element is missing or has no text. Callers pass the result straight to
		/// XmlConvert, which throws on an empty string, so a missing numeric or boolean element
		/// fails the whole read unless the caller checks IsNullOrEmpty first, as done for Monitor.
		/// </summary>
		private string GetElementText(XmlNode parent, string elemName)
		{
			XmlNode elemNullable = parent.SelectSingleNode(elemName + "/text()");

			if (elemNullable == null)
				return "";
			else
				return elemNullable.Value;
		}

		/// <summary>
		/// True only when the element exists and contains text. An element that is present but
		/// empty counts as absent. GetFolder uses this to tell apart records that carry
		/// synchronization or credential fields.
		/// </summary>
		private bool ExistElement(XmlNode parent, string elemName)
		{
			return (parent.SelectSingleNode(elemName + "/text()") != null);
		}

		/// <summary>
		/// Updates only an existing child: the indexer returns the first child element with that
		/// name, and nothing happens when there is none. It rewrites the first text node, or adds
		/// one when the element is empty.
		/// </summary>
		private void SetElementText(XmlNode parent, string elemName, string text)
		{
			XmlNode childElem = parent[elemName];
			if (childElem != null)
			{
                XmlNode elemToSet = parent.SelectSingleNode(elemName + "/text()");
                if (elemToSet == null)
				    childElem.AppendChild(this.m_XmlDoc.CreateTextNode(text));
                else
                    elemToSet.Value = text;
			}
		}

		/// <summary>
		/// Finds the highest OrderNum among IndexTable items with the same parent and Type and adds
		/// one. With no such items it returns 1. Example: sibling OrderNums 1, 4 and 2 give 5. A
		/// missing or non-numeric OrderNum attribute throws.
		/// </summary>
		private int GetNextOrderNum(int parentItemId, string type)
		{
			XmlNodeList nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"" + type + "\"]");
			int result = 0;

			foreach (XmlNode elem in nodeList)
			{
				int currNum = XmlConvert.ToInt32(elem.Attributes["OrderNum"].Value);

				if (currNum > result)
					result = currNum;
			}

			result++;

			return result;
		}

		/// <summary>
		/// Finds the largest Id over every IndexTable item, whatever its Type, and adds one, so ids
		/// are unique across all item kinds. An empty table gives 1, and ids 3 and 7 give 8. The
		/// negative and zero root folder ids are not entries in the IndexTable, so they never lower
		/// or raise the result.
		/// </summary>
		private int GetNextItemID()
		{
			XmlNodeList nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item");
			int result = 0;

			foreach (XmlNode elem in nodeList)
			{
				int currId = XmlConvert.ToInt32(elem.Attributes["Id"].Value);

				if (currId > result)
					result = currId;
			}

			result++;

			return result;
		}

		/// <summary>
		/// Sets references to a credentials id to 0 once that credential is gone. Folders are
		/// matched and updated through their CredId attribute. Connections are matched on the
		/// CredId, TSGCredId or VNCProxyCredId attribute, and the child element of the same name is
		/// set to 0. SetElementText leaves a connection unchanged when that child is missing.
		/// </summary>
		private void CorrectCredentialsIds(int credentialsId)
		{
			XmlNodeList nodeList;

			// update related folders
			nodeList = this.m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder[@CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode elem in nodeList)
			{
				elem.Attributes["CredId"].Value = XmlConvert.ToString(0);
			}

			// update related connections
			nodeList = this.m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[@CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode elem in nodeList)
			{
				SetElementText(elem, "CredId", XmlConvert.ToString(0));
			}

			// update related RDP Gateway Credential Ids
			nodeList = this.m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[@TSGCredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode elem in nodeList)
			{
				SetElementText(elem, "TSGCredId", XmlConvert.ToString(0));
			}

			// update related VNC Proxy Credential Ids
			nodeList = this.m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[@VNCProxyCredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode elem in nodeList)
			{
				SetElementText(elem, "VNCProxyCredId", XmlConvert.ToString(0));
			}
		}
		#endregion

		#region OpenConnection, CloseConnection (XML Load, Encrypt/Decrypt)
        /// <summary>
        /// Builds an empty document at CONFIGVER with one empty container per section. The
        /// declaration is appended before the root element because XmlDocument only accepts a
        /// declaration as the first node. Root folders are not created here; Initialize adds them
        /// through CreateRootFolders. No IconSettings element is added, and GetIcons treats its
        /// absence as no icons.
        /// </summary>
        private void CreateRootElem()
        {
            m_XmlDoc.AppendChild(m_XmlDoc.CreateXmlDeclaration("1.0", "utf-16", null));
            XmlElement rootElem = m_XmlDoc.CreateElement("vRDConfig");
            AddNewAttribute(rootElem, "Version", CONFIGVER);

            // Credentials: contain full username and encrypted password with root CredFolderID
            rootElem.AppendChild(m_XmlDoc.CreateElement("Credentials"));

            // Connection: All data is stored seperately with ID and references
            rootElem.AppendChild(m_XmlDoc.CreateElement("Connections"));

            // Folders: Hierarchical structure of Folders with CredentialID and Parent FolderID
            rootElem.AppendChild(m_XmlDoc.CreateElement("Folders"));

            // IndexTable: Index of all object with ParentFolderID
            rootElem.AppendChild(m_XmlDoc.CreateElement("IndexTable"));

            // History: List of connection stamps with ConnectionID
            rootElem.AppendChild(m_XmlDoc.CreateElement("History"));

            // ExternalApps
            rootElem.AppendChild(m_XmlDoc.CreateElement("ExternalApps"));

            m_XmlDoc.AppendChild(rootElem);
        }

        /// <summary>
        /// Asks the user once per OpenConnection whether to upgrade. Both upgrade steps share the
        /// ref flag, so a 4.0 file that goes through two steps prompts only once. There is no
        /// prompt in export/import or silent mode. Answering No clears the current-connection
        /// profile value, but the upgrade that follows still runs.
        /// </summary>
        private void MigrateSettingsFileWarning(ref bool showUpgradeWarning, bool exportImport)
        {
            if (exportImport || !showUpgradeWarning || OldClasses.GetXmlConfiguration.UpgradeSilent)
                return;

            string msg = string.Format(UpgradeHelper2012.Properties.Resources.UpgradeSettingsFile_Question, m_SettingFilePath);
            if (MessageBox.Show(msg, CloudAdminResources.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                ProfileData.SetValue(ProfileKeys.CurrentConnection, string.Empty);
            }

            showUpgradeWarning = false;
        }

        /// <summary>
        /// Opens the store, or joins a store already open, and reports problems as SPResult codes
        /// instead of throwing. Only the first call in a nesting loads, migrates or creates the
        /// document. Later calls just raise the counter. Any unexpected exception inside the load
        /// is turned into Fail.
        /// </summary>
        public SPResult OpenConnection()
        {
            if (m_ConnCount > 0)
            {
                m_ConnCount++;
                return SPResult.Ok;
            }

            try
            {
                // Cleared at the start of each outermost open, so only changes made in this
                // session trigger a save.
                this.m_bNeedSave = false;

                // A document still in memory from an earlier session is reused without reading the
                // file again. The plain-XML close path keeps it loaded.
                if (this.m_XmlDoc == null)
                {
                    this.m_XmlDoc = new XmlDocument();

                    // Load Settings From File
                    var FInfo = new FileInfo(this.m_SettingFilePath);
                    // When the file does not exist, the else branch below builds a fresh empty
                    // document instead of failing.
                    if (FInfo.Exists)
                    {
                        // Settinsgs file exists
                        if (this.m_Encrypt)
                        {
                            // Settings file is encrypted, decrypt it and load the XML
                            var decryptedStore = new XmlDocument();
                            // Files without a .xml extension go through password decryption into a
                            // separate document. That document is adopted only after its root
                            // element is checked.
                            if (!FInfo.Extension.ToLower().Equals(".xml"))
                            {
                                // Old file format is used
                                SPResult result = OldClasses.CryptoHelper.DecryptWithPassword(this.m_SettingFilePath, decryptedStore);
                                // A failed decrypt clears the document so a later OpenConnection
                                // tries the file again, and the helper's own result code goes back
                                // to the caller.
                                if (result != SPResult.Ok)
                                {
                                    this.m_XmlDoc = null;
                                    return result;
                                }

                                // The decrypted content counts as a settings store only when its
                                // root element is vRDConfig. Any other root gives Fail.
                                if (decryptedStore.DocumentElement.Name == "vRDConfig")
                                {
                                    this.m_XmlDoc = decryptedStore;
                                }
                                else
                                {
                                    // Decrypted file not valid
                                    this.m_XmlDoc = null;
                                    return SPResult.Fail;
                                }
                            }
                        }
                        else
                        {
                            // Plain XML load. A parse or read error gives the separate
                            // Fail_FileFormat code rather than Fail, so callers can tell a
                            // malformed file from other failures.
                            try
                            {
                                // Load with complete schema from file
                                this.m_XmlDoc.Load(this.m_SettingFilePath);
                            }
                            catch (System.Exception ex)
                            {
                                // Exception because file is probably not in right XML format
                                this.m_XmlDoc = null;
                                return SPResult.Fail_FileFormat;
                            }
                        }

                        // Migration to new Settings File Version
                        string SettingsFileVersion = this.m_XmlDoc.DocumentElement.Attributes["Version"].Value;
                        // Shared between both upgrade steps so that MigrateSettingsFileWarning
                        // asks at most once.
                        bool showUpgradeWarning = true;

                        // Separate ifs rather than else-if let one load run several steps in a
                        // row. Example: 4.0 becomes 4.1 here, and the next test then takes it from
                        // 4.1 to 4.2.
                        if (SettingsFileVersion == "4.0")
                        {
                            MigrateSettingsFileWarning(ref showUpgradeWarning, this.m_ExportImport);
                            Upgradev40To41();
                            SettingsFileVersion = "4.1";
                            // In export/import mode the upgraded content stays in memory only, and
                            // the source file is never rewritten.
                            if (!this.m_ExportImport)
                                this.m_bNeedSave = true;
                        }
                        if (SettingsFileVersion == "4.1")
                        {
                            MigrateSettingsFileWarning(ref showUpgradeWarning, this.m_ExportImport);
                            Upgradev41To42();
                            SettingsFileVersion = CONFIGVER;
                            if (!this.m_ExportImport)
                                this.m_bNeedSave = true;
                        }

                        // Anything that did not end at CONFIGVER, such as an unknown or newer
                        // version, is rejected. Outside export/import mode the user is warned and
                        // the current-connection profile value is cleared.
                        if (SettingsFileVersion != CONFIGVER)
                        {
                            if (!this.m_ExportImport)
                            {
                                string msg = string.Format(UpgradeHelper2012.Properties.Resources.SettingsFileVersionNotSupported, m_SettingFilePath);
                                MessageBox.Show(msg, CloudAdminResources.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                ProfileData.SetValue(ProfileKeys.CurrentConnection, string.Empty);
                            }
                            this.m_XmlDoc = null;
                            return SPResult.Fail;
                        }
                    }
                    else
                    {
                        // No Setting file, so generate a new enough default empty settings file
                        this.CreateRootElem();
                        // A brand-new document exists only in memory until CloseConnection writes
                        // it.
                        this.m_bNeedSave = true;
                    }
                }

                // The counter only rises when the open succeeds, so a failed open needs no
                // matching close.
                m_ConnCount++;
            }
            catch (Exception Ex)
            {
                return SPResult.Fail;
            }

            return SPResult.Ok;
        }

        /// <summary>
        /// Only the outermost close does any work. With a count above one it just steps down.
        /// Otherwise it writes the document when it has changed and resets the count to 0. A close
        /// at depth 0 or 1 takes the same save path.
        /// </summary>
        public SPResult CloseConnection()
		{
			if (m_ConnCount > 1)
			{
				m_ConnCount--;
				return SPResult.Ok;
			}

			if (this.m_bNeedSave)
			{
				if (m_Encrypt)
				{
					// ensure all folders are created
					System.IO.Directory.CreateDirectory(m_SettingFolder);

					// When encryption fails the result is returned before the counter is reset, so
					// the store stays counted as open and a later close tries the save again.
					SPResult result = CryptoHelper.EncryptWithPassword(this.m_XmlDoc, this.m_SettingFilePath);
					if (result != SPResult.Ok)
						return result;

					// After an encrypted save the in-memory document is dropped, so the next
					// OpenConnection decrypts the file again. The plain path keeps the document
					// and reuses it.
					this.m_XmlDoc = null;
				}
				else
				{
					// ensure all folders are created
					System.IO.Directory.CreateDirectory(m_SettingFolder);

					this.m_XmlDoc.Save(this.m_SettingFilePath);
				}
			}

			// Reset to zero rather than decremented, so after this close the next OpenConnection
			// counts as outermost.
			m_ConnCount = 0;

			return SPResult.Ok;
		}
		#endregion

		#region Upgrade Settings File Versions
		/// <summary>
		/// Moves a 4.0 document to 4.1 by stamping the new version and adding UseShellExecute=false
		/// to every ExternalApp. GetExternalAppFromXmlNode later parses that element without a
		/// fallback.
		/// </summary>
		private void Upgradev40To41()
		{
			//Set Version to new Version
			this.m_XmlDoc.DocumentElement.Attributes["Version"].Value = "4.1";

			// External Application: UseShellExecute
			foreach (XmlNode elem in this.m_XmlDoc.DocumentElement["ExternalApps"].SelectNodes("ExternalApp"))
			{
				AddNewElement(elem, "UseShellExecute", XmlConvert.ToString(false));
			}
		}

		/// <summary>
		/// Moves a 4.1 document to 4.2. Folders gain synchronization and ExternalIdent elements
		/// with neutral defaults. Connections gain ExternalIdent, Compression=true,
		/// UseMultimon=false and DisableCredSspSupport=false. Top-level credential and application
		/// items are moved out of the connection root.
		/// </summary>
		private void Upgradev41To42()
		{
			//Set Version to new Version
			this.m_XmlDoc.DocumentElement.Attributes["Version"].Value = CONFIGVER;

			// Folders: ExternalIdentifier, SynchronizationParams
			foreach (XmlNode elem in this.m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder"))
			{
				AddNewElement(elem, "SynchType", XmlConvert.ToString((int)FolderSyncType.None));
				AddNewElement(elem, "SynchMethod", XmlConvert.ToString((int)FolderSyncMethod.ReadOnlySynch));
				AddNewElement(elem, "SynchCredId", XmlConvert.ToString(0));
				AddNewElement(elem, "SynchField", string.Empty);
				AddNewElement(elem, "SynchSource", string.Empty);
				AddNewElement(elem, "SynchExcludes", string.Empty);
				AddNewElement(elem, "SynchDeleteOption", XmlConvert.ToString((int)FolderSyncDeleteOptions.Ask));
				AddNewElement(elem, "SynchStructure", XmlConvert.ToString(0));
				AddNewElement(elem, "ExternalIdent", string.Empty);
			}

			// Connections: ExternalIdentifier, RDP Compression
			foreach (XmlNode elem in this.m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection"))
			{
				AddNewElement(elem, "ExternalIdent", string.Empty);
				AddNewElement(elem, "Compression", XmlConvert.ToString(true));
				AddNewElement(elem, "UseMultimon", XmlConvert.ToString(false));
				AddNewElement(elem, "DisableCredSspSupport", XmlConvert.ToString(false));
			}

			// Migrate CredFolder and Credential Items
			foreach (XmlNode elem in this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item"))
			{
				// Only items directly under parent 0 move. Example: a CredFolder or Credential at
				// parent 0 moves to -1, an AppFolder or ExternalApp moves to -2, and a Folder or
				// Connection at 0 stays where it is. Deeper items keep their parents, since their
				// parent folders moved.
				if (XmlConvert.ToInt32(elem.Attributes["ParentItemId"].Value) == 0)
				{
					string type = elem.Attributes["Type"].Value;
					if (type == "CredFolder" || type == "Credential")
						elem.Attributes["ParentItemId"].Value = XmlConvert.ToString(-1);
					if (type == "AppFolder" || type == "ExternalApp")
						elem.Attributes["ParentItemId"].Value = XmlConvert.ToString(-2);
				}
			}
		}
		#endregion

		/// <summary>
		/// The default connection is the record with Id -1. GetConnection forces its ParentId to
		/// -1.
		/// </summary>
		public ConnectionParams GetDefaultConnection()
		{
			return this.GetConnection(-1);
		}

		#region Folder
		/// <summary>
		/// Makes sure the three root folder records exist: 0 for connections, -1 for credentials
		/// and -2 for applications. Each is created only when missing, and each creation marks the
		/// document for saving. Only the connection root gets credential and synchronization
		/// elements, so GetFolder leaves those fields at their defaults for the other two roots. No
		/// IndexTable entries are added for the roots.
		/// </summary>
		private void CreateRootFolders(FolderParams rootFolderParams, FolderParams rootCredFolderParams, FolderParams rootAppFolderParams)
		{
			if (this.m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(0) + "\"]") == null)
			{
				// generate root folder for connection folders
				var nElement = this.m_XmlDoc.CreateElement("Folder");
				AddNewAttribute(nElement, "Id", XmlConvert.ToString(0));
				// Stored as the Int64 from DateTime.ToBinary, which keeps the Kind, so the readers
				// restore it with DateTime.FromBinary.
				AddNewElement(nElement, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
				AddNewElement(nElement, "LastUpdateBy", this.m_UserFullName);
				AddNewElement(nElement, "Name", rootFolderParams.Name);
				AddNewElement(nElement, "Description", rootFolderParams.Description);
				AddNewElement(nElement, "Sorted", XmlConvert.ToString(rootFolderParams.SortAlpha));
				AddNewElement(nElement, "ImageId", string.Empty);
				AddNewElement(nElement, "TabColorStyle", XmlConvert.ToString((int)TabColorStyle.No));
				AddNewElement(nElement, "TabColor", string.Empty);
				AddNewElement(nElement, "CredId", XmlConvert.ToString(0));
				AddNewElement(nElement, "CredsUsage", XmlConvert.ToString((int)CredentialsUsage.Manual));

				// Folder Synchronization Parameters
				AddNewElement(nElement, "SynchType", XmlConvert.ToString((int)FolderSyncType.None));
				AddNewElement(nElement, "SynchMethod", XmlConvert.ToString((int)FolderSyncMethod.ReadOnlySynch));
				AddNewElement(nElement, "SynchCredId", XmlConvert.ToString(0));
				AddNewElement(nElement, "SynchField", string.Empty);
				AddNewElement(nElement, "SynchSource", string.Empty);
				AddNewElement(nElement, "SynchExcludes", string.Empty);
				AddNewElement(nElement, "SynchDeleteOption", XmlConvert.ToString((int)FolderSyncDeleteOptions.Ask));
				AddNewElement(nElement, "SynchStructure", XmlConvert.ToString(0));

				AddNewElement(nElement, "ExternalIdent", string.Empty);

				this.m_XmlDoc.DocumentElement["Folders"].AppendChild(nElement);
				this.m_bNeedSave = true;
			}

			if (this.m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(-1) + "\"]") == null)
			{
				// generate root folder for credential folders
				var nElement = this.m_XmlDoc.CreateElement("Folder");
				AddNewAttribute(nElement, "Id", XmlConvert.ToString(-1));
				AddNewElement(nElement, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
				AddNewElement(nElement, "LastUpdateBy", this.m_UserFullName);
				AddNewElement(nElement, "Name", rootCredFolderParams.Name);
				AddNewElement(nElement, "Description", rootCredFolderParams.Description);
				AddNewElement(nElement, "Sorted", XmlConvert.ToString(rootCredFolderParams.SortAlpha));
				AddNewElement(nElement, "ImageId", string.Empty);
				AddNewElement(nElement, "TabColorStyle", XmlConvert.ToString((int)TabColorStyle.No));
				AddNewElement(nElement, "TabColor", string.Empty);

				this.m_XmlDoc.DocumentElement["Folders"].AppendChild(nElement);
				this.m_bNeedSave = true;
			}

			if (this.m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(-2) + "\"]") == null)
			{
				// generate root folder for applications folders
				var nElement = this.m_XmlDoc.CreateElement("Folder");
				AddNewAttribute(nElement, "Id", XmlConvert.ToString(-2));
				AddNewElement(nElement, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
				AddNewElement(nElement, "LastUpdateBy", this.m_UserFullName);
				AddNewElement(nElement, "Name", rootAppFolderParams.Name);
				AddNewElement(nElement, "Description", rootAppFolderParams.Description);
				AddNewElement(nElement, "Sorted", XmlConvert.ToString(rootAppFolderParams.SortAlpha));
				AddNewElement(nElement, "ImageId", string.Empty);
				AddNewElement(nElement, "TabColorStyle", XmlConvert.ToString((int)TabColorStyle.No));
				AddNewElement(nElement, "TabColor", string.Empty);

				this.m_XmlDoc.DocumentElement["Folders"].AppendChild(nElement);
				this.m_bNeedSave = true;
			}

		}

		/// <summary>
		/// Opens the store, publishes the document unless in export/import mode, adds any missing
		/// root folders, then closes. The close writes the file when it was created, migrated or
		/// given new roots. A failed open returns silently with nothing changed. The credential and
		/// application root parameters are used only when their folder is missing.
		/// </summary>
		public void Initialize(FolderParams rootFolderParams, FolderParams rootCredFolderParams, FolderParams rootAppFolderParams)
		{
			if (OpenConnection() != SPResult.Ok)
				return;

			// Assigns the same XmlDocument object, not a copy, so later edits to m_XmlDoc are
			// visible through the shared property.
			if (!this.m_ExportImport)
				OldClasses.GetXmlConfiguration.SettingsFile = this.m_XmlDoc;

			if (rootFolderParams != null)
				this.CreateRootFolders(rootFolderParams, rootCredFolderParams, rootAppFolderParams);

			CloseConnection();
		}		

		/// <summary>
		/// Builds a credential from its record and its IndexTable entry. Any failure returns null,
		/// for example a missing record, a boolean that is not true, false, 1 or 0, or an empty
		/// LastUpdate.
		/// </summary>
		public CredentialsParams GetCredentials(int itemId)
		{
			try
			{
				CredentialsParams nCred = new CredentialsParams();
				XmlNode currCred = this.m_XmlDoc.DocumentElement["Credentials"].SelectSingleNode("Credential[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				string fileFormatVersion = this.m_XmlDoc.DocumentElement.Attributes["Version"].Value;

				nCred.Id = XmlConvert.ToInt32(currCred.Attributes["Id"].Value);
				nCred.Name = GetElementText(currCred, "Name");
				nCred.Description = GetElementText(currCred, "Description");
				nCred.UserName = GetElementText(currCred, "UserName");
				nCred.Domain = GetElementText(currCred, "Domain");
				nCred.PasswordPrompt = XmlConvert.ToBoolean(GetElementText(currCred, "PasswordPrompt"));
				// PasswordOrg keeps the stored text exactly as found, whether or not the decoded
				// Password is filled below.
				nCred.PasswordOrg = GetElementText(currCred, "Password");
				nCred.UseLocalComputer = XmlConvert.ToBoolean(GetElementText(currCred, "UseLocalComputer"));

				// The password is decoded only when it is not prompted for. Normally it is the
				// base64 text turned into bytes. In export/import mode the second decryptor is
				// tried when the first throws, and an error from the second escapes to the outer
				// catch, so the method returns null.
				if (nCred.PasswordPrompt == false)
				{
					try
					{
						nCred.Password = this.m_ExportImport ? prileno.vSIT2.vSecureIT2.SetClearTextPassword(prileno.vSIT2.vSecureIT2.Decrypt(GetElementText(currCred, "Password"))) : Convert.FromBase64String(GetElementText(currCred, "Password"));
					}
					catch (System.Exception)
					{
						try
						{
							nCred.Password = this.m_ExportImport ? prileno.vSIT2.vSecureIT2.SetClearTextPassword(prileno.vSIT.vSecureIT.Decrypt(GetElementText(currCred, "Password"))) : Convert.FromBase64String(GetElementText(currCred, "Password"));
						}
						catch (System.Exception Ex)
						{
							throw Ex;
						}
					}
				}

				nCred.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(currCred, "LastUpdate")));
				nCred.LastUpdateBy = GetElementText(currCred, "LastUpdateBy");

				// A credential without an index entry still comes back, with OrderNum and ParentId
				// left at their defaults.
				XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currIDx != null)
				{
					nCred.OrderNum = XmlConvert.ToInt32(currIDx.Attributes["OrderNum"].Value);
					nCred.ParentId = XmlConvert.ToInt32(currIDx.Attributes["ParentItemId"].Value);
				}

				return nCred;
			}
			catch (System.Exception Ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Performs the same read as GetCredentials, with no extra suppression.
		/// </summary>
		public CredentialsParams GetCredentialsSilent(int itemId)
		{
			return this.GetCredentials(itemId);
		}

		/// <summary>
		/// Lists credentials. A parent of -2 returns every Credential item in the IndexTable,
		/// whatever its parent, with no folder sort applied. Any other id returns only the direct
		/// children, each with the folder's SortAlpha. Any exception ends the loop, and the list
		/// gathered so far is returned, so the result is never null.
		/// </summary>
		public List<CredentialsParams> GetSubCredentials(int parentItemId)
		{
			List<CredentialsParams> result = null;

			//- Get All Sub Credential Infos
			try
			{
				if (result == null)
					result = new List<CredentialsParams>();

				XmlNodeList nodeList;
				FolderParams folderParams;

				if (parentItemId == -2)
				{
					folderParams = null;
					nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"Credential\"]");
				}
				else
				{
					folderParams = this.GetFolder(parentItemId, true);
					nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"Credential\"]");
				}

				foreach (XmlNode nCred in nodeList)
				{
					CredentialsParams newCred = this.GetCredentials(XmlConvert.ToInt32(nCred.Attributes["Id"].Value));
					if (folderParams != null)
						newCred.SortAlpha = folderParams.SortAlpha;
					result.Add(newCred);
				}
			}
			catch (System.Exception Ex)
			{
			}

			return result;
		}

		public FolderParams GetFolder(int itemId)
		{
			return this.GetFolder(itemId, false);
		}

		/// <summary>
		/// Reads a folder record, and returns null for a positive id with no record, because
		/// reading from a null node throws. Root ids (0 or below) without a record instead return a
		/// FolderParams with only Id set. Synchronization and credential fields are filled only
		/// when present.
		/// </summary>
		public FolderParams GetFolder(int itemId, bool loadStructureDataOnly)
		{
			try
			{
				FolderParams nFolder = new FolderParams();
				nFolder.Id = itemId;

				XmlNode currFolder = this.m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				// Example: on a store whose -2 root was never created, GetFolder(-2) returns an
				// object with Id -2 and every other field at its default.
				if (currFolder == null && itemId <= 0)
					return nFolder;

				nFolder.Name = GetElementText(currFolder, "Name");
				nFolder.Description = GetElementText(currFolder, "Description");
				nFolder.SortAlpha = XmlConvert.ToBoolean(GetElementText(currFolder, "Sorted"));
				nFolder.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(currFolder, "LastUpdate")));
				nFolder.LastUpdateBy = GetElementText(currFolder, "LastUpdateBy");
				nFolder.ImageId = GetElementText(currFolder, "ImageId");
				nFolder.TabColorStyle = (TabColorStyle)XmlConvert.ToInt32(GetElementText(currFolder, "TabColorStyle"));
				nFolder.TabColor = GetElementText(currFolder, "TabColor");

				// Folder Synchronization parameters
				if (ExistElement(currFolder, "SynchType"))
				{
					nFolder.SyncParams.CredId = XmlConvert.ToInt32(GetElementText(currFolder, "SynchCredId"));
					nFolder.SyncParams.DeleteOption = (FolderSyncDeleteOptions)XmlConvert.ToInt32(GetElementText(currFolder, "SynchDeleteOption"));
					nFolder.SyncParams.Field = GetElementText(currFolder, "SynchField");
					nFolder.SyncParams.FolderStructure = XmlConvert.ToBoolean(GetElementText(currFolder, "SynchStructure"));
					nFolder.SyncParams.Method = (FolderSyncMethod)XmlConvert.ToInt32(GetElementText(currFolder, "SynchMethod"));
					nFolder.SyncParams.Source = GetElementText(currFolder, "SynchSource");
					nFolder.SyncParams.Excludes = GetElementText(currFolder, "SynchExcludes");
					nFolder.SyncParams.Type = (FolderSyncType)XmlConvert.ToInt32(GetElementText(currFolder, "SynchType"));
					nFolder.ExternalIdent = GetElementText(currFolder, "ExternalIdent");
				}

				// Only index items of Type Folder match here. CredFolder and AppFolder records
				// keep the default OrderNum and ParentId from this lookup, and GetSubFolders sets
				// ParentId itself.
				XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\" and @Type=\"Folder\"]");
				if (currIDx != null)
				{
					nFolder.OrderNum = XmlConvert.ToInt32(currIDx.Attributes["OrderNum"].Value);
					nFolder.ParentId = XmlConvert.ToInt32(currIDx.Attributes["ParentItemId"].Value);
				}

				// Only connection-type folders carry CredId. CredsUsage is read along with it and
				// must then hold an integer.
				if (ExistElement(currFolder, "CredId"))
				{
					nFolder.CredentialsId = XmlConvert.ToInt32(GetElementText(currFolder, "CredId"));
					nFolder.CredentialsUsage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(currFolder, "CredsUsage"));
				}

				return nFolder;
			}
			catch (System.Exception Ex)
			{
				if (IgnoreErrorOnRootFolders)
					return null;
				else
					return null;
			}
		}

		/// <summary>
		/// Lists the direct child folders of one kind. ConnectionFolder maps to the IndexTable Type
		/// "Folder", CredFolder to "CredFolder" and AppFolder to "AppFolder". Each child gets the
		/// requested FolderType and the parent id. When the parent folder loads, each child's
		/// SortAlpha is replaced by the parent's ParentSortAlpha. Children that fail to load are
		/// skipped.
		/// </summary>
		public List<FolderParams> GetSubFolders(int parentItemId, FolderTypes folderType)
		{
			string indxTableType = "Folder";
			if (folderType == FolderTypes.CredFolder) { indxTableType = "CredFolder"; }
			else if (folderType == FolderTypes.AppFolder) { indxTableType = "AppFolder"; }
			List<FolderParams> result = null;

			if (result == null)
				result = new List<FolderParams>();

			XmlNodeList nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"" + indxTableType + "\"]");
			// Root ids (0 or below) always give a non-null parent here, because GetFolder returns
			// a bare object for them.
			FolderParams folderParams = this.GetFolder(parentItemId, true); // get parent folder

			foreach (XmlNode elem in nodeList)
			{
				FolderParams nFolder = this.GetFolder(XmlConvert.ToInt32(elem.Attributes["Id"].Value), true);

				if (nFolder != null)
				{
					nFolder.FolderType = folderType;
					nFolder.ParentId = parentItemId;

					if (folderParams != null)
						nFolder.SortAlpha = folderParams.ParentSortAlpha;

					if (nFolder != null)
						result.Add(nFolder);
				}
			}

			return result;
		}
		#endregion

		#region Connections
		/// <summary>
		/// Loads a connection by Id and adds the tab colour inherited from its folders. A missing
		/// record or any parse failure gives null.
		/// </summary>
		public ConnectionParams GetConnection(int itemId)
		{
			try
			{
				XmlNode currConn = this.m_XmlDoc.DocumentElement["Connections"].SelectSingleNode("Connection[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currConn == null)
					return null;
				ConnectionParams nConn = this.GetConnectionFromXmlNode(currConn);
				nConn.GeneralParams.InheritedTabColor = this.GetTabColorFromParent(itemId);
				if (itemId == -1)
					nConn.ParentId = -1;

				return nConn;
			}
			catch (System.Exception Ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Walks up the folders to find the tab colour a connection inherits. At each level it
		/// reads the item's parent from the IndexTable and that folder's TabColorStyle. Custom
		/// returns the folder's TabColor, Random returns the word Random, and any other style moves
		/// up one level. Example: connection 12 sits in folder 5 with style No, which sits in
		/// folder 3 with style Custom, so folder 3's TabColor is returned. The walk ends with an
		/// empty string when an item has no index entry or the parent record is missing.
		/// </summary>
		private string GetTabColorFromParent(int itemId)
		{
			string tabColor = string.Empty;

			XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			if (currIDx == null)
				return tabColor;

			int parentItemId = XmlConvert.ToInt32(currIDx.Attributes["ParentItemId"].Value);

			//Folders
			XmlNode currFolder = this.m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(parentItemId) + "\"]");
			if (currFolder == null)
				return tabColor;

			TabColorStyle tabColorStyle = (TabColorStyle)XmlConvert.ToInt32(GetElementText(currFolder, "TabColorStyle"));
			string tabColorFolder = GetElementText(currFolder, "TabColor");

			if (tabColorStyle == TabColorStyle.Custom)
				return tabColorFolder;
			else if (tabColorStyle == TabColorStyle.Random)
				return "Random";
			else
				return this.GetTabColorFromParent(parentItemId);
		}

		/// <summary>
		/// Id is parsed before the try, so a null node or a missing Id attribute throws to the
		/// caller. GetExternalApplication catches this. A parse failure inside the try returns
		/// null. Every boolean and integer field must be present.
		/// </summary>
		public ExternalAppParams GetExternalAppFromXmlNode(XmlNode currConn)
		{
			int itemId = XmlConvert.ToInt32(currConn.Attributes["Id"].Value);

			try
			{
				ExternalAppParams nExtApp = new ExternalAppParams();

				nExtApp.Id = itemId;
				nExtApp.DisplayName = GetElementText(currConn, "DisplayName");
				nExtApp.FileName = GetElementText(currConn, "FileName");
				nExtApp.Arguments = GetElementText(currConn, "Arguments");
				nExtApp.WorkDir = GetElementText(currConn, "WorkDir");
				nExtApp.ImageId = GetElementText(currConn, "ImageId");
				nExtApp.WaitForExit = XmlConvert.ToBoolean(GetElementText(currConn, "WaitForExit"));
				nExtApp.UseShellExecute = XmlConvert.ToBoolean(GetElementText(currConn, "UseShellExecute"));
				nExtApp.TryToIntegrate = XmlConvert.ToBoolean(GetElementText(currConn, "TryToIntegrate"));

				nExtApp.MaximumWaitExit = XmlConvert.ToInt32(GetElementText(currConn, "MaximumWaitExit"));
				nExtApp.MinimumWaitIntegrate = XmlConvert.ToInt32(GetElementText(currConn, "MinimumWaitIntegrate"));
				nExtApp.MaximumWaitIntegrate = XmlConvert.ToInt32(GetElementText(currConn, "MaximumWaitIntegrate"));

				XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currIDx != null)
				{
					nExtApp.OrderNum = XmlConvert.ToInt32(currIDx.Attributes["OrderNum"].Value);
					nExtApp.ParentId = XmlConvert.ToInt32(currIDx.Attributes["ParentItemId"].Value);
				}

				return nExtApp;
			}
			catch (System.Exception Ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Maps one Connection element onto the general, RDP, ICA, VNC, SSH, Telnet and
		/// external-app parameter groups. Id is parsed outside the try, so a missing Id throws to
		/// the caller. Inside the try, any missing or malformed required value makes the whole
		/// connection null. Only Monitor, DisplayConnBar, FontSmoothing and VNCAutoSizeMode
		/// tolerate a missing value.
		/// </summary>
		public ConnectionParams GetConnectionFromXmlNode(XmlNode currConn)
		{
			int itemId = XmlConvert.ToInt32(currConn.Attributes["Id"].Value);

			try
			{
				ConnectionParams nConn = new ConnectionParams();

				nConn.Id = itemId;
				nConn.GeneralParams.ConnectionName = GetElementText(currConn, "ConnectionName");
				nConn.GeneralParams.ServerName = GetElementText(currConn, "ServerName");
				nConn.GeneralParams.ExternalIdent = GetElementText(currConn, "ExternalIdent");
				nConn.GeneralParams.MACAddress = GetElementText(currConn, "MACAddress");
				nConn.GeneralParams.MgmtBoardUrl = GetElementText(currConn, "MgmtBoardUrl");
				nConn.GeneralParams.Description = GetElementText(currConn, "Description");
				nConn.GeneralParams.IconId = GetElementText(currConn, "IconId");

				nConn.GeneralParams.PreExtAppId = XmlConvert.ToInt32(GetElementText(currConn, "PreExtAppId"));
				nConn.GeneralParams.PostExtAppId = XmlConvert.ToInt32(GetElementText(currConn, "PostExtAppId"));

				// A missing or empty Monitor gives -1 instead of the parse exception that would
				// drop the whole connection.
				nConn.GeneralParams.Monitor = string.IsNullOrEmpty(GetElementText(currConn, "Monitor")) ? -1 : XmlConvert.ToInt32(GetElementText(currConn, "Monitor"));

				nConn.GeneralParams.TabColorStyle = (TabColorStyle)XmlConvert.ToInt32(GetElementText(currConn, "TabColorStyle"));
				nConn.GeneralParams.TabColor = GetElementText(currConn, "TabColor");

				nConn.GeneralParams.ConnectionPlace = (ConnectionPlace)XmlConvert.ToInt32(GetElementText(currConn, "ConnectionPlace"));
				nConn.GeneralParams.AutoSize = XmlConvert.ToBoolean(GetElementText(currConn, "AutoSize"));
				nConn.GeneralParams.ResolutionX = XmlConvert.ToInt32(GetElementText(currConn, "ResolutionX"));
				nConn.GeneralParams.ResolutionY = XmlConvert.ToInt32(GetElementText(currConn, "ResolutionY"));
				nConn.GeneralParams.DefaultProtocol = (ConnectionProtocol)XmlConvert.ToInt32(GetElementText(currConn, "DefaultProtocol"));

				// RDP
				nConn.RDPParams.Port = GetElementText(currConn, "Port");
				nConn.RDPParams.ClipBoard = XmlConvert.ToBoolean(GetElementText(currConn, "ClipBoard"));
				nConn.RDPParams.Printer = XmlConvert.ToBoolean(GetElementText(currConn, "Printer"));
				nConn.RDPParams.Serial = XmlConvert.ToBoolean(GetElementText(currConn, "Serial"));
				nConn.RDPParams.LocalDrives = XmlConvert.ToBoolean(GetElementText(currConn, "LocalDrives"));
				nConn.RDPParams.PlugAndPlayDevices = XmlConvert.ToBoolean(GetElementText(currConn, "PlugAndPlayDevices"));
				nConn.RDPParams.Console = XmlConvert.ToBoolean(GetElementText(currConn, "Console"));
				nConn.RDPParams.Compression = XmlConvert.ToBoolean(GetElementText(currConn, "Compression"));
				nConn.RDPParams.UseMultimon = XmlConvert.ToBoolean(GetElementText(currConn, "UseMultimon"));
				nConn.RDPParams.DisableCredSspSupport = XmlConvert.ToBoolean(GetElementText(currConn, "DisableCredSspSupport"));
				nConn.RDPParams.SmartCard = XmlConvert.ToBoolean(GetElementText(currConn, "SmartCard"));
				// A missing DisplayConnBar element means the connection bar is shown, so records
				// without it default to true.
				nConn.RDPParams.DisplayConnectionBar = string.IsNullOrEmpty(GetElementText(currConn, "DisplayConnBar")) ? true : XmlConvert.ToBoolean(GetElementText(currConn, "DisplayConnBar"));
				nConn.RDPParams.DesktopBackground = XmlConvert.ToBoolean(GetElementText(currConn, "DesktopBackground"));
				nConn.RDPParams.WindowDrag = XmlConvert.ToBoolean(GetElementText(currConn, "WindowDrag"));
				nConn.RDPParams.Themes = XmlConvert.ToBoolean(GetElementText(currConn, "Themes"));
				nConn.RDPParams.BitmapCaching = XmlConvert.ToBoolean(GetElementText(currConn, "BitmapCaching"));
				nConn.RDPParams.ReconnectIfDropped = XmlConvert.ToBoolean(GetElementText(currConn, "ReconnectIfDropped"));
				nConn.RDPParams.DirectX = XmlConvert.ToBoolean(GetElementText(currConn, "DirectX"));
				nConn.RDPParams.EnableDesktopComposition = XmlConvert.ToBoolean(GetElementText(currConn, "DesktopComposition"));
				nConn.RDPParams.SmartSizing = XmlConvert.ToBoolean(GetElementText(currConn, "SmartSizing"));
				// A missing FontSmoothing element defaults to false.
				nConn.RDPParams.EnableFontSmoothing = string.IsNullOrEmpty(GetElementText(currConn, "FontSmoothing")) ? false : XmlConvert.ToBoolean(GetElementText(currConn, "FontSmoothing"));
				nConn.RDPParams.RemoteAudioPlayback = (RDPRemoteAudioPlayback)XmlConvert.ToInt32(GetElementText(currConn, "RemoteAudio"));
				nConn.RDPParams.RemoteAudioRecording = (RDPRemoteAudioRecording)XmlConvert.ToInt32(GetElementText(currConn, "RemoteAudioRecording"));
				nConn.RDPParams.KeyboardMode = (RDPKeyboardMode)XmlConvert.ToInt32(GetElementText(currConn, "KeyboardMode"));
				nConn.RDPParams.ColorDepth = (RDPColorDepth)XmlConvert.ToInt32(GetElementText(currConn, "RDPColorDepth"));

				// RDP Advanced
				nConn.RDPAdvancedParams.TSGUsageMethod = (TSGUsageMethod)XmlConvert.ToInt32(GetElementText(currConn, "TSGUsageMethod"));
				nConn.RDPAdvancedParams.TSGServerName = GetElementText(currConn, "TSGServerName");
				nConn.RDPAdvancedParams.TSGBypass = XmlConvert.ToBoolean(GetElementText(currConn, "TSGBypass"));
				nConn.RDPAdvancedParams.TSGCredentialsId = XmlConvert.ToInt32(GetElementText(currConn, "TSGCredId"));
				nConn.RDPAdvancedParams.TSGCredMode = (TSGCredMode)XmlConvert.ToInt32(GetElementText(currConn, "TSGCredMode"));
				nConn.RDPAdvancedParams.AuthenticationLevel = (AuthenticationLevel)XmlConvert.ToInt32(GetElementText(currConn, "AuthenticationLevel"));
				nConn.RDPAdvancedParams.UseStartProgram = XmlConvert.ToBoolean(GetElementText(currConn, "UseStartProgram"));
				nConn.RDPAdvancedParams.StartProgram = GetElementText(currConn, "StartProgram");
				nConn.RDPAdvancedParams.WorkDir = GetElementText(currConn, "WorkDir");

				// ICA
				nConn.ICAParams.Port = GetElementText(currConn, "ICAPort");
				nConn.ICAParams.Encryption = (ICAEncryption)XmlConvert.ToInt32(GetElementText(currConn, "ICAEncryption"));
				nConn.ICAParams.LocalDrives = XmlConvert.ToBoolean(GetElementText(currConn, "ICALocalDrives"));
				nConn.ICAParams.Printer = XmlConvert.ToBoolean(GetElementText(currConn, "ICAPrinter"));
				nConn.ICAParams.LPTPort = XmlConvert.ToBoolean(GetElementText(currConn, "ICALPTPort"));
				nConn.ICAParams.COMPort = XmlConvert.ToBoolean(GetElementText(currConn, "ICACOMPort"));
				nConn.ICAParams.SmartSizing = XmlConvert.ToBoolean(GetElementText(currConn, "ICASmartSizing"));
				nConn.ICAParams.Compression = XmlConvert.ToBoolean(GetElementText(currConn, "ICACompression"));
				nConn.ICAParams.BitmapCaching = XmlConvert.ToBoolean(GetElementText(currConn, "ICABitmapCaching"));
				nConn.ICAParams.Queue = XmlConvert.ToBoolean(GetElementText(currConn, "ICAQueue"));
				nConn.ICAParams.SessionReliability = XmlConvert.ToBoolean(GetElementText(currConn, "ICASessionReliability"));
				nConn.ICAParams.RemoteAudio = (ICARemoteAudio)XmlConvert.ToInt32(GetElementText(currConn, "ICARemoteAudio"));
				nConn.ICAParams.ColorDepth = (ICAColorDepth)XmlConvert.ToInt32(GetElementText(currConn, "ICAColorDepth"));

				// VNC
				nConn.VNCParams.Port = GetElementText(currConn, "VNCPort");
				nConn.VNCParams.Authentication = (VNCAuthentication)XmlConvert.ToInt32(GetElementText(currConn, "VNCAuthentication"));
				nConn.VNCParams.Encoding = (VNCEncoding)XmlConvert.ToInt32(GetElementText(currConn, "VNCEncoding"));
				nConn.VNCParams.CopyRect = XmlConvert.ToBoolean(GetElementText(currConn, "VNCCopyRect"));
				nConn.VNCParams.SharedConnection = XmlConvert.ToBoolean(GetElementText(currConn, "VNCSharedConnection"));
				nConn.VNCParams.ViewOnly = XmlConvert.ToBoolean(GetElementText(currConn, "VNCViewOnly"));
				nConn.VNCParams.Cursor = (VNCCursor)XmlConvert.ToInt32(GetElementText(currConn, "VNCCursor"));
				nConn.VNCParams.CursorShape = (VNCCursorShape)XmlConvert.ToInt32(GetElementText(currConn, "VNCCursorShape"));
				// A missing or invalid VNCAutoSizeMode leaves the default value instead of
				// discarding the connection.
				try
				{
					nConn.VNCParams.AutoSizeMode = (VNCAutoSizeMode)XmlConvert.ToInt32(GetElementText(currConn, "VNCAutoSizeMode"));
				}
				catch (System.Exception) { }
				nConn.VNCParams.CustomCompression = XmlConvert.ToBoolean(GetElementText(currConn, "VNCCustomCompression"));
				nConn.VNCParams.CustomCompressionValue = XmlConvert.ToInt32(GetElementText(currConn, "VNCCustomCompressionValue"));
				nConn.VNCParams.JPEGCompression = XmlConvert.ToBoolean(GetElementText(currConn, "VNCJPEGCompression"));
				nConn.VNCParams.JPEGCompressionValue = XmlConvert.ToInt32(GetElementText(currConn, "VNCJPEGCompressionValue"));
				nConn.VNCParams.Enable8BitColor = XmlConvert.ToBoolean(GetElementText(currConn, "VNCEnable8BitColor"));
				nConn.VNCParams.Emulate3Button = XmlConvert.ToBoolean(GetElementText(currConn, "VNCEmulate3Button"));
				nConn.VNCParams.SwapButtons = XmlConvert.ToBoolean(GetElementText(currConn, "VNCSwapButtons"));
				nConn.VNCParams.Clipboard = XmlConvert.ToBoolean(GetElementText(currConn, "VNCClipboard"));
				// Proxy
				nConn.VNCParams.ProxyType = (VNCProxyType)XmlConvert.ToInt32(GetElementText(currConn, "VNCProxyType"));
				nConn.VNCParams.ProxyPort = XmlConvert.ToInt32(GetElementText(currConn, "VNCProxyPort"));
				nConn.VNCParams.ProxyIP = GetElementText(currConn, "VNCProxyIP");
				nConn.VNCParams.ProxyCredentialsId = XmlConvert.ToInt32(GetElementText(currConn, "VNCProxyCredId"));
				// DSM
				nConn.VNCParams.DSMKeyStorage = (VNCDSMKeyStorage)XmlConvert.ToInt32(GetElementText(currConn, "VNCDSMKeyStorage"));
				nConn.VNCParams.DSMKeyPath = GetElementText(currConn, "VNCDSMKeyPath");
				nConn.VNCParams.DSMKeyHex = GetElementText(currConn, "VNCDSMKeyHex");

				//SSH
				nConn.SSHParams.PuTTYSession = GetElementText(currConn, "SSHPuTTYSession");
				nConn.SSHParams.Port = GetElementText(currConn, "SSHPort");
				nConn.SSHParams.Compression = XmlConvert.ToBoolean(GetElementText(currConn, "SSHCompression"));

				//Telnet
				nConn.TelnetParams.PuTTYSession = GetElementText(currConn, "TelnetPuTTYSession");
				nConn.TelnetParams.Port = GetElementText(currConn, "TelnetPort");

				//Ext Apps
				nConn.ExtAppParams.ExternalAppId = XmlConvert.ToInt32(GetElementText(currConn, "ExtAppId"));
				nConn.ExtAppParams.Port = XmlConvert.ToInt32(GetElementText(currConn, "ExtAppPort"));

				nConn.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(currConn, "LastUpdate")));
				nConn.LastUpdateBy = GetElementText(currConn, "LastUpdateBy");

				// As with the other records, OrderNum and ParentId keep their defaults when the
				// connection has no index entry.
				XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currIDx != null)
				{
					nConn.OrderNum = XmlConvert.ToInt32(currIDx.Attributes["OrderNum"].Value);
					nConn.ParentId = XmlConvert.ToInt32(currIDx.Attributes["ParentItemId"].Value);
				}

				// Read after the index lookup, so a connection whose CredId or CredsUsage is
				// missing returns null even though every other group parsed.
				nConn.CredentialsParams.CredentialsId = XmlConvert.ToInt32(GetElementText(currConn, "CredId"));
				nConn.CredentialsParams.CredentialsUsage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(currConn, "CredsUsage"));

				return nConn;
			}
			catch (System.Exception Ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the OrderNum from the item's index entry, whatever its kind. A missing item or a
		/// bad attribute gives 0.
		/// </summary>
		public int GetItemOrderNum(int itemId, ObjectTypes itemType)
		{
			try
			{
				XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currIDx != null)
				{
					return XmlConvert.ToInt32(currIDx.Attributes["OrderNum"].Value);
				}
			}
			catch (System.Exception Ex)
			{
			}

			return 0;
		}

		public List<ConnectionParams> GetSubConnections(int parentItemId)
		{
			return this.GetSubConnections(parentItemId, false);
		}

		/// <summary>
		/// Lists the direct child connections of a folder in document order. Entries that
		/// GetConnection cannot read are skipped rather than failing the whole list.
		/// </summary>
		public List<ConnectionParams> GetSubConnections(int parentItemId, bool loadStructureDataOnly)
		{
			List<ConnectionParams> result = null;

			if (result == null)
				result = new List<ConnectionParams>();

			XmlNodeList nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"Connection\"]");

			foreach (XmlNode elem in nodeList)
			{
				ConnectionParams nConn = this.GetConnection(XmlConvert.ToInt32(elem.Attributes["Id"].Value));

				if (nConn != null)
					result.Add(nConn);
			}

			return result;
		}

		/// <summary>
		/// An item with no index entry throws on the null node and comes back as -1. The same
		/// happens with a missing or non-numeric ParentItemId.
		/// </summary>
		public int GetParentItemId(int itemId)
		{
			try
			{
				XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				return XmlConvert.ToInt32(currIDx.Attributes["ParentItemId"].Value);
			}
			catch (System.Exception Ex)
			{
				// No Parent Item found, so return root folder
				return -1;
			}
		}

		/// <summary>
		/// Reads every History item from its attributes. An entry that is missing any attribute, or
		/// holds an unparsable value, is skipped alone, and the others are still returned.
		/// </summary>
		public List<HistoryParams> GetHistory()
		{
			List<HistoryParams> result = new List<HistoryParams>();

			XmlNodeList nodeList = this.m_XmlDoc.DocumentElement["History"].SelectNodes("Item");

			foreach (XmlNode elem in nodeList)
			{
				try
				{
					string connId = elem.Attributes["Id"].Value;
					XmlNode conn = this.m_XmlDoc.DocumentElement["Connections"].SelectSingleNode("Connection[@Id=\"" + connId + "\"]");


					HistoryParams nHis = new HistoryParams();
					nHis.Id = XmlConvert.ToInt32(elem.Attributes["Id"].Value);
					nHis.Disconnect = XmlConvert.ToBoolean(elem.Attributes["Disconnect"].Value);
					nHis.ConnectionDate = DateTime.FromBinary(XmlConvert.ToInt64(elem.Attributes["ConnectionDate"].Value));
					nHis.Protocol = (ConnectionProtocol)XmlConvert.ToInt32(elem.Attributes["Protocol"].Value);
					nHis.UserName = elem.Attributes["UserName"].Value;
					nHis.ConsoleUser = elem.Attributes["ConsoleUser"].Value;
					nHis.ServerName = elem.Attributes["ServerName"].Value;
					nHis.ConnectionName = elem.Attributes["ConnectionName"].Value;
					nHis.ClientName = elem.Attributes["ClientName"].Value;

					result.Add(nHis);
				}
				catch (System.Exception Ex)
				{
				}
			}

			return result;
		}
		#endregion

		/// <summary>
		/// Collects the ids of the connections that end up using a credential. Connections that
		/// name it directly with Manual usage are counted first. Then, for each folder that names
		/// it with Manual usage, every connection below that folder that inherits is added. Records
		/// that name the credential under any other usage are ignored.
		/// </summary>
		public List<int> GetConnectionsOfCredentials(int credentialsId)
		{
			List<int> resultIds = new List<int>();

			// Connections with this Credential
			foreach (XmlNode itemNode in this.m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]"))
			{
				CredentialsUsage usage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(itemNode, "CredsUsage"));
				int itemId = XmlConvert.ToInt32(itemNode.Attributes["Id"].Value);
				if (usage == CredentialsUsage.Manual)
					resultIds.Add(itemId);
			}

			// Folders with this Credential
			foreach (XmlNode itemNode in this.m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder[CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]"))
			{
				CredentialsUsage usage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(itemNode, "CredsUsage"));
				int itemId = XmlConvert.ToInt32(itemNode.Attributes["Id"].Value);
				if (usage == CredentialsUsage.Manual)
				{
					resultIds.AddRange(this.GetInheritedSubConnections(itemId));
				}
			}

			return resultIds;
		}

		/// <summary>
		/// Recursively gathers the connections under a folder that inherit their credentials.
		/// Direct children with Inherit usage are added, and the walk goes into subfolders only
		/// while they also inherit. Example: folder 3 holds connection 8 (Inherit), connection 9
		/// (Manual) and folder 5 (Inherit) with connection 11 (Inherit), which gives 8 and 11.
		/// </summary>
		public List<int> GetInheritedSubConnections(int parentItemId)
		{
			List<int> result = new List<int>();
			List<ConnectionParams> subConn = this.GetSubConnections(parentItemId);
			List<FolderParams> subFolders = this.GetSubFolders(parentItemId, FolderTypes.ConnectionFolder);

			//Add sub Connections
			foreach (ConnectionParams item in subConn)
			{
				if (item.CredentialsParams.CredentialsUsage == CredentialsUsage.Inherit)
					result.Add(item.Id);
			}

			//For all sub Folders
			foreach (FolderParams subFolder in subFolders)
			{
				if (subFolder.CredentialsUsage== CredentialsUsage.Inherit)
				{
					result.AddRange(this.GetInheritedSubConnections(subFolder.Id));
				}
			}

			return result;
		}

		/// <summary>
		/// The starting item is treated as a connection, so the first step reads it through
		/// GetConnection.
		/// </summary>
		public int GetCredentialsUsedByHost(ConnectionParams p)
		{
			bool isConnection = true;
			return this.GetCredentialsUsedByHost(p.Id, isConnection);
		}

		/// <summary>
		/// The starting item is treated as a folder from the first step.
		/// </summary>
		public int GetCredentialsUsedByHost(FolderParams p)
		{
			bool isConnection = false;
			return this.GetCredentialsUsedByHost(p.Id, isConnection);
		}

		/// <summary>
		/// Walks up from an item to the first credentials set with Manual usage. Only the first
		/// step reads a connection; every later step reads folders. Example: connection 12
		/// (Inherit) in folder 5 (Inherit) in folder 3 (Manual, CredId 4) returns 4. The result is
		/// 0 when the walk reaches an item without an index entry, such as a root folder, and no
		/// Manual setting was found.
		/// </summary>
		public int GetCredentialsUsedByHost(int itemId, bool isConnection)
		{
			bool loop;
			int currItemId = itemId;

			do
			{
				loop = false;
				ConnectionParams currConn = null;
				FolderParams currFolder = null;

				if (isConnection)
				{
					currConn = this.GetConnection(currItemId);
					if (currConn.CredentialsParams.CredentialsUsage == CredentialsUsage.Manual)
						return currConn.CredentialsParams.CredentialsId;

					// Following vor Folders
					isConnection = false;
				}
				else
				{
					currFolder = this.GetFolder(currItemId);
					if (currFolder != null && currFolder.CredentialsUsage == CredentialsUsage.Manual)
						return currFolder.CredentialsId;
				}

				XmlNode currIDx = this.m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(currItemId) + "\"]");
				if (currIDx != null)
				{
					currItemId = XmlConvert.ToInt32(currIDx.Attributes["ParentItemId"].Value);
					loop = true;
				}

			} while (loop);

			return 0;
		}

		/// <summary>
		/// Always returns a new empty list. No server log data is read from this store.
		/// </summary>
		public List<ServerLogData> GetServerLogEntries(int serverId)
		{
			return new List<ServerLogData>();
		}

		/// <summary>
		/// A missing record gives a null node. GetExternalAppFromXmlNode then throws on it, and the
		/// catch here turns that into null.
		/// </summary>
		public ExternalAppParams GetExternalApplication(int itemId)
		{
			try
			{
				XmlNode currExtApp = this.m_XmlDoc.DocumentElement["ExternalApps"].SelectSingleNode("ExternalApp[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				return this.GetExternalAppFromXmlNode(currExtApp);
			}
			catch (System.Exception Ex)
			{
				return null;
			}
		}

		/// <summary>
		/// A parent of -1 lists every ExternalApp item, whatever its folder. Any other id lists
		/// only direct children. When the folder for that id loads, its SortAlpha is copied to each
		/// application. Applications that cannot be read are left out.
		/// </summary>
		public List<ExternalAppParams> GetSubExternalApps(int parentItemId)
		{
			List<ExternalAppParams> result = null;

			if (result == null)
				result = new List<ExternalAppParams>();

			XmlNodeList nodeList;
			if (parentItemId == -1)
				nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"ExternalApp\"]");
			else
				nodeList = this.m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"ExternalApp\"]");

			FolderParams folderParams = this.GetFolder(parentItemId, true);

			foreach (XmlNode elem in nodeList)
			{
				ExternalAppParams nExtApp = this.GetExternalApplication(XmlConvert.ToInt32(elem.Attributes["Id"].Value));
				if (folderParams != null && nExtApp != null)
				    nExtApp.SortAlpha = folderParams.SortAlpha;
				if (nExtApp != null)
					result.Add(nExtApp);
			}

			return result;
		}

		/// <summary>
		/// Icons are stored as base64 text in an IconSettings element, holding an XmlSerializer
		/// form of List&lt;IconParams&gt;. A missing element, invalid base64 or a failed
		/// deserialization each give an empty list, never null. The memory stream is closed in the
		/// finally block on every path.
		/// </summary>
		public List<IconParams> GetIcons()
		{
			List<IconParams> iconList = new List<IconParams>();
            string iconSerialized = String.Empty;

			XmlNode iconNode = m_XmlDoc.DocumentElement["IconSettings"];

			if (iconNode == null)
				return new List<IconParams>();//No icons saved

            iconSerialized = iconNode.InnerText;

            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream(Convert.FromBase64String(iconSerialized));
                XmlSerializer iconReader = new XmlSerializer(typeof(List<IconParams>));
                iconList = (List<IconParams>)iconReader.Deserialize(ms);
            }
            catch (Exception ex)
            {
                return new List<IconParams>();
            }
            finally
            {
                if (ms != null)
                    ms.Close();
                ms = null;
            }

            return iconList;
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using UpgradeHelper2012;
using UpgradeHelper2012.OldClasses;

namespace UpgradeHelper2012Example
{
    /// <summary>
    /// Writes a small 2012 settings file (a folder synchronized with an Active Directory unit that
    /// holds an RDP connection using a credential, a folder synchronized with an ESX host, an icon,
    /// a preference and a profile value) the way the 2012 classes store it, migrates it into a new
    /// file environment in the folder given (else a new temporary one) and lists what the
    /// environment then holds.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "rrd-upgrade-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string settingsFile = Path.Combine(folder, "vRDConfig.xml");
            WriteOldStore(folder, settingsFile);

            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            EnvironmentAccessor.StartCustomEnvironment(Path.Combine(folder, "Environment.rrd"), EnvironmentTypes.PlainTextFile, EnvironmentProtectionTypes.EnvironmentPassword.ToString());
            if (!LogIn())
                return 2;

            Upgrade upgrade = new Upgrade();
            upgrade.BgWorker = new BackgroundWorker { WorkerReportsProgress = true };
            if (!upgrade.InitializeFileUpgrade(settingsFile))
            {
                Console.WriteLine("the settings file's protection does not match the environment");
                return 1;
            }
            upgrade.Start();

            // read back from the file
            if (!LogIn())
                return 2;
            Print(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections), string.Empty);
            Print(DataAccessor.GetRootItem(NodeTypeIds.FolderCredentials), string.Empty);
            Console.WriteLine("copy screenshots to the clipboard: " + ConfigDataAccessor.MediaSettings.CopyScreenshotToClipboard);
            return 0;
        }

        private static bool LogIn()
        {
            if (!DataAccessor.Initialize(string.Empty) ||
                !DataAccessor.InitializeUser(Environment.UserName, Environment.UserDomainName, "S-1-5-21-1000", EnvironmentProtectionTypes.EnvironmentPassword, string.Empty))
            {
                Console.WriteLine("the environment does not open");
                return false;
            }
            DataAccessor.CacheActive = true;
            DataAccessor.LoadAllData(false, RootNodeType.MainRoot);
            return true;
        }

        private static void Print(IBaseItem item, string indent)
        {
            Console.WriteLine(indent + item.Text);
            foreach (IPropertiesItemData data in DataAccessor.BaseItemGet(item.ItemId).PropertiesData)
                Console.WriteLine(indent + "  " + data.XmlData.Replace(Environment.NewLine, " "));
            foreach (IBaseItem child in DataAccessor.BaseItemGetChilds(item.ItemId))
                Print(child, indent + "    ");
        }

        /// <summary>
        /// The store's own classes create the settings file with its root folders, the profile and
        /// the icon list; folder, connection and credential go into its tables as the store reads them.
        /// </summary>
        private static void WriteOldStore(string folder, string settingsFile)
        {
            ProfileData.ProfileFilePath = Path.Combine(folder, "profile.xml");
            ProfileData.LoadProfile();
            ProfileData.SetValue(ProfileKeys.CopyScreenshotToClipboard, true);

            XMLStoreProvider2012 store = new XMLStoreProvider2012(settingsFile);
            store.Initialize(new FolderParams { Name = "Connections" }, new FolderParams { Name = "Credentials" }, new FolderParams { Name = "Applications" });
            XmlDocument doc = GetXmlConfiguration.SettingsFile;
            XmlElement root = doc.DocumentElement;

            Index(root, 1, 0, "Folder");
            XmlElement servers = Element(root["Folders"], "Folder", 1);
            Texts(servers, "Name", "Servers", "Description", "web servers", "ImageId", "", "TabColor", "", "LastUpdateBy", "");
            Texts(servers, "Sorted", "false", "TabColorStyle", "0", "CredId", "0", "CredsUsage", "1", "LastUpdate", "0");
            // the folder is synchronized with an organizational unit of the Active Directory
            Texts(servers, "SynchType", ((int)FolderSyncType.ActiveDirectory).ToString(), "SynchMethod", "0", "SynchCredId", "0", "SynchField", "Name",
                "SynchSource", "OU=Servers,DC=contoso,DC=com", "SynchExcludes", "", "SynchDeleteOption", "0", "SynchStructure", "false", "ExternalIdent", "");

            // a second folder takes the machines of an ESX host
            Index(root, 4, 0, "Folder");
            XmlElement machines = Element(root["Folders"], "Folder", 4);
            Texts(machines, "Name", "Virtual machines", "Description", "", "ImageId", "", "TabColor", "", "LastUpdateBy", "");
            Texts(machines, "Sorted", "false", "TabColorStyle", "0", "CredId", "0", "CredsUsage", "1", "LastUpdate", "0");
            Texts(machines, "SynchType", ((int)FolderSyncType.VMWare).ToString(), "SynchMethod", "0", "SynchCredId", "2", "SynchField", "",
                "SynchSource", "esx01.contoso.com", "SynchExcludes", "", "SynchDeleteOption", "0", "SynchStructure", "false", "ExternalIdent", "");

            Index(root, 2, -1, "Credential");
            XmlElement admin = Element(root["Credentials"], "Credential", 2);
            Texts(admin, "Name", "admin", "Description", "", "UserName", "administrator", "Domain", "CONTOSO", "LastUpdateBy", "");
            Texts(admin, "Password", prileno.vSIT2.vSecureIT2.Encrypt("secret"), "PasswordPrompt", "false", "UseLocalComputer", "false", "LastUpdate", "0");

            Index(root, 3, 1, "Connection");
            XmlElement web01 = Element(root["Connections"], "Connection", 3);
            Texts(web01, "ConnectionName", "web01", "ServerName", "web01.contoso.com", "Port", "3389", "Description", "front end", "RDPColorDepth", "24");
            foreach (string name in ("ExternalIdent MACAddress MgmtBoardUrl IconId TabColor ICAPort VNCPort VNCProxyIP VNCDSMKeyPath VNCDSMKeyHex SSHPuTTYSession SSHPort " +
                "TelnetPuTTYSession TelnetPort TSGServerName StartProgram WorkDir LastUpdateBy").Split(' '))
                Texts(web01, name, "");
            foreach (string name in ("AuthenticationLevel ConnectionPlace DefaultProtocol ExtAppId ExtAppPort ICAColorDepth ICAEncryption ICARemoteAudio KeyboardMode Monitor " +
                "PostExtAppId PreExtAppId RemoteAudio RemoteAudioRecording ResolutionX ResolutionY TSGCredId TSGCredMode TSGUsageMethod TabColorStyle " +
                "VNCAuthentication VNCAutoSizeMode VNCCursor VNCCursorShape VNCCustomCompressionValue VNCDSMKeyStorage VNCEncoding VNCJPEGCompressionValue VNCProxyCredId " +
                "VNCProxyPort VNCProxyType LastUpdate").Split(' '))
                Texts(web01, name, "0");
            foreach (string name in ("AutoSize BitmapCaching ClipBoard Compression Console DesktopBackground DesktopComposition DirectX DisableCredSspSupport DisplayConnBar " +
                "FontSmoothing ICABitmapCaching ICACOMPort ICACompression ICALPTPort ICALocalDrives ICAPrinter ICAQueue ICASessionReliability ICASmartSizing LocalDrives " +
                "PlugAndPlayDevices Printer ReconnectIfDropped SSHCompression Serial SmartCard SmartSizing TSGBypass Themes UseMultimon UseStartProgram VNCClipboard " +
                "VNCCopyRect VNCCustomCompression VNCEmulate3Button VNCEnable8BitColor VNCJPEGCompression VNCSharedConnection VNCSwapButtons VNCViewOnly WindowDrag").Split(' '))
                Texts(web01, name, "false");
            // the connection uses the credential
            Texts(web01, "CredId", "2", "CredsUsage", ((int)CredentialsUsage.Manual).ToString());

            using (MemoryStream icons = new MemoryStream())
            {
                new XmlSerializer(typeof(List<IconParams>)).Serialize(icons, new List<IconParams> { new IconParams { Id = "web", Name = "Web", Text = "W" } });
                root.AppendChild(doc.CreateElement("IconSettings")).InnerText = Convert.ToBase64String(icons.ToArray());
            }
            GetPreferences.InitializeSettingsFile(doc, 1);
            doc.Save(settingsFile);
        }

        private static void Index(XmlElement root, int id, int parentId, string type)
        {
            XmlElement item = Element(root["IndexTable"], "Item", id);
            item.SetAttribute("ParentItemId", parentId.ToString());
            item.SetAttribute("Type", type);
            item.SetAttribute("OrderNum", "1");
        }

        private static XmlElement Element(XmlElement table, string name, int id)
        {
            XmlElement element = (XmlElement)table.AppendChild(table.OwnerDocument.CreateElement(name));
            element.SetAttribute("Id", id.ToString());
            return element;
        }

        private static void Texts(XmlElement parent, params string[] namesAndTexts)
        {
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                parent.AppendChild(parent.OwnerDocument.CreateElement(namesAndTexts[i])).InnerText = namesAndTexts[i + 1];
        }
    }
}

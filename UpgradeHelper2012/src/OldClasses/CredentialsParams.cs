/*
 * Holds the other records the 2012 stores hand out: credentials, external applications, history
 * entries, index rows, database environment and icons. It also holds IStoreProvider, the contract
 * through which a store yields them, and the enums they share. Opening and closing a store report
 * an SPResult. The getters return single records by item id or lists of children by parent id.
 * Strings start empty and arrays start null, so a reader must check Password and BinaryData before
 * use.
 */
using System;
using System.Collections.Generic;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// A 2012 credential: user, domain and the password bytes.
    /// </summary>
    public class CredentialsParams
    {
        public int Id;
        public int ParentId;
        public int OrderNum;
        public bool SortAlpha;
        public string Name = string.Empty;
        public string Description = string.Empty;
        public string UserName = string.Empty;
        public string Domain = string.Empty;
        public bool PasswordPrompt;
        /// <summary>
        /// Unlike the string fields, this array starts null and stays null until a store assigns
        /// it.
        /// </summary>
        public byte[] Password;
        public string PasswordOrg = string.Empty;
        public bool UseLocalComputer;
        public bool Private;
        public string OwnerName = string.Empty;
        /// <summary>
        /// A flag kept with the record itself, so a store can hand out a credential whose password
        /// could not be decrypted.
        /// </summary>
        public bool DecryptionError;
        public DateTime LastUpdate;
        public string LastUpdateBy = string.Empty;

        /// <summary>
        /// The credential's name in the tree: its name, else its account (DOMAIN\user).
        /// </summary>
        public string DisplayName
        {
            get
            {
                // IsNullOrEmpty treats a null Name like an empty one, and both fall through to the
                // account form.
                if (!string.IsNullOrEmpty(Name))
                    return Name;
                // Example: Name empty, Domain "CORP", UserName "admin" gives "CORP\admin". With
                // Domain empty it gives "admin". With all three empty it gives an empty string.
                return string.IsNullOrEmpty(Domain) ? UserName : Domain + "\\" + UserName;
            }
        }
    }

    public class ExternalAppParams
    {
        public int Id;
        public int ParentId;
        public int OrderNum;
        public bool SortAlpha;
        /// <summary>
        /// A plain field, unlike CredentialsParams.DisplayName, which is computed.
        /// </summary>
        public string DisplayName = string.Empty;
        public string FileName = string.Empty;
        public string Arguments = string.Empty;
        public string WorkDir = string.Empty;
        public string ImageId = string.Empty;
        public bool WaitForExit;
        public bool UseShellExecute;
        public bool TryToIntegrate;
        /// <summary>
        /// The three wait limits start at 0 until a store sets them.
        /// </summary>
        public int MaximumWaitExit;
        public int MinimumWaitIntegrate;
        public int MaximumWaitIntegrate;
    }

    public class HistoryParams
    {
        public int Id;
        public bool Disconnect;
        public DateTime ConnectionDate;
        /// <summary>
        /// Uses the same ConnectionProtocol numbering as the connection records.
        /// </summary>
        public ConnectionProtocol Protocol;
        public string UserName = string.Empty;
        public string ConsoleUser = string.Empty;
        public string ServerName = string.Empty;
        public string ConnectionName = string.Empty;
        public string ClientName = string.Empty;
    }

    public class IndexTableParams
    {
        public int Id;
        public int OrderNum;
        public int ParentId;
        public string Type = string.Empty;
    }

    public class EnvironmentParams
    {
        /// <summary>
        /// Integrated is stored next to User and Password. Each keeps the value it was read with.
        /// </summary>
        public string SQLServer = string.Empty;
        public string Database = string.Empty;
        public string User = string.Empty;
        public string Password = string.Empty;
        public bool Integrated;
    }

    /// <summary>
    /// Icons are kept as an XmlSerializer dump of List&lt;IconParams&gt;.
    /// </summary>
    public class IconParams
    {
        public string Id = string.Empty;
        public string Name = string.Empty;
        public string Text = string.Empty;
        public string Filename = string.Empty;
        public bool CustomIcon;
        public bool CreateFromPath;
        /// <summary>
        /// Starts null; CustomIcon and CreateFromPath are stored beside it as separate flags.
        /// </summary>
        public byte[] BinaryData;
        public string BgColor1 = string.Empty;
        public string BgColor2 = string.Empty;
        public string FontColor = string.Empty;
        /// <summary>
        /// The font settings come in three sets, one each for sizes 16, 24 and 32. Each size has
        /// its own name, full name, point size and style flags.
        /// </summary>
        public string FontName16 = string.Empty;
        public string FontName24 = string.Empty;
        public string FontName32 = string.Empty;
        public string FontFullName16 = string.Empty;
        public string FontFullName24 = string.Empty;
        public string FontFullName32 = string.Empty;
        public float FontSize16;
        public float FontSize24;
        public float FontSize32;
        public bool FontBold16;
        public bool FontBold24;
        public bool FontBold32;
        public bool FontItalic16;
        public bool FontItalic24;
        public bool FontItalic32;
        public bool FontStrikeout16;
        public bool FontStrikeout24;
        public bool FontStrikeout32;
    }

    public interface IStoreProvider
    {
        /// <summary>
        /// Opening and closing report through SPResult. The getters return records, and the list
        /// getters return the direct children of the given parent item id.
        /// </summary>
        SPResult OpenConnection();
        SPResult CloseConnection();
        ConnectionParams GetDefaultConnection();
        ConnectionParams GetConnection(int itemId);
        FolderParams GetFolder(int itemId);
        List<FolderParams> GetSubFolders(int parentItemId, FolderTypes folderType);
        List<ConnectionParams> GetSubConnections(int parentItemId);
        List<CredentialsParams> GetSubCredentials(int parentItemId);
        List<ExternalAppParams> GetSubExternalApps(int parentItemId);
        List<HistoryParams> GetHistory();
        List<ServerLogData> GetServerLogEntries(int serverId);
        List<IconParams> GetIcons();
    }

    /// <summary>
    /// Success is declared equal to Ok, so both compare as 0. The members after it continue from
    /// there: Fail is 1, Fail_FileFormat 2 and Fail_WrongVersion 3.
    /// </summary>
    public enum SPResult { Ok, Success = Ok, Fail, Fail_FileFormat, Fail_WrongVersion }

    /// <summary>
    /// Same numbers as CloudAdminAPI.DataObjects.ConnectionProtocols, which the upgrade casts to.
    /// </summary>
    public enum ConnectionProtocol { RDP, ICA, VNC, SSH, Telnet, HTTP, ExtApp }

    /// <summary>
    /// Same numbers as CloudAdminAPI.DataObjects.ConnectionPlace, which the upgrade casts to.
    /// </summary>
    public enum ConnectionPlace { FullScreen, SeparateWindow, TabView }

    public enum VNCDSMKeyStorage { Registry, File }

    public enum FileTypes { None }

    public enum PreferencesPageTypes { User }

    /// <summary>
    /// Members take their numbers from their position, from Undefined at 0 to
    /// vRD_ExternalApplications at 11, so inserting a member shifts every later number.
    /// </summary>
    public enum ObjectTypes
    {
        Undefined, All, vRD_Connections_Root, vRD_Folder, vRD_Connection, vRD_Credentials_Root, vRD_CredentialsFolder,
        vRD_CredentialsPublic, vRD_CredentialsPrivate, vRD_ExternalApplications_Root, vRD_ExternalApplicationsFolder, vRD_ExternalApplications
    }
}

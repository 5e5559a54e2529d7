/*
 * Builds an in-memory tree of SyncParameter nodes from either a delimited text file or an LDAP
 * directory query. It hands that tree to ConnectionSyncHelper.SyncSubObjects, which reconciles it
 * with the children of a stored folder item inside a data transaction. The CSV path reads a header
 * row to locate columns, turns each data row into a connection node and places it under folder
 * nodes created from backslash-separated paths. The Active Directory path resolves credentials,
 * opens a DirProvider per domain, and walks organizational units, containers or group members,
 * mapping each computer entry to a connection node. After a committed run, except for CSV import
 * actions, the source properties are stamped with the current UTC time as LastSync and serialized
 * back onto the folder item.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using prileno.vSIT2;
using PlugInSync.DataObjects;
using CommonHelper.Directory;
using CloudAdminResources;
using CloudAdminAPI;
using Cursors = System.Windows.Forms.Cursors;
using CloudAdminCommon.Config;
using CommonHelper;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace PlugInSync.Helper
{
  /// <summary>
  /// Holds no fields; every method works only on its arguments and the static DataAccessor,
  /// MessagesAccessor, ConfigDataAccessor and DesktopAccessor services.
  /// </summary>
  public class SyncHelper
  {
    #region CSV
    /// <summary>
    /// Synchronization between a csv file and subobjects of the folder
    /// </summary>
    /// <param name="startItemId">ItemId of the folder (connectionlist)</param>
    /// <param name="props">Properties for the csv file</param>
    /// <returns></returns>
    public bool SyncCsv(IWin32Window owner, Guid startItemId, CsvProperties props, bool importAction, Dictionary<string, string> commands, bool showMessage = true)
    {
      // Same as the overload below with no BackgroundWorker, so the run cannot be cancelled and
      // the transaction is committed whenever SyncSubObjects returns.
      return SyncCsv(owner, startItemId, props, null, importAction, commands, showMessage);
    }

    /// <summary>
    /// Synchronization between a csv file and subobjects of the folder
    /// </summary>
    /// <param name="startItemId">ItemId of the folder (connectionlist)</param>
    /// <param name="props">Properties for the csv file</param>
    /// <returns></returns>
    public bool SyncCsv(IWin32Window owner, Guid startItemId, CsvProperties props, BackgroundWorker bgw, bool importAction, Dictionary<string, string> commands, bool showMessage = true)
    {
      IBaseItem item = DataAccessor.BaseItemGet(startItemId);

      // The folder's connection defaults are read first because their Protocol is given to every
      // row when the CSV has no ConnectionProtocol column.
      string xmlString = DataAccessor.PropertiesGet(item, NodeTypeIds.FolderConnections, NodeRolePropertyIds.FolderConnection);
      // A missing or unreadable XML string yields a default FolderConnectionProperties instead of
      // null, so later reads of folderConnProps need no null check.
      FolderConnectionProperties folderConnProps = (FolderConnectionProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(FolderConnectionProperties), xmlString) ?? new FolderConnectionProperties();

      MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty, string.Format(global::PlugInSync.Properties.Resources.SyncCsvStart, item.Text), false);

      // Clone props, so that they must not be changed
      CsvProperties p = (CsvProperties)props.Clone();
      // Command-line overrides are applied only to the clone p, so the props saved later with
      // LastSync keep their configured SourceFile and DeleteOption.
      if (commands != null)
      {
        // Any failure here, such as a DeleteOption text that is not a member name of
        // SyncDeleteOptions, is swallowed; a SourceFile set before the failure stays in effect.
        try
        {
          // Set source file, if it as part of the commands from cmd call
          if (commands.ContainsKey("SourceFile"))
          {
            p.SourceFile = commands["SourceFile"];
          }

          // Set option for deleting of objects that are not in the source
          if (commands.ContainsKey("DeleteOption"))
          {
            p.DeleteOption = (SyncOptions.SyncDeleteOptions)Enum.Parse(typeof(SyncOptions.SyncDeleteOptions), commands["DeleteOption"]);
          }
        }
        catch (Exception)
        { }
      }

      // A missing file ends the sync before any transaction starts, so nothing in the store is
      // changed.
      if (!File.Exists(p.SourceFile))
      {
        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.FileNotSpecified);
        return false;
      }

      List<SyncParameter> syncList = new List<SyncParameter>();
      SyncColumns columns = new SyncColumns();
      // syncList and columns are filled in place; a false result means the read failed and
      // CreateCsvSourceStructureList has already reported the error.
      if (!CreateCsvSourceStructureList(p, folderConnProps, ref syncList, ref columns, bgw))
      {
        return false;
      }

      SyncOptions options = new SyncOptions();
      // Delete behaviour comes from the clone p so a command-line DeleteOption takes effect;
      // ImportOnly and MessageImport are read from props, which p was cloned from and therefore
      // matches.
      options.DeleteOption = p.DeleteOption;
      options.SyncExternalId = false;
      options.ImportOnly = props.ImportOnly;
      options.MessageImport = props.MessageImport;

      // Everything SyncSubObjects changes happens inside this transaction, so the cancellation
      // check below can roll the whole run back.
      DataAccessor.StartTransaction();

      Dictionary<Guid, string> ItemsToDelete = null;

      ConnectionSyncHelper.SyncSubObjects(owner, item, syncList, options, columns, bgw, ref ItemsToDelete, showMessage);

      // Cancellation is checked only after SyncSubObjects returns; a cancelled run ends the
      // transaction with false and skips the LastSync update.
      if (bgw != null)
      {
        // Final check of cancelled-variable to end transaction.
        if (bgw.CancellationPending)
        {
          DataAccessor.EndTransaction(false);
          return false;
        }
      }

      DataAccessor.EndTransaction(true);

      // Import actions leave the stored CSV settings untouched; otherwise the original props, not
      // the clone, gets the new LastSync and is saved under Sync_Folder_Csv.
      if (!importAction)
      {
        props.LastSync = DateTime.UtcNow;
        PropertiesItemData propData = new PropertiesItemData();
        propData.ItemId = startItemId;
        propData.PropertiesId = NodeRolePropertyIds.Sync_Folder_Csv;
        propData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(CsvProperties), props);

        DataAccessor.PropertiesSet(item, propData);
      }

      return true;
    }

    /// <summary>
    /// Parses the whole file into syncList and marks in syncColumns which fields the source
    /// supplies. The first line must be the header; column names are matched case-insensitively and
    /// in any order, and unknown headers are ignored. Returns true with nothing added for an empty
    /// file. Returns false after reporting any exception, such as an unreadable file or an
    /// RdpStartProgram cell that is not a boolean.
    /// </summary>
    public bool CreateCsvSourceStructureList(CsvProperties props, FolderConnectionProperties folderConnProps, ref List<SyncParameter> syncList, ref SyncColumns syncColumns, BackgroundWorker bgw)
    {
      try
      {
        // Callers may pass null; a new SyncColumns is then created and handed back through the ref
        // parameter.
        if (syncColumns == null)
        {
          syncColumns = new SyncColumns();
        }

        string[] lines = File.ReadAllLines(props.SourceFile);
        if (lines == null || lines.GetLength(0) == 0)
        {
          return true;
        }

        // Cells are split on props.Delimiter with no quote handling, so a value containing the
        // delimiter shifts the cell count and the row is rejected below.
        string[] headers = lines[0].Split(props.Delimiter);
        // Every data row must have exactly this many cells to be used.
        int dataColumnCount = headers.GetLength(0);
        // -1 means the column is absent; otherwise each index is the header's zero-based position,
        // e.g. header Foo;ConnectionName;ConnectionPort gives connectionNameIndex 1 and
        // connectionPortIndex 2. If a header appears twice, the last occurrence wins.
        int connectionNameIndex = -1;
        int connectionHostNameIndex = -1;
        int connectionPortIndex = -1;
        int connectionDescriptionIndex = -1;
        int connectionExternalIdIndex = -1;
        int protocolIndex = -1;
        int urlIndex = -1;
        int macIndex = -1;
        int ipIndex = -1;
        int custom1Index = -1;
        int custom2Index = -1;
        int custom3Index = -1;
        int imageIdIndex = -1;
        int folderIndex = -1;
        int rdpStartProgramIndex = -1;
        int rdpExecutablePathIndex = -1;
        int rdpStartFolderIndex = -1;

        int counter = 0;
        foreach (string header in headers)
        {
          // ConnectionId and FolderId only set flags in syncColumns; no index is kept for them, so
          // their cell values are never read into the connection.
          if (header.Equals("ConnectionId", StringComparison.InvariantCultureIgnoreCase))
          {
            syncColumns.ConnectionId = true;
          }
          if (header.Equals("ConnectionName", StringComparison.InvariantCultureIgnoreCase))
          {
            connectionNameIndex = counter;
            syncColumns.ConnectionName = true;
          }
          if (header.Equals("ConnectionDestination", StringComparison.InvariantCultureIgnoreCase))
          {
            connectionHostNameIndex = counter;
            syncColumns.ConnectionDestination = true;
          }
          if (header.Equals("ConnectionDescription", StringComparison.InvariantCultureIgnoreCase))
          {
            connectionDescriptionIndex = counter;
            syncColumns.ConnectionDescription = true;
          }
          if (header.Equals("ConnectionPort", StringComparison.InvariantCultureIgnoreCase))
          {
            connectionPortIndex = counter;
            syncColumns.ConnectionPort = true;
          }
          if (header.Equals("ConnectionProtocol", StringComparison.InvariantCultureIgnoreCase))
          {
            protocolIndex = counter;
            syncColumns.ConnectionProtocol = true;
          }
          if (header.Equals("ConnectionUrl", StringComparison.InvariantCultureIgnoreCase))
          {
            urlIndex = counter;
            syncColumns.ConnectionUrl = true;
          }
          if (header.Equals("ConnectionMACAddress", StringComparison.InvariantCultureIgnoreCase))
          {
            macIndex = counter;
            syncColumns.ConnectionMACAddress = true;
          }
          if (header.Equals("ConnectionIpAddress", StringComparison.InvariantCultureIgnoreCase))
          {
            ipIndex = counter;
            syncColumns.ConnectionIpAddress = true;
          }
          if (header.Equals("ConnectionCustom1", StringComparison.InvariantCultureIgnoreCase))
          {
            custom1Index = counter;
            syncColumns.ConnectionCustom1 = true;
          }
          if (header.Equals("ConnectionCustom2", StringComparison.InvariantCultureIgnoreCase))
          {
            custom2Index = counter;
            syncColumns.ConnectionCustom2 = true;
          }
          if (header.Equals("ConnectionCustom3", StringComparison.InvariantCultureIgnoreCase))
          {
            custom3Index = counter;
            syncColumns.ConnectionCustom3 = true;
          }
          if (header.Equals("ConnectionExternalId", StringComparison.InvariantCultureIgnoreCase))
          {
            connectionExternalIdIndex = counter;
            syncColumns.ConnectionExternalId = true;
          }
          if (header.Equals("ConnectionImageId", StringComparison.InvariantCultureIgnoreCase))
          {
            imageIdIndex = counter;
            syncColumns.ConnectionImageId = true;
          }
          if (header.Equals("FolderId", StringComparison.InvariantCultureIgnoreCase))
          {
            syncColumns.FolderId = true;
          }
          if (header.Equals("FolderName", StringComparison.InvariantCultureIgnoreCase))
          {
            folderIndex = counter;
            syncColumns.FolderName = true;
          }
          if (header.Equals("RdpStartProgram", StringComparison.InvariantCultureIgnoreCase))
          {
            rdpStartProgramIndex = counter;
            syncColumns.RdpStartProgram = true;
          }
          if (header.Equals("RdpExecutablePath", StringComparison.InvariantCultureIgnoreCase))
          {
            rdpExecutablePathIndex = counter;
            syncColumns.RdpExecutablePath = true;
          }
          if (header.Equals("RdpStartFolder", StringComparison.InvariantCultureIgnoreCase))
          {
            rdpStartFolderIndex = counter;
            syncColumns.RdpFolderPath = true;
          }

          // Update variables
          counter++;
        }

        // Without a protocol column ConnectionProtocolForNew is set, and the row loop below then
        // gives every row the folder's default Protocol.
        if (!syncColumns.ConnectionProtocol)
        {
          syncColumns.ConnectionProtocolForNew = true;
        }

        // firstLine skips the header; lineCounter numbers data rows from 1, so the first row after
        // the header is recorded as 1 in lineErrors.
        bool firstLine = true;
        List<int> lineErrors = new List<int>();
        int lineCounter = 0;

        foreach (string line in lines)
        {
          if (firstLine)
          {
            firstLine = false;
            continue;
          }

          lineCounter += 1;
          string[] lineCells = line.Split(props.Delimiter);
          // A row whose cell count differs from the header's, such as an empty line when the
          // header has more than one column, is recorded and skipped rather than failing the
          // import.
          if (lineCells.GetLength(0) != dataColumnCount)
          {
            lineErrors.Add(lineCounter);
          }
          else
          {
            CsvConnection csvConn = new CsvConnection();

            // Check content for csv columns
            if (connectionNameIndex > -1)
            {
              csvConn.Name = lineCells[connectionNameIndex];
            }
            if (connectionHostNameIndex > -1)
            {
              csvConn.Destination = lineCells[connectionHostNameIndex];
            }
            if (connectionDescriptionIndex > -1)
            {
              csvConn.Description = lineCells[connectionDescriptionIndex];
            }
            if (protocolIndex > -1)
            {
              try
              {
                // Enum.Parse is case-sensitive here; a name that does not match becomes Default
                // instead of rejecting the row.
                csvConn.Protocol = (ConnectionProtocols)Enum.Parse(typeof(ConnectionProtocols), lineCells[protocolIndex]);
              }
              catch (Exception)
              {
                csvConn.Protocol = ConnectionProtocols.Default;
              }
            }
            else if (syncColumns.ConnectionProtocolForNew)
            {
              csvConn.Protocol = folderConnProps.Protocol;
            }
            if (urlIndex > -1)
            {
              csvConn.Url = lineCells[urlIndex];
            }
            if (macIndex > -1)
            {
              csvConn.MACAddress = lineCells[macIndex];
            }
            if (ipIndex > -1)
            {
              csvConn.IpAddress = lineCells[ipIndex];
            }
            if (custom1Index > -1)
            {
              csvConn.Custom1 = lineCells[custom1Index];
            }
            if (custom2Index > -1)
            {
              csvConn.Custom2 = lineCells[custom2Index];
            }
            if (custom3Index > -1)
            {
              csvConn.Custom3 = lineCells[custom3Index];
            }
            if (connectionExternalIdIndex > -1)
            {
              csvConn.ExternalId = lineCells[connectionExternalIdIndex];
            }
            if (imageIdIndex > -1)
            {
              // A cell that is not a Guid leaves ImageId as Guid.Empty, because TryParse writes
              // the out field even on failure.
              Guid.TryParse(lineCells[imageIdIndex], out csvConn.ImageId);
            }
            if (folderIndex > -1)
            {
              csvConn.Folder = lineCells[folderIndex];
            }
            if (connectionPortIndex > -1)
            {
              // A non-numeric or out-of-range port is ignored and Port keeps whatever value
              // CsvConnection starts with.
              try
              {
                csvConn.Port = Convert.ToInt32(lineCells[connectionPortIndex]);
              }
              catch (Exception)
              { }
            }
            if (rdpStartProgramIndex > -1)
            {
              // Unlike the port, this is not guarded: a value other than True or False
              // (case-insensitive, surrounding whitespace allowed) throws, and the outer catch
              // aborts the whole file.
              csvConn.RdpStartProgram = Convert.ToBoolean(lineCells[rdpStartProgramIndex]);
            }
            if (rdpExecutablePathIndex > -1)
            {
              csvConn.RdpExecutablePath = lineCells[rdpExecutablePathIndex];
            }
            if (rdpStartFolderIndex > -1)
            {
              csvConn.RdpStartFolder = lineCells[rdpStartFolderIndex];
            }

            SyncParameter folderItem = null;

            // Rows with a folder path go under the deepest folder node of that path; rows without
            // one are added at the top level of syncList.
            if (!string.IsNullOrEmpty(csvConn.Folder))
            {
              folderItem = GetFolderObject(syncList, lineCells[folderIndex]);
            }

            if (folderItem == null)
            {
              syncList.Add(GetConnectionObject(csvConn));
            }
            else
            {
              folderItem.Childs.Add(GetConnectionObject(csvConn));
            }
          }
        }

      }
      catch (Exception e)
      {
        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.Error_CSV_Import, e);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Copies the parsed row into a connection SyncParameter; Destination becomes ComputerName and
    /// IpAddress becomes IPv4, and no Childs list is created.
    /// </summary>
    private SyncParameter GetConnectionObject(CsvConnection conn)
    {
      SyncParameter item = new SyncParameter();
      item.ComputerName = conn.Destination;
      item.Description = conn.Description;
      item.ExternalIdentifier = conn.ExternalId;
      item.ImageId = conn.ImageId;
      item.Name = conn.Name;
      item.NodeTypeId = NodeTypeIds.Connection;
      item.Protocol = conn.Protocol;
      item.Url = conn.Url;
      item.MACAddress = conn.MACAddress;
      item.IPv4 = conn.IpAddress;
      item.Port = conn.Port;
      item.Custom1 = conn.Custom1;
      item.Custom2 = conn.Custom2;
      item.Custom3 = conn.Custom3;
      item.RdpExecutablePath = conn.RdpExecutablePath;
      item.RdpStartFolder = conn.RdpStartFolder;
      item.RdpStartProgram = conn.RdpStartProgram;
      return item;
    }

    /// <summary>
    /// Finds or creates the chain of folder nodes for a backslash-separated path and returns the
    /// last one. Example: Site\Rack1 looks for a top-level folder named Site (exact,
    /// case-sensitive), creates it with an empty Childs list if absent, then recurses with Rack1
    /// into Site.Childs. Rows sharing a path therefore share one folder node.
    /// </summary>
    private SyncParameter GetFolderObject(List<SyncParameter> syncList, string folderName)
    {
      string[] folders = folderName.Split('\\');
      string firstName = folders[0];

      // Only folder nodes match, so a connection whose name equals the folder name does not
      // capture the path.
      SyncParameter folderItem = syncList.Find(cp => cp.Name == firstName && cp.NodeTypeId == NodeTypeIds.FolderConnections);
      if (folderItem == null)
      {
        folderItem = new SyncParameter();
        folderItem.NodeTypeId = NodeTypeIds.FolderConnections;
        folderItem.Name = firstName;
        folderItem.Childs = new List<SyncParameter>();
        syncList.Add(folderItem);
      }

      if (folders.GetLength(0) == 1)
      {
        return folderItem;
      }
      else
      {
        // Strips the first segment and its separator: Site\Rack1 minus Site's 4 characters plus 1
        // leaves Rack1.
        folderName = folderName.Remove(0, firstName.Length + 1);
        return GetFolderObject(folderItem.Childs, folderName);
      }
    }
    #endregion

    #region ActiveDirectory
    /// <summary>
    /// Synchronization between the structure of an Active Directory Organization Unit and subobjects of the folder
    /// </summary>
    /// <param name="startItemId">ItemId of the folder (connectionlist)</param>
    /// <param name="props">Properties for the Active Directory connection</param>
    /// <returns></returns>
    public bool SyncAD(IWin32Window owner, Guid startItemId, ActiveDirectoryProperties props, bool showMessage = true)
    {
      IBaseItem item = DataAccessor.BaseItemGet(startItemId);
      MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty, string.Format(global::PlugInSync.Properties.Resources.SyncADStart, item.Text), false);

      // An empty OU setting stops the sync before credentials or the directory are touched; for
      // group syncs this field holds the group DNs.
      if (string.IsNullOrEmpty(props.OU))
      {
        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.OUNotSpecified);
        return false;
      }

      // Guid.Empty means no stored credentials, and GetDirProviderForDomain then opens providers
      // without a user name; otherwise the stored credentials must load or the sync stops here.
      if (!props.CredentialsId.Equals(Guid.Empty))
      {
        CredentialsParameter cred = StandardItemHelper.GetCredentials(props.CredentialsId);
        if (cred == null)
        {
          MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
          return false;
        }

        // Credentials that always prompt need an interactive owner window: silent mode or a null
        // owner, as from SyncADFolder, returns false without syncing.
        if (cred.CredentialsProperties.AlwaysPromptForPassword)
        {
          if (ConfigDataAccessor.RunInSilentMode)
          {
            return false;
          }

          if (owner == null)
          {
            return false;
          }

          using (PasswordDialog dlg = new PasswordDialog(false))
          {
            dlg.CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, cred.BaseItem.Text);

            if (dlg.ShowDialog(owner) != DialogResult.OK)
            {
              return false;
            }

            // The typed password is kept in props.CredPwd, where GetDirProviderForDomain uses it
            // instead of the stored password for every provider it opens during this run.
            props.CredPwd = dlg.Password;
          }
        }
      }

      try
      {
        // The wait cursor is restored in finally on every exit from this block, including the
        // early returns.
        Cursor.Current = Cursors.WaitCursor;
        List<SyncParameter> syncList = new List<SyncParameter>();
        // Any SyncType other than OU or Group leaves syncList empty, and the empty list is still
        // passed to SyncSubObjects.
        if (props.SyncType == ActiveDirectoryProperties.ADSyncType.OU)
        {
          if (props.SingleOU)
          {
            if (!CreateADSourceStructureList_OU(props, ref syncList))
            {
              return false;
            }
          }
          else
          {
            if (!CreateADSourceStructureList_MultipleOU(props, ref syncList))
            {
              return false;
            }
          }
        }
        else if (props.SyncType == ActiveDirectoryProperties.ADSyncType.Group)
        {
          if (!CreateADSourceStructureList_Groups(props, ref syncList))
          {
            return false;
          }
        }

        SyncOptions options = new SyncOptions();
        options.DeleteOption = props.DeleteOption;
        options.ImportOnly = props.ImportOnly;
        options.IgnoreDestination = props.IgnoreDestination;

        // Exceptions thrown after this point end the transaction with false in the catch below, so
        // a failed sync leaves the folder unchanged.
        DataAccessor.StartTransaction();

        Dictionary<Guid, string> ItemsToDelete = null;

        SyncColumns adSyncColumns = SyncColumns.GetADSyncColumns();
        // NoDescription and NoDestination switch off those columns in the AD column set.
        adSyncColumns.ConnectionDescription = !props.NoDescription;
        adSyncColumns.ConnectionDestination = !props.NoDestination;

        ConnectionSyncHelper.SyncSubObjects(owner, item, syncList, options, adSyncColumns, ref ItemsToDelete, showMessage);

        DataAccessor.EndTransaction(true);

        props.LastSync = DateTime.UtcNow;
        PropertiesItemData propData = new PropertiesItemData();
        propData.ItemId = startItemId;
        propData.PropertiesId = NodeRolePropertyIds.Sync_Folder_ActiveDirectory;
        propData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(ActiveDirectoryProperties), props);

        DataAccessor.PropertiesSet(item, propData);

        // In silent mode no desktop is refreshed; otherwise the tree lists are reloaded to show
        // the synced folder.
        if (!ConfigDataAccessor.RunInSilentMode)
        {
          DesktopAccessor.DesktopInterface.RefreshTreeLists(true);
        }
      }
      catch (Exception e)
      {
        DataAccessor.EndTransaction(false);
        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, "Error on executing sync operation", e);
        return false;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      return true;
    }

    /// <summary>
    /// Treats each line of props.OU as the distinguished name of a group and adds one connection
    /// per qualifying member. The group is read at base scope for its member attribute. If any
    /// group is not found, the method returns false at once, keeping nodes gathered from earlier
    /// lines in syncList. Each member DN is then read at base scope with the computer attribute
    /// list, and every read uses result index 0.
    /// </summary>
    public bool CreateADSourceStructureList_Groups(ActiveDirectoryProperties props, ref List<SyncParameter> syncList)
    {
      try
      {
        // RemoveEmptyEntries drops blank lines, so a trailing newline adds no group.
        string[] ous = props.OU.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        string[] computerSearchFields = GetComputerSearchFieldsList(props);
        foreach (string ou in ous)
        {
          using (DirProvider cnProvider = GetDirProviderForOU(ou, props))
          {
            // The filter uses the escaped first CN of the DN while the search base is the full DN
            // at base scope, so only that one entry can match.
            if (cnProvider.ExecuteSearch(string.Format("cn={0}", EscapeLdapFilterValue(CommonHelper.Helper.DirectoryHelper.GetFirstCNFromOU(ou))), ou, SearchScope.Base, new string[] { "member" }) <= 0)
            {
              return false;
            }

            List<string> results = cnProvider.GetStringCollectionFromResponse("member", 0);
            foreach (string result in results)
            {
              cnProvider.ExecuteSearch(string.Format("cn={0}", EscapeLdapFilterValue(CommonHelper.Helper.DirectoryHelper.GetFirstCNFromOU(result))), result, SearchScope.Base, computerSearchFields);

              // An operatingSystem containing server in any letter case counts as a server;
              // Servers keeps only those, Clients keeps only the rest.
              if (props.SyncOnlyOSType != ActiveDirectoryProperties.SyncOSType.All)
              {
                string os = cnProvider.GetStringFromResponse("operatingSystem", 0, 0);
                if (props.SyncOnlyOSType == ActiveDirectoryProperties.SyncOSType.Servers)
                {
                  if (!os.ToLower().Contains("server"))
                  {
                    continue;
                  }
                }
                else if (props.SyncOnlyOSType == ActiveDirectoryProperties.SyncOSType.Clients)
                {
                  if (os.ToLower().Contains("server"))
                  {
                    continue;
                  }
                }
              }

              // Bit 0x0002 of userAccountControl is the account-disabled flag; disabled computers
              // are skipped unless SyncDeactivatedObjects is set. Example: 4098 (0x1002) has the
              // bit set, 4096 does not.
              int userAccountControl = cnProvider.GetInt32FromResponse("userAccountControl", 0, 0);
              if (props.SyncDeactivatedObjects || (userAccountControl & 0x0002) <= 0)
              {
                // The SID is turned into the external identifier by the provider's own
                // byte-to-string call, unlike the byte concatenation used in the OU walk.
                string identifier = cnProvider.GetByteArrayAsStringFromResponse("objectSid", 0, 0);

                SyncParameter syncParam = new SyncParameter();
                syncParam.Description = cnProvider.GetStringFromResponse("Description", 0, 0);
                // Custom attributes are optional; a read that throws leaves that Custom field
                // unset instead of dropping the computer.
                if (!string.IsNullOrEmpty(props.Custom1))
                {
                  try
                  {
                    syncParam.Custom1 = cnProvider.GetStringFromResponse(props.Custom1, 0, 0);
                  }
                  catch (Exception)
                  { }
                }
                if (!string.IsNullOrEmpty(props.Custom2))
                {
                  try
                  {
                    syncParam.Custom2 = cnProvider.GetStringFromResponse(props.Custom2, 0, 0);
                  }
                  catch (Exception)
                  { }
                }
                if (!string.IsNullOrEmpty(props.Custom3))
                {
                  try
                  {
                    syncParam.Custom3 = cnProvider.GetStringFromResponse(props.Custom3, 0, 0);
                  }
                  catch (Exception)
                  { }
                }

                string objectName = cnProvider.GetStringFromResponse("Name", 0, 0);
                string fqdn = cnProvider.GetStringFromResponse("dNSHostName", 0, 0);

                // Example with Name SRV01, dNSHostName srv01.corp.local and Description File
                // server: NameName gives SRV01 for both, NameFQDN gives SRV01 and
                // srv01.corp.local, and NameDescFQDN gives SRV01 (File server) and
                // srv01.corp.local. FQDNFQDN gives srv01.corp.local for both. An empty description
                // drops the parentheses, and any other mapping leaves both fields unset.
                switch (props.NameMapping)
                {
                  case ActiveDirectoryProperties.SyncNameMapping.NameName:
                    syncParam.Name = objectName;
                    syncParam.ComputerName = syncParam.Name;
                    break;
                  case ActiveDirectoryProperties.SyncNameMapping.NameFQDN:
                    syncParam.Name = objectName;
                    syncParam.ComputerName = fqdn;
                    break;
                  case ActiveDirectoryProperties.SyncNameMapping.NameDescName:
                    syncParam.Name = objectName;
                    if (!string.IsNullOrEmpty(syncParam.Description))
                    {
                      syncParam.Name = syncParam.Name + " (" + syncParam.Description + ")";
                    }
                    syncParam.ComputerName = objectName;
                    break;
                  case ActiveDirectoryProperties.SyncNameMapping.NameDescFQDN:
                    syncParam.Name = objectName;
                    if (!string.IsNullOrEmpty(syncParam.Description))
                    {
                      syncParam.Name = syncParam.Name + " (" + syncParam.Description + ")";
                    }
                    syncParam.ComputerName = fqdn;
                    break;
                  case ActiveDirectoryProperties.SyncNameMapping.FQDNFQDN:
                    syncParam.Name = fqdn;
                    syncParam.ComputerName = syncParam.Name;
                    break;
                  default:
                    break;
                }

                syncParam.ExternalIdentifier = identifier;
                syncParam.Protocol = props.Protocol;
                syncParam.NodeTypeId = NodeTypeIds.Connection;

                if (syncList == null)
                {
                  syncList = new List<SyncParameter>();
                }

                // Contains relies on SyncParameter's equality, which decides whether a computer
                // found through two groups is added twice.
                if (!syncList.Contains(syncParam))
                {
                  syncList.Add(syncParam);
                }
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.SyncErrorReadingFromAD, e);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Escapes the characters that carry meaning in an LDAP search filter as a backslash plus two
    /// hex digits, so a CN is matched literally; Web(1)* becomes Web\281\29\2a. Null or empty input
    /// is returned unchanged.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return value;
      }

      StringBuilder escaped = new StringBuilder();
      foreach (char ch in value)
      {
        switch (ch)
        {
          case '\\':
            escaped.Append("\\5c");
            break;
          case '*':
            escaped.Append("\\2a");
            break;
          case '(':
            escaped.Append("\\28");
            break;
          case ')':
            escaped.Append("\\29");
            break;
          case '\0':
            escaped.Append("\\00");
            break;
          default:
            escaped.Append(ch);
            break;
        }
      }

      return escaped.ToString();
    }

    /// <summary>
    /// Overload that takes the domain from props.OU, used where the OU has already been placed into
    /// a cloned props.
    /// </summary>
    private DirProvider GetDirProviderForOU(ActiveDirectoryProperties props)
    {
      return GetDirProviderForOU(props.OU, props);
    }
    
    /// <summary>
    /// Derives the host to connect to from the DC= parts of the DN, e.g.
    /// OU=Servers,DC=corp,DC=local gives corp.local, or corp.local:636, the LDAPS port, with
    /// UseSsl. Parts must start exactly with DC=, as the match is case-sensitive and untrimmed. A
    /// DN with no such part yields an empty name.
    /// </summary>
    private DirProvider GetDirProviderForOU(string ou, ActiveDirectoryProperties props)
    {
      string[] ouParts = ou.Split(',');
      string domainName = string.Empty;
      foreach (string ouPart in ouParts)
      {
        if (ouPart.StartsWith("DC="))
        {
          string domainComponent = ouPart.Replace("DC=", string.Empty);
          domainName += domainComponent + ".";
        }
      }
      if (domainName.EndsWith("."))
      {
        domainName = domainName.Substring(0, domainName.Length - 1);
      }

      if (props.UseSsl)
      {
        domainName += ":636";
      }

      return GetDirProviderForDomain(domainName, props);
    }

    /// <summary>
    /// Without CredentialsId the provider is opened with the domain name alone. With it, the stored
    /// user name is used together with either the password typed in SyncAD (when
    /// AlwaysPromptForPassword is set) or the stored password passed through
    /// vSecureIT2.GetClearTextPassword. Credentials that cannot be loaded throw an exception
    /// carrying SyncErrorReadingCreds.
    /// </summary>
    private DirProvider GetDirProviderForDomain(string domainName, ActiveDirectoryProperties props)
    {
      DirProvider dirProvider = null;
      if (Guid.Empty.Equals(props.CredentialsId))
      {
        dirProvider = GetDirProvider.GetProvider(domainName);
      }
      else
      {
        CredentialsParameter cred = StandardItemHelper.GetCredentials(props.CredentialsId);
        if (cred == null)
        {
          throw new Exception(CloudAdminResources.Resources.SyncErrorReadingCreds);
        }

        dirProvider = GetDirProvider.GetProvider(domainName, cred.CredentialsProperties.Username, cred.CredentialsProperties.AlwaysPromptForPassword ? props.CredPwd : vSecureIT2.GetClearTextPassword(cred.CredentialsProperties.Password), false);
      }

      return dirProvider;
    }

    /// <summary>
    /// Handles an OU setting holding several DNs joined by ||. Each DN is checked at base scope to
    /// be an organizational unit, container or builtinDomain, and a DN that does not match is
    /// skipped. With CreateRootNode the DN becomes a folder node whose Childs receive its contents;
    /// otherwise its contents go straight into syncList. Exceptions here are not caught and reach
    /// SyncAD's catch.
    /// </summary>
    public bool CreateADSourceStructureList_MultipleOU(ActiveDirectoryProperties props, ref List<SyncParameter> syncList)
    {
      string input = props.OU;
      string[] ous = input.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

      foreach (string ouFromList in ous)
      {
        // Each DN gets its own clone so that OU can be overwritten without changing the caller's
        // props, which SyncAD later saves.
        ActiveDirectoryProperties clonedProps = (ActiveDirectoryProperties)props.Clone();
        clonedProps.OU = ouFromList;

        // Get domainname of OU
        using (DirProvider cnProvider = GetDirProviderForOU(clonedProps))
        {
          string filter = "(|(objectClass=organizationalUnit)(objectClass=Container)(objectClass=builtInDomain))";
          if (cnProvider.ExecuteSearch(filter, clonedProps.OU, SearchScope.Base, new string[] { "Name", "distinguishedName", "objectsid", "objectGuid", "Description" }) > 0)
          {
            SyncParameter syncParam = new SyncParameter();

            // The external id is the decimal values of the objectGuid bytes run together without
            // separators; bytes 1, 23, 255 give 123255.
            byte[] binaryGuid = cnProvider.GetByteArrayFromResponse("objectGuid", 0, 0);
            string idString = string.Empty;
            foreach (byte i in binaryGuid)
            {
              idString += i.ToString();
            }

            syncParam.Description = cnProvider.GetStringFromResponse("Description", 0, 0);
            syncParam.Name = cnProvider.GetStringFromResponse("Name", 0, 0);
            syncParam.NodeTypeId = NodeTypeIds.FolderConnections;
            syncParam.ExternalIdentifier = idString;

            if (props.CreateRootNode)
            {
              syncList.Add(syncParam);
              syncParam.Childs = new List<SyncParameter>();
              // A read error in the nested call is reported there and makes this method return
              // false.
              if (!CreateADSourceStructureList_OU(clonedProps, ref syncParam.Childs))
              {
                return false;
              }
            }
            else
            {
              if (!CreateADSourceStructureList_OU(clonedProps, ref syncList))
              {
                return false;
              }
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Converts the structure of an Active Directory Organization Unit to a list of SyncParamaters
    /// </summary>
    public bool CreateADSourceStructureList_OU(ActiveDirectoryProperties props, ref List<SyncParameter> syncList)
    {
      // Reads one OU level: first its child containers, then its computers. The provider is
      // obtained outside the try, so a failure to open it propagates to the caller, while later
      // read errors are reported here and return false.
      using (DirProvider cnProvider = GetDirProviderForOU(props))
      {
        try
        {
          // An OU listed in ExcludeOU contributes neither sub-folders nor computers; the same test
          // is repeated before the computer search.
          if (!OUInExcludes(props.OU, props.ExcludeOU))
          {
            string filter = "(|(objectClass=organizationalUnit)(objectClass=Container)(objectClass=builtInDomain))";
            int noOfOu = cnProvider.ExecuteSearch(filter, props.OU, SearchScope.OneLevel, new string[] { "Name", "distinguishedName", "objectsid", "objectGuid", "Description" });
            int counter = 0;
            // Child containers are read by index 0 to noOfOu - 1 from the same response.
            if (noOfOu > 0)
            {
              do
              {
                byte[] binaryGuid = cnProvider.GetByteArrayFromResponse("objectGuid", counter, 0);
                string idString = string.Empty;
                foreach (byte i in binaryGuid)
                {
                  idString += i.ToString();
                }

                SyncParameter syncParam = new SyncParameter();
                syncParam.Description = cnProvider.GetStringFromResponse("Description", counter, 0);
                syncParam.Name = cnProvider.GetStringFromResponse("Name", counter, 0);
                syncParam.NodeTypeId = NodeTypeIds.FolderConnections;
                syncParam.ExternalIdentifier = idString;
                syncParam.NodeTypeId = NodeTypeIds.FolderConnections;

                // Without IncludeStructure, child containers are read but nothing is added for
                // them. With FlatSync the child's computers are appended to this same list and no
                // folder node is made; otherwise the child becomes a folder node holding its own
                // subtree. Excluded children are skipped together with everything beneath them.
                // Results of the nested calls are not checked, so an error inside a child is
                // reported there and the walk goes on.
                if (props.IncludeStructure)
                {
                  string distinguishedName = cnProvider.GetStringFromResponse("distinguishedName", counter, 0);
                  if (!OUInExcludes(distinguishedName, props.ExcludeOU))
                  {
                    ActiveDirectoryProperties subOUProps = (ActiveDirectoryProperties)props.Clone();
                    subOUProps.OU = distinguishedName;
                    if (props.FlatSync)
                    {
                      CreateADSourceStructureList_OU(subOUProps, ref syncList);
                    }
                    else
                    {
                      syncList.Add(syncParam);
                      syncParam.Childs = new List<SyncParameter>();
                      CreateADSourceStructureList_OU(subOUProps, ref syncParam.Childs);
                    }
                  }
                }

                counter++;
              }
              while (noOfOu > counter);
            }
          }

          // Computers are searched only one level down; deeper ones are reached through the
          // recursion above when IncludeStructure is set.
          if (!OUInExcludes(props.OU, props.ExcludeOU))
          {
            string[] computerSearchFields = GetComputerSearchFieldsList(props);

            string computerFilter = "objectCategory=computer";
            int memberCounter = cnProvider.ExecuteSearch(computerFilter, props.OU, SearchScope.OneLevel, computerSearchFields);
            int memberId = -1;
            if (memberCounter > 0)
            {
              // memberId is raised at the top of each pass so that continue, which in a do-while
              // jumps to the condition, still moves on to the next entry. With memberCounter 3 the
              // passes use 0, 1 and 2, and the loop ends once 2 is no longer below 2.
              do
              {
                memberId++;

                // Check property for object disabled
                int userAccountControl = cnProvider.GetInt32FromResponse("userAccountControl", memberId, 0);
                if (props.SyncDeactivatedObjects || (userAccountControl & 0x0002) <= 0)
                {
                  // Here the external id is the decimal objectSid bytes concatenated, in the same
                  // way as the folder guids above.
                  byte[] binaryGuid = cnProvider.GetByteArrayFromResponse("objectSid", memberId, 0);
                  string idString = string.Empty;
                  foreach (byte i in binaryGuid)
                  {
                    idString += i.ToString();
                  }

                  if (props.SyncOnlyOSType != ActiveDirectoryProperties.SyncOSType.All)
                  {
                    string os = cnProvider.GetStringFromResponse("operatingSystem", memberId, 0);
                    if (props.SyncOnlyOSType == ActiveDirectoryProperties.SyncOSType.Servers)
                    {
                      if (!os.ToLower().Contains("server"))
                      {
                        continue;
                      }
                    }
                    else if (props.SyncOnlyOSType == ActiveDirectoryProperties.SyncOSType.Clients)
                    {
                      if (os.ToLower().Contains("server"))
                      {
                        continue;
                      }
                    }
                  }

                  SyncParameter syncParam = new SyncParameter();
                  syncParam.Description = cnProvider.GetStringFromResponse("Description", memberId, 0);
                  if (!string.IsNullOrEmpty(props.Custom1))
                  {
                    try
                    {
                      syncParam.Custom1 = cnProvider.GetStringFromResponse(props.Custom1, memberId, 0);
                    }
                    catch (Exception)
                    { }
                  }
                  if (!string.IsNullOrEmpty(props.Custom2))
                  {
                    try
                    {
                      syncParam.Custom2 = cnProvider.GetStringFromResponse(props.Custom2, memberId, 0);
                    }
                    catch (Exception)
                    { }
                  }
                  if (!string.IsNullOrEmpty(props.Custom3))
                  {
                    try
                    {
                      syncParam.Custom3 = cnProvider.GetStringFromResponse(props.Custom3, memberId, 0);
                    }
                    catch (Exception)
                    { }
                  }

                  string objectName = cnProvider.GetStringFromResponse("Name", memberId, 0);
                  string fqdn = cnProvider.GetStringFromResponse("dNSHostName", memberId, 0);

                  switch (props.NameMapping)
                  {
                    case ActiveDirectoryProperties.SyncNameMapping.NameName:
                      syncParam.Name = objectName;
                      syncParam.ComputerName = syncParam.Name;
                      break;
                    case ActiveDirectoryProperties.SyncNameMapping.NameFQDN:
                      syncParam.Name = objectName;
                      syncParam.ComputerName = fqdn;
                      break;
                    case ActiveDirectoryProperties.SyncNameMapping.NameDescName:
                      syncParam.Name = objectName;
                      if (!string.IsNullOrEmpty(syncParam.Description))
                      {
                        syncParam.Name = syncParam.Name + " (" + syncParam.Description + ")";
                      }
                      syncParam.ComputerName = objectName;
                      break;
                    case ActiveDirectoryProperties.SyncNameMapping.NameDescFQDN:
                      syncParam.Name = objectName;
                      if (!string.IsNullOrEmpty(syncParam.Description))
                      {
                        syncParam.Name = syncParam.Name + " (" + syncParam.Description + ")";
                      }
                      syncParam.ComputerName = fqdn;
                      break;
                    case ActiveDirectoryProperties.SyncNameMapping.FQDNFQDN:
                      syncParam.Name = fqdn;
                      syncParam.ComputerName = syncParam.Name;
                      break;
                  }

                  syncParam.ExternalIdentifier = idString;
                  syncParam.Protocol = props.Protocol;
                  syncParam.NodeTypeId = NodeTypeIds.Connection;
                  if (syncList == null)
                  {
                    syncList = new List<SyncParameter>();
                  }
                  syncList.Add(syncParam);
                }
              }
              while (memberCounter - 1 > memberId);
            }
          }
        }
        catch (Exception e)
        {
          MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.SyncErrorReadingFromAD, e);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Builds the attribute list for computer searches: seven fixed attributes, then each non-empty
    /// custom attribute name in Custom1, Custom2, Custom3 order. Example: Custom1 location, Custom2
    /// empty, Custom3 info gives length 9 with location at 7 and info at 8.
    /// </summary>
    private string[] GetComputerSearchFieldsList(ActiveDirectoryProperties props)
    {
      int length = 7;
      if (!string.IsNullOrEmpty(props.Custom1))
      {
        length++;
      }
      if (!string.IsNullOrEmpty(props.Custom2))
      {
        length++;
      }
      if (!string.IsNullOrEmpty(props.Custom3))
      {
        length++;
      }

      string[] result = new string[length];
      result[0] = "Name";
      result[1] = "dNSHostName";
      result[2] = "objectSid";
      result[3] = "objectGuid";
      result[4] = "Description";
      result[5] = "userAccountControl";
      result[6] = "operatingSystem";
      int index = 7;
      if (!string.IsNullOrEmpty(props.Custom1))
      {
        result[index] = props.Custom1;
        index++;
      }
      if (!string.IsNullOrEmpty(props.Custom2))
      {
        result[index] = props.Custom2;
        index++;
      }
      if (!string.IsNullOrEmpty(props.Custom3))
      {
        result[index] = props.Custom3;
      }

      return result;
    }

    /// <summary>
    /// Synchronization between the structure of an Active Directory Organization Unit and a folder specified by Item-Id
    /// </summary>
    public bool SyncADFolder(Guid itemId, ActiveDirectoryProperties props)
    {
      IBaseItem item = DataAccessor.BaseItemGet(itemId);
      // Runs without an owner window, so credentials that always prompt for a password make SyncAD
      // return false.
      return SyncAD(null, itemId, props, true);
    }
    #endregion

    /// <summary>
    /// Compares the full DN against each ||-separated entry of excludes with ordinal,
    /// case-sensitive equality; no prefix or subtree match is done. Children of an excluded OU are
    /// left out only because the walk never descends into it.
    /// </summary>
    private bool OUInExcludes(string ou, string excludes)
    {
      string[] excludeList = excludes.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

      foreach (string exclude in excludeList)
      {
        if (exclude == ou)
        {
          return true;
        }
      }

      return false;
    }
  }
}

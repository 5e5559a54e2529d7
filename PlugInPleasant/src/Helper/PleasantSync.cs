/*
 * Pulls folders and credentials from a Pleasant password server over its REST API and merges them
 * into a credentials folder of the local tree. SyncPleasant checks the settings, may prompt for a
 * password, then has CreatePleasantSourceStructureList get a token through GetAccessToken and fill
 * a list by recursive ReadFolderFromPleasant calls. It hands that list to
 * CredSyncHelper.SyncSubObjects inside a DataAccessor transaction and saves the updated
 * properties. GetCredentialsFromPleasant reads one credential and its password on demand. The
 * PleasantSyncProperties object is shared state: CredPwd carries a prompted password into
 * GetAccessToken, and GetRestClient rewrites Url in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonHelper.Helper;
using RestSharp;
using PlugInPleasant.DataObjects;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using prileno.vSIT2;
using DevExpress.XtraEditors;
using CloudAdminResources;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using System.IO;
using System.Net;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.DataObjects;

namespace PlugInPleasant.Helper
{
  /// <summary>
  /// Has no fields and an empty Dispose, so callers can create one per operation inside a using
  /// block.
  /// </summary>
  public class PleasantSync : IDisposable
  {
    #region previewImport

    /// <summary>
    /// Returns false when settings are missing, the credentials item can't be read, a password
    /// prompt is impossible or cancelled, the source read fails, or any exception occurs during the
    /// sync; returns true only after the properties have been saved.
    /// </summary>
    public bool SyncPleasant(IWin32Window owner, Guid startItemId, PleasantSyncProperties props, bool showMessage = true)
    {
      // Checken, ob alle Parameter vorhanden sind
      if (String.IsNullOrEmpty(props.Url) || props.CredentialsId == Guid.Empty)
      {
        MessagesAccessor.Messages.AddMessage(owner, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.OneOrMoreFieldsNotSpecified);

        return false;
      } // end if at least one variable is null

      CredentialsParameter cp = StandardItemHelper.GetCredentials(props.CredentialsId);
      if (cp == null)
      {
        MessagesAccessor.Messages.AddMessage(owner, CloudAdminAPI.Access.MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
        return false;
      }

      // In silent mode or without an owner window, nobody can answer the prompt, so the sync stops
      // without a message.
      if (cp.CredentialsProperties.AlwaysPromptForPassword)
      {
        if (ConfigDataAccessor.RunInSilentMode || owner == null)
          return false;

        using (PasswordDialog dlgPassword = new PasswordDialog(false))
        {
          dlgPassword.CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, new object[1] { cp.BaseItem.Text });

          if (dlgPassword.ShowDialog(owner) != DialogResult.OK)
            return false;

          // GetAccessToken sends this value instead of the stored password while
          // AlwaysPromptForPassword is set.
          props.CredPwd = dlgPassword.Password;
        }
      }

      try
      {
        Cursor.Current = Cursors.WaitCursor;

        List<CredSyncParameter> syncListSource = new List<CredSyncParameter>();
        // The list is filled by reference; failures are already reported as warnings inside, so
        // nothing more is shown here.
        if (!CreatePleasantSourceStructureList(owner, props, ref syncListSource))
          return false;

        SyncOptions syncOptions = new SyncOptions();
        syncOptions.DeleteOption = props.DeleteOption;
        syncOptions.ImportOnly = false;
        // For any type other than AsCredential, ReadFolderFromPleasant stores empty username and
        // password, so these entries are resolved later through the plug-in's GetCredentials.
        syncOptions.ResolveCredExternal = props.SyncType != CredSyncTypes.AsCredential ? true : false;

        IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);

        DataAccessor.StartTransaction();

        Dictionary<Guid, string> extIdTable = null;
        // extIdTable starts as null and is passed by reference; "Pleasant" is the same type string
        // the plug-in uses in SupportSyncType and GetCredentials.
        CredSyncHelper.SyncSubObjects(owner, startItem, syncListSource, syncOptions, CredSyncColumns.GetSyncColumns(), ref extIdTable, "Pleasant", showMessage);

        DataAccessor.EndTransaction(true);

        // LastSync is written back into the folder's properties XML; a prompted CredPwd is cleared first.
        props.LastSync = DateTime.UtcNow;
        props.CredPwd = null;

        PropertiesItemData propItem = new PropertiesItemData();
        propItem.ItemId = startItemId;
        propItem.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_Pleasant;
        propItem.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(PleasantSyncProperties), props);

        // Persists the new LastSync on the start folder so it survives the run.
        DataAccessor.PropertiesSet(startItem, propItem);

        if (!ConfigDataAccessor.RunInSilentMode)
        {
          // Only refreshes the tree when a desktop UI is running.
          DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
        }
      }
      catch (Exception)
      {
        // Rolls back the transaction; the exception is swallowed and the caller only sees false.
        DataAccessor.EndTransaction(false);
        return false;
      }
      finally
      {
        // Runs on the early return after a failed source read too, so the wait cursor is always
        // reset.
        Cursor.Current = Cursors.Default;
      }

      return true;
    } // end SyncPleasant

    #endregion previewImport

    #region Pleasant Sync

    /// <summary>
    /// Starts the recursion with Guid.Empty, which ReadFolderFromPleasant takes to mean the
    /// server's root folder. Any exception from the token request or the REST reads becomes a
    /// warning and a false result.
    /// </summary>
    public bool CreatePleasantSourceStructureList(IWin32Window owner, PleasantSyncProperties props, ref List<CredSyncParameter> syncList)
    {
      try
      {
        // An empty token means the OTP prompt was cancelled or authentication still failed after
        // it.
        string token = GetAccessToken(owner, props);
        if (token.Equals(string.Empty))
        {
          MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Warning, Properties.Resources.SyncErrorNoValidToken);
          return false;
        }
        
        ReadFolderFromPleasant(props, Guid.Empty, props.SyncFolderIds, null, token, ref syncList);
      }
      catch (Exception ex)
      {
        MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Warning, Properties.Resources.SyncErrorReadingFromPleasant, ex);
        return false;
      }
      return true;
    }


    /// <summary>
    /// The trailing slash makes relative resources such as "OAuth2/Token" append under the base
    /// path; e.g. ".../vault" becomes ".../vault/". The change is written into props, so the saved
    /// Url keeps the slash.
    /// </summary>
    public static RestClient GetRestClient(PleasantSyncProperties props)
    {
      if (!props.Url.EndsWith("/"))
        props.Url += "/";

      return new RestClient(props.Url);
    }

    /// <summary>
    /// Matches by name prefix and returns the first hit, so a search for "X-Pleasant-OTP" also
    /// matches "X-Pleasant-OTP-Provider". Returns an empty string when no header matches.
    /// </summary>
    private static string GetHeaderValue(string searchValue, IReadOnlyCollection<HeaderParameter> headers)
    {
      foreach (var h in headers)
      {
        if (h.Name.StartsWith(searchValue))
          return h.Value.ToString();
      }

      return string.Empty;
    }

    /// <summary>
    /// Requests an OAuth2 password-grant token. Throws when the credentials item can't be read;
    /// returns an empty string when the OTP dialog is cancelled or the request still fails.
    /// </summary>
    public static string GetAccessToken(IWin32Window owner, PleasantSyncProperties props)
    {
      CredentialsParameter credentialsCloudAdmin = StandardItemHelper.GetCredentials(props.CredentialsId);
      if (credentialsCloudAdmin == null)
      {
        throw new Exception(CloudAdminResources.Resources.SyncErrorReadingCreds);
      }

      RestClient client = GetRestClient(props);

      RestRequest request = new RestRequest("OAuth2/Token", Method.Post);

      request.AddParameter("grant_type", "password");

      request.AddParameter("username", credentialsCloudAdmin.CredentialsProperties.Username);
      // Uses the password prompted in SyncPleasant when the credentials demand a prompt; otherwise
      // it decrypts the stored one.
      request.AddParameter("password", credentialsCloudAdmin.CredentialsProperties.AlwaysPromptForPassword ? props.CredPwd : vSecureIT2.GetClearTextPassword(credentialsCloudAdmin.CredentialsProperties.Password));

      request.RequestFormat = DataFormat.Json;

      RestResponse<AuthResult> response = client.Execute<AuthResult>(request);

      // Only a transport-level error leads into the OTP check.
      if (response.ResponseStatus == ResponseStatus.Error)
      {
        // TwoFactorAuth required
        if (GetHeaderValue("X-Pleasant-OTP", response.Headers).Contains("required"))
        {
          using (PasswordDialog dlgPassword = new PasswordDialog(false))
          {
            string provider = GetHeaderValue("X-Pleasant-OTP-Provider", response.Headers);

            dlgPassword.CustomTitle = "TwoFactorAuth - " + provider;
            dlgPassword.CustomPWLabel = "PIN:";

            if (dlgPassword.ShowDialog(owner) != DialogResult.OK)
              return string.Empty;

            // The same request object is resent, so the grant parameters stay and only the PIN and
            // provider headers are added.
            request.AddHeader("X-Pleasant-OTP", dlgPassword.Password);
            request.AddHeader("X-Pleasant-OTP-Provider", provider);
            response = client.Execute<AuthResult>(request);
          }
        }

        // if still in error
        if (response.ResponseStatus == ResponseStatus.Error)
        {
          return string.Empty;
        }
      }

      // Reached on success or on a non-error response; the token comes from the deserialized
      // AuthResult.
      return response.Data.access_token;
    }


    /// <summary>
    /// Every API read uses GET with the token as a bearer Authorization header.
    /// </summary>
    public static RestRequest GetRestRequest(string resource, string token)
    {
      RestRequest request = new RestRequest(resource, Method.Get);
      request.AddHeader("Authorization", "Bearer " + token);
      request.RequestFormat = DataFormat.Json;

      return request;
    }

    /// <summary>
    /// Each call adds one Pleasant folder and its credentials to syncList, then recurses into the
    /// subfolders. Every caller passes a null credGroup, so the folder is always fetched here.
    /// </summary>
    private void ReadFolderFromPleasant(PleasantSyncProperties props, Guid id, SerializableDictionary<Guid, CheckState> syncFolderIds, Folder credGroup, string token, ref List<CredSyncParameter> syncList)
    {
      // True only for the root call: the root never becomes a folder item, and its credentials go
      // straight into the top list.
      bool isFirstFolder = false;
      if (syncList == null)
        syncList = new List<CredSyncParameter>();

      CredSyncParameter folderItem = new CredSyncParameter();

      RestClient client = GetRestClient(props);

      if (id.Equals(Guid.Empty))
      {
        RestRequest request = GetRestRequest($"api/v5/rest/folders/root", token);

        RestResponse<Guid> response = client.Execute<Guid>(request);
        isFirstFolder = true;
        id = response.Data;
      }

      if (credGroup == null) // if first call
      {
        RestRequest request = GetRestRequest($"api/v5/rest/folders/{id.ToString()}", token);

        RestResponse response = client.Execute(request);
        credGroup = new Folder();
        // A NotFound response leaves an empty Folder, so there are no credentials or subfolders to
        // walk. Any other non-OK status throws and aborts the whole read.
        if (response.StatusCode == HttpStatusCode.OK)
        {
          var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(Folder));

          using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(response.Content)))
          {
            credGroup = serializer.ReadObject(ms) as Folder;
            ms.Close();
          }
        }
        else if (response.StatusCode != HttpStatusCode.NotFound) // NotFound => no accessRights
          throw new Exception(response.StatusDescription);
      }

      // An empty selection syncs every folder. Otherwise the folder needs an entry that isn't
      // Unchecked. Subfolders below are walked either way.
      if (syncFolderIds.Count == 0 || (syncFolderIds.ContainsKey(id) && syncFolderIds[id] != CheckState.Unchecked))
      {
        folderItem.Name = credGroup.Name;
        folderItem.NodeTypeId = NodeTypeIds.FolderCredentials;
        folderItem.Description = credGroup.Notes != null ? credGroup.Notes : string.Empty;
        folderItem.ExternalIdentifier = id.ToString();

        // In a flat sync the folder itself is left out and only its credentials are listed.
        if (!props.FlatSync && !isFirstFolder)
          syncList.Add(folderItem);

        if (credGroup.Credentials != null)
        {
          foreach (Credential credential in credGroup.Credentials)
          {
            CredSyncParameter credItem = new CredSyncParameter();

            // reading password
            credItem.Name = credential.Name;
            credItem.Description = credential.Notes != null ? credential.Notes : string.Empty;

            credItem.NodeTypeId = NodeTypeIds.Credential;
            credItem.ExternalIdentifier = credential.Id.ToString();

            RestRequest request = GetRestRequest($"api/v5/rest/credential/{credential.Id}/password", token);

            // One extra request per credential; if it doesn't return OK, the credential is skipped
            // without a message.
            RestResponse<String> response = client.Execute<String>(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
              string password = response.Data;
              if (props.SyncType == DataObjects.CredSyncTypes.AsCredential)
              {
                credItem.Domain = DomainUserHelper.GetDomainFromDomainUsername(credential.Username);
                credItem.Username = DomainUserHelper.GetUsernameFromDomainUsername(credential.Username);
                if (String.IsNullOrEmpty(credItem.Name))
                  credItem.Name = credItem.Username;

                credItem.Password = vSecureIT2.SetClearTextPassword(password);
              }

              credItem.Description = credential.Notes;

              // Relies on enum order: every type above AsCredential keeps only name and notes,
              // with empty password, username and domain.
              if (props.SyncType > DataObjects.CredSyncTypes.AsCredential)
              {
                credItem.Password = vSecureIT2.SetClearTextPassword(string.Empty);
                credItem.Username = string.Empty;
                if (String.IsNullOrEmpty(credItem.Name))
                  credItem.Name = DomainUserHelper.GetUsernameFromDomainUsername(credential.Username);
                credItem.Domain = string.Empty;
              }

              if (folderItem.Childs == null)
                folderItem.Childs = new List<CredSyncParameter>();

              if (props.FlatSync || isFirstFolder)
                syncList.Add(credItem);
              else
                folderItem.Childs.Add(credItem);
            } // end password reading okay
          } // end foreach credential
        } // end if Credentials available
      } // end if sync folder

      if (credGroup.Children != null)
      {
        foreach (Folder subFolder in credGroup.Children)
        {
          // Subfolders nest under this folder only when it was added to syncList; otherwise they
          // land in the same list as this folder. E.g. unselected A with selected child B puts B
          // at A's level. If Childs is still null, the recursive call creates it.
          if (props.FlatSync || isFirstFolder || !syncList.Contains(folderItem))
            ReadFolderFromPleasant(props, subFolder.Id, syncFolderIds, null, token, ref syncList);
          else
            ReadFolderFromPleasant(props, subFolder.Id, syncFolderIds, null, token, ref folderItem.Childs);
        }
      }
    }

    /// <summary>
    /// Returns "!" after domain, username and password are written to credProps, and "?" on a
    /// non-OK response or an exception, whose message goes to errorMessage. Domain and username are
    /// already set if only the password request fails.
    /// </summary>
    public string GetCredentialsFromPleasant(PleasantSyncProperties props, ref CredentialsProperties credProps, string id, ref string errorMessage)
    {
      string syncResult = "?";
      try
      {
        string token = GetAccessToken(null, props);

        RestClient client = GetRestClient(props);

        RestRequest request = GetRestRequest($"api/v5/rest/credential/{id}", token);

        RestResponse<Credential> response = client.Execute<Credential>(request);

        if (response.StatusCode != HttpStatusCode.OK)
          return syncResult;
        Credential credential = response.Data;

        credProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(credential.Username);
        credProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(credential.Username);

        request = GetRestRequest($"api/v5/rest/credential/{id}/password", token);

        RestResponse<String> resp = client.Execute<String>(request);

        if (resp.StatusCode != HttpStatusCode.OK)
          return syncResult;

        credProps.Password = vSecureIT2.SetClearTextPassword(resp.Data);

        syncResult = "!";
      }
      catch (Exception ex)
      {
        errorMessage = ex.Message;
      }

      return syncResult;
    }
    #endregion

    #region IDisposable Member

    /// <summary>
    /// Nothing to release.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion
  }
}

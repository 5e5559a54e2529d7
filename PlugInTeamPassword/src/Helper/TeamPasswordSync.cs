/*
 * Builds a folder tree from a TeamPassword server's projects and passwords and merges it into a
 * credential folder inside one database transaction. It also reads single passwords on demand.
 * SyncTeamPassword reads the whole server first through CreateSourceStructureList. That method
 * pages through the lists with GetAllPages, and each page is one Get call signed in with the
 * folder's chosen credential. The tree then goes to CredSyncHelper, and the sync properties are
 * saved with a fresh LastSync time. GetCredentialsFromTeamPassword uses the same Get to fetch one
 * password by id for items whose values were not imported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using Newtonsoft.Json;
using PlugInTeamPassword.DataObjects;
using prileno.vSIT2;

namespace PlugInTeamPassword.Helper
{
    /// <summary>
    /// Helper class for sync with a TeamPassword server through its API: projects become
    /// credential folders, passwords become credentials. The API is signed in to with the
    /// user name and password of the credential set on the page (HTTP basic authentication).
    /// </summary>
    public class TeamPasswordSync
    {
        /// <summary>
        /// Perform the sync with the server
        /// </summary>
        /// <param name="owner">Owner window</param>
        /// <param name="startItemId">Start item id</param>
        /// <param name="props">TeamPassword sync properties</param>
        /// <param name="showMessage">If true, a summary will displayed after sync is finished</param>
        public static bool SyncTeamPassword(IWin32Window owner, Guid startItemId, TeamPasswordSyncProperties props, bool showMessage = true)
        {
            // The credential that signs in to the API; without it nothing is read and nothing in
            // the folder changes.
            var cred = StandardItemHelper.GetCredentials(props.CredentialsId);
            if (cred == null)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                return false;
            }

            List<CredSyncParameter> syncList;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The server is read completely before the transaction starts, so a refused
                // sign-in or an unreachable server leaves the folder untouched.
                syncList = CreateSourceStructureList(props, cred.CredentialsProperties);
            }
            catch (Exception e)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.SyncErrorReadingFromTeamPassword, e);
                // The cursor is reset inside this catch because the finally further down only
                // covers the second try block.
                Cursor.Current = Cursors.Default;
                return false;
            }

            try
            {
                var syncOptions = new SyncOptions();
                syncOptions.DeleteOption = props.DeleteOption;
                syncOptions.ImportOnly = false;
                // Import is the only type for which CreateSourceStructureList fills in user names
                // and passwords, so every other type sets ResolveCredExternal and leaves the
                // values to GetCredentialsFromTeamPassword.
                syncOptions.ResolveCredExternal = (props.SyncType != (int)SyncOptions.SyncTypes.Import);

                var startItem = DataAccessor.BaseItemGet(startItemId);

                DataAccessor.StartTransaction();

                Dictionary<Guid, string> createdItems = null;
                // createdItems starts null and is passed by reference for CredSyncHelper to fill;
                // the "TeamPassword" string is the same sync type name the plugin tests in
                // SupportSyncType and SyncSilent.
                CredSyncHelper.SyncSubObjects(owner, startItem, syncList, syncOptions, CredSyncColumns.GetSyncColumns(), ref createdItems, "TeamPassword", showMessage);

                DataAccessor.EndTransaction(true);

                // LastSync is set only after the commit, and the whole properties object is
                // serialized again, so the stored XML carries the new time next to the unchanged
                // settings.
                props.LastSync = DateTime.UtcNow;
                var pid = new PropertiesItemData();
                pid.ItemId = startItemId;
                pid.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_TeamPassword;
                pid.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(TeamPasswordSyncProperties), props);
                DataAccessor.PropertiesSet(startItem, pid);

                if (!ConfigDataAccessor.RunInSilentMode)
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
            }
            catch (Exception)
            {
                // Any failure during the merge or the save rolls back and returns false; this path
                // posts no message of its own.
                DataAccessor.EndTransaction(false);
                return false;
            }
            finally
            {
                // Runs on both success and failure of the second block, so the wait cursor set
                // above never stays.
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Reads the password with the id from the server; "!" when found, "?" when not (with the
        /// error message).
        /// </summary>
        public static string GetCredentialsFromTeamPassword(TeamPasswordSyncProperties props, ref CredentialsProperties credProps, string id, ref string errorMessage)
        {
            // Same credential lookup as in SyncTeamPassword, but a missing credential is reported
            // through errorMessage instead of a message box.
            var cred = StandardItemHelper.GetCredentials(props.CredentialsId);
            if (cred == null)
            {
                errorMessage = CloudAdminResources.Resources.SyncErrorReadingCreds;
                return "?";
            }
            try
            {
                // The id is escaped because it arrives here as an arbitrary string, while the sync
                // builds the same route from an int.
                var password = Get<TpPassword>(props, cred.CredentialsProperties, "passwords/" + Uri.EscapeDataString(id) + ".json");
                // Missing JSON fields become empty strings; DomainUserHelper splits the server's
                // user name into user and domain parts.
                credProps.Password = vSecureIT2.SetClearTextPassword(password.password ?? string.Empty);
                credProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(password.username ?? string.Empty);
                credProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(password.username ?? string.Empty);
                return "!";
            }
            catch (Exception e)
            {
                // Every failure ends here with the exception text, including a refused sign-in or
                // an error status for an unknown id.
                errorMessage = e.Message;
                return "?";
            }
        }

        /// <summary>
        /// The projects nested by their parents (unless flat), each password in its project.
        /// Passwords are read one by one only when they are synced with their values.
        /// </summary>
        private static List<CredSyncParameter> CreateSourceStructureList(TeamPasswordSyncProperties props, CredentialsProperties login)
        {
            var syncList = new List<CredSyncParameter>();
            var folders = new Dictionary<int, CredSyncParameter>();
            var projects = GetAllPages<TpProject>(props, login, "projects");
            // With FlatSync the folders dictionary stays empty, so every password below lands at
            // the top of the list.
            if (!props.FlatSync)
            {
                // This takes two passes, so every folder exists before any is linked and a child
                // listed before its parent still finds it. Folder external identifiers carry a
                // "project-" prefix, so they cannot clash with password identifiers: project 7
                // gives "project-7", password 7 gives "7".
                foreach (var p in projects)
                    folders[p.id] = new CredSyncParameter { NodeTypeId = NodeTypeIds.FolderCredentials, Name = p.name, ExternalIdentifier = "project-" + p.id, Childs = new List<CredSyncParameter>() };
                foreach (var p in projects)
                {
                    CredSyncParameter parent;
                    // A parent_id that names no listed project puts the folder at the top level.
                    // One case is the default 0 left when the JSON has no parent_id, unless some
                    // project has id 0.
                    if (folders.TryGetValue(p.parent_id, out parent))
                        parent.Childs.Add(folders[p.id]);
                    else
                        syncList.Add(folders[p.id]);
                }
            }

            // Archived passwords are left out of the tree entirely.
            foreach (var pw in GetAllPages<TpPassword>(props, login, "passwords").Where(entry => !entry.archived))
            {
                var cItem = new CredSyncParameter();
                cItem.NodeTypeId = NodeTypeIds.Credential;
                cItem.Name = pw.name;
                cItem.Description = pw.notes_snippet ?? string.Empty;
                cItem.ExternalIdentifier = pw.id.ToString();
                // Import costs one extra request per password, because username and password are
                // taken only from the single-password read; 200 passwords mean 200 requests
                // besides the list pages.
                if (props.SyncType == (int)SyncOptions.SyncTypes.Import)
                {
                    var full = Get<TpPassword>(props, login, "passwords/" + pw.id + ".json");
                    cItem.Password = vSecureIT2.SetClearTextPassword(full.password ?? string.Empty);
                    cItem.Username = DomainUserHelper.GetUsernameFromDomainUsername(full.username ?? string.Empty);
                    cItem.Domain = DomainUserHelper.GetDomainFromDomainUsername(full.username ?? string.Empty);
                }
                else
                {
                    // Values stay empty here; GetCredentialsFromTeamPassword reads them by id when
                    // they are needed.
                    cItem.Password = vSecureIT2.SetClearTextPassword(string.Empty);
                    cItem.Username = string.Empty;
                    cItem.Domain = string.Empty;
                }

                // A password without a project, or whose project is not among the folders (always
                // the case with FlatSync), goes to the top level.
                CredSyncParameter folder = null;
                if (pw.project != null)
                    folders.TryGetValue(pw.project.id, out folder);
                if (folder != null)
                    folder.Childs.Add(cItem);
                else
                    syncList.Add(cItem);
            }
            return syncList;
        }

        /// <summary>All entries of a paginated list (projects, passwords): page after page until one is empty.</summary>
        private static List<T> GetAllPages<T>(TeamPasswordSyncProperties props, CredentialsProperties login, string list)
        {
            // Pages count from 1, and the loop ends only on a null or empty page: two full pages
            // and an empty third make three requests. A failing request throws out of the loop and
            // the pages read so far are lost.
            var all = new List<T>();
            for (int page = 1; ; page++)
            {
                var entries = Get<List<T>>(props, login, list + "/page/" + page + ".json");
                if (entries == null || entries.Count == 0)
                    return all;
                all.AddRange(entries);
            }
        }

        /// <summary>A GET on the API, signed in with the credential; a refused sign-in throws.</summary>
        private static T Get<T>(TeamPasswordSyncProperties props, CredentialsProperties login, string route)
        {
            using (var client = new WebClient())
            {
                // A domain is joined in front of the user with a backslash before encoding; each
                // call builds its header on its own WebClient.
                var user = string.IsNullOrEmpty(login.Domain) ? login.Username : login.Domain + "\\" + login.Username;
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + vSecureIT2.GetClearTextPassword(login.Password)));
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                client.Encoding = Encoding.UTF8;
                // TrimEnd strips all trailing slashes of the configured URL, so exactly one slash
                // separates it from the route. DownloadString throws on an HTTP error status, and
                // that is how a refused sign-in reaches the callers.
                return JsonConvert.DeserializeObject<T>(client.DownloadString(props.Url.TrimEnd('/') + "/" + route));
            }
        }

        #region API objects

        /// <summary>
        /// Property names follow the JSON fields of the API so Json.NET can fill them.
        /// </summary>
        private class TpProject
        {
            public int id { get; set; }
            public string name { get; set; }
            public int parent_id { get; set; }
        }

        private class TpProjectRef
        {
            public int id { get; set; }
        }

        /// <summary>
        /// The same class serves the list entries and the single-password read; the code takes
        /// username and password only from the single read.
        /// </summary>
        private class TpPassword
        {
            public int id { get; set; }
            public string name { get; set; }
            public TpProjectRef project { get; set; }
            public string notes_snippet { get; set; }
            public string username { get; set; }
            public string password { get; set; }
            public bool archived { get; set; }
        }

        #endregion
    }
}

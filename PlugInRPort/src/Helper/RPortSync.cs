/*
 * Mirrors the clients listed by a remote API into connection items under a folder, and opens and
 * removes a tunnel for a connection as it connects and disconnects. A sync logs in with Basic
 * authentication for a token, reads the clients page by page with that token, builds one
 * SyncParameter per client and hands them to ConnectionSyncHelper inside a transaction, then
 * writes each connection's client id and saves the folder settings. SyncRPortConnections stores
 * its props in m_FolderProperties, where LoginRPort and GetManagedSystems take their Url from.
 * GetRPortConnectionProperties creates a tunnel and registers ExtendedDisconnect to delete it
 * later.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminResources;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Access;
using PlugInRPort.DataObjects;
using Newtonsoft.Json;
using CloudAdminCommon.Dialogs;
using System.Net.Http;
using prileno.vSIT2;
using System.Text;
using System.Net.Http.Headers;
using CloudAdminCommon.Helper;
using System.Threading.Tasks;

namespace PlugInRPort.Helper
{
    public class RPortSync
    {
        /// <summary>
        /// Holds the props of the latest SyncRPortConnections call on this instance and is not
        /// cleared afterwards, so later calls to LoginRPort or GetManagedSystems reuse that
        /// folder's Url.
        /// </summary>
        RPortFolderProperties m_FolderProperties;

        /// <summary>
        /// Returns true only after the connections, their details and the folder settings are
        /// saved. It returns false when the credentials are missing, a required password can't be
        /// asked for or is cancelled, login gives no token, a client page fails, or any step inside
        /// the try throws.
        /// </summary>
        public async Task<bool> SyncRPortConnections(IWin32Window owner, Guid startItemId, RPortFolderProperties props, bool showMessage)
        {
            CredentialsParameter cp = StandardItemHelper.GetCredentials(props.CredentialsId);
            if (cp == null)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Resources.Sync_SaveFailedTitle, Resources.SyncErrorReadingCreds);
                return false;
            }

            // A sign-in that always asks for its password needs a window to ask in: in silent mode
            // or with no owner this returns false without a message, and a cancelled dialog does
            // the same.
            if (cp.CredentialsProperties.AlwaysPromptForPassword)
            {
                if (ConfigDataAccessor.RunInSilentMode || owner == null)
                    return false;

                //ask for pwd
                using (PasswordDialog dlg = new PasswordDialog(false))
                {
                    dlg.CustomTitle = string.Format(Resources.SyncEnterPwdForCred, cp.BaseItem.Text);
                    if (dlg.ShowDialog(owner) != DialogResult.OK)
                        return false;
                    // The typed password travels in props.CredPwd, which LoginRPort uses in place
                    // of the stored one.
                    props.CredPwd = dlg.Password;
                }
            }

            try
            {
                // The finally block restores the default cursor on every exit from the try,
                // including the early returns below.
                Cursor.Current = Cursors.WaitCursor;

                m_FolderProperties = props;
                
                // Null comes from credentials LoginRPort could not read; empty comes from a failed
                // login request, which LoginRPort reports itself outside silent mode.
                string token = await LoginRPort(m_FolderProperties.CredentialsId, props.CredPwd);
                if (string.IsNullOrEmpty(token))
                {
                    return false;
                }

                // Null means a page request failed and was reported there; an empty list is not
                // null and still goes through the sync below.
                List<SyncParameter> syncList = await GetManagedSystems(token);
                if (syncList == null)
                {
                    return false;
                }

                // ImportOnly is always false here; delete and destination handling come from the
                // folder's saved settings.
                var syncOptions = new SyncOptions();
                syncOptions.DeleteOption = props.DeleteOption;
                syncOptions.ImportOnly = false;
                syncOptions.IgnoreDestination = props.IgnoreDestination;

                IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);

                // The sub-object sync and the per-connection details both run inside one
                // transaction, ended with true below or with false in the catch block.
                DataAccessor.StartTransaction();

                Dictionary<Guid, string> syncedList = null;
                ConnectionSyncHelper.SyncSubObjects(owner, startItem, syncList, syncOptions, GetRPortSyncColumns(), ref syncedList, showMessage);

                // Runs after the sync so it walks the start item's children as they now stand,
                // nested connection folders included.
                SetRPortConnectionDetails(startItem);

                DataAccessor.EndTransaction(true);

                // LastSync is set in UTC after the transaction ends, then the whole props object
                // is serialized back onto the start item under the folder property id.
                props.LastSync = DateTime.UtcNow;

                var data = new PropertiesItemData();
                data.ItemId = startItemId;
                data.PropertiesId = NodeRolePropertyIds.RPort_ConnectionFolder;
                data.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(RPortFolderProperties), props);
                DataAccessor.PropertiesSet(startItem, data);

                // The tree refresh only happens outside silent mode.
                if (!ConfigDataAccessor.RunInSilentMode)
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
            }
            catch (Exception ex)
            {
                // Any exception in the try ends the transaction with false and yields false; the
                // message, with the exception attached, is shown only outside silent mode.
                DataAccessor.EndTransaction(false);
                if (!ConfigDataAccessor.RunInSilentMode)
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, "Error in sync operation", ex, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Sets the five connection column flags this sync supplies: external id, name,
        /// destination, description and protocol for new items.
        /// </summary>
        private static SyncColumns GetRPortSyncColumns()
        {
            return new SyncColumns
            {
                ConnectionExternalId = true,
                ConnectionName = true,
                ConnectionDestination = true,
                ConnectionDescription = true,
                ConnectionProtocolForNew = true,
            };
        }

        /// <summary>
        /// Returns the token from a GET to api/v1/login with Basic authentication, null when the
        /// credentials can't be read, and an empty string when the request returns a non-success
        /// status.
        /// </summary>
        public async Task<string> LoginRPort(Guid credId, string credPwd)
        {
            string token = string.Empty;

            CredentialsParameter cp = StandardItemHelper.GetCredentials(credId);
            if (cp == null || cp.CredentialsProperties == null)
            {
                return null;
            }


            // Example: a Url ending in /base or /base/ becomes a base ending in /base/, so the
            // login request goes to /base/api/v1/login.
            using (var client = new HttpClient())
            {
                // Requires m_FolderProperties to be set already. The login call resolves relative
                // to the base URL, which therefore ends in "/" so its last path segment is kept.
                client.BaseAddress = new Uri(m_FolderProperties.Url.TrimEnd('/') + "/");
                // The Basic value is Base64 of the ASCII bytes of user:password; the password is
                // credPwd for prompting credentials, else the stored one as returned by
                // vSecureIT2.GetClearTextPassword. Encoding.ASCII turns any non-ASCII character
                // into '?'.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(cp.CredentialsProperties.Username + ":" + (cp.CredentialsProperties.AlwaysPromptForPassword ? credPwd : vSecureIT2.GetClearTextPassword(cp.CredentialsProperties.Password)))));
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                HttpResponseMessage response = await client.GetAsync("api/v1/login");
                // On a non-success status the failure is reported only outside silent mode and
                // token stays empty, which the caller treats as a failed login.
                if (response.IsSuccessStatusCode)
                {
                    // Null values and unknown JSON members are ignored; the token is read from
                    // data.token of the reply.
                    var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, MissingMemberHandling = MissingMemberHandling.Ignore };
                    RootLogin login = JsonConvert.DeserializeObject<RootLogin>(await response.Content.ReadAsStringAsync(), settings);
                    token = login.data.token;
                }
                else
                    if (!ConfigDataAccessor.RunInSilentMode)
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, string.Empty, "Login request failed - " + response.ToString(), true);
            }
            return token;
        }

        /// <summary>
        /// Reads the clients in pages of 500 and stops once the running total reaches meta.count
        /// or a page is empty; returns null when a page request fails. Example: with a count of
        /// 1200, it reads offsets 0, 500 and 1000.
        /// </summary>
        async Task<List<SyncParameter>> GetManagedSystems(string token)
        {
            List<SyncParameter> syncList = new List<SyncParameter>();

            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(m_FolderProperties.Url.TrimEnd('/') + "/");
                // Every request here, page and detail requests alike, carries the Bearer token
                // returned by LoginRPort.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                bool runAgain = true;
                int readObjects = 0;
                while (runAgain)
                {
                    // The offset equals the number of clients read so far, so each request starts
                    // right after the previous page.
                    HttpResponseMessage res = await client.GetAsync($"api/v1/clients?page[limit]=500&page[offset]=" + readObjects.ToString());
                    if (res.IsSuccessStatusCode)
                    {
                        var page = JsonConvert.DeserializeObject<ClientData>(await res.Content.ReadAsStringAsync());
                        // An empty page also ends the loop, even with a count above the total
                        // read, as its offset would not advance.
                        readObjects += page.data.Count;
                        if (readObjects >= page.meta.count || page.data.Count == 0)
                        {
                            runAgain = false;
                        }

                        foreach (var datum in page.data)
                        {
                            // One extra request per client fetches its detail record; only its
                            // os_kernel is used, to pick the protocol below.
                            ClientDetailData clientDetails = JsonConvert.DeserializeObject<ClientDetailData>(client.GetAsync("api/v1/clients/" + datum.id).Result.Content.ReadAsStringAsync().Result);

                            SyncParameter sp = new SyncParameter();
                            // The client id becomes the external identifier, the name the item
                            // name and the hostname the computer name.
                            sp.ExternalIdentifier = datum.id;
                            sp.Name = datum.name;
                            sp.ComputerName = datum.hostname;
                            sp.NodeTypeId = NodeTypeIds.Connection;
                            // Lower-cased before the match: an os_kernel of "Windows Server" gives
                            // RDP, while "Linux" or any other value gives SSH.
                            if (clientDetails.data.os_kernel.ToLower().Contains("windows"))
                                sp.Protocol = ConnectionProtocols.RDP;
                            else
                                sp.Protocol = ConnectionProtocols.SSH;

                            syncList.Add(sp);
                        }
                    }
                    else
                    {
                        // A failed page discards everything read so far: the method returns null
                        // even after earlier pages succeeded.
                        if (!ConfigDataAccessor.RunInSilentMode)
                            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, string.Empty, string.Format("Reading clients failed - " + res.ToString()), true);
                        return null;
                    }
                }
            }
            return syncList;
        }

        /// <summary>
        /// Walks the children of startItem depth-first: connection folders are entered recursively,
        /// and every other child gets connection properties, written via PropertiesSet, whose
        /// ClientId is its ExternalId with UseClientIdFromFolder off.
        /// </summary>
        private void SetRPortConnectionDetails(IBaseItem startItem)
        {
            List<IBaseItem> items = DataAccessor.BaseItemGetChilds(startItem.ItemId);
            foreach (IBaseItem item in items)
            {
                if (item.NodeTypeId == NodeTypeIds.FolderConnections)
                {
                    SetRPortConnectionDetails(item);
                    continue;
                }

                RPortConnectionProperties cp = new RPortConnectionProperties
                {
                    ClientId = item.ExternalId,
                    UseClientIdFromFolder = false
                };

                PropertiesItemData data = new PropertiesItemData
                {
                    ItemId = item.ItemId,
                    PropertiesId = NodeRolePropertyIds.RPort_Connection,
                    XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(RPortConnectionProperties), cp)
                };
                DataAccessor.PropertiesSet(item, data);
            }
        }

        /// <summary>
        /// Opens a tunnel for one connection and rewrites connParams to go through it; when no
        /// tunnel comes back, connParams is returned unchanged. The slash check below changes
        /// folderProps.Url itself and is needed because CreateTunnel appends the API path straight
        /// to the Url.
        /// </summary>
        public async Task<ConnectionParameter> GetRPortConnectionProperties(RPortFolderProperties folderProps, RPortConnectionProperties connProps, ConnectionParameter connParams)
        {
            if (!folderProps.Url.EndsWith("/"))
                folderProps.Url += "/";

            string clientId = connProps.ClientId;
            // With UseClientIdFromFolder set, the folder's CustomClientId replaces the
            // connection's own ClientId.
            if (connProps.UseClientIdFromFolder)
            {
                clientId = folderProps.CustomClientId;
            }

            // The connection's current destination is sent as the tunnel's remote host before it
            // is overwritten below.
            TunnelData res = await CreateTunnel(folderProps.CredentialsId, folderProps.CredPwd, folderProps.Url, clientId, connParams.Protocol, connParams.ConnectionProperties.Destination);
            if (res != null)
            {
                // Uri.Host drops scheme, port and path: a Url with host h, port 8443 and path /x/
                // gives just h.
                string hostname = new Uri(folderProps.Url).Host;

                connParams.ConnectionProperties.Destination = hostname;
                // The tunnel's local port becomes both Port and CustomPort, so the connection goes
                // to the API host on that port.
                connParams.Port = Convert.ToInt32(res.data.lport);
                connParams.CustomPort = connParams.Port;

                //save data for to close tunnel after connection closed
                ClientTunnelData ctd = new ClientTunnelData();
                ctd.ClientId = clientId;
                ctd.TunnelId = res.data.id;
                ctd.BaseUrl = folderProps.Url;
                ctd.CredId = folderProps.CredentialsId;
                ctd.CredPwd = folderProps.CredPwd;

                // ExtendedDisconnect reads this tag back to find the tunnel to delete.
                connParams.ExtraTag = ctd;
                connParams.OnExtendedDisconnect = new ConnectionParameter.ExtendedConnectionClosed(ExtendedDisconnect);
            }
            return connParams;
        }

        /// <summary>
        /// Only acts when ExtraTag holds ClientTunnelData, as GetRPortConnectionProperties sets it.
        /// </summary>
        public static void ExtendedDisconnect(ConnectionParameter param)
        {
            if (param.ExtraTag is ClientTunnelData ctd)
                CloseTunnel(ctd.CredId, ctd.CredPwd, ctd.BaseUrl, ctd.ClientId, ctd.TunnelId);
        }

        /// <summary>
        /// Maps the protocol to a scheme and its default port: RDP 3389, SSH 22, VNC 5900. Example:
        /// SSH with remoteHost srv gives remote srv:22 and scheme ssh. Any other protocol leaves
        /// both empty. Returns null on unreadable credentials or a non-success status.
        /// </summary>
        async Task<TunnelData> CreateTunnel(Guid credId, string credPwd, string baseUrl, string clientId, ConnectionProtocols protocol, string remoteHost)
        {
            string scheme = string.Empty;
            string remote = string.Empty;

            switch (protocol)
            {
                case ConnectionProtocols.RDP:
                    scheme = "rdp";
                    remote = remoteHost + ":3389";
                    break;
                case ConnectionProtocols.SSH:
                    scheme = "ssh";
                    remote = remoteHost + ":22";
                    break;
                case ConnectionProtocols.VNC:
                    scheme = "vnc";
                    remote = remoteHost + ":5900";
                    break;
            }

            CredentialsParameter cp = StandardItemHelper.GetCredentials(credId);
            if (cp == null || cp.CredentialsProperties == null)
            {
                return null;
            }

            // baseUrl must already end in a slash, as GetRPortConnectionProperties ensures, since
            // the API path is appended directly.
            var builder = new UriBuilder($"{baseUrl}api/v1/clients/{clientId}/tunnels?remote={remote}&protocol:tcp&scheme={scheme}&check_port=0");
            string url = builder.ToString();

            using (var client = new HttpClient())
            {
                // Same Basic header as LoginRPort; tunnel calls use no token.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes($"{cp.CredentialsProperties.Username}:{(cp.CredentialsProperties.AlwaysPromptForPassword ? credPwd : vSecureIT2.GetClearTextPassword(cp.CredentialsProperties.Password))}")));

                // The PUT body is empty; every tunnel parameter travels in the query string.
                StringContent content = new StringContent("");
                HttpResponseMessage response = await client.PutAsync(url, content);

                if (response.IsSuccessStatusCode)
                {
                    var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, MissingMemberHandling = MissingMemberHandling.Ignore };
                    return JsonConvert.DeserializeObject<TunnelData>(await response.Content.ReadAsStringAsync(), settings);
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a forced DELETE for the tunnel and returns true only on a success status, false on
        /// unreadable credentials or any other status.
        /// </summary>
        static bool CloseTunnel(Guid credId, string credPwd, string baseUrl, string clientId, string tunnelId)
        {
            CredentialsParameter cp = StandardItemHelper.GetCredentials(credId);
            if (cp == null || cp.CredentialsProperties == null)
            {
                return false;
            }

            var builder = new UriBuilder($"{baseUrl}api/v1/clients/{clientId}/tunnels/{tunnelId}?force=true");
            string fullUrl = builder.ToString();

            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes($"{cp.CredentialsProperties.Username}:{(cp.CredentialsProperties.AlwaysPromptForPassword ? credPwd : vSecureIT2.GetClearTextPassword(cp.CredentialsProperties.Password))}")));

                // The request runs on a pool thread and Wait blocks the caller until it finishes;
                // a failure surfaces from Wait as an AggregateException.
                Task<HttpResponseMessage> t = Task.Run(async () => await client.DeleteAsync(fullUrl));
                t.Wait();
                if (t.Result.IsSuccessStatusCode)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

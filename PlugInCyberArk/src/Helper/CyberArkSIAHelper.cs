/*
 * Turns the configured environment URL into the gateway host names, SSO endpoint and domain that
 * secure-access sessions need, and rewrites a connection's parameters so an RDP or SSH session
 * runs through that gateway. GetConnectionProperties drives the work. For RDP it makes sure a
 * logon token is cached, replaces the destination with the gateway host, builds a user option
 * string, fills the special parameters and asks GetSIASSOToken for an SSO token. For SSH it builds
 * one combined destination string. Every value is read from CyberArkConfigDataAccessor and
 * CyberArkCacheAccessor at call time, so a changed URL or a token renewed by a new logon applies
 * on the next call.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;
using PlugInCyberArk.DataObjects;
using RestSharp;
using Newtonsoft.Json;
using System.Net;
using CloudAdminAPI;
using prileno.vSIT2;
using System.Security;
using CloudAdminCommon.DataObjects;
using CloudAdminAPI.Access;

namespace PlugInCyberArk.Helper
{
    /// <summary>
    /// Builds gateway host names, tokens and connection parameters for secure-access sessions from
    /// the configured environment URL.
    /// </summary>
    public class CyberArkSIAHelper
    {

        public string GetDestinationFromEnvironment(ConnectionProtocols protocol)
        {
            string result = CyberArkConfigDataAccessor.CyberArkEnvSettings.Url;
            result = result.Replace("http://", string.Empty);
            result = result.Replace("https://", string.Empty);
            if (protocol == ConnectionProtocols.RDP)
                result = result.Replace(".cyberark.", ".rdp.cyberark.");
            else if (protocol == ConnectionProtocols.SSH)
                result = result.Replace(".cyberark.", ".ssh.cyberark.");
            result = result.TrimEnd(new char[] { '/' });
            return result;
        }

        public string GetSSOTokenEndpointFromEnvironment()
        {
            string result = CyberArkConfigDataAccessor.CyberArkEnvSettings.Url.Replace(".cyberark.", "-jit.cyberark.");
            if (!result.EndsWith("/"))
                result += "/";
            result += "api/adb/sso/acquire";

            return result;
        }

        public string GetDomainFromEnvironment()
        {
            return CyberArkConfigDataAccessor.CyberArkEnvSettings.Url.Replace("http://", string.Empty).Replace("https://", string.Empty).Replace(".cyberark.cloud", string.Empty).Replace(".cyberark.com", string.Empty).TrimEnd(new char[] { '/' });
        }

        public string GetSSHUsername()
        {
            return CyberArkConfigDataAccessor.CyberArkEnvSettings.Url.Replace("http://", string.Empty).Replace("https://", string.Empty).Replace(".cyberark.cloud", string.Empty).Replace(".cyberark.com", string.Empty).TrimEnd(new char[] { '/' });
        }

        
        /// <summary>
        /// The token is read from the cache on each request, so a retry after a new logon sends the
        /// renewed token.
        /// </summary>
        private void AddTokenToRequest(RestRequest request)
        {
            // Some environments expect the token with the Bearer prefix, others the raw token.
            if (CyberArkConfigDataAccessor.CyberArkEnvSettings.UseBearerKeyword)
            {
                request.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);
                return;
            }
            request.AddHeader("Authorization", CyberArkCacheAccessor.Token);
        }

        public SIASSOToken GetSIASSOToken(string targetAddress, string targetDomain, string targetUser)
        {
            // Ignoring missing members lets the response carry fields that SIASSOToken does not
            // declare without failing deserialisation.
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, MissingMemberHandling = MissingMemberHandling.Ignore };

            // The client has no base address, because the request is given the full absolute
            // endpoint URL.
            var client = new RestClient();

            //Request1
            var request = new RestRequest(GetSSOTokenEndpointFromEnvironment(), Method.Post);
            AddTokenToRequest(request);
            // The anonymous object serialises with the member names shown, so accountInfo becomes
            // an object with targetAddress, targetDomain and targetUser taken from the parameters.
            var body = new { formatType = "rdp_file", connectionType = "DPA-RDP", accountInfo = new { targetAddress, targetDomain, targetUser }, connectionInfo = "extended" };
            request.AddJsonBody(body);

            var response = client.Execute(request);

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<SIASSOToken>(response.Content, serializerSettings);
            }

            // On 401 the user may log on again and the call repeats; it recurses for as long as
            // each new logon still returns 401.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                if (new CyberArkSync(null).AskForLogonAgain())
                {
                    return GetSIASSOToken(targetAddress, targetDomain, targetUser);
                }
            }

            // Every other failure, and a declined logon, is reported as a message and returns
            // null.
            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, "Error on getting SIA-SSO-Token", response.StatusCode.ToString() + " - " + response.StatusDescription + " - " + response.Content);
            return null;
        }

        private string GetUsername(CloudAdminCommon.DataObjects.CredentialsProperties creds)
        {
            string username = creds.Username;
            // Joins as "user@domain"; without a domain only the user name is used.
            if (!string.IsNullOrEmpty(creds.Domain))
            {
                username = username + "@" + creds.Domain;
            }
            return username;
        }

        /// <summary>
        /// Rewrites connParams in place to go through the gateway; returns false for other
        /// protocols or when no token can be obtained.
        /// </summary>
        public bool GetConnectionProperties(CyberArkSIAConnectionProperties connProps, ref ConnectionParameter connParams)
        {
            // connParams is changed only inside the two protocol branches; for any other protocol
            // it is returned untouched with false.
            if (connParams.Protocol == ConnectionProtocols.RDP)
            {
                CyberArkSync apiHelper = new CyberArkSync(DesktopAccessor.DesktopInterface.MainWindow);
                if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                    apiHelper.LogonCyberArk();
                // Logon may be cancelled or fail, leaving the token empty, so it is checked again.
                if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                    return false;

                // The original destination becomes the target address, because the destination is
                // replaced by the gateway host next.
                string targetAddress = connParams.ConnectionProperties.Destination;
                // For RDP this is the rdp host, for example "tenant.rdp.cyberark.cloud". It is
                // also reused below as the gateway host name.
                connParams.ConnectionProperties.Destination = GetDestinationFromEnvironment(connParams.ConnectionProperties.Protocol);

                if (connParams.SpecialParameters == null)
                    connParams.SpecialParameters = new Dictionary<string, object>();
                else
                {
                    // Dictionary.Add throws on duplicate keys, so values from an earlier call are
                    // removed before being added again.
                    if (connParams.SpecialParameters.ContainsKey("RDP-SIA-Gateway"))
                        connParams.SpecialParameters.Remove("RDP-SIA-Gateway");
                    if (connParams.SpecialParameters.ContainsKey("RDP-SIA-Username"))
                        connParams.SpecialParameters.Remove("RDP-SIA-Username");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gatewayhostname"))
                        connParams.SpecialParameters.Remove("RDP-gatewayhostname");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gatewayaccesstoken"))
                        connParams.SpecialParameters.Remove("RDP-gatewayaccesstoken");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gatewaycredentialssource"))
                        connParams.SpecialParameters.Remove("RDP-gatewaycredentialssource");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gatewayusagemethod"))
                        connParams.SpecialParameters.Remove("RDP-gatewayusagemethod");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gatewayprofileusagemethod"))
                        connParams.SpecialParameters.Remove("RDP-gatewayprofileusagemethod");
                    if (connParams.SpecialParameters.ContainsKey("RDP-alternateshell"))
                        connParams.SpecialParameters.Remove("RDP-alternateshell");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gwuser"))
                        connParams.SpecialParameters.Remove("RDP-gwuser");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gwdomain"))
                        connParams.SpecialParameters.Remove("RDP-gwdomain");
                    if (connParams.SpecialParameters.ContainsKey("RDP-gwpw"))
                        connParams.SpecialParameters.Remove("RDP-gwpw");
                }

                string userOpt = "secureaccess ";
                string rdpUsername = string.Empty;
                string targetPassword = string.Empty;

                // A custom user name takes precedence over stored credentials, but a custom
                // password is kept even when stored credentials supply the user.
                if (!string.IsNullOrEmpty(CyberArkCacheAccessor.CustomPassword))
                    targetPassword = CyberArkCacheAccessor.CustomPassword;
                if (!string.IsNullOrEmpty(CyberArkCacheAccessor.CustomUserName))
                {
                    rdpUsername = CyberArkCacheAccessor.CustomUserName;
                }
                else
                {
                    // An empty CredentialsId means no stored credentials are configured. In that
                    // case rdpUsername stays empty and "/i " is followed by nothing.
                    if (!Guid.Empty.Equals(CyberArkConfigDataAccessor.CyberArkAccessSettings.CredentialsId))
                    {
                        CredentialsParameter creds = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(CyberArkConfigDataAccessor.CyberArkAccessSettings.CredentialsId);
                        rdpUsername = GetUsername(creds.CredentialsProperties);
                        // The stored password is turned into clear text here because it is placed
                        // as a plain string under "RDP-gwpw".
                        targetPassword = vSecureIT2.GetClearTextPassword(creds.CredentialsProperties.Password);
                    }
                }
                
                userOpt += "/i " + rdpUsername;
                userOpt += " /s " + GetDomainFromEnvironment();
                if (!string.IsNullOrEmpty(connProps.TargetDomain))
                    userOpt += " /d " + connProps.TargetDomain;
                userOpt += " /a " + targetAddress;

                // Only "V" adds the target user; the network is added for "V", or for "Z" when
                // AccessType is "C".
                if (connProps.AccessTargetBy == "V")
                    userOpt += " /u " + connProps.TargetUser;

                if ((connProps.AccessTargetBy == "V") || (connProps.AccessTargetBy == "Z" && connProps.AccessType == "C"))
                {
                    if (!string.IsNullOrEmpty(connProps.Network))
                        userOpt += " /n " + connProps.Network;
                }


                connParams.SpecialParameters.Add("RDP-SIA-Gateway", true);
                connParams.SpecialParameters.Add("RDP-SIA-Username", userOpt);

                // The gateway is addressed on port 443 of the rdp host.
                connParams.SpecialParameters.Add("RDP-gatewayhostname", connParams.ConnectionProperties.Destination + ":443");
                connParams.SpecialParameters.Add("RDP-gatewayaccesstoken", "secureaccess");
                connParams.SpecialParameters.Add("RDP-gatewaycredentialssource", "5");
                connParams.SpecialParameters.Add("RDP-gatewayusagemethod", "1");
                connParams.SpecialParameters.Add("RDP-gatewayprofileusagemethod", "1");

                // rdpUsername is split by the helper into its user and domain parts for the
                // separate gateway user and domain options.
                connParams.SpecialParameters.Add("RDP-gwuser", CommonHelper.Helper.DomainUserHelper.GetUsernameFromDomainUsername(rdpUsername));
                connParams.SpecialParameters.Add("RDP-gwdomain", CommonHelper.Helper.DomainUserHelper.GetDomainFromDomainUsername(rdpUsername));
                connParams.SpecialParameters.Add("RDP-gwpw", targetPassword);

                // Get SSO-Token & Add as RDP-Option
                SIASSOToken ssoToken = GetSIASSOToken(targetAddress, connProps.TargetDomain, connProps.TargetUser);
                // Without a token the session is still configured, just without the sso shell
                // option.
                if (ssoToken != null)
                    connParams.SpecialParameters.Add("RDP-alternateshell", " /sso " + ssoToken.token.token + " /sso_type rdp_file");

                // The protocol switches to FreeRDP so the session is opened with the gateway
                // options set here.
                connParams.Protocol = ConnectionProtocols.FreeRDP;
                // The result is true even when no SSO token was obtained, because the gateway
                // options are already in place.
                return true;
            }
            else if (connParams.Protocol == ConnectionProtocols.SSH)
            {
                // Only the destination key is cleared, as it is the single key this branch adds.
                if (connParams.SpecialParameters == null)
                    connParams.SpecialParameters = new Dictionary<string, object>();
                else if (connParams.SpecialParameters.ContainsKey("SSH-SIA-Destination"))
                    connParams.SpecialParameters.Remove("SSH-SIA-Destination");

                // Unlike RDP, this branch neither checks the logon token nor changes the protocol
                // or the destination.
                string sshDest = string.Empty;
                string ephemeralUserName = string.Empty;
                if (!string.IsNullOrEmpty(CyberArkCacheAccessor.CustomUserName))
                {
                    ephemeralUserName = CyberArkCacheAccessor.CustomUserName;
                }
                else
                {
                    if (!Guid.Empty.Equals(CyberArkConfigDataAccessor.CyberArkAccessSettings.CredentialsId))
                    {
                        CredentialsParameter creds = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(CyberArkConfigDataAccessor.CyberArkAccessSettings.CredentialsId);
                        ephemeralUserName = GetUsername(creds.CredentialsProperties);
                    }
                }
                if (connProps.AccessTargetBy == "Z")
                    sshDest = ephemeralUserName + "#" + GetDomainFromEnvironment() + "@" + connParams.ConnectionProperties.Destination + "@" + GetDestinationFromEnvironment(ConnectionProtocols.SSH);
                else
                    sshDest = ephemeralUserName + "#" + GetDomainFromEnvironment() + "@" + GetUsername(connParams.CredentialsParameter.CredentialsProperties) + "@" + (string.IsNullOrEmpty(connProps.TargetDomain) ? string.Empty : connProps.TargetDomain + "@") + connParams.ConnectionProperties.Destination + (string.IsNullOrEmpty(connProps.Network) ? string.Empty : "#" + connProps.Network) + "@" + GetDestinationFromEnvironment(ConnectionProtocols.SSH);

                connParams.SpecialParameters.Add("SSH-SIA-Destination", sshDest);
                return true;
            }
            return false;
        }
    }
}

/*
 * Builds an Azure Resource Manager client for one subscription, using either the default
 * credential chain or an interactive browser sign-in. Initialize must run first: it stores the
 * tenant, subscription and client ids and creates the credential. The ArmClient property then
 * creates the client from that credential and the stored subscription id on its first read.
 * EnsureAuthenticated works separately through an MSAL public client application: it takes a
 * cached account if one exists and falls back to interactive sign-in. GetVMs walks the resource
 * groups of the default subscription and collects their virtual machines, reading each machine's
 * network interface on the way.
 */
using Azure.Core;
using Azure.Identity;
using Azure.ResourceManager;
using Azure.ResourceManager.Compute;
using Azure.ResourceManager.Network;
using CloudAdminAPI.Access;
using DevExpress.XtraEditors.Controls;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace PlugInAzure.Helper
{
    public class AzureAccessHelper
    {
        /// <summary>
        /// The MSAL application and the account it last signed in. EnsureAuthenticated reads the
        /// application and sets the account.
        /// </summary>
        private IPublicClientApplication _publicClientApp;
        private IAccount _userAccount;

        private string TenantId;
        private string SubscriptionId;
        private string ClientId;
        
        /// <summary>
        /// Stays null until ArmClient is first read, so the credential must already be set by
        /// Initialize.
        /// </summary>
        private ArmClient armclient;
        private TokenCredential credential;

        public ArmClient ArmClient
        {
            get
            { 
                // The client is built only once. Later reads return the same client even if
                // Initialize is called again with other ids.
                if (armclient == null)
                { 
                    AuthenticateArmClient();
                }
                return armclient;
            }
        }

        /// <summary>
        /// The ids are stored before GetAzureCredentials because the interactive credential reads
        /// TenantId and ClientId (none: the credential's default client).
        /// </summary>
        public void Initialize(string tenantId, string subscriptionId, string clientId, bool useDefault = false)
        {
            this.TenantId = tenantId;
            this.SubscriptionId = subscriptionId;
            this.ClientId = clientId;
            GetAzureCredentials(useDefault);
        }

        public async Task EnsureAuthenticated()
        {
            // Token-Cache prüfen
            _userAccount = (await _publicClientApp.GetAccountsAsync()).FirstOrDefault();

            // Falls kein gültiges Konto vorhanden ist, Benutzer zur Anmeldung auffordern
            if (_userAccount == null)
            {
                // With no cached account, an interactive token request for the management scope
                // signs the user in. Its account is kept for later silent requests.
                AuthenticationResult result = await _publicClientApp.AcquireTokenInteractive(new[] { "https://management.azure.com/.default" }).ExecuteAsync();
                _userAccount = result.Account;
            }
            else
            {
                // A cached account exists, so a silent token request is tried first.
                // MsalUiRequiredException means it cannot be served silently, and the user is
                // prompted instead.
                try
                {
                    await _publicClientApp.AcquireTokenSilent(new[] { "https://management.azure.com/.default" }, _userAccount)
                                          .ExecuteAsync();
                }
                catch (MsalUiRequiredException)
                {

                    AuthenticationResult result = await _publicClientApp.AcquireTokenInteractive(new[] { "https://management.azure.com/.default" }).ExecuteAsync();
                    _userAccount = result.Account;
                }
            }
        }

        private void GetAzureCredentials(bool useDefault)
        {
            // With useDefault, the bool passed to DefaultAzureCredential turns on its interactive
            // fallback. TenantId and ClientId are not used on this path.
            if (useDefault)
            {
                // Authentifizierung mit Standard-Anmeldung
                credential = new DefaultAzureCredential(true);
            }
            else
            {
                // Authentifizierung mit Benutzer-Anmeldung
                credential = new InteractiveBrowserCredential(new InteractiveBrowserCredentialOptions
                {
                    TenantId = TenantId,
                    ClientId = string.IsNullOrEmpty(ClientId) ? null : ClientId,
                    // off Windows the desktop's opener starts the browser (Mono's Process.Start opens no URL)
                    BrowserCustomization = Environment.OSVersion.Platform == PlatformID.Unix ? DesktopBrowser() : null
                });
            }
        }
        
        /// <summary>
        /// The sign-in page goes to xdg-open; Azure.Identity hands MSAL's system browser options
        /// on only from its internal field.
        /// </summary>
        private static BrowserCustomizationOptions DesktopBrowser()
        {
            BrowserCustomizationOptions browser = new BrowserCustomizationOptions();
            // Reflection writes the non-public SystemBrowserOptions field. GetField returns null
            // if no such field exists, and SetValue then throws. The returned task is already
            // complete once xdg-open has started, so it does not wait for the browser.
            typeof(BrowserCustomizationOptions).GetField("SystemBrowserOptions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browser,
                new SystemWebViewOptions { OpenBrowserAsync = uri => Task.FromResult(System.Diagnostics.Process.Start("xdg-open", "\"" + uri.AbsoluteUri + "\"")) });
            return browser;
        }

        private void AuthenticateArmClient()
        {
            // Binds the client to the stored subscription id as its default subscription.
            armclient = new ArmClient(credential, SubscriptionId);
        }

        /// <summary>
        /// Uses armclient directly, so ArmClient must have been read before this runs.
        /// </summary>
        private List<VirtualMachineResource> GetVMs()
        {
            var resourceGroups = armclient.GetDefaultSubscription().GetResourceGroups();
            List<VirtualMachineResource> vms = new List<VirtualMachineResource>();
            foreach (var group in resourceGroups)
            {
                var vmList = group.GetVirtualMachines();
                foreach (var vm in vmList)
                {
                    // Only the first network interface of each machine is looked at. First throws
                    // for a machine that has no interfaces.
                    var networkInterfaceId = vm.Data.NetworkProfile.NetworkInterfaces.First().Id;
                    var networkInterface = armclient.GetNetworkInterfaceResource(networkInterfaceId);

                    foreach (var ipconfig in networkInterface.Data.IPConfigurations)
                    {
                        // Each IP configuration with a public address is resolved to its address
                        // resource. Every machine is added to the result regardless of its
                        // addresses.
                        if (ipconfig.PublicIPAddress != null)
                        {
                            var pi = armclient.GetPublicIPAddressResource(ipconfig.PublicIPAddress.Id);
                            var ip = pi.Data.IPAddress;
                        }
                    }

                    vms.Add(vm);
                }
            }
            return vms;
        }
    }
}

/*
 * Drives the cloud identity log-on and the SIA connections of the CyberArk plug-in, against a
 * password server that the process reaches through an intercepting proxy. Data builds the server's
 * tenant, SMS code, mobile-app approval flag and connectors, and Open runs the main window with
 * the proxy routing to that server. Tenant stores the access credential and cloud tenant settings,
 * then clears the cached token so the next call logs on again. AnswerChallenges registers answers
 * for the next challenge dialog. The tests cover SMS and app approval, the RDP and SSH values
 * built for SIA, a wrong code and an unknown tenant.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using CommonHelper.Helper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using PlugInCyberArk.Controls;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Dialogs;
using PlugInCyberArk.Helper;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// PlugInCyberArk in the cloud: the identity log-on of the tenant with its challenges, and the
    /// SIA connection, against stubs/CyberArkServer reached through an intercepting proxy.
    /// </summary>
    public class CyberArkIdentityTests
    {
        /// <summary>
        /// Approved tells the server whether the mobile-app challenge counts as approved. Otp is
        /// the code an SMS answer must match: 246810 gets a token, 999999 does not.
        /// </summary>
        private static object Data(bool approved)
        {
            return new
            {
                Users = new { vaultadmin = "vault-pw" },
                Identity = new { Tenant = "aab1234", Otp = "246810", Approved = approved },
                Connectors = new[] { new { ID = "PSM-RDP", DisplayName = "Remote Desktop" } }
            };
        }

        /// <summary>
        /// Opens the main window with the process going through the proxy to the stand-in (the
        /// tenant's hosts are on the internet).
        /// </summary>
        private static void Open(string name, Action<CloudAdminConsole.Desktop> steps, bool approvedInTheApp = false)
        {
            // Server and proxy are disposed once the window's steps have returned.
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(approvedInTheApp)))
            using (InterceptingProxy proxy = new InterceptingProxy(server.Port))
                proxy.Route(() => Program.Open(name, steps));
        }

        /// <summary>The cloud tenant on the settings page, logging on with the identity log-on method picked by its text as vaultadmin.</summary>
        private static void Tenant(CloudAdminConsole.Desktop desktop, string tenant, string method)
        {
            // A new credential item holding the identity user and password.
            Guid credential = Program.Credential("CyberArk identity", "vaultadmin", "vault-pw");
            CyberArkTests.AccessCredential(desktop, credential);
            Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
            {
                ComboBoxEdit methods = MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditLogonMethod");
                // Single throws unless exactly one entry's text equals method, so the texts passed
                // in must match the combo's entries exactly.
                methods.SelectedItem = methods.Properties.Items.Cast<object>().Single(entry => entry.ToString() == method);
                MainWindow.Field<CheckEdit>(page, "checkEditCloudBased").Checked = true;
                MainWindow.Field<TextEdit>(page, "textEditTenantId").Text = tenant;
                MainWindow.Field<TextEdit>(page, "textEditUrl").Text = "https://acme.cyberark.cloud";
                MainWindow.Field<CheckEdit>(page, "checkEditUseUndocumentedAPIConnComp").Checked = false;
            });
            // Cleared after the page is stored, so no token from an earlier log-on is reused and
            // the next call goes through the challenges.
            CyberArkCacheAccessor.Token = string.Empty;
        }

        /// <summary>
        /// Answers the next challenge dialog as the user does: Continue with the stored password
        /// and the SMS chosen, then the code of the SMS and Continue; the dialog answered is kept in
        /// the array returned.
        /// </summary>
        private static ChallengeForm[] AnswerChallenges(string smsCode)
        {
            // A one-element array lets the callback, which runs later, hand the dialog back to the
            // caller for checks after the click.
            ChallengeForm[] answered = new ChallengeForm[1];
            MainWindow.WhenShown<ChallengeForm>(form =>
            {
                answered[0] = form;
                // The first Continue answers the password challenge with the stored password and
                // keeps SMS as the method; the second Continue sends the code typed into the
                // second-run field.
                MainWindow.Field<SimpleButton>(form, "buttonContinue").PerformClick();
                MainWindow.Field<TextEdit>(form, "m_SecondRunTextEdit").Text = smsCode;
                MainWindow.Field<SimpleButton>(form, "buttonContinue").PerformClick();
            });
            return answered;
        }

        [Fact]
        public void TheIdentityLogOnAnswersPasswordAndSmsAndItsTokenReadsTheComponents()
        {
            Open("cyberark-identity", desktop =>
            {
                Tenant(desktop, "aab1234", "Identity Provider (<TenantID>.id.cyberark.cloud)");
                Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                {
                    // Registered before the refresh click, whose log-on shows the dialog; the code
                    // equals the server's Otp.
                    AnswerChallenges("246810");
                    MainWindow.Field<SimpleButton>(page, "simpleButtonRefreshComponents").PerformClick();
                });
                // The connector list is filled only after the log-on has produced a token.
                Assert.Equal(new[] { "PSM-RDP" }, CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsAll.Select(connector => connector.ID));
            });
        }

        [Fact]
        public void AnIdentityLogOnApprovedInTheMobileAppEndsWhileTheDialogWaits()
        {
            // The true at the end sets Approved in the server data, so the waiting dialog finishes
            // without any code being typed.
            Open("cyberark-identity-app", desktop =>
            {
                Tenant(desktop, "aab1234", "Identity Provider (<TenantID>.my.idaptive.app)");
                Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                {
                    // the mobile app chosen for the second challenge: the dialog waits for the approval
                    MainWindow.WhenShown<ChallengeForm>(form =>
                    {
                        // Single fails if the form has no combo or more than one.
                        MainWindow.AllControls(form).OfType<ComboBoxEdit>().Single().SelectedIndex = 1;
                        MainWindow.Field<SimpleButton>(form, "buttonContinue").PerformClick();
                    });
                    MainWindow.Field<SimpleButton>(page, "simpleButtonRefreshComponents").PerformClick();
                });
                Assert.Equal(new[] { "PSM-RDP" }, CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsAll.Select(connector => connector.ID));
            }, true);
        }

        [Fact]
        public void TheSiaQuickConnectConnectsThroughTheGatewayWithTheSsoTokenOfTheTarget()
        {
            Open("cyberark-sia", desktop =>
            {
                Tenant(desktop, "aab1234", "Identity Provider (<TenantID>.my.idaptive.app)");
                // the protocol the RDP plug-in registers (the plug-in itself is not loaded here)
                ConnectionProtocolProperties rdp = new ConnectionProtocolProperties(ConnectionProtocols.RDP, "RDP", null, true, NodeRoleIds.RemoteAccessRDP, true);
                // Registered so that the panel's protocol combo can offer RDP.
                ConnectionProtocolsAccessor.SetProtocol(rdp);
                // The quick-connect item is found by its bar item name; Single fails if it is
                // missing.
                MainWindow.Field<BarManager>(desktop, "barManager1").Items.OfType<BarItem>().Single(barItem => barItem.Name == "CustomBarItemCyberark SIA quick connect").PerformClick();
                // The panel is searched for among the controls of all open forms, and the first
                // match is taken.
                SIAQuickConnectControl panel = Application.OpenForms.Cast<Form>().SelectMany(form => MainWindow.AllControls(form)).OfType<SIAQuickConnectControl>().First();
                MainWindow.Field<LookUpEdit>(panel, "lookUpEditServername").Text = "srv01.corp.example";
                ProtocolsHelper.SetProtocolIndexInComboBox(MainWindow.Field<ImageComboBoxEdit>(panel, "imageComboBoxEditProtocol"), ConnectionProtocols.RDP);
                MainWindow.Field<RadioGroup>(panel, "radioGroupAccessTargetBy").EditValue = "V";
                MainWindow.Field<LookUpEdit>(panel, "lookUpEditTargetUser").Text = "svc-backup";
                MainWindow.Field<TextEdit>(panel, "textEditDomain").Text = "corp.example";
                MainWindow.Field<TextEdit>(panel, "textEditNetwork").Text = "dmz";
                // Registered before Connect, because connecting has to log on to the tenant with
                // the token cleared.
                AnswerChallenges("246810");
                using (new MessageBoxes(DialogResult.Yes))
                    MainWindow.Field<SimpleButton>(panel, "simpleButtonConnect").PerformClick();

                // Taken off the list returned by GetAllProtocols, undoing the SetProtocol above.
                ConnectionProtocolsAccessor.GetAllProtocols().Remove(rdp);
                ConnectionParameter connParams = MainWindow.Field<ConnectionParameter>(panel, "m_ConnParams");
                // The RDP chosen on the panel is connected as FreeRDP.
                Assert.Equal(ConnectionProtocols.FreeRDP, connParams.Protocol);
                // Destination and gateway are the tenant's RDP host, built from the subdomain of
                // the URL set in Tenant; the gateway value adds port 443.
                Assert.Equal("acme.rdp.cyberark.cloud", connParams.ConnectionProperties.Destination);
                Assert.Equal("acme.rdp.cyberark.cloud:443", connParams.SpecialParameters["RDP-gatewayhostname"]);
                // The user value holds the identity user after /i and that subdomain after /s. It
                // then holds the domain, server, target user and network entered on the panel.
                Assert.Equal("secureaccess /i vaultadmin /s acme /d corp.example /a srv01.corp.example /u svc-backup /n dmz", connParams.SpecialParameters["RDP-SIA-Username"]);
                // The expected token is Base64 of the UTF-8 text "sso:" + identity user + ":" +
                // target user + "@" + server; the shell value puts it after /sso with the rdp_file
                // type.
                string sso = Convert.ToBase64String(Encoding.UTF8.GetBytes("sso:vaultadmin:svc-backup@srv01.corp.example"));
                Assert.Equal(" /sso " + sso + " /sso_type rdp_file", connParams.SpecialParameters["RDP-alternateshell"]);
            });
        }

        [Fact]
        public void ASiaSshConnectionGoesToTheTenantsGatewayAsUserTargetAndNetwork()
        {
            Open("cyberark-sia-ssh", desktop =>
            {
                Tenant(desktop, "aab1234", "Identity Provider (<TenantID>.my.idaptive.app)");
                // The connection's assigned credential supplies the target user root used in the
                // SIA destination.
                BaseItem connection = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "lnx01", NodeRolePropertyIds.CredAssignment,
                    new AssignedCredentialsProperties { CredentialsId = Program.Credential("lnx01 root", "root", "root-pw") });
                // Destination and SSH protocol are stored as serialized ConnectionProperties;
                // PropertiesSet must report success.
                Assert.True(DataAccessor.PropertiesSet(connection, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.ConnectionProperties,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), new ConnectionProperties { Destination = "lnx01.corp.example", Protocol = ConnectionProtocols.SSH }) }));
                // The SIA role is added before the connection's SIA page is opened below.
                Assert.True(DataAccessor.BaseItemRolesAdd(connection.ItemId, NodeRoleIds.Sync_Cyberark_SIA));
                Program.OnPage(desktop, connection.ItemId, NodeRolePropertyIds.Connection_Cyberark_SIA, page =>
                {
                    MainWindow.Field<RadioGroup>(page, "radioGroupAccessTargetBy").EditValue = "V";
                    MainWindow.Field<TextEdit>(page, "textEditDomain").Text = "corp.example";
                    MainWindow.Field<TextEdit>(page, "textEditNetwork").Text = "dmz";
                });

                // the connection as the connection manager hands it to the plug-ins before it connects
                ConnectionParameter connParams = StandardItemHelper.GetConnection(connection.ItemId, false);
                // The call must return true for the connection to go ahead with the overridden
                // values.
                Assert.True((bool)MainWindow.Call(ConnectionManagerAccessor.ConnectionManager, "OverrideConnectProperties", connParams));
                // Reading left to right: identity user, '#', subdomain, '@', the credential's
                // user, '@', domain, '@', the connection's host, '#', network, '@', the tenant's
                // SSH gateway.
                Assert.Equal("vaultadmin#acme@root@corp.example@lnx01.corp.example#dmz@acme.ssh.cyberark.cloud", connParams.SpecialParameters["SSH-SIA-Destination"]);
            });
        }

        [Fact]
        public void AWrongSmsCodeGetsNoTokenAndAnUnknownTenantIsReported()
        {
            Open("cyberark-identity-errors", desktop =>
            {
                Tenant(desktop, "aab1234", "Identity Provider (<TenantID>.my.idaptive.app)");
                // Every message box in both halves is answered Yes, and its text is collected in
                // boxes.Texts.
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
                {
                    ChallengeForm[] answered = null;
                    Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                    {
                        // 999999 differs from the server's Otp.
                        answered = AnswerChallenges("999999");
                        MainWindow.Field<SimpleButton>(page, "simpleButtonRefreshComponents").PerformClick();
                    });
                    // After the wrong code the dialog closes with Cancel.
                    Assert.Equal(DialogResult.Cancel, answered[0].DialogResult);
                    Assert.Empty(CyberArkCacheAccessor.Token);
                    // Without a token, no connectors are read.
                    Assert.Empty(CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsAll);

                    // Tenant is set again, this time with an unknown tenant; the call also clears
                    // the token once more.
                    Tenant(desktop, "zzz9999", "Identity Provider (<TenantID>.my.idaptive.app)");
                    Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                        MainWindow.Field<SimpleButton>(page, "simpleButtonRefreshComponents").PerformClick());
                    // The server's Not Found answer reaches the user as this message.
                    Assert.Contains("Login failed: Not Found", boxes.Texts);
                    Assert.Empty(CyberArkCacheAccessor.Token);
                }
            });
        }
    }
}

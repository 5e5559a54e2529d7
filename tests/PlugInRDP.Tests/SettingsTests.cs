/*
 * Checks the values that the Remote Desktop control receives when a connection is opened. A folder
 * supplies a credential and local-resource settings, and the connections inside it add display,
 * connection, gateway and start-program settings. Opening web01 checks what it inherits together
 * with its own settings, and opening db01 checks that its own credential replaces the folder's and
 * that no gateway or start program comes from the folder.
 */
using System;
using AxMSTSCLib;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminConsole.Tests;
using PlugInRDP.DataObjects;
using prileno.vSIT2;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>What a connection's properties give the Remote Desktop control.</summary>
    public class SettingsTests
    {
        [Fact]
        public void TheCredentialAndTheRdpSettingsOfAConnectionAndItsFolderReachTheControl()
        {
            using (Server server = new Server())
            {
                Rdp.Open("rdp-settings", desktop =>
                {
                    // Only admin has a password, and it has to reach the control as clear text.
                    // The dba credential has none.
                    BaseItem admin = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "admin", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "administrator", Domain = "CORP", Password = vSecureIT2.SetClearTextPassword("secret") });
                    BaseItem dba = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "dba", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "dba", Domain = "CORP" });
                    // the folder's credential and local resources are inherited
                    BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Servers", NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = admin.ItemId });
                    // These folder settings reach web01 as clipboard off, printers on and drives
                    // on in the checks below.
                    Rdp.SetProperties(folder, NodeRolePropertyIds.RDP_Resources, new RDPLocalResourcesProperties { ClipBoard = false, Printer = true, LocalDrives = true });
                    // With AutoSize off, the fixed 1280x720 size is used as the control's desktop
                    // size.
                    BaseItem web = Rdp.AddConnection(folder.ItemId, "web01", server.Port, NodeRolePropertyIds.BaseDisplay, new DisplayProperties { AutoSize = false, ResolutionX = 1280, ResolutionY = 720 });
                    Rdp.SetProperties(web, NodeRolePropertyIds.RDP_Connection, new RDPConnectionProperties { Port = server.Port, ConnectToConsole = true });
                    // UseThese becomes a gateway usage method of 1. Using the connection's
                    // credential makes the folder's administrator the gateway user.
                    Rdp.SetProperties(web, NodeRolePropertyIds.RDP_Gateway, new RDPGatewayProperties { UsageType = RDPGatewayProperties.RDGatewayUsageTypes.UseThese, Servername = "gw.example.local", LogonType = RDGatewayLogonTypes.UsernamePassword, UseConnectionCredentials = true });
                    Rdp.SetProperties(web, NodeRolePropertyIds.RDP_Program, new RDPStartProgramProperties { StartProgram = true, ExecutablePath = @"C:\tools\%Destination%.cmd", StartFolder = @"C:\tools" });
                    // a connection's own credential goes before the folder's
                    BaseItem db = Rdp.AddConnection(folder.ItemId, "db01", server.Port, NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = dba.ItemId });

                    Rdp.DoubleClick(desktop, web.ItemId);
                    AxMsRdpClientNotSafeForScripting control = Rdp.ActiveX(Assert.Single(Rdp.Documents(web.ItemId)));
                    Assert.Equal("127.0.0.1", control.Server);
                    Assert.Equal(server.Port, control.AdvancedSettings2.RDPPort);
                    Assert.Equal("administrator", control.UserName);
                    Assert.Equal("CORP", control.Domain);
                    Assert.Equal("secret", control.AdvancedSettings2.ClearTextPassword);
                    // ConnectToConsole on the connection page is passed to the control as
                    // ConnectToAdministerServer.
                    Assert.True(control.AdvancedSettings7.ConnectToAdministerServer);
                    Assert.False(control.AdvancedSettings6.RedirectClipboard);
                    Assert.True(control.AdvancedSettings2.RedirectPrinters);
                    Assert.True(control.AdvancedSettings2.RedirectDrives);
                    Assert.Equal(1u, control.TransportSettings.GatewayUsageMethod);
                    Assert.Equal("gw.example.local", control.TransportSettings.GatewayHostname);
                    Assert.Equal("administrator", control.TransportSettings2.GatewayUsername);
                    Assert.Equal(@"C:\tools\127.0.0.1.cmd", control.SecuredSettings.StartProgram);
                    Assert.Equal(@"C:\tools", control.SecuredSettings.WorkDir);
                    Assert.Equal(1280, control.DesktopWidth);
                    Assert.Equal(720, control.DesktopHeight);

                    // no gateway: the control does not use one
                    Rdp.DoubleClick(desktop, db.ItemId);
                    control = Rdp.ActiveX(Assert.Single(Rdp.Documents(db.ItemId)));
                    Assert.Equal("dba", control.UserName);
                    // db01 has no gateway page and the folder sets none, so the usage method stays
                    // 0 and the start program is empty.
                    Assert.Equal(0u, control.TransportSettings.GatewayUsageMethod);
                    Assert.Equal(string.Empty, control.SecuredSettings.StartProgram);
                });
            }
        }
    }
}

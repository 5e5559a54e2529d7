/*
 * Checks that a connection with LAPS turned on signs in with the local administrator password that
 * LAPS reports, not with its assigned credential. For the Entra ID case, the test assembly is
 * copied into a temporary PowerShell module folder under the name LAPS, and PSModulePath is
 * pointed at that folder. The module's cmdlets are the Connect-MgGraph and Get-LapsAADPassword
 * classes below, which answer from a devices file. The legacy case uses a credential for the test
 * directory. PSModulePath and the folder are restored and deleted afterwards, even if the test
 * fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Management.Automation;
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
    /// <summary>
    /// The local administrator's password read with LAPS: from Entra ID through the PowerShell
    /// runspace (the module below is found on PSModulePath), and legacy LAPS from the directory.
    /// </summary>
    public class LapsTests
    {
        [Fact]
        public void TheLapsPasswordFromEntraIdOrTheDirectoryIsTheConnectionsCredential()
        {
            // this assembly as the module of the two cmdlets, with the devices' passwords
            string modules = Path.Combine(Path.GetTempPath(), "rrd-modules-" + Guid.NewGuid().ToString("N"));
            // A module folder named LAPS, holding a LAPS.dll, is what makes the cmdlets in this
            // assembly load as that module.
            Directory.CreateDirectory(Path.Combine(modules, "LAPS"));
            File.Copy(typeof(LapsTests).Assembly.Location, Path.Combine(modules, "LAPS", "LAPS.dll"));
            // Each line reads device;account;password, and GetLapsAADPassword picks the line whose
            // first field matches its DeviceId.
            File.WriteAllLines(Path.Combine(modules, "LAPS", "devices"), new[] { "localhost;LocalAdmin;Laps-Pwd-1" });
            string path = Environment.GetEnvironmentVariable("PSModulePath");
            // PSModulePath is replaced by the single temporary folder, not added to, so no other
            // module can answer. GetLapsAADPassword also depends on this, because it uses the
            // whole variable as one folder path.
            Environment.SetEnvironmentVariable("PSModulePath", modules);
            try
            {
                using (Server server = new Server())
                {
                    Rdp.Open("rdp-laps", desktop =>
                    {
                        BaseItem user = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "user", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "helpdesk", Domain = "127.0.0.1", Password = vSecureIT2.SetClearTextPassword("pw") });
                        // Version 2 selects the Entra ID lookup, and Version 0 below selects
                        // legacy LAPS.
                        BaseItem entra = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "entra", server.Port, NodeRolePropertyIds.RDP_LAPS, new RDPLAPSProperties { ActivateLAPS = true, Version = 2 });
                        // The destination localhost is also the device id that the devices file is
                        // keyed on.
                        Rdp.SetProperties(entra, NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "localhost", Protocol = ConnectionProtocols.RDP });
                        // The assigned helpdesk credential is expected to be replaced: the
                        // assertions below find the LAPS account and password instead of it.
                        Rdp.SetProperties(entra, NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = user.ItemId });

                        Rdp.DoubleClick(desktop, entra.ItemId);
                        AxMsRdpClientNotSafeForScripting control = Rdp.ActiveX(Assert.Single(Rdp.Documents(entra.ItemId)));
                        Rdp.WaitFor(() => control.Connected == 1);
                        Assert.Equal("LocalAdmin", control.UserName);
                        Assert.Equal("localhost", control.Domain);
                        // Laps-Pwd-1 can only have come from the devices file, which proves the
                        // module's cmdlets were called.
                        Assert.Equal("Laps-Pwd-1", control.AdvancedSettings2.ClearTextPassword);

                        // legacy LAPS reads ms-Mcs-AdmPwd of the computer in the directory of the credential's domain (the test directory of .ci/run)
                        BaseItem directoryUser = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "directory", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "cn=admin,dc=localhost", Domain = "127.0.0.1", Password = vSecureIT2.SetClearTextPassword("admin-pw") });
                        BaseItem legacy = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "legacy", server.Port, NodeRolePropertyIds.RDP_LAPS, new RDPLAPSProperties { ActivateLAPS = true, Version = 0 });
                        Rdp.SetProperties(legacy, NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "localhost", Protocol = ConnectionProtocols.RDP });
                        Rdp.SetProperties(legacy, NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = directoryUser.ItemId });
                        // The MessageBoxes scope is open only while the legacy connection is being
                        // opened.
                        using (new MessageBoxes())
                            Rdp.DoubleClick(desktop, legacy.ItemId);
                        control = Rdp.ActiveX(Assert.Single(Rdp.Documents(legacy.ItemId)));
                        Rdp.WaitFor(() => control.Connected == 1);
                        Assert.Equal("Administrator", control.UserName);
                        Assert.Equal("Laps-Pwd-0", control.AdvancedSettings2.ClearTextPassword);
                    });
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PSModulePath", path);
                Directory.Delete(modules, true);
            }
        }
    }

    /// <summary>Stands in for the Microsoft Graph sign-in the LAPS module needs before it reads a password.</summary>
    [Cmdlet("Connect", "MgGraph")]
    public class ConnectMgGraph : Cmdlet
    {
        /// <summary>
        /// Static, so the sign-in flag set by one cmdlet call is still visible to a later
        /// Get-LapsAADPassword call in the same process. It is never reset, so once set it stays
        /// set for the rest of the run.
        /// </summary>
        internal static bool SignedIn;

        [Parameter]
        public string TenantId;

        [Parameter]
        public string ClientId;

        protected override void ProcessRecord()
        {
            SignedIn = true;
        }
    }

    /// <summary>Stands in for the LAPS module's reading from Entra ID: the device's account and password from the file beside the module.</summary>
    [Cmdlet("Get", "LapsAADPassword")]
    public class GetLapsAADPassword : Cmdlet
    {
        [Parameter(Mandatory = true)]
        public string DeviceId;

        protected override void ProcessRecord()
        {
            // Connect-MgGraph has to run first in the session, or the password read fails with
            // this exception.
            if (!ConnectMgGraph.SignedIn)
                throw new InvalidOperationException("Authentication needed. Please call Connect-MgGraph.");
            // Reads the devices file from the folder named by PSModulePath. For DeviceId
            // localhost, the line "localhost;LocalAdmin;Laps-Pwd-1" splits into three fields. An
            // unknown device id makes First throw.
            string[] device = File.ReadAllLines(Path.Combine(Environment.GetEnvironmentVariable("PSModulePath"), "LAPS", "devices")).Select(line => line.Split(';')).First(fields => fields[0] == DeviceId);
            WriteObject(new DeviceLapsPassword { AccountName = device[1], Password = device[2] });
        }
    }

    /// <summary>
    /// The object returned to PowerShell, with the account in AccountName and the password in
    /// Password.
    /// </summary>
    public class DeviceLapsPassword
    {
        public string AccountName { get; set; }
        public string Password { get; set; }
    }
}

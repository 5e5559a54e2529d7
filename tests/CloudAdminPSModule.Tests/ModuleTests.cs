using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminPSModule.PSDataObjects;
using PlugInCyberArk.DataObjects;
using PlugInRDP.DataObjects;
using PlugInSSHTelnet.DataObjects;
using Xunit;

namespace CloudAdminPSModule.Tests
{
    /// <summary>
    /// The module's jobs, a command line at a time as a PowerShell user runs them. Connecting goes through the
    /// licence check and is refused without a licence; the other jobs start behind it (Module.Connect).
    /// </summary>
    public class ModuleTests
    {
        private static T Single<T>(Result result)
        {
            Assert.Empty(result.Errors);
            return Assert.IsType<T>(Assert.Single(result.Objects));
        }

        [Fact]
        public void ConnectingRefusesWithoutALicenceAndAConnectedModuleSaysSo()
        {
            string environments = Module.NewEnvironment("ps-file");
            Result refused = Module.Run("Connect-RDEnvironment -Environment ps-file -EnvironmentsXml '" + environments + "'; Get-RDEnvironmentConnected");
            Assert.Equal("Connecting the environment failed - License check failed", Assert.Single(refused.Warnings));
            Assert.False(Single<bool>(refused));
            // a name no environment has opens none, though the file holds only one
            Assert.Equal("Connecting the environment failed - Wrong login password or environment name not found", Assert.Single(Module.Run("Connect-RDEnvironment -Environment ps-flie -EnvironmentsXml '" + environments + "'").Warnings));

            Module.Connect("ps-file");
            Result connected = Module.Run("Get-RDEnvironmentConnected; Get-RDEnvironmentUpgradeNeeded");
            Assert.Equal(new object[] { true, false }, connected.Objects);
        }

        [Fact]
        public void ADatabaseEnvironmentIsUpgradedThenRefusedAtTheLicence()
        {
            string environments = Module.NewEnvironment("ps-db", Module.NewDatabase());
            string connect = "Connect-RDEnvironment -Environment ps-db -PassThrough -EnvironmentsXml '" + environments + "'; Get-RDEnvironmentUpgradeNeeded";

            // a new database records no scheme version yet
            Result first = Module.Run(connect);
            Assert.Equal("Connecting the environment failed - Update needed", Assert.Single(first.Warnings));
            Assert.True(Single<bool>(first));

            Assert.Equal(ScriptExecuteResults.NoError, Single<ScriptExecuteResults>(Module.Run("Push-RDEnvironmentUpgrade -DatabaseUser rrd -DatabasePassword rrd")));
            Result second = Module.Run(connect);
            Assert.Equal("Connecting the environment failed - License check failed", Assert.Single(second.Warnings));
        }

        [Fact]
        public void ItemsAreCreatedFoundChangedCopiedAndRemoved()
        {
            Module.Connect("ps-items");
            Result created = Module.Run(@"
                $folder = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections') -Text 'Servers' -ItemType Folder
                $web = New-RDBaseItem -ParentItem $folder -Text 'web01' -ItemType Connection
                New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections\Servers') -Text 'Linux' -ItemType Folder | New-RDBaseItem -Text 'db01' -ItemType Connection
                Set-RDBaseItem -ItemId $web.ItemId -Text 'web02' -Description 'front end'
                Get-RDBaseItem -ItemId (Get-RDBaseItemId -ItemPath 'Connections/Servers/web02')
                Copy-RDBaseItem -ItemId $web.ItemId -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections\Servers\Linux')
                Add-RDFavoriteItem -ItemId $web.ItemId
                Add-RDBaseItemRoles -ItemId $folder.ItemId -RoleId '" + NodeRoleIds.Sync_Csv + @"'
                Get-RDBaseItemRoles -ItemId $folder.ItemId");
            Assert.Empty(created.Errors);
            Assert.Empty(created.Warnings);
            Assert.Equal(new[] { "db01", "web02", "web02" }, created.Objects.OfType<RDBaseItem>().Select(item => item.Text).OrderBy(text => text));
            Assert.Equal("front end", created.Objects.OfType<RDBaseItem>().First(item => item.Text == "web02").Description);
            Assert.Equal(NodeRoleIds.Sync_Csv, created.Objects.OfType<Guid>().Single());
            Guid servers = DataAccessor.GetBaseItemByName(null, "Connections\\Servers").ItemId;
            Assert.Contains(DataAccessor.BaseItemGetChilds(ConnectionManager.ID_FAVORITES_ROOT), child => child.NodeTypeId == NodeTypeIds.FavoritesLink);

            // children by type, recursive or not; all items by type and name
            Assert.Equal(new[] { "db01", "web02", "web02" }, Texts(Module.Run("Get-RDBaseItemChilds -ParentItemId " + servers + " -Recursive -ItemType Connection")));
            Assert.Equal(new[] { "Linux", "web02" }, Texts(Module.Run("Get-RDBaseItemChilds -ParentItemId " + servers)));
            Assert.Equal(new[] { "web02", "web02" }, Texts(Module.Run("Get-RDBaseItemAll -ItemType Connection -ItemName WEB")));

            // a CSV file imported into a folder
            string csv = Path.Combine(Module.Folder, "import.csv");
            File.WriteAllLines(csv, new[] { "ConnectionName;ConnectionDestination;ConnectionProtocol;FolderName", "mail01;10.0.0.9;SSH;Mail" });
            Assert.Empty(Module.Run("New-RDBaseItemImportCsv -ItemId " + servers + " -CsvFilename '" + csv + "' -OutputFilename '" + Path.Combine(Module.Folder, "import.log") + "'").Warnings);
            Assert.NotEqual(Guid.Empty, Single<Guid>(Module.Run("Get-RDBaseItemId -ItemPath 'Connections\\Servers\\Mail\\mail01'")));

            Result removed = Module.Run("Remove-RDBaseItemRoles -ItemId " + servers + " -RoleId " + NodeRoleIds.Sync_Csv + "; Get-RDBaseItemRoles -ItemId " + servers + "; Remove-RDBaseItem -ItemId " + servers + " -RemoveChilds");
            Assert.Empty(removed.Warnings);
            Assert.Empty(removed.Objects);
            Assert.Null(DataAccessor.BaseItemGet(servers));
        }

        private static string[] Texts(Result result)
        {
            Assert.Empty(result.Errors);
            return result.Objects.Cast<RDBaseItem>().Select(item => item.Text).OrderBy(text => text).ToArray();
        }

        [Fact]
        public void PropertiesAreSetReadAndRemoved()
        {
            Module.Connect("ps-properties");
            Result result = Module.Run(@"
                $folder = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections') -Text 'Servers' -ItemType Folder
                $web = New-RDBaseItem -ParentItem $folder -Text 'web01' -ItemType Connection
                $admin = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Credentials') -Text 'admin' -ItemType Credential
                $editor = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Applications') -Text 'editor' -ItemType Application
                Set-RDPropertiesConnection -ItemId $web.ItemId -Destination 'web01.example' -Protocol SSH
                Set-RDPropertiesCredential -ItemId $admin.ItemId -Username alice -Password secret -Domain EXAMPLE
                Set-RDPropertiesConnectionAssignedCreds -ItemId $web.ItemId -UsageType Default -CredentialsItemId $admin.ItemId
                Set-RDPropertiesConnectionFolderAssignedCreds -ItemId $folder.ItemId -CredentialsItemId $admin.ItemId
                Set-RDPropertiesExtApp -ItemId $editor.ItemId -Filename '/usr/bin/editor' -Arguments '-n'
                Set-RDPropertiesConnectionRdpConnection -ItemId $web.ItemId -Port 3390 -ConnectToConsole $true
                Set-RDPropertiesConnectionRdpPrograms -ItemId $web.ItemId -StartProgram $true -ExecutablePath 'C:\tools\app.exe'
                Set-RDPropertiesConnectionSSHConnection -ItemId $web.ItemId -Port 2222 -RemoteCommand uptime -LogMode SSHLog
                Get-RDPropertiesConnection -ItemId $web.ItemId
                Get-RDPropertiesCredential -ItemId $admin.ItemId
                Get-RDPropertiesConnectionAssignedCreds -ItemId $web.ItemId
                Get-RDPropertiesConnectionFolderAssignedCreds -ItemId $folder.ItemId
                Get-RDPropertiesExtApp -ItemId $editor.ItemId
                Get-RDPropertiesConnectionRdpConnection -ItemId $web.ItemId
                Get-RDPropertiesConnectionRdpPrograms -ItemId $web.ItemId
                Get-RDPropertiesConnectionSSHConnection -ItemId $web.ItemId
                Remove-RDProperties -ItemId $web.ItemId -RolePropertyId " + NodeRolePropertyIds.ConnectionProperties + @"
                Get-RDPropertiesConnection -ItemId $web.ItemId
                Set-RDBaseItemPropertiesUsage -ItemId $web.ItemId -PropertiesId " + NodeRolePropertyIds.ConnectionProperties + @" -UsageType Inherit
                Get-RDBaseItemPropertiesUsage -ItemId $web.ItemId -PropertiesId " + NodeRolePropertyIds.ConnectionProperties);
            Assert.Empty(result.Errors);
            Assert.Empty(result.Warnings);
            Guid admin = DataAccessor.GetBaseItemByName(null, "Credentials\\admin").ItemId;

            ConnectionProperties connection = (ConnectionProperties)result.Objects[0];
            Assert.Equal("web01.example", connection.Destination);
            Assert.Equal(ConnectionProtocols.SSH, connection.Protocol);
            RDCredentialsProperties credential = (RDCredentialsProperties)result.Objects[1];
            // the password is given out only where the environment's permissions allow it
            Assert.Equal(new[] { "alice", "EXAMPLE", null }, new[] { credential.Username, credential.Domain, credential.Password });
            Assert.Equal(admin, ((AssignedCredentialsProperties)result.Objects[2]).CredentialsId);
            Assert.Equal(admin, ((AssignedCredentialsProperties)result.Objects[3]).CredentialsId);
            Assert.Equal("/usr/bin/editor -n", ((ExtAppProperties)result.Objects[4]).Filename + " " + ((ExtAppProperties)result.Objects[4]).Arguments);
            RDPConnectionProperties rdp = (RDPConnectionProperties)result.Objects[5];
            Assert.Equal(3390, rdp.Port);
            Assert.True(rdp.ConnectToConsole);
            Assert.Equal("C:\\tools\\app.exe", ((RDPStartProgramProperties)result.Objects[6]).ExecutablePath);
            SSHConnectionProperties ssh = (SSHConnectionProperties)result.Objects[7];
            Assert.Equal(new[] { "2222", "uptime" }, new[] { ssh.Port, ssh.RemoteCommand });
            Assert.Equal(string.Empty, ((ConnectionProperties)result.Objects[8]).Destination);
            Assert.Equal(PropertiesUsageTypes.Inherit, ((RDPropertiesItemUsage)result.Objects[9]).UsageType);
        }

        [Fact]
        public void ConnectionsPipedIntoASetKeepTheirOwnSettings()
        {
            Module.Connect("ps-piped");
            Result result = Module.Run(@"
                $folder = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections') -Text 'Servers' -ItemType Folder
                $web = New-RDBaseItem -ParentItem $folder -Text 'web01' -ItemType Connection
                $db = New-RDBaseItem -ParentItem $folder -Text 'db01' -ItemType Connection
                Set-RDPropertiesConnection -ItemId $web.ItemId -Destination 'web01.example' -Protocol SSH
                Set-RDPropertiesConnection -ItemId $db.ItemId -Destination 'db01.example' -Protocol RDP
                Get-RDBaseItemChilds -ParentItemId $folder.ItemId -ItemType Connection | Set-RDPropertiesConnection -Url 'https://intranet.example'
                Get-RDPropertiesConnection -ItemId $web.ItemId
                Get-RDPropertiesConnection -ItemId $db.ItemId");
            Assert.Empty(result.Errors);
            Assert.Empty(result.Warnings);
            ConnectionProperties[] connections = result.Objects.OfType<ConnectionProperties>().ToArray();
            Assert.Equal(new[] { "web01.example", "db01.example" }, connections.Select(connection => connection.Destination).ToArray());
            Assert.Equal(new[] { ConnectionProtocols.SSH, ConnectionProtocols.RDP }, connections.Select(connection => connection.Protocol).ToArray());
            Assert.All(connections, connection => Assert.Equal("https://intranet.example", connection.Url));
        }

        [Fact]
        public void CyberArkConnectionPropertiesAreSetAndRead()
        {
            Module.Connect("ps-cyberark");
            CyberArkConnectionProperties cyberArk = Single<CyberArkConnectionProperties>(Module.Run(@"
                $web = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections') -Text 'web01' -ItemType Connection
                Set-RDPropertiesConnectionCyberark -ItemId $web.ItemId -AccountId '12_1' -ConnectionComponent PSM-RDP
                Set-RDPropertiesConnectionCyberark -ItemId $web.ItemId -SSHConnectParams 'root@%Destination%'
                Get-RDPropertiesConnectionCyberark -ItemId $web.ItemId"));
            Assert.Equal(new[] { "12_1", "PSM-RDP", "root@%Destination%" }, new[] { cyberArk.AccountId, cyberArk.ConnectionComponent, cyberArk.SSHConnectParams });
        }

        [Fact]
        public void UsersGroupsAndAssignments()
        {
            Module.Connect("ps-security");
            Guid group = Guid.NewGuid();
            Result result = Module.Run(@"
                $alice = Get-RDUser -Username alice
                Set-RDUser2FA -UserId $alice.Id -Use2FA $true
                Set-RDSecurityGroup -GroupId " + group + @" -Name Admins -Description 'all rights'
                Add-RDSecurityGroupUsers -GroupId " + group + @" -Name alice -Domain DOMAIN -SID S-1-5-21-alice -UserType LocalAccount
                $web = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections') -Text 'web01' -ItemType Connection
                Add-RDSecurityItemAssign -ItemId $web.ItemId -SecurityGroupId " + group + @" -Idents '_Read_;_Edit_;_Unknown_'
                Add-RDSecurityGlobalAssign -SecurityGroupId " + group + @" -Idents '_ChangeLogRead_;_Read_'
                Remove-RDSecurityItemAssign -ItemId $web.ItemId -SecurityGroupId " + group + @" -Idents '_Edit_'
                Get-RDSecurityGroup -Name Admins
                Get-RDSecurityGroupUsers -GroupId " + group + @"
                Get-RDSecurityItemAssign -ItemId $web.ItemId
                Get-RDSecurityItemActiveAssignments -ItemId $web.ItemId
                Get-RDSecurityGlobalAssign -SecurityGroupId " + group);
            Assert.Empty(result.Errors);
            Assert.Empty(result.Warnings);
            Assert.True(DataAccessor.User.Use2FA);
            Assert.Equal("all rights", result.Objects.OfType<SecurityGroup>().Single().Description);
            SecurityGroupUsers alice = result.Objects.OfType<SecurityGroupUsers>().Single();
            Assert.Equal("S-1-5-21-alice", alice.SID);
            Assert.Contains(group, DataAccessor.AssignedGroups);
            List<SecurityGroupAssignments> assignments = result.Objects.OfType<SecurityGroupAssignments>().ToList();
            Assert.Equal(new[] { "_Read_" }, assignments[0].SecurityIdents);
            Assert.Equal("Admins", assignments[1].GroupName);
            Assert.Equal(new[] { "_ChangeLogRead_" }, assignments[2].SecurityIdents);

            // the session's user leaves the group at once
            Assert.Empty(Module.Run("Remove-RDSecurityGroupUsers -GroupId " + group + " -UserId " + alice.Id).Warnings);
            Assert.DoesNotContain(group, DataAccessor.AssignedGroups);
            Assert.Empty(Module.Run("Remove-RDSecurityGroup -GroupId " + group).Warnings);
            Assert.Null(DataAccessor.SecurityGroupGet(group));
        }

        [Fact]
        public void AnItemIsChangedOnlyWithTheRightToEditIt()
        {
            Module.Connect("ps-rights");
            Guid group = Guid.NewGuid();
            Guid web = Single<RDBaseItem>(Module.Run(@"
                Set-RDSecurityGroup -GroupId " + group + @" -Name Readers -Description 'read only'
                Add-RDSecurityGroupUsers -GroupId " + group + @" -Name alice -Domain DOMAIN -SID S-1-5-21-alice -UserType LocalAccount
                $web = New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections') -Text 'web01' -ItemType Connection
                Add-RDSecurityItemAssign -ItemId $web.ItemId -SecurityGroupId " + group + @" -Idents '_Read_'
                $web")).ItemId;
            // permissions turned on: alice may read the connection, not edit it
            DataAccessor.LoadAllData(true);
            Result result = Module.Run("Set-RDBaseItem -ItemId " + web + " -Text web02; Get-RDBaseItem -ItemId " + web);
            Assert.Equal(new[] { "You have no security rights for this item." }, result.Warnings);
            Assert.Equal("web01", Single<RDBaseItem>(result).Text);
        }

        [Fact]
        public void LogsAreFilteredByTypeItemDatesUserAndComputer()
        {
            Module.Connect("ps-logs");
            // the environment's log settings name who made a change, from where
            LogSettings settings = ConfigDataAccessor.LogSettings;
            settings.LogUserRelevantData = true;
            ConfigDataAccessor.LogSettings = settings;
            Result created = Module.Run("New-RDBaseItem -ParentItemId (Get-RDBaseItemId -ItemPath 'Connections') -Text 'web01' -ItemType Connection");
            Guid web = Single<RDBaseItem>(created).ItemId;
            string user = DataAccessor.User.Username;
            string filter = " -ItemId " + web + " -Username '" + user + "' -Computer '" + Environment.MachineName + "'";
            RDChangeLogItem change = Assert.IsType<RDChangeLogItem>(Assert.Single(Module.Run("Get-RDLogs -LogType Change -ItemName web01" + filter).Objects));
            Assert.Equal(web, change.ItemId);
            Assert.Empty(Module.Run("Get-RDLogs -LogType Change -ItemName web01 -Username nobody").Objects);
            Assert.Empty(Module.Run("Get-RDLogs -LogType Change -ItemName web01 -StartDate '" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "'").Objects);
            Assert.Single(Module.Run("Get-RDLogs -LogType Change -ItemName web01 -EndDate '" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "'").Objects);
            Assert.Empty(Module.Run("Get-RDLogs -LogType Error").Objects);
        }

        [Fact]
        public void WrongInputEndsInTheCmdletsOwnAnswer()
        {
            Module.NewEnvironment("ps-errors");
            Assert.Equal("No environment is connected. Connect one with Connect-RDEnvironment first.", Assert.Single(Module.Run("Get-RDBaseItemAll").Warnings));

            Module.Connect("ps-errors");
            Guid unknown = Guid.NewGuid();
            Result result = Module.Run("Get-RDPropertiesConnection -ItemId " + unknown + "; Get-RDBaseItemId -ItemPath 'Connections\\nothing'; Get-RDLogs -LogType Weather");
            Assert.Equal(new object[] { "The item " + unknown + " does not exist.", Guid.Empty }, result.Objects);
            Assert.Equal("The log type is not valid.", Assert.Single(result.Warnings));

            // the binder's own errors: a mandatory parameter left out, a value of the wrong type, an empty mandatory string, a parameter given twice
            Result binding = Module.Run("Get-RDBaseItem; Get-RDBaseItem -ItemId web01; New-RDBaseItem -Text ''; Get-RDBaseItem -ItemId " + unknown + " -ItemId " + unknown);
            Assert.Equal(4, binding.Errors.Count);
            Assert.Contains("missing mandatory parameters: ItemId", binding.Errors[0]);
            Assert.Contains("Cannot convert value \"web01\" to type \"System.Guid\"", binding.Errors[1]);
            Assert.Contains("Cannot bind argument to parameter 'Text' because it is an empty string.", binding.Errors[2]);
            Assert.Contains("Cannot bind parameter because parameter 'ItemId' is specified more than once.", binding.Errors[3]);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using Xunit;

namespace Examples.Tests
{
    public class UpgradeHelper2012ExampleTests
    {
        [Fact]
        public void FileUpgradeMovesFoldersConnectionAndCredentialIntoANewFileEnvironment()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-upgrade-" + Guid.NewGuid().ToString("N"));
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int code;
            try { code = UpgradeHelper2012Example.Program.Main(new[] { folder }); }
            finally { Console.SetOut(console); Directory.Delete(folder, true); }

            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(0, code);
            // the folder below the connections root with its directory sync, the connection in it with its RDP settings and the credential it uses
            Assert.Equal("    Servers", lines[1]);
            Assert.Contains("<OU>OU=Servers,DC=contoso,DC=com</OU>", lines[2]);
            Assert.Equal("        web01", lines[3]);
            string connection = string.Join("\n", lines);
            Assert.Contains("<Destination>web01.contoso.com</Destination><Protocol>RDP</Protocol>", connection);
            Assert.Contains("<Port>3389</Port>", connection);
            Assert.Contains("<ColorDepth>_24bit</ColorDepth>", connection);
            int credentials = Array.IndexOf(lines, "Credentials");
            Assert.Equal("    admin", lines[credentials + 1]);
            Assert.Contains("<Username>administrator</Username><Domain>CONTOSO</Domain>", lines[credentials + 2]);
            Assert.Contains("<CredentialsId>", connection);
            // its credentials page shows the migrated usage
            Guid servers = DataAccessor.BaseItemGetChilds(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId).Single(item => item.Text == "Servers").ItemId;
            Guid web01 = DataAccessor.BaseItemGetChilds(servers).Single().ItemId;
            Assert.Equal(PropertiesUsageTypes.Default, DataAccessor.PropertiesUsageGet(web01, NodeRolePropertyIds.CredAssignment)?.UsageType);
            // the ESX folder takes its host and the credential that signs in there
            int machines = Array.IndexOf(lines, "    Virtual machines");
            Assert.Contains("<EsxHost>esx01.contoso.com</EsxHost>", lines[machines + 1]);
            Assert.DoesNotContain("<CredId>00000000-0000-0000-0000-000000000000</CredId>", lines[machines + 1]);
            // the 2012 profile's value reaches the user's settings in the environment
            Assert.Contains("copy screenshots to the clipboard: True", lines);
        }
    }
}

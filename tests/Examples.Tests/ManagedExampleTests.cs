using System;
using System.IO;
using Xunit;

namespace Examples.Tests
{
    public class ManagedExampleTests
    {
        [Fact]
        public void SnapshotOfAVirtualMachineIsTakenSharedReadAndRemoved()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int code;
            try { code = ManagedExample.Program.Main(new string[0]); }
            finally { Console.SetOut(console); }
            string text = output.ToString();

            Assert.Equal(0, code);
            Assert.Contains("login refused: Cannot complete login due to an incorrect user name or password.", text);
            Assert.Contains("uuid 4c4c4544-0042-3610-8052-b4c04f4d3232", text);
            Assert.Contains("datastore: ha-datacenter/datastore1 free 200000000000 of 500000000000", text);
            Assert.Contains("vm 12: web01, Microsoft Windows Server 2016 (64-bit), 192.0.2.21, poweredOn, host esx-example in Cluster A, 4096 MB", text);
            // a second caller shares the snapshot; it goes from the host when the last one releases it
            Assert.Contains("snapshot: snapshot-1, current snapshot-1, again snapshot-1", text);
            Assert.Contains("disk 2000: [datastore1] web01/web01.vmdk, current [datastore1] web01/web01.vmdk, change id 52 1e 4a 7b/12", text);
            Assert.Contains("  changed: 0 +21474836480", text);
            Assert.Contains("  changed since the snapshot: 0", text);
            Assert.Contains("release: True, current snapshot-1", text);
            Assert.Contains("delete: True, current none", text);
            // the replication stops where it first needs the host's datastore files: the .vmx download
            Assert.Contains("replication connected: True, replicate: False, last datastore file asked for: https://esx-example/folder/web01%2fweb01.vmx?dcPath=ha-datacenter&dsName=datastore1", text);
        }
    }
}

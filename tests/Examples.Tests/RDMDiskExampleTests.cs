using System;
using System.IO;
using Xunit;

namespace Examples.Tests
{
    public class RDMDiskExampleTests
    {
        [Fact]
        public void LunIsMappedIntoTheVirtualMachineAndRemovedAgain()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int code;
            try { code = RDMDiskExample.Program.Main(new string[0]); }
            finally { Console.SetOut(console); }
            string text = output.ToString();

            Assert.Equal(0, code);
            // the codes of IRDMDisk: INCORRECT_PARAMETERS for a refused log-in, CONNECTION_FAILED for a host nobody answers for
            Assert.Contains("wrong password: 2", text);
            Assert.Contains("unknown host: 3", text);
            Assert.Contains("connect: 0", text);
            Assert.Contains("host name: esx-rdm.example", text);
            Assert.Contains("rescan: 0", text);
            Assert.Contains("  Hard disk 2: unit 1, [datastore1] backup-proxy/backup-proxy_1.vmdk, maps /vmfs/devices/disks/naa.600a0b800012345600000a1b2c3d4e5f (physicalMode)", text);
            Assert.Contains("remove: 0", text);
            Assert.DoesNotContain("Hard disk 2", text.Substring(text.IndexOf("remove: 0")));
        }
    }
}

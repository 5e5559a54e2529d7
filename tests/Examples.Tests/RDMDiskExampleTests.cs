/*
 * Runs the RDM disk example's Main with the console captured and checks the result codes and lines
 * it prints. It then drives VmRdm directly against a rewritten inventory in which the LUN's
 * mapping sits behind an empty first SCSI controller. Both tests change process-wide state and put
 * it back in a finally block. The first swaps Console.Out. The second points VIM25_INVENTORY_DIR
 * at a fresh temporary folder, so that connect, remove, create and remove all act on that one
 * inventory file.
 */
using System;
using System.IO;
using System.Net;
using RDMDisk;
using Xunit;

namespace Examples.Tests
{
    public class RDMDiskExampleTests
    {
        [Fact]
        public void LunIsMappedIntoTheVirtualMachineAndRemovedAgain()
        {
            // The real writer is kept so the finally block can restore it even if Main throws;
            // otherwise later output in the process would land in this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int code;
            try { code = RDMDiskExample.Program.Main(new string[0]); }
            finally { Console.SetOut(console); }
            string text = output.ToString();

            // 0 is the success code here, as for each call in the second test.
            Assert.Equal(0, code);
            // the codes of IRDMDisk: INCORRECT_PARAMETERS for a refused log-in, CONNECTION_FAILED for a host nobody answers for
            Assert.Contains("wrong password: 2", text);
            Assert.Contains("unknown host: 3", text);
            Assert.Contains("connect: 0", text);
            Assert.Contains("host name: esx-rdm.example", text);
            Assert.Contains("rescan: 0", text);
            // Matching the whole indented line checks at once the unit, the backing file, the
            // mapped device and the compatibility mode of the mapping listed under its disk.
            Assert.Contains("  Hard disk 2: unit 1, [datastore1] backup-proxy/backup-proxy_1.vmdk, maps /vmfs/devices/disks/naa.600a0b800012345600000a1b2c3d4e5f (physicalMode)", text);
            Assert.Contains("remove: 0", text);
            // Only the text after the first "remove: 0" is searched, so the listing printed before
            // the removal cannot satisfy this check.
            Assert.DoesNotContain("Hard disk 2", text.Substring(text.IndexOf("remove: 0")));
        }

        /// <summary>
        /// The example's machine with a first SCSI controller that holds no disk, its disk and the LUN's mapping on the
        /// second: the mapping is found behind the empty controller and removed, then the LUN is mapped onto the empty
        /// controller (the disk named after the machine's .vmx file) and removed again.
        /// </summary>
        [Fact]
        public void LunIsRemovedAndMappedWhenTheFirstScsiControllerHasNoDisk()
        {
            const string host = "esx-rdm-empty-controller";
            // A GUID-named folder gives every run its own inventory directory, apart from other
            // runs.
            string folder = Path.Combine(Path.GetTempPath(), "vim25-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The first address of the local host replaces the LOCAL placeholder of the inventory
            // template.
            string local = Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString();
            // Each Replace must find its exact text in the template or it changes nothing. The
            // edits move the existing disk to controller key 1001, give the machine a .vmx path,
            // empty controller 1000, and add controller 1001, which holds disk 2000 and a new
            // mapped disk 2001.
            string inventory = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RDMDiskExample.inventory.json"))
                .Replace("\"LOCAL\"", "\"" + local + "\"").Replace("\"HOST\"", "\"" + host + "\"")
                .Replace("\"controllerKey\": 1000", "\"controllerKey\": 1001")
                .Replace("\"guest.ipAddress\"", "\"config.files.vmPathName\": \"[datastore1] backup-proxy/backup-proxy.vmx\", \"guest.ipAddress\"")
                .Replace("\"key\": 1000, \"busNumber\": 0, \"device\": [ 2000 ], \"deviceInfo\": { \"label\": \"SCSI controller 0\", \"summary\": \"LSI Logic\" } },",
                    "\"key\": 1000, \"busNumber\": 0, \"deviceInfo\": { \"label\": \"SCSI controller 0\", \"summary\": \"LSI Logic\" } },"
                    + " { \"$type\": \"VirtualLsiLogicController\", \"key\": 1001, \"busNumber\": 1, \"device\": [ 2000, 2001 ], \"deviceInfo\": { \"label\": \"SCSI controller 1\", \"summary\": \"LSI Logic\" } },"
                    + " { \"$type\": \"VirtualDisk\", \"key\": 2001, \"controllerKey\": 1001, \"unitNumber\": 1, \"capacityInKB\": 10485760, \"deviceInfo\": { \"label\": \"Hard disk 2\", \"summary\": \"10,485,760 KB\" },"
                    + " \"backing\": { \"$type\": \"VirtualDiskRawDiskMappingVer1BackingInfo\", \"fileName\": \"[datastore1] backup-proxy/backup-proxy_1.vmdk\", \"deviceName\": \"/vmfs/devices/disks/naa.600a0b800012345600000a1b2c3d4e5f\","
                    + " \"lunUuid\": \"0200010000600a0b800012345600000a1b2c3d4e5f4c554e20\", \"compatibilityMode\": \"physicalMode\", \"diskMode\": \"independent_persistent\" } },");
            // This confirms that the long splice matched; otherwise the test would run against the
            // unmodified machine.
            Assert.Contains("SCSI controller 1", inventory);
            File.WriteAllText(Path.Combine(folder, host + ".json"), inventory);
            // The previous value, possibly null, is saved so that the finally block restores
            // exactly what the process had.
            string inventories = Environment.GetEnvironmentVariable("VIM25_INVENTORY_DIR");
            Environment.SetEnvironmentVariable("VIM25_INVENTORY_DIR", folder);
            try
            {
                IRDMDisk rdm = new VmRdm();
                Assert.Equal(0, rdm.ConnectToESX(host, "443", "https", "root", "secret"));
                // Any code other than 0 from IRDMDisk fails the test at the step that produced it.
                Assert.Equal(0, rdm.RemoveRDM(host, "443", "https", "root", "secret", RDMDiskExample.Program.Lun));
                Assert.Equal(0, rdm.CreateRDM(host, "443", "https", "root", "secret", RDMDiskExample.Program.Lun));
                Assert.Equal(0, rdm.RemoveRDM(host, "443", "https", "root", "secret", RDMDiskExample.Program.Lun));
            }
            finally { Environment.SetEnvironmentVariable("VIM25_INVENTORY_DIR", inventories); }
        }
    }
}

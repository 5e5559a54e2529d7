/*
 * Tests the example program and the API client against a host inventory file. The first test
 * captures the example's console output and checks every step it reports. The others use Connect
 * to make several clients against a fresh copy of the inventory, and check two things: concurrent
 * snapshot requests for one VM share a single snapshot, and a refused snapshot leaves the VM free
 * for the next caller.
 */
using System;
using System.IO;
using System.Threading;
using Managed;
using Xunit;

namespace Examples.Tests
{
    public class ManagedExampleTests
    {
        [Fact]
        public void SnapshotOfAVirtualMachineIsTakenSharedReadAndRemoved()
        {
            // The console writer is restored in finally, so later tests are not captured even if
            // Main throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int code;
            try { code = ManagedExample.Program.Main(new string[0]); }
            finally { Console.SetOut(console); }
            string text = output.ToString();

            // The output must contain a refused login, yet Main still has to return 0.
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
            // a space in a datastore path is %20 there, not the '+' of form encoding
            Assert.Contains("replicate a VM whose folder has a space: False, last datastore file asked for: https://esx-example/folder/web%2002%2fweb%2002.vmx?dcPath=ha-datacenter&dsName=datastore1", text);
        }

        [Fact]
        public void TwoCallersSnapshottingOneVirtualMachineAtOnceShareOneSnapshot()
        {
            CESXiAPI_sharp[] callers = Connect(2);
            CESXiAPI_sharp first = callers[0], second = callers[1];
            string firstSnapshot = null, secondSnapshot = null;
            // a replication holds the VM's mutex while both callers ask for a snapshot
            Mutex vm = NamedMutex.GetMutex("12");
            vm.WaitOne();
            Thread one = new Thread(() => firstSnapshot = first.snapshotMgr("12").Create("backup", "nightly backup"));
            Thread two = new Thread(() => secondSnapshot = second.snapshotMgr("12").Create("backup", "nightly backup"));
            one.Start();
            two.Start();
            // Gives both threads time to reach the wait before the mutex is released.
            Thread.Sleep(500);
            vm.ReleaseMutex();
            one.Join();
            two.Join();

            Assert.NotNull(firstSnapshot);
            Assert.Equal(firstSnapshot, secondSnapshot);
            // Each caller releases its share; only after both Delete calls does the VM have no
            // current snapshot.
            Assert.True(first.snapshotMgr("12").Delete());
            Assert.True(second.snapshotMgr("12").Delete());
            Assert.Null(first.CurrentSnapshot("12"));
        }

        [Fact]
        public void FailedSnapshotLeavesTheVirtualMachineFreeForTheNextCaller()
        {
            // VM 14 is not on the host (removed since it was listed), so the host refuses the snapshot
            CESXiAPI_sharp[] callers = Connect(2);
            // A refused snapshot returns null, and LastError keeps the host's message.
            Assert.Null(callers[0].snapshotMgr("14").Create("backup", "nightly backup"));
            Assert.Contains("has already been deleted", callers[0].snapshotMgr("14").LastError());

            // The thread is a background thread, so a Create that never returns cannot keep the
            // test process alive. Join(5000) fails the test if that Create blocks for more than
            // five seconds.
            Thread next = new Thread(() => callers[1].snapshotMgr("14").Create("backup", "nightly backup")) { IsBackground = true };
            next.Start();
            Assert.True(next.Join(5000));
        }

        private static CESXiAPI_sharp[] Connect(int callers)
        {
            // Every call gets its own folder holding a copy of the inventory, named after the host
            // that Init is given. The environment variable is process-wide, so it applies to every
            // client made afterwards.
            string folder = Path.Combine(Path.GetTempPath(), "vim25-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ManagedExample.inventory.json"), Path.Combine(folder, "esx-example.json"));
            Environment.SetEnvironmentVariable("VIM25_INVENTORY_DIR", folder);
            CESXiAPI_sharp[] apis = new CESXiAPI_sharp[callers];
            for (int i = 0; i < callers; i++)
            {
                apis[i] = new CESXiAPI_sharp();
                // && skips Connect when Init fails, and the assertion then fails on the false.
                Assert.True(apis[i].Init("esx-example") && apis[i].Connect("root", "secret"));
            }
            return apis;
        }
    }
}

// Example: takes a snapshot of a virtual machine on an ESXi host and reads what a backup needs from it, through
// Managed.dll's CESXiAPI_sharp and CESXiSnapshotMgr, then starts a replication with ESXiReplication. The host is the
// vSphere stand-in (stubs/Vim25Api) answering from ManagedExample.inventory.json, written to a folder that VIM25_INVENTORY_DIR names.
//   mono ManagedExample.exe
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Managed;

namespace ManagedExample
{
    public static class Program
    {
        public const string Host = "esx-example";

        public static int Main(string[] args)
        {
            string folder = Path.Combine(Path.GetTempPath(), "vim25-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ManagedExample.inventory.json"), Path.Combine(folder, Host + ".json"));
            Environment.SetEnvironmentVariable("VIM25_INVENTORY_DIR", folder);

            CESXiAPI_sharp api = new CESXiAPI_sharp();
            Console.WriteLine("init: " + api.Init(Host));
            if (!api.Connect("root", "wrong"))
                Console.WriteLine("login refused: " + api.LastError());
            if (!api.Connect("root", "secret"))
                return 1;
            Console.WriteLine("server: " + api.ApiType() + " " + api.ESXiVer() + " host " + api.isHost() + " uuid " + api.ESXiGUID());
            foreach (KeyValuePair<string, List<Vim25Api.DatastoreSummary>> dc in api.enumDataStores())
                foreach (Vim25Api.DatastoreSummary ds in dc.Value)
                    Console.WriteLine("datastore: " + dc.Key + "/" + ds.name + " free " + ds.freeSpace + " of " + ds.capacity);
            Dictionary<string, VmInfo> vms = api.EnumVMs();
            foreach (KeyValuePair<string, VmInfo> vm in vms)
                Console.WriteLine("vm " + vm.Key + ": " + vm.Value.name + ", " + vm.Value.os + ", " + vm.Value.ip + ", " + vm.Value.state_power
                    + ", host " + vm.Value.host_name + " in " + vm.Value.cluster + ", " + vm.Value.memory + " MB, cpu " + vm.Value.cpu + " MHz");

            CESXiSnapshotMgr snapshots = api.snapshotMgr("12");
            string snapshot = snapshots.Create("backup", "nightly backup");
            Console.WriteLine("snapshot: " + snapshot + ", current " + api.CurrentSnapshot("12") + ", again " + snapshots.Create("backup", "nightly backup"));
            foreach (int key in snapshots.GetSnapshotDiskKeys())
            {
                Console.WriteLine("disk " + key + ": " + snapshots.GetSnapshotDisksPath(key) + ", current " + snapshots.GetCurrentDisksPath(key) + ", change id " + snapshots.GetChangeId(key));
                foreach (ChangedAreaM area in snapshots.GetChangedAreas(key, null))
                    Console.WriteLine("  changed: " + area.start + " +" + area.size);
                Console.WriteLine("  changed since the snapshot: " + snapshots.GetChangedAreas(key, snapshots.GetChangeId(key))[0].size);
            }
            Console.WriteLine("release: " + snapshots.Delete() + ", current " + api.CurrentSnapshot("12"));
            Console.WriteLine("delete: " + snapshots.Delete() + ", current " + (api.CurrentSnapshot("12") ?? "none"));
            Console.WriteLine("prune: " + snapshots.DeleteAll("backup"));

            ESXiReplication replication = new ESXiReplication();
            bool connected = replication.ConnectToSourceServer(Host, "root", "secret") & replication.ConnectToDestinationServer(Host, "root", "secret");
            IntPtr context = IntPtr.Zero;
            // Replicate keeps its errors to itself: the datastore file it last asked the host for tells where it stopped
            DatastoreFiles files = new DatastoreFiles();
            WebRequest.RegisterPrefix("https://" + Host + "/folder/", files);
            Console.WriteLine("replication connected: " + connected + ", replicate: "
                + replication.Replicate("12", "", "", "web01-replica/web01-replica.vmx", "web01-replica", ref context, false, IntPtr.Zero, IntPtr.Zero)
                + ", last datastore file asked for: " + files.Last);
            Console.WriteLine("replicate a VM whose folder has a space: " + replication.Replicate("13", "", "", "web 02-replica/web 02-replica.vmx", "web 02-replica", ref context, false, IntPtr.Zero, IntPtr.Zero)
                + ", last datastore file asked for: " + files.Last.AbsoluteUri);
            api.Disconnect();
            return snapshot != null ? 0 : 1;
        }

        /// <summary>Notes each datastore file asked for over https and asks for it as usual.</summary>
        private sealed class DatastoreFiles : IWebRequestCreate
        {
            public Uri Last;

            public WebRequest Create(Uri uri)
            {
                Last = uri;
                return WebRequest.CreateDefault(uri);
            }
        }
    }
}

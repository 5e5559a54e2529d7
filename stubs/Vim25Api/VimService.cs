// Stand-in for the vSphere web-service client Vim25Api (VimService), which commands vCenter/ESX servers.
// No server is reached: each Url's host names an inventory file, VIM25_INVENTORY_DIR/<host>.json (the directory
// is a setting, the environment variable; no file means the host is unknown). The file holds
//   { "about": { "apiType": "HostAgent", ... }, "users": { "name": "password" },
//     "objects": [ { "type": "VirtualMachine", "id": "vm-1", "props": { "name": "web", "parent": {...}, ... } } ] }
// where a property value that is not a string, number, bool or a reference { "type", "Value" } names its class by "$type" (e.g. "VirtualHardware",
// "ManagedObjectReference[]"). A property path ("config.hardware.device") is answered from the longest stored key
// it starts with. The inventory is read once per process (again when the file changes) and kept in memory:
// the *_Task methods change it there and return a task whose info has completed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Vim25Api
{
    public class VimService : IDisposable
    {
        public string Url { get; set; }
        public CookieContainer CookieContainer { get; set; }

        private Inventory inv;
        private bool loggedIn;
        private int version;
        private readonly Dictionary<string, Filter> filters = new Dictionary<string, Filter>();

        private static ManagedObjectReference Ref(string type, string value) { return new ManagedObjectReference { type = type, Value = value }; }

        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this)
        {
            inv = Inventory.For(new Uri(Url).Host);
            lock (inv)
                return new ServiceContent
                {
                    about = inv.about,
                    rootFolder = inv.objects.Where(o => o.type == "Folder" && !o.props.ContainsKey("parent")).Select(o => o.Ref).FirstOrDefault(),
                    propertyCollector = Ref("PropertyCollector", "propertyCollector"),
                    viewManager = Ref("ViewManager", "ViewManager"),
                    sessionManager = Ref("SessionManager", "SessionManager"),
                    searchIndex = Ref("SearchIndex", "SearchIndex"),
                    virtualDiskManager = Ref("VirtualDiskManager", "virtualDiskManager")
                };
        }

        /// <summary>
        /// The locale argument is ignored here, and the returned session carries only a key, the
        /// user name and a login time.
        /// </summary>
        public UserSession Login(ManagedObjectReference _this, string userName, string password, string locale)
        {
            string stored;
            loggedIn = inv.users != null && inv.users.TryGetValue(userName ?? "", out stored) && stored == password;
            if (!loggedIn)
                throw Fault("InvalidLogin", "Cannot complete login due to an incorrect user name or password.");
            return new UserSession { key = Guid.NewGuid().ToString(), userName = userName, loginTime = DateTime.UtcNow };
        }

        public void Logout(ManagedObjectReference _this)
        {
            Session();
            Dispose();
        }

        public void Dispose()
        {
            loggedIn = false;
            filters.Clear();
        }

        public ManagedObjectReference CreateContainerView(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive)
        {
            lock (Session())
            {
                MObject view = inv.Add("ContainerView", "session[" + Guid.NewGuid().ToString("N") + "]");
                view.view = (container, type, recursive);
                return view.Ref;
            }
        }

        public void DestroyView(ManagedObjectReference _this)
        {
            lock (Session())
                inv.objects.Remove(inv.Get(_this));
        }

        /// <summary>
        /// A path the stub cannot resolve is silently left out of the object's property set, unlike
        /// vSphere, which faults with InvalidProperty for a path the type does not define.
        /// </summary>
        public ObjectContent[] RetrieveProperties(ManagedObjectReference _this, PropertyFilterSpec[] specSet)
        {
            lock (Session())
            {
                List<ObjectContent> result = new List<ObjectContent>();
                foreach (PropertyFilterSpec spec in specSet)
                    foreach (MObject o in Objects(spec))
                    {
                        PropertySpec ps = spec.propSet.FirstOrDefault(p => p.type == o.type) ?? spec.propSet.FirstOrDefault(p => p.type == "ManagedEntity");
                        if (ps == null)
                            continue;
                        IEnumerable<string> paths = ps.all || ps.pathSet == null ? o.props.Keys.ToArray() : ps.pathSet;
                        List<DynamicProperty> props = new List<DynamicProperty>();
                        foreach (string path in paths)
                        {
                            object val;
                            if (inv.TryGet(o, path, out val))
                                props.Add(new DynamicProperty { name = path, val = val });
                        }
                        result.Add(new ObjectContent { obj = o.Ref, propSet = props.Count > 0 ? props.ToArray() : null });
                    }
                return result.ToArray();
            }
        }

        public ManagedObjectReference CreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates)
        {
            lock (Session())
            {
                ManagedObjectReference filter = Ref("PropertyFilter", "session[" + Guid.NewGuid().ToString("N") + "]");
                filters[filter.Value] = new Filter { spec = spec };
                return filter;
            }
        }

        public void DestroyPropertyFilter(ManagedObjectReference _this)
        {
            lock (Session())
                if (!filters.Remove(_this.Value))
                    throw Fault("ManagedObjectNotFound", "The object has already been deleted or has not been completely created");
        }

        // Blocks until a property that a filter of this session covers differs from what was last reported;
        // the first call (version "") reports every covered object as entered.
        public UpdateSet WaitForUpdates(ManagedObjectReference _this, string version)
        {
            lock (Session())
                while (true)
                {
                    List<PropertyFilterUpdate> updates = new List<PropertyFilterUpdate>();
                    foreach (KeyValuePair<string, Filter> f in filters)
                    {
                        List<ObjectUpdate> objects = new List<ObjectUpdate>();
                        foreach (MObject o in Objects(f.Value.spec))
                        {
                            List<PropertyChange> changes = new List<PropertyChange>();
                            bool seen = f.Value.reported.ContainsKey(o.id);
                            Dictionary<string, object> last = seen ? f.Value.reported[o.id] : f.Value.reported[o.id] = new Dictionary<string, object>();
                            foreach (PropertySpec ps in f.Value.spec.propSet.Where(p => p.type == o.type))
                                foreach (string path in ps.pathSet ?? new string[0])
                                {
                                    object val, old;
                                    bool has = inv.TryGet(o, path, out val), had = last.TryGetValue(path, out old);
                                    if (has == had && Equals(val, old))
                                        continue;
                                    changes.Add(new PropertyChange { name = path, op = has ? PropertyChangeOp.assign : PropertyChangeOp.remove, val = val });
                                    if (has) last[path] = val; else last.Remove(path);
                                }
                            if (changes.Count > 0 || !seen)
                                objects.Add(new ObjectUpdate { kind = seen ? ObjectUpdateKind.modify : ObjectUpdateKind.enter, obj = o.Ref, changeSet = changes.ToArray() });
                        }
                        if (objects.Count > 0)
                            updates.Add(new PropertyFilterUpdate { filter = Ref("PropertyFilter", f.Key), objectSet = objects.ToArray() });
                    }
                    if (updates.Count > 0)
                        return new UpdateSet { version = (++this.version).ToString(), filterSet = updates.ToArray() };
                    Monitor.Wait(inv, 1000);
                }
        }

        /// <summary>
        /// With vmSearch false this stub matches the host's name property against ip rather than
        /// the host's management addresses that vSphere searches.
        /// </summary>
        public ManagedObjectReference FindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch)
        {
            lock (Session())
                foreach (MObject o in inv.objects.Where(o => o.type == (vmSearch ? "VirtualMachine" : "HostSystem")))
                {
                    object val;
                    if ((datacenter == null || inv.Under(o, datacenter, true)) && inv.TryGet(o, vmSearch ? "guest.ipAddress" : "name", out val) && ip.Equals(val))
                        return o.Ref;
                }
            return null;
        }

        /// <summary>
        /// The memory and quiesce arguments are ignored here: no memory state is saved and no guest
        /// quiescing happens, and the task has already completed when it is returned.
        /// </summary>
        public ManagedObjectReference CreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce)
        {
            return Task(_this, vm =>
            {
                object cfg;
                inv.TryGet(vm, "config", out cfg);
                MObject snap = inv.Add("VirtualMachineSnapshot", "snapshot-" + inv.NextId());
                snap.props["config"] = Inventory.Copy(cfg);
                snap.props["vm"] = vm.Ref;
                object layout;
                if (vm.props.TryGetValue("layoutEx", out layout) && layout is VirtualMachineFileLayoutEx lex)
                    lex.snapshot = Append(lex.snapshot, new VirtualMachineFileLayoutExSnapshotLayout { key = snap.Ref, disk = (VirtualMachineFileLayoutExDiskLayout[])Inventory.Copy(lex.disk) });
                object info, state;
                inv.TryGet(vm, "runtime.powerState", out state);
                VirtualMachineSnapshotInfo si = vm.props.TryGetValue("snapshot", out info) ? (VirtualMachineSnapshotInfo)info : new VirtualMachineSnapshotInfo();
                VirtualMachineSnapshotTree node = new VirtualMachineSnapshotTree { snapshot = snap.Ref, vm = vm.Ref, name = name, description = description, createTime = DateTime.UtcNow, state = state is VirtualMachinePowerState s ? s : VirtualMachinePowerState.poweredOff };
                VirtualMachineSnapshotTree current = Trees(si.rootSnapshotList).FirstOrDefault(t => t.snapshot.Equals(si.currentSnapshot));
                if (current == null)
                    si.rootSnapshotList = Append(si.rootSnapshotList, node);
                else
                    current.childSnapshotList = Append(current.childSnapshotList, node);
                si.currentSnapshot = snap.Ref;
                vm.props["snapshot"] = new VirtualMachineSnapshotInfo { currentSnapshot = si.currentSnapshot, rootSnapshotList = si.rootSnapshotList };
                return snap.Ref;
            });
        }

        /// <summary>
        /// The consolidate arguments are ignored in this stub; removal only edits the in-memory
        /// snapshot tree and layout and merges no disk files.
        /// </summary>
        public ManagedObjectReference RemoveSnapshot_Task(ManagedObjectReference _this, bool removeChildren, bool consolidate, bool consolidateSpecified)
        {
            return Task(_this, snap =>
            {
                MObject vm = inv.Get((ManagedObjectReference)snap.props["vm"]);
                VirtualMachineSnapshotInfo si = (VirtualMachineSnapshotInfo)vm.props["snapshot"];
                VirtualMachineSnapshotTree node = Trees(si.rootSnapshotList).First(t => t.snapshot.Equals(snap.Ref));
                VirtualMachineSnapshotTree parent = Trees(si.rootSnapshotList).FirstOrDefault(t => (t.childSnapshotList ?? new VirtualMachineSnapshotTree[0]).Contains(node));
                VirtualMachineSnapshotTree[] kept = removeChildren ? new VirtualMachineSnapshotTree[0] : node.childSnapshotList ?? new VirtualMachineSnapshotTree[0];
                foreach (VirtualMachineSnapshotTree gone in Trees(new[] { node }).Where(t => t == node || !kept.SelectMany(k => Trees(new[] { k })).Contains(t)).ToArray())
                {
                    inv.objects.Remove(inv.Get(gone.snapshot));
                    if (vm.props.TryGetValue("layoutEx", out object layout) && layout is VirtualMachineFileLayoutEx lex && lex.snapshot != null)
                        lex.snapshot = lex.snapshot.Where(l => !l.key.Equals(gone.snapshot)).ToArray();
                    if (gone.snapshot.Equals(si.currentSnapshot))
                        si.currentSnapshot = parent?.snapshot;
                }
                VirtualMachineSnapshotTree[] siblings = (parent == null ? si.rootSnapshotList : parent.childSnapshotList).Where(t => t != node).Concat(kept).ToArray();
                if (parent == null) si.rootSnapshotList = siblings; else parent.childSnapshotList = siblings.Length > 0 ? siblings : null;
                if (si.rootSnapshotList.Length == 0) vm.props.Remove("snapshot");
                else vm.props["snapshot"] = new VirtualMachineSnapshotInfo { currentSnapshot = si.currentSnapshot, rootSnapshotList = si.rootSnapshotList };
                return null;
            });
        }

        /// <summary>
        /// The host argument is ignored here; the machine is powered on without choosing or
        /// checking a host.
        /// </summary>
        public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host)
        {
            return Task(_this, vm => Power(vm, VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.poweredOff, VirtualMachinePowerState.suspended));
        }

        public ManagedObjectReference PowerOffVM_Task(ManagedObjectReference _this)
        {
            return Task(_this, vm => Power(vm, VirtualMachinePowerState.poweredOff, VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.suspended));
        }

        public ManagedObjectReference SuspendVM_Task(ManagedObjectReference _this)
        {
            return Task(_this, vm => Power(vm, VirtualMachinePowerState.suspended, VirtualMachinePowerState.poweredOn));
        }

        public ManagedObjectReference ResetVM_Task(ManagedObjectReference _this)
        {
            return Task(_this, vm => Power(vm, VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.poweredOn));
        }

        // The guest operations need a running guest; a shut-down guest leaves the machine powered off.
        public void ShutdownGuest(ManagedObjectReference _this)
        {
            lock (Session())
                Power(inv.Get(_this), VirtualMachinePowerState.poweredOff, VirtualMachinePowerState.poweredOn);
        }

        public void RebootGuest(ManagedObjectReference _this)
        {
            lock (Session())
                Power(inv.Get(_this), VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.poweredOn);
        }

        // A console ticket of a running machine, for the WebMKS connection to the host that runs it.
        public VirtualMachineTicket AcquireTicket(ManagedObjectReference _this, string ticketType)
        {
            lock (Session())
            {
                MObject vm = inv.Get(_this);
                object state;
                inv.TryGet(vm, "runtime.powerState", out state);
                if (!VirtualMachinePowerState.poweredOn.Equals(state))
                    throw Fault("InvalidPowerState", "The attempted operation cannot be performed in the current state (" + state + ").");
                return new VirtualMachineTicket { ticket = Guid.NewGuid().ToString("N"), host = new Uri(Url).Host, port = 443 };
            }
        }

        private object Power(MObject vm, VirtualMachinePowerState to, params VirtualMachinePowerState[] from)
        {
            object state;
            inv.TryGet(vm, "runtime.powerState", out state);
            if (!from.Contains(state is VirtualMachinePowerState s ? s : VirtualMachinePowerState.poweredOff))
                throw Fault("InvalidPowerState", "The attempted operation cannot be performed in the current state (" + state + ").");
            vm.props["runtime.powerState"] = to;
            Monitor.PulseAll(inv);
            return null;
        }

        // Adds and removes devices: a new device gets a free key, its controller lists it, a new controller is
        // labelled by its bus, a raw-mapped disk takes the uuid of the host's LUN it maps.
        public ManagedObjectReference ReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec)
        {
            return Task(_this, vm =>
            {
                VirtualMachineConfigInfo config = (VirtualMachineConfigInfo)vm.props["config"];
                if (spec.changeTrackingEnabledSpecified)
                    config.changeTrackingEnabled = spec.changeTrackingEnabled;
                List<VirtualDevice> devices = (config.hardware.device ?? new VirtualDevice[0]).ToList();
                foreach (VirtualDeviceConfigSpec change in spec.deviceChange ?? new VirtualDeviceConfigSpec[0])
                {
                    VirtualDevice dev = change.device;
                    if (change.operation == VirtualDeviceConfigSpecOperation.remove)
                    {
                        devices.RemoveAll(d => d.key == dev.key);
                        foreach (VirtualController c in devices.OfType<VirtualController>().Where(c => c.device != null))
                            c.device = c.device.Where(k => k != dev.key).ToArray();
                        continue;
                    }
                    if (dev.key < 0 || devices.Any(d => d.key == dev.key))
                        dev.key = devices.Select(d => d.key).DefaultIfEmpty(1000).Max() + 1;
                    if (dev is VirtualSCSIController scsi)
                        dev.deviceInfo = new Description { label = "SCSI controller " + scsi.busNumber, summary = dev is VirtualLsiLogicSASController ? "LSI Logic SAS" : "LSI Logic" };
                    if (dev is VirtualDisk disk)
                    {
                        dev.deviceInfo = new Description { label = "Hard disk " + (devices.OfType<VirtualDisk>().Count() + 1), summary = disk.capacityInKB + " KB" };
                        if (disk.backing is VirtualDiskRawDiskMappingVer1BackingInfo rdm)
                            rdm.lunUuid = inv.objects.Where(o => o.type == "HostSystem").Select(h => { object l; inv.TryGet(h, "config.storageDevice.scsiLun", out l); return l as ScsiLun[]; })
                                .Where(l => l != null).SelectMany(l => l).Where(l => l.deviceName == rdm.deviceName).Select(l => l.uuid).FirstOrDefault();
                    }
                    VirtualController owner = devices.OfType<VirtualController>().FirstOrDefault(c => dev.controllerKeySpecified && c.key == dev.controllerKey);
                    if (owner != null)
                        owner.device = (owner.device ?? new int[0]).Concat(new[] { dev.key }).ToArray();
                    devices.Add(dev);
                }
                config.hardware.device = devices.ToArray();
                return null;
            });
        }

        /// <summary>
        /// No adapters are rescanned here; the call only checks that the object exists.
        /// </summary>
        public void RescanAllHba(ManagedObjectReference _this)
        {
            lock (Session())
                inv.Get(_this);
        }

        // With "*" every area of the disk counts as changed; with the disk's current change id, none has.
        public DiskChangeInfo QueryChangedDiskAreas(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId)
        {
            lock (Session())
            {
                object hw;
                inv.TryGet(inv.Get(snapshot ?? _this), "config.hardware", out hw);
                VirtualDisk disk = ((VirtualHardware)hw).device.OfType<VirtualDisk>().First(d => d.key == deviceKey);
                long length = disk.capacityInKB * 1024 - startOffset;
                bool unchanged = disk.backing is VirtualDiskFlatVer2BackingInfo flat && flat.changeId == changeId;
                return new DiskChangeInfo { startOffset = startOffset, length = length, changedArea = unchanged ? new DiskChangeExtent[0] : new[] { new DiskChangeExtent { start = startOffset, length = length } } };
            }
        }

        /// <summary>
        /// The asTemplate argument is ignored and no configuration file is read: the new machine
        /// starts with no devices and only the given path in its file layout.
        /// </summary>
        public ManagedObjectReference RegisterVM_Task(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host)
        {
            return Task(_this, folder =>
            {
                MObject vm = inv.Add("VirtualMachine", "vm-" + inv.NextId());
                vm.props["name"] = name;
                vm.props["parent"] = folder.Ref;
                vm.props["resourcePool"] = pool;
                vm.props["runtime.host"] = host;
                vm.props["config"] = new VirtualMachineConfigInfo { name = name, hardware = new VirtualHardware { device = new VirtualDevice[0] } };
                vm.props["layoutEx"] = new VirtualMachineFileLayoutEx { file = new[] { new VirtualMachineFileLayoutExFileInfo { name = path, type = "config" } } };
                return vm.Ref;
            });
        }

        /// <summary>
        /// This stub removes the machine in any power state; vSphere refuses to unregister one that
        /// is powered on.
        /// </summary>
        public void UnregisterVM(ManagedObjectReference _this)
        {
            lock (Session())
                inv.objects.Remove(inv.Get(_this));
        }

        /// <summary>
        /// Only the spec's capacity is used: the datacenter, the disk and adapter types are
        /// ignored, and one file entry is recorded for the name.
        /// </summary>
        public ManagedObjectReference CreateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec)
        {
            return Task(_this, manager => inv.AddFile(name, ((FileBackedVirtualDiskSpec)spec).capacityKb * 1024));
        }

        /// <summary>
        /// Nothing is refreshed here; the call only checks that the object exists.
        /// </summary>
        public void RefreshStorageInfo(ManagedObjectReference _this)
        {
            lock (Session())
                inv.Get(_this);
        }

        // The datastore's files are the "files" property of its browser: "[datastore] folder/name" → size.
        public ManagedObjectReference SearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec)
        {
            return Task(_this, browser => new HostDatastoreBrowserSearchResults
            {
                folderPath = datastorePath,
                file = inv.Files().Where(f => f.Key.StartsWith(datastorePath.TrimEnd('/') + "/")).Select(f => new FileInfo { path = f.Key.Substring(datastorePath.TrimEnd('/').Length + 1), fileSize = f.Value }).ToArray()
            });
        }

        public void DeleteFile(ManagedObjectReference _this, string datastorePath)
        {
            lock (Session())
                if (!inv.Files().Remove(datastorePath) && !inv.Files().Keys.Any(k => k.StartsWith(datastorePath + "/")))
                    throw Fault("FileNotFound", "File " + datastorePath + " was not found");
        }

        private Inventory Session()
        {
            if (!loggedIn)
                throw Fault("NotAuthenticated", "The session is not authenticated.");
            return inv;
        }

        // Runs the change on the object now and returns a task whose info holds the result or the fault.
        private ManagedObjectReference Task(ManagedObjectReference target, Func<MObject, object> change)
        {
            lock (Session())
            {
                MObject obj = inv.Get(target);
                TaskInfo info = new TaskInfo { entity = target, progress = 100 };
                try
                {
                    info.result = change(obj);
                    info.state = TaskInfoState.success;
                }
                catch (Exception e)
                {
                    info.state = TaskInfoState.error;
                    info.error = new LocalizedMethodFault { localizedMessage = e.Message };
                }
                MObject task = inv.Add("Task", "task-" + inv.NextId());
                task.props["info"] = info;
                info.task = task.Ref;
                info.key = task.id;
                Monitor.PulseAll(inv);
                return task.Ref;
            }
        }

        private IEnumerable<MObject> Objects(PropertyFilterSpec spec)
        {
            Dictionary<string, TraversalSpec> named = new Dictionary<string, TraversalSpec>();
            List<MObject> found = new List<MObject>();
            foreach (ObjectSpec os in spec.objectSet)
            {
                Collect(os.selectSet, named);
                MObject o = inv.Get(os.obj);
                if (!os.skip)
                    found.Add(o);
                Traverse(o, os.selectSet, named, found, new HashSet<string>());
            }
            return found.Distinct();
        }

        private static void Collect(SelectionSpec[] set, Dictionary<string, TraversalSpec> named)
        {
            foreach (TraversalSpec ts in (set ?? new SelectionSpec[0]).OfType<TraversalSpec>())
                if (ts.name == null || !named.ContainsKey(ts.name))
                {
                    if (ts.name != null) named[ts.name] = ts;
                    Collect(ts.selectSet, named);
                }
        }

        private void Traverse(MObject o, SelectionSpec[] set, Dictionary<string, TraversalSpec> named, List<MObject> found, HashSet<string> visited)
        {
            foreach (SelectionSpec sel in set ?? new SelectionSpec[0])
            {
                TraversalSpec ts = sel as TraversalSpec ?? (sel.name != null && named.ContainsKey(sel.name) ? named[sel.name] : null);
                object val;
                if (ts == null || ts.type != o.type || !visited.Add(o.id + "/" + ts.path) || !inv.TryGet(o, ts.path, out val))
                    continue;
                foreach (ManagedObjectReference r in val as ManagedObjectReference[] ?? new[] { val as ManagedObjectReference })
                {
                    MObject next = r == null ? null : inv.Find(r);
                    if (next == null)
                        continue;
                    if (!ts.skip)
                        found.Add(next);
                    Traverse(next, ts.selectSet, named, found, visited);
                }
            }
        }

        private static IEnumerable<VirtualMachineSnapshotTree> Trees(VirtualMachineSnapshotTree[] list)
        {
            foreach (VirtualMachineSnapshotTree t in list ?? new VirtualMachineSnapshotTree[0])
            {
                yield return t;
                foreach (VirtualMachineSnapshotTree c in Trees(t.childSnapshotList))
                    yield return c;
            }
        }

        private static T[] Append<T>(T[] list, T item) { return (list ?? new T[0]).Concat(new[] { item }).ToArray(); }

        internal static SoapException Fault(string code, string message)
        {
            return new SoapException(message, new System.Xml.XmlQualifiedName(code, "urn:vim25"));
        }

        private class Filter
        {
            public PropertyFilterSpec spec;
            public Dictionary<string, Dictionary<string, object>> reported = new Dictionary<string, Dictionary<string, object>>();
        }
    }

    internal class MObject
    {
        public string type, id;
        public Dictionary<string, object> props = new Dictionary<string, object>();
        [JsonIgnore] public (ManagedObjectReference container, string[] types, bool recursive) view;
        [JsonIgnore] public ManagedObjectReference Ref { get { return new ManagedObjectReference { type = type, Value = id }; } }
    }

    internal class Inventory
    {
        public AboutInfo about;
        public Dictionary<string, string> users;
        public List<MObject> objects;
        private int lastId;
        private DateTime stamp;

        private static readonly Dictionary<string, Inventory> loaded = new Dictionary<string, Inventory>();

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = new ShortNames() };

        public static Inventory For(string host)
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("VIM25_INVENTORY_DIR") ?? ".", host + ".json");
            lock (loaded)
            {
                if (!File.Exists(file))
                    throw new WebException("The remote name could not be resolved: '" + host + "'", WebExceptionStatus.NameResolutionFailure);
                Inventory inv;
                if (!loaded.TryGetValue(file, out inv) || inv.stamp != File.GetLastWriteTimeUtc(file))
                {
                    inv = loaded[file] = JsonConvert.DeserializeObject<Inventory>(File.ReadAllText(file), settings);
                    inv.stamp = File.GetLastWriteTimeUtc(file);
                    foreach (MObject o in inv.objects)
                        foreach (string key in o.props.Keys.ToArray())
                            if (o.props[key] is Newtonsoft.Json.Linq.JObject plain)
                                o.props[key] = plain.ToObject<ManagedObjectReference>();
                }
                return inv;
            }
        }

        public int NextId() { return ++lastId; }

        public static object Copy(object value)
        {
            JsonSerializerSettings all = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
            return value == null ? null : JsonConvert.DeserializeObject(JsonConvert.SerializeObject(value, all), all);
        }

        public MObject Add(string type, string id)
        {
            MObject o = new MObject { type = type, id = id };
            objects.Add(o);
            return o;
        }

        public MObject Find(ManagedObjectReference r) { return objects.FirstOrDefault(o => o.type == r.type && o.id == r.Value); }

        public MObject Get(ManagedObjectReference r)
        {
            MObject o = r == null ? null : Find(r);
            if (o == null)
                throw VimService.Fault("ManagedObjectNotFound", "The object has already been deleted or has not been completely created");
            return o;
        }

        // A container view holds the objects of its types below its container; a folder's childEntity are the
        // objects whose parent it is; any other path walks the stored value with the longest matching key.
        public bool TryGet(MObject o, string path, out object val)
        {
            val = null;
            if (o.type == "ContainerView" && path == "view")
                val = objects.Where(c => o.view.types.Contains(c.type) && Under(c, o.view.container, o.view.recursive)).Select(c => c.Ref).ToArray();
            else if (o.type == "Folder" && path == "childEntity")
                val = objects.Where(c => o.Ref.Equals(Parent(c))).Select(c => c.Ref).ToArray();
            else
            {
                string key = o.props.Keys.Where(k => path == k || path.StartsWith(k + ".")).OrderByDescending(k => k.Length).FirstOrDefault();
                if (key == null)
                    return false;
                val = o.props[key];
                foreach (string part in path.Substring(key.Length).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (val == null)
                        return false;
                    MemberInfo m = val.GetType().GetMember(part).FirstOrDefault();
                    if (m == null)
                        return false;
                    val = m is FieldInfo f ? f.GetValue(val) : ((PropertyInfo)m).GetValue(val);
                }
            }
            return val != null;
        }

        public bool Under(MObject o, ManagedObjectReference container, bool recursive)
        {
            for (ManagedObjectReference p = Parent(o); p != null; p = recursive ? Parent(Find(p)) : null)
                if (p.Equals(container))
                    return true;
            return false;
        }

        private static ManagedObjectReference Parent(MObject o)
        {
            object p = null;
            return o != null && o.props.TryGetValue("parent", out p) ? p as ManagedObjectReference : null;
        }

        public Dictionary<string, long> Files()
        {
            object files;
            MObject browser = objects.First(o => o.type == "HostDatastoreBrowser");
            if (!browser.props.TryGetValue("files", out files))
                browser.props["files"] = files = new Dictionary<string, long>();
            return (Dictionary<string, long>)files;
        }

        public object AddFile(string path, long size)
        {
            Files()[path] = size;
            return null;
        }

        private class ShortNames : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                return typeof(Inventory).Assembly.GetType("Vim25Api." + typeName) ?? Type.GetType(typeName) ?? base.BindToType(assemblyName, typeName);
            }
        }
    }
}

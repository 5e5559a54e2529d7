/*
 * Connects to a vSphere server over its SOAP web service and maps its inventory, datastores and
 * virtual machines onto the connector's structure items and VirtualMachine objects. Every read
 * goes through Read, which asks the property collector for chosen property paths of a set of
 * managed object references and returns them by object; View and Children supply those references.
 * The Service and Content properties share one session held in m_Service and m_Content and connect
 * on first use, so callers need no explicit connect. Power operations start a vSphere task, poll
 * it with Wait, then re-read the machine to raise the power status event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using prileno.welroNo.Networking;
using Vim25Api;

namespace prileno.cysaNex.vVM
{
	/// <summary>
	/// The VMware connector: an ESX host or vCenter server reached through its vSphere web service.
	/// A connector made with an environment connects on its first read.
	/// </summary>
	public class ESXEnvironment : VEConnector
	{
		/// <summary>
		/// Null while no session is open; it is set only after a successful log-in and cleared by
		/// DisconnectEnvironment, and the lazy Content and Service properties test it.
		/// </summary>
		private VimService m_Service;
		/// <summary>
		/// Root objects of the current session's service instance, such as the root folder,
		/// property collector, view manager and session manager used below.
		/// </summary>
		private ServiceContent m_Content;

		/// <summary>
		/// The properties read for each virtual machine.
		/// </summary>
		private static readonly string[] VMProperties = new string[] { "name", "parent", "config.template", "config.uuid", "config.annotation", "config.guestFullName",
			"config.hardware.numCPU", "config.hardware.memoryMB", "guest.guestFullName", "guest.hostName", "guest.net", "runtime.powerState", "runtime.host" };

		public ESXEnvironment() : base() { }

		public ESXEnvironment(VirtualEnvironment EnvironmentClass) : base(EnvironmentClass) { }

		public override VirtualEnvironmentType MyType
		{
			get { return VirtualEnvironmentType.VMware; }
		}

		/// <summary>
		/// The version the connected server reports, e.g. "6.7.0".
		/// </summary>
		public string ServerVersion
		{
			get { return Content.about.version; }
		}

		public override bool CheckEnvironmentSettings(VirtualEnvironment environment)
		{
			// The password is not checked here; whatever it holds is passed to Login as it stands.
			return environment != null && !string.IsNullOrEmpty(environment.ServerAddress) && !string.IsNullOrEmpty(environment.Username);
		}

		/// <summary>
		/// The session holds the rights of the user who logged in; an entity is allowed while it can be read.
		/// </summary>
		protected override bool CheckEntityPermissions(string PermissionName, VEStructureItem Entity)
		{
			string message = string.Empty;
			return IsExistingItem(Entity, ref message);
		}

		/// <summary>
		/// Logs in at https://address[:port]/sdk; a wrong log-in or an unknown server throws the service's error.
		/// </summary>
		protected override bool ConnectTheEnvironment(VirtualEnvironment environment)
		{
			// Logs out any earlier session first, so a reconnect does not leave the old one open
			// on the server.
			DisconnectEnvironment();
			VimService service = new VimService();
			service.Url = "https://" + environment.ServerAddress + (environment.Port > 0 && environment.Port != 443 ? ":" + environment.Port : string.Empty) + "/sdk";
			// The session made by Login is carried in cookies; this container keeps it for every
			// later call on the same service object.
			service.CookieContainer = new CookieContainer();
			// The fixed ServiceInstance reference is the entry point that yields the session
			// manager and the other root objects used below.
			ServiceContent content = service.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
			service.Login(content.sessionManager, environment.Username, environment.Password, null);
			// The fields are set only after Login returns, so a failed log-in leaves the connector
			// disconnected and the next access tries again.
			m_Service = service;
			m_Content = content;
			ConnectedAddress = environment.ServerAddress;
			return true;
		}

		public override void DisconnectEnvironment()
		{
			if (m_Service == null)
				return;
			// Logout may throw; the finally block still drops the service so the connector counts
			// as disconnected, and the exception goes on to the caller.
			try
			{
				m_Service.Logout(m_Content.sessionManager);
			}
			finally
			{
				m_Service.Dispose();
				m_Service = null;
				ConnectedAddress = string.Empty;
			}
		}

		public override SortedList<string, VEStructureItem> GetDatastores(string ParentIdentifier)
		{
			SortedList<string, VEStructureItem> result = new SortedList<string, VEStructureItem>();
			// With no parent the view covers every datastore below the root folder, otherwise only
			// those below the given datacenter.
			foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> ds in Read(View(ParentIdentifier == null ? Content.rootFolder : Ref("Datacenter", ParentIdentifier), "Datastore"), "summary"))
			{
				// A datastore that returns no summary gets an empty one, so its name is null and
				// its sizes are 0.
				DatastoreSummary summary = ds.Value.ContainsKey("summary") ? (DatastoreSummary)ds.Value["summary"] : new DatastoreSummary();
				VEStructureItem item = Item(ds.Key, summary.name, VEStructureTypes.Datastore);
				item.CapacityTotal = summary.capacity;
				item.CapacityFree = summary.freeSpace;
				// freeSpace is in bytes, so 2147483648 bytes give 2097152 KB; integer division
				// drops any remainder.
				item.CapacityFreeInKB = summary.freeSpace / 1024;
				item.IsAccessible = summary.accessible;
				item.Properties[VEStructureItemPropertyNames.DataStoreSummary] = summary;
				// Keyed by the managed object id, so the list is sorted by id, not by name, and a
				// repeated id overwrites.
				result[item.Identifier] = item;
			}
			return result;
		}

		/// <summary>
		/// The folders below folderPath on the datastore that host names.
		/// </summary>
		public override List<string> GetDatastoreSubFolders(VEStructureItem host, string folderPath)
		{
			// host.Identifier is taken as the managed object id of a datastore.
			ManagedObjectReference datastore = Ref("Datastore", host.Identifier);
			Dictionary<string, object> props = Read(new[] { datastore }, "name", "browser")[datastore];
			// Builds the datastore path form: datastore vol1 with folderPath vms gives "[vol1]
			// vms".
			string path = "[" + props["name"] + "] " + folderPath;
			// The search runs as a server task, and Wait blocks on this thread until it succeeds
			// or fails.
			ManagedObjectReference task = m_Service.SearchDatastore_Task((ManagedObjectReference)props["browser"], path, null);
			TaskInfo info = Wait(task);
			HostDatastoreBrowserSearchResults found = info.result as HostDatastoreBrowserSearchResults;
			// A failed task has no result, which yields an empty list. Only file paths with a
			// slash count, each giving the part before its first slash: hostA/vm.vmx and
			// hostA/vm.log give hostA once, and vm.vmx is dropped.
			return found == null || found.file == null ? new List<string>() : found.file.Where(f => f.path.Contains("/")).Select(f => f.path.Substring(0, f.path.IndexOf('/'))).Distinct().ToList();
		}

		protected override Dictionary<string, VirtualMachine> GetObjectChilds(VEStructureItem StartObject, ObjectTypes ChildType)
		{
			return GetObjectChilds(StartObject, ChildType, false);
		}

		/// <summary>
		/// The virtual machines or templates below StartObject (everything when it is null), by identifier.
		/// </summary>
		protected override Dictionary<string, VirtualMachine> GetObjectChilds(VEStructureItem StartObject, ObjectTypes ChildType, bool AllProperties)
		{
			// A null start means the whole inventory from the root folder; otherwise the item's
			// type picks the managed object type through Ref.
			ManagedObjectReference start = StartObject == null ? Content.rootFolder : Ref(StartObject);
			// Each call assigns a new m_ChildList, so dictionaries returned by earlier calls stay
			// as they were.
			m_ChildList = new Dictionary<string, VirtualMachine>();
			// The container view is recursive, so machines in nested folders, hosts and pools
			// below the start are included.
			foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> vm in Read(View(start, "VirtualMachine"), VMProperties))
			{
				VirtualMachine machine = Machine(vm.Key, vm.Value, AllProperties);
				// All takes every machine and Templates only templates; any other ChildType takes
				// only machines that are not templates.
				if (ChildType == ObjectTypes.All || machine.IsTemplate == (ChildType == ObjectTypes.Templates))
					m_ChildList[machine.Identifier] = machine;
			}
			// Raised after filtering, so the count is that of the returned machines.
			EventObjectChildCount(m_ChildList.Count);
			return m_ChildList;
		}

		/// <summary>
		/// Null when the server no longer knows the machine.
		/// </summary>
		public override VirtualMachine GetVirtualMachineOrTemplate(string VMIdentifier, bool AllProperties)
		{
			ManagedObjectReference vm = Ref("VirtualMachine", VMIdentifier);
			Dictionary<ManagedObjectReference, Dictionary<string, object>> read;
			// An unknown or removed machine id makes the property collector fail with a SOAP
			// fault, which becomes null with the message kept in LastErrorDescription.
			try
			{
				read = Read(new[] { vm }, VMProperties);
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				LastErrorDescription = ex.Message;
				return null;
			}
			return Machine(vm, read[vm], AllProperties);
		}

		public override VirtualMachine GetVirtualMachineOrTemplateByName(string VMName, bool AllProperties)
		{
			// Reads every machine and template on the server and returns the first whose name
			// matches ignoring case, or null; as a side effect m_ChildList is replaced and the
			// child count event raised.
			return GetObjectChilds(null, ObjectTypes.All, AllProperties).Values.FirstOrDefault(vm => string.Equals(vm.Name, VMName, StringComparison.OrdinalIgnoreCase));
		}

		public override SortedList<string, VEStructureItem> GetVMFolders(string ParentIdentifier)
		{
			ManagedObjectReference parent = ParentIdentifier == null ? Content.rootFolder : Ref("Folder", ParentIdentifier);
			SortedList<string, VEStructureItem> result = new SortedList<string, VEStructureItem>();
			// Only direct children of type Folder are listed; deeper folders and any datacenters
			// or machines among the children are skipped.
			foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> folder in Read(Children(parent).Where(c => c.type == "Folder").ToArray(), "name"))
				result[folder.Key.Value] = Item(folder.Key, (string)folder.Value["name"], VEStructureTypes.VMFolder);
			return result;
		}

		/// <summary>
		/// The "VMs and templates" tree: the root folder, its datacenters, and below each the folders and
		/// machines of its VM folder.
		/// </summary>
		public override VEStructureItem GetVmAndTemplatesView(VEStructureItem StartObject, bool AllProperties)
		{
			ManagedObjectReference start = StartObject == null ? Content.rootFolder : Ref(StartObject);
			// The root item is typed Datacenter only when the start is a datacenter; any other
			// start is shown as a VM folder.
			Dictionary<string, object> props = Read(new[] { start }, "name")[start];
			VEStructureItem root = Item(start, (string)props["name"], start.type == "Datacenter" ? VEStructureTypes.Datacenter : VEStructureTypes.VMFolder);
			Fill(root, start, AllProperties);
			return root;
		}

		public override VEFunctionsResult GuestSystemReboot(VirtualMachine VMObject)
		{
			return GuestSystemReboot(VMObject, false);
		}

		public override VEFunctionsResult GuestSystemReboot(VirtualMachine VMObject, bool Asynchron)
		{
			// Guest operations go through VMware Tools and return without a task, so the machine
			// read afterwards may still show the earlier power state.
			return Guest(VMObject, vm => Service.RebootGuest(vm));
		}

		public override VEFunctionsResult GuestSystemShutdown(VirtualMachine VMObject)
		{
			return GuestSystemShutdown(VMObject, false);
		}

		public override VEFunctionsResult GuestSystemShutdown(VirtualMachine VMObject, bool Asynchron)
		{
			return Guest(VMObject, vm => Service.ShutdownGuest(vm));
		}

		public override VEFunctionsResult PauseVM(VirtualMachine VMObject)
		{
			return PauseVM(VMObject, false);
		}

		public override VEFunctionsResult PauseVM(VirtualMachine VMObject, bool Asynchron)
		{
			// Suspends the machine, which reads back as PowerState.Suspended.
			return Power(VMObject, Asynchron, vm => Service.SuspendVM_Task(vm));
		}

		public override bool IsExistingItem(VEStructureItem item, ref string message)
		{
			try
			{
				ManagedObjectReference obj = Ref(item);
				// True only when the server returned the name; any failure, connect errors
				// included, gives false with its message.
				return Read(new[] { obj }, "name")[obj].ContainsKey("name");
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return false;
			}
		}

		public override VEFunctionsResult ResetVM(VirtualMachine VMObject)
		{
			return ResetVM(VMObject, false);
		}

		public override VEFunctionsResult ResetVM(VirtualMachine VMObject, bool Asynchron)
		{
			return Power(VMObject, Asynchron, vm => Service.ResetVM_Task(vm));
		}

		public override VEFunctionsResult StartVM(VirtualMachine VMObject, bool Asynchron)
		{
			return Power(VMObject, Asynchron, vm => Service.PowerOnVM_Task(vm, null));
		}

		public override VEFunctionsResult StopVM(VirtualMachine VMObject)
		{
			return StopVM(VMObject, false);
		}

		public override VEFunctionsResult StopVM(VirtualMachine VMObject, bool Asynchron)
		{
			return Power(VMObject, Asynchron, vm => Service.PowerOffVM_Task(vm));
		}

		/// <summary>
		/// Every call waits for its task on the calling thread; no thread is left to stop.
		/// </summary>
		public override void StopThreads()
		{
			m_bSendEvents = false;
		}

		/// <summary>
		/// A console ticket of a running machine for the WebMKS connection.
		/// </summary>
		public string AcquireWebMksTicket(VirtualMachine VMObject)
		{
			// The ticket is issued for the machine's managed object; a server error reaches the
			// caller as an exception.
			return Service.AcquireTicket(Ref("VirtualMachine", VMObject.Identifier), "webmks").ticket;
		}

		#region Private

		private ServiceContent Content
		{
			get
			{
				// Connects lazily: the first access after construction or a disconnect opens the
				// session before returning the root objects.
				if (m_Service == null)
					ConnectEnvironment();
				return m_Content;
			}
		}

		private VimService Service
		{
			get
			{
				if (m_Service == null)
					ConnectEnvironment();
				return m_Service;
			}
		}

		private static ManagedObjectReference Ref(string type, string value)
		{
			return new ManagedObjectReference { type = type, Value = value };
		}

		private static ManagedObjectReference Ref(VEStructureItem item)
		{
			// Maps item types to vSphere managed object types; any type not listed, such as a VM
			// folder, becomes Folder.
			switch (item.MyType)
			{
				case VEStructureTypes.Datacenter: return Ref("Datacenter", item.Identifier);
				case VEStructureTypes.Cluster: return Ref("ClusterComputeResource", item.Identifier);
				case VEStructureTypes.ComputeResource: return Ref("ComputeResource", item.Identifier);
				case VEStructureTypes.HostSystem: return Ref("HostSystem", item.Identifier);
				case VEStructureTypes.ResourcePool: return Ref("ResourcePool", item.Identifier);
				case VEStructureTypes.Datastore: return Ref("Datastore", item.Identifier);
				case VEStructureTypes.VirtualMachine:
				case VEStructureTypes.Template: return Ref("VirtualMachine", item.Identifier);
				default: return Ref("Folder", item.Identifier);
			}
		}

		private static VEStructureItem Item(ManagedObjectReference obj, string name, VEStructureTypes type)
		{
			VEStructureItem item = new VEStructureItem();
			item.VEType = VirtualEnvironmentType.VMware;
			// The managed object id doubles as the identifier, so Ref can rebuild the reference
			// from it and the item's type.
			item.Identifier = obj.Value;
			item.Name = name;
			item.MyType = type;
			item.Properties = new Dictionary<string, object>();
			return item;
		}

		private ManagedObjectReference[] View(ManagedObjectReference container, string type)
		{
			// The container view is a server-side object, so its view property is read before
			// DestroyView removes it.
			ManagedObjectReference view = Service.CreateContainerView(Content.viewManager, container, new string[] { type }, true);
			ManagedObjectReference[] objects = (ManagedObjectReference[])Read(new[] { view }, "view")[view]["view"];
			Service.DestroyView(view);
			return objects;
		}

		private ManagedObjectReference[] Children(ManagedObjectReference folder)
		{
			Dictionary<string, object> props = Read(new[] { folder }, "childEntity")[folder];
			// When childEntity does not come back, an empty array is returned instead of a missing
			// key.
			return props.ContainsKey("childEntity") ? (ManagedObjectReference[])props["childEntity"] : new ManagedObjectReference[0];
		}

		/// <summary>
		/// The properties of each object, by object; one that has none of them is there with none.
		/// </summary>
		private Dictionary<ManagedObjectReference, Dictionary<string, object>> Read(ManagedObjectReference[] objects, params string[] paths)
		{
			// Every requested object gets an entry up front, so callers can index the result by
			// the objects they passed even when the server returns none of their properties.
			Dictionary<ManagedObjectReference, Dictionary<string, object>> result = objects.Distinct().ToDictionary(o => o, o => new Dictionary<string, object>());
			if (objects.Length == 0)
				return result;
			PropertyFilterSpec spec = new PropertyFilterSpec();
			// One PropertySpec per distinct object type, each with the same paths; a folder and a
			// datacenter, for example, give two specs.
			spec.propSet = objects.Select(o => o.type).Distinct().Select(t => new PropertySpec { type = t, pathSet = paths }).ToArray();
			// The object specs have no traversal, so only the listed objects are read, not their
			// children.
			spec.objectSet = objects.Distinct().Select(o => new ObjectSpec { obj = o }).ToArray();
			// A null answer or property set counts as empty; each value lands under its path name,
			// such as config.hardware.numCPU.
			foreach (ObjectContent content in Service.RetrieveProperties(Content.propertyCollector, new PropertyFilterSpec[] { spec }) ?? new ObjectContent[0])
				foreach (DynamicProperty prop in content.propSet ?? new DynamicProperty[0])
					result[content.obj][prop.name] = prop.val;
			return result;
		}

		private static T Get<T>(Dictionary<string, object> props, string path)
		{
			// A missing or differently typed value gives default(T): null for strings and
			// references, 0 for CPU and memory, false for the template flag.
			return props.ContainsKey(path) && props[path] is T ? (T)props[path] : default(T);
		}

		private VirtualMachine Machine(ManagedObjectReference vm, Dictionary<string, object> props, bool AllProperties)
		{
			VirtualMachine machine = new VirtualMachine(Get<string>(props, "name"), Get<bool>(props, "config.template"));
			machine.Identifier = vm.Value;
			machine.vName = machine.Name;
			machine.AllProperties = AllProperties;
			machine.UUID = Get<string>(props, "config.uuid") ?? string.Empty;
			machine.Description = Get<string>(props, "config.annotation") ?? string.Empty;
			// The name reported by the guest tools is preferred; the configured guest name is used
			// when the tools report none.
			machine.OSSystemname = Get<string>(props, "guest.guestFullName") ?? Get<string>(props, "config.guestFullName") ?? string.Empty;
			machine.OSHostName = Get<string>(props, "guest.hostName") ?? string.Empty;
			machine.vCPU = Get<int>(props, "config.hardware.numCPU");
			machine.Memory = Get<int>(props, "config.hardware.memoryMB");
			machine.ConsoleIdentifier = vm.Value;
			machine.VMVirtualEnvironment = m_clsEnvironment;
			machine.VEObject = vm;
			// Only poweredOn and suspended are mapped; any other or missing state counts as
			// PowerOff.
			switch (Get<VirtualMachinePowerState>(props, "runtime.powerState"))
			{
				case VirtualMachinePowerState.poweredOn: machine.PowerStatus = PowerState.PowerOn; break;
				case VirtualMachinePowerState.suspended: machine.PowerStatus = PowerState.Suspended; break;
				default: machine.PowerStatus = PowerState.PowerOff; break;
			}
			machine.StatusString = machine.PowerStatus.ToString();
			ManagedObjectReference parent = Get<ManagedObjectReference>(props, "parent");
			// Each machine with a parent costs one more property read for the folder name, and one
			// or two more for its host and cluster below; GetObjectChilds and Fill do this for
			// every machine.
			if (parent != null)
			{
				machine.ParentFolderIdentifier = parent.Value;
				machine.ParentFolderName = Get<string>(Read(new[] { parent }, "name")[parent], "name") ?? string.Empty;
			}
			ManagedObjectReference host = Get<ManagedObjectReference>(props, "runtime.host");
			if (host != null)
			{
				Dictionary<string, object> hostProps = Read(new[] { host }, "name", "parent")[host];
				machine.VMHost = new VEHost();
				machine.VMHost.Name = Get<string>(hostProps, "name");
				machine.VMHost.HostIdentifier = host.Value;
				machine.VMHost.HostType = VEStructureTypes.HostSystem;
				ManagedObjectReference cluster = Get<ManagedObjectReference>(hostProps, "parent");
				// A host whose parent is not a cluster leaves the cluster fields unset.
				if (cluster != null && cluster.type == "ClusterComputeResource")
				{
					machine.ClusterIdentifier = cluster.Value;
					machine.ClusterName = Get<string>(Read(new[] { cluster }, "name")[cluster], "name");
					machine.ClusterType = VEStructureTypes.Cluster;
				}
			}
			int order = 0;
			// Adapters are numbered by their order in guest.net, and the first one is primary.
			foreach (GuestNicInfo nic in Get<GuestNicInfo[]>(props, "guest.net") ?? new GuestNicInfo[0])
			{
				NetworkAdapter adapter = new NetworkAdapter();
				adapter.Identifier = order;
				adapter.Order = order;
				adapter.Primary = order == 0;
				adapter.MACAddress = nic.macAddress;
				adapter.IP_v4 = (nic.ipAddress ?? new string[0]).FirstOrDefault(ip => IPAddress.TryParse(ip, out IPAddress a) && a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ?? string.Empty;
				machine.NetworkAdapter.Add(order++, adapter);
			}
			return machine;
		}

		private void Fill(VEStructureItem item, ManagedObjectReference obj, bool AllProperties)
		{
			item.Childs = new SortedList<string, VEStructureItem>();
			item.VMsAndTemplates = new SortedList<string, VEStructureItem>();
			// A datacenter shows the content of its VM folder.
			if (obj.type == "Datacenter")
				obj = (ManagedObjectReference)Read(new[] { obj }, "vmFolder")[obj]["vmFolder"];
			ManagedObjectReference[] children = Children(obj);
			// Folders and datacenters are walked depth-first through Fill; other child types are
			// not shown.
			foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> child in Read(children.Where(c => c.type == "Folder" || c.type == "Datacenter").ToArray(), "name"))
			{
				VEStructureItem sub = Item(child.Key, Get<string>(child.Value, "name"), child.Key.type == "Datacenter" ? VEStructureTypes.Datacenter : VEStructureTypes.VMFolder);
				Fill(sub, child.Key, AllProperties);
				item.Childs[sub.Identifier] = sub;
			}
			// Machines and templates both go into VMsAndTemplates, told apart by item type and
			// carrying the full VirtualMachine under the VirtualMachine property.
			foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> vm in Read(children.Where(c => c.type == "VirtualMachine").ToArray(), VMProperties))
			{
				VirtualMachine machine = Machine(vm.Key, vm.Value, AllProperties);
				VEStructureItem sub = Item(vm.Key, machine.Name, machine.IsTemplate ? VEStructureTypes.Template : VEStructureTypes.VirtualMachine);
				sub.Properties[VEStructureItemPropertyNames.VirtualMachine] = machine;
				item.VMsAndTemplates[sub.Identifier] = sub;
			}
		}

		private TaskInfo Wait(ManagedObjectReference task)
		{
			while (true)
			{
				// Polls the task's info every 500 ms; queued and running states keep the loop
				// going until success or error.
				TaskInfo info = (TaskInfo)Read(new[] { task }, "info")[task]["info"];
				if (info.state == TaskInfoState.success || info.state == TaskInfoState.error)
					return info;
				System.Threading.Thread.Sleep(500);
			}
		}

		private VEFunctionsResult Power(VirtualMachine VMObject, bool Asynchron, Func<ManagedObjectReference, ManagedObjectReference> action)
		{
			// Starts the task through the given call and blocks in Wait until it ends.
			ManagedObjectReference vm = Ref("VirtualMachine", VMObject.Identifier);
			TaskInfo info = Wait(action(vm));
			if (info.state == TaskInfoState.error)
			{
				LastErrorDescription = info.error.localizedMessage;
				return VEFunctionsResult.PowerStateFailed;
			}
			// Re-reads the machine without all properties, so the power status event carries the
			// state the server now reports.
			EventRefreshVMPowerStatus(GetVirtualMachineOrTemplate(VMObject.Identifier, false), MyType);
			return VEFunctionsResult.Complete;
		}

		private VEFunctionsResult Guest(VirtualMachine VMObject, Action<ManagedObjectReference> action)
		{
			try
			{
				action(Ref("VirtualMachine", VMObject.Identifier));
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				LastErrorDescription = ex.Message;
				return VEFunctionsResult.VMToolsFailed;
			}
			EventRefreshVMPowerStatus(GetVirtualMachineOrTemplate(VMObject.Identifier, false), MyType);
			return VEFunctionsResult.Complete;
		}

		#endregion
	}
}

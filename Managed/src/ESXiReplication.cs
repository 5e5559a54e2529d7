/*
 * Copies a virtual machine from one VMware host to another, then later pushes only the disk blocks
 * that changed since the last copy. Both connect methods must succeed first, because they fill the
 * sessions, credentials and addresses that every later step reads. Replicate copies the .vmx over
 * HTTPS, registers the new VM, snapshots the source and streams each disk in 1 MiB chunks. With
 * needContext it also returns an unmanaged block of VM ids and per-disk change ids. Increment
 * reads that block, copies the changed areas through ApplyDiskChangeInfo and rewrites the block in
 * place. Both report progress into a native block owned by the caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Net;
using System.Threading;
using System.Runtime.Remoting;
using Vim25Api;

using System.Runtime.InteropServices;

using VixDiskMessages;
using vixDisk;

namespace Managed
{
	/// <summary>
	/// Holds two independent sessions, source and destination, plus the datacenter and datastore
	/// chosen for each side. Replicate and Increment overwrite those location fields on every call,
	/// so the values left afterwards belong to the last operation run on this instance.
	/// </summary>
	public class ESXiReplication
	{
		/// <summary>
		/// The setters write the same fields the connect methods fill, but without logging in. The
		/// HTTPS file transfer and the disk-library connections read these credentials and
		/// addresses directly. Changing them after connecting therefore changes what those steps
		/// use, while the web-service sessions stay on the host they were opened against.
		/// </summary>
		public string SrcLogin { get { return _srcLogin; } set { _srcLogin = value; } }
		public string SrcPassword { get { return _srcPassword; } set { _srcPassword = value; } }
		public string SrcIp { get { return _srcIp; } set { _srcIp = value; } }
		public string DstLogin { get { return _dstLogin; } set { _dstLogin = value; } }
		public string DstPassword { get { return _dstPassword; } set { _dstPassword = value; } }
		public string DstIp { get { return _dstIp; } set { _dstIp = value; } }

		/// <summary>
		/// Opens a web-service session to the source host. Returns false on any exception, when no
		/// service content comes back, or when Login returns null. The connection fields and
		/// _srcConnected are set only after all of these checks pass, so a failed call leaves the
		/// previous values in place.
		/// </summary>
		public bool ConnectToSourceServer(string ip, string login, string password)
		{
			try
			{
				_srcService = new VimService();
				// Each call adds another handler to the process-wide certificate validation
				// callback; whether a certificate is accepted is left to
				// CertPolicy.ValidateRemoteCertificate.
				System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(CertPolicy.ValidateRemoteCertificate);

				// The root ServiceInstance reference is built by hand with a fixed type and value.
				// The first RetrieveServiceContent call needs it to reach the session manager and
				// the root folder.
				ManagedObjectReference mor_service_instance = new ManagedObjectReference();
				mor_service_instance.type = "ServiceInstance";
				mor_service_instance.Value = "ServiceInstance";

				_srcService.Url = string.Format("https://{0}/sdk", ip);
				// A fresh cookie container holds the session cookie from Login, so later calls on
				// the same VimService run inside that session rather than unauthenticated.
				_srcService.CookieContainer = new CookieContainer();
				
				_srcServiceContent = _srcService.RetrieveServiceContent(mor_service_instance);
				if (_srcServiceContent == null) return false;
				if (_srcService.Login(_srcServiceContent.sessionManager, login, password, null) == null) return false;
			}
			catch (Exception)
			{
				return false;
			}

			_srcLogin = login;
			_srcPassword = password;
			_srcIp = ip;
			_srcUrl = _srcService.Url;
			_srcConnected = true;
						
			return true;
		}

		

		/// <summary>
		/// Mirrors ConnectToSourceServer for the destination host, filling the _dst fields instead;
		/// Replicate and Increment refuse to run until both methods have returned true.
		/// </summary>
		public bool ConnectToDestinationServer(string ip, string login, string password)
		{
			try
			{
				_dstService = new VimService();
				System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(CertPolicy.ValidateRemoteCertificate);

				ManagedObjectReference mor_service_instance = new ManagedObjectReference();
				mor_service_instance.type = "ServiceInstance";
				mor_service_instance.Value = "ServiceInstance";

				_dstService.Url = string.Format("https://{0}/sdk", ip);
				_dstService.CookieContainer = new CookieContainer();

				_dstServiceContent = _dstService.RetrieveServiceContent(mor_service_instance);
				if (_dstServiceContent == null) return false;
				if (_dstService.Login(_dstServiceContent.sessionManager, login, password, null) == null) return false;
			}
			catch (Exception)
			{
				return false;
			}

			_dstLogin = login;
			_dstPassword = password;
			_dstIp = ip;
			_dstUrl = _dstService.Url;
			_dstConnected = true;

			return true;
		}

		/// <summary>
		/// Full copy of a source VM, given by managed-object id, onto the destination. The steps
		/// run in this order: resolve the source locations, resolve the destination locations by
		/// name or fall back to the source ones, copy and rewrite the .vmx, register the VM,
		/// optionally enable change tracking, snapshot the source, create and fill each destination
		/// disk, remove the snapshot, and optionally allocate the context block. Most failures
		/// after registration unregister the new VM and delete its folder before returning false.
		/// </summary>
		public bool Replicate(string srcVmId, string dstDatacenterName, string dstDatastoreName, 
			string dstVmPath, string dstVmName, ref IntPtr context, bool needContext, IntPtr perfInfo, IntPtr aborted)
		{
			Mutex mutex = null;
			IntPtr srcDiskLibConnection = IntPtr.Zero;
			IntPtr dstDiskLibConnection = IntPtr.Zero;
			try
			{
				// Both sessions must exist; otherwise nothing is read or written.
				if (!_srcConnected || !_dstConnected)
					return false;

				ManagedObjectReference src = new ManagedObjectReference();
				src.type = "VirtualMachine";
				src.Value = srcVmId;


				// get the datastore, datacenter and necessary external data
				var srcVmInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, src,
				                                         new string[] {"storage.perDatastoreUsage"});
				// Only the first per-datastore usage entry is used, so a VM spread over several
				// datastores is treated as living on the first one listed.
				var vmUsage = srcVmInfo["storage.perDatastoreUsage"] as VirtualMachineUsageOnDatastore[];
				_srcDatastore = vmUsage[0].datastore;

				var parentInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, src, new string[] { "parent" });
				var parent = parentInfo["parent"] as ManagedObjectReference;
				// The VM's parent is a folder, and that folder's parent is taken as the
				// datacenter. When it is still not a Datacenter, one more level is climbed, so at
				// most two folder levels between the VM and its datacenter are covered.
				var dataInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, parent, new string[] { "parent" });
				_srcDatacenter = dataInfo["parent"] as ManagedObjectReference;

				if (_srcDatacenter.type != "Datacenter")
				{
					dataInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, _srcDatacenter, new string[] { "parent" });
					_srcDatacenter = dataInfo["parent"] as ManagedObjectReference;
				}

				var datastoreInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, _srcDatastore, new string[] { "name" });
				_srcDatastoreName = datastoreInfo["name"] as string;
				var datacenterInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, _srcDatacenter, new string[] { "name" });
				_srcDatacenterName = datacenterInfo["name"] as string;

				// A named destination datacenter is looked up among the root folder's direct
				// children by exact, case-sensitive name, and a miss returns false before anything
				// is written. An empty name reuses the source datacenter reference and name, which
				// only resolves when the destination host has the same inventory.
				if (!string.IsNullOrEmpty(dstDatacenterName))
				{
					_dstDatacenterName = dstDatacenterName;
					var dstDatacenterProperties = CESXiUtils.GetProperties(_dstService, _dstServiceContent, _dstServiceContent.rootFolder, 
						new string[]{"childEntity"});
					var datacenters = dstDatacenterProperties["childEntity"] as ManagedObjectReference[];
					for (int i = 0; i < datacenters.Length; i++)
					{
						var datacenterProperties = CESXiUtils.GetProperties(_dstService, _dstServiceContent, datacenters[i], 
							new string[] { "name" });
						var name = datacenterProperties["name"] as string;
						if (name != null && dstDatacenterName == name)
						{
							_dstDatacenter = datacenters[i];
							break;
						}
					}

					if (_dstDatacenter == null)
						return false;
				}
				else
				{
					_dstDatacenterName = _srcDatacenterName;
					_dstDatacenter = _srcDatacenter;
				}

				// Datastores are searched only within the chosen destination datacenter's
				// datastore list. An empty name falls back to the source datastore reference and
				// name.
				if (!string.IsNullOrEmpty(dstDatastoreName))
				{
					_dstDatastoreName = dstDatastoreName;
					var dstDatacenterProperties = CESXiUtils.GetProperties(_dstService, _dstServiceContent, _dstDatacenter,
						new string[] { "datastore" });
					var datastores = dstDatacenterProperties["datastore"] as ManagedObjectReference[];
					for (int i = 0; i < datastores.Length; i++)
					{
						var datastoreProperties = CESXiUtils.GetProperties(_dstService, _dstServiceContent, datastores[i],
							new string[] { "name" });
						var name = datastoreProperties["name"] as string;
						if (name != null && dstDatastoreName == name)
						{
							_dstDatastore = datastores[i];
							break;
						}
					}

					if (_dstDatastore == null)
						return false;
				}
				else
				{
					_dstDatastoreName = _srcDatastoreName;
					_dstDatastore = _srcDatastore;
				}
				
				// files' paths
				string dstVmFolderPath = dstVmPath.Remove(dstVmPath.LastIndexOf('/'));
				// dstVmFolderPath, just above, is the folder part of the destination .vmx path, so
				// "vm1/vm1.vmx" gives "vm1". Every cleanup path deletes this folder. A path with
				// no '/' makes Remove throw, and the outer catch then returns false.
				var layoutExInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, src, 
					new string[] { "layoutEx" });
				var srcVmLayout = layoutExInfo["layoutEx"] as VirtualMachineFileLayoutEx;
				string vmxPath = "";
				// The layout's file list is scanned for the first entry of type "config", which is
				// the .vmx. If there is none, vmxPath stays empty, indexing into it below throws
				// inside the try, and the destination folder is deleted before returning false.
				foreach (VirtualMachineFileLayoutExFileInfo fileInfo in srcVmLayout.file)
				{
					if (fileInfo.type == "config")
					{
						vmxPath = fileInfo.name;
						break;
					}
				}

				// create vm
				try
				{
					// get vmx path
					var pathStart = vmxPath.LastIndexOf(']') + 1;
					while (vmxPath[pathStart] == ' ') pathStart++;
					// Datastore paths look like "[name] dir/file.vmx". Everything up to the last
					// ']' and the spaces after it is dropped, so "[ds1] vm1/vm1.vmx" becomes
					// "vm1/vm1.vmx", the form used in the HTTP folder URL and in the disk-library
					// vmxSpec.
					vmxPath = vmxPath.Substring(pathStart);

					// copy the vmx file to the destination datastore
					string vmxUriPath = "https://" + _srcIp + "/folder/" + System.Web.HttpUtility.UrlEncode(vmxPath).Replace("+", "%20")
						+ "?dcPath=" + System.Web.HttpUtility.UrlEncode(_srcDatacenterName)
						+ "&dsName=" + System.Web.HttpUtility.UrlEncode(_srcDatastoreName);

					System.Net.WebClient wc = new System.Net.WebClient();
					if (wc == null) return false;
					wc.Credentials = new System.Net.NetworkCredential(_srcLogin, _srcPassword);
					// The whole .vmx is read line by line into memory, so the source stream is
					// closed before the destination upload starts.
					System.IO.StreamReader sr = new System.IO.StreamReader(wc.OpenRead(vmxUriPath));
					if (sr == null) return false;	
					List<string> contents = new List<string>();
					string line;
					while ((line = sr.ReadLine()) != null)
					{
						contents.Add(line);
					}
					sr.Close();
					// Drops every line starting with "uuid", "cleanShutdown" or "vc.uuid", then
					// appends one uuid.action line and one cleanShutdown line. The copy therefore
					// carries exactly one value for each instead of the source's values.
					contents.RemoveAll(new Predicate<string>(TestConfigLine));
					contents.Add("uuid.action = \"create\"");
					contents.Add("cleanShutdown = \"TRUE\"");

					// The same WebClient is reused with the destination credentials. The PUT
					// writes the file at dstVmPath on the destination datastore.
					wc.Credentials = new System.Net.NetworkCredential(_dstLogin, _dstPassword);
					// As in the source URI, UrlEncode turns spaces into '+', and the path part
					// would not read '+' as a space, so '+' is replaced with "%20". The query
					// values keep UrlEncode's output as it is.
					string vmxUriDestinationPath = "https://" + _dstIp + "/folder/" + System.Web.HttpUtility.UrlEncode(dstVmPath).Replace("+", "%20") 
						+ "?dcPath=" + System.Web.HttpUtility.UrlEncode(_dstDatacenterName)
						+ "&dsName=" + System.Web.HttpUtility.UrlEncode(_dstDatastoreName);

					System.IO.StreamWriter sw = new System.IO.StreamWriter(wc.OpenWrite(vmxUriDestinationPath, "PUT"));
					if (sw == null) return false;
					foreach (string str in contents)
					{
						sw.WriteLine(str);
					}
					sw.Flush();
					sw.Close();
				}
				catch (Exception ex)
				{
					// Any failure in the copy, such as a missing config entry or an HTTP error,
					// deletes the destination VM folder, which may hold a partly written .vmx.
					DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
					return false;
				}

				// The new VM goes into the datacenter's VM folder, under the resource pool of the
				// first entry in the host folder, on the first host that mounts the destination
				// datastore. Indexing with [0] means an empty host folder or an empty mount list
				// throws and lands in the outer catch.
				var dstDatacenterInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, _dstDatacenter,
							new string[] { "vmFolder" });
				ManagedObjectReference vmFolder = dstDatacenterInfo["vmFolder"] as ManagedObjectReference;
				var dstDatacenterHostFolderInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, _dstDatacenter, new string[] { "hostFolder" });
				ManagedObjectReference hostFolder = dstDatacenterHostFolderInfo["hostFolder"] as ManagedObjectReference;
				var hostFolderInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, hostFolder,
							new string[] { "childEntity" });
				var dstHosts = hostFolderInfo["childEntity"] as ManagedObjectReference[];
				var dstDatastoreInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, _dstDatastore,
							new string[] { "host" });
				var dstHostAccesses = dstDatastoreInfo["host"] as DatastoreHostMount[];
				var compResInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, dstHosts[0],
							new string[] { "resourcePool" });
				ManagedObjectReference compRes = compResInfo["resourcePool"] as ManagedObjectReference;

				// Registration points at "[datastore] dstVmPath" and is not registered as a
				// template. On success the task result is the new VM reference, which every later
				// rollback uses.
				ManagedObjectReference vmFolderTask = _dstService.RegisterVM_Task(vmFolder, "[" + _dstDatastoreName + "] " + dstVmPath, dstVmName, false, compRes, dstHostAccesses[0].key);
				object taskInfo = null;
				var taskState = CESXiUtils.WaitForTaskCompletion(_dstService, _dstServiceContent, vmFolderTask, ref taskInfo);
				if (taskState == TaskInfoState.error)
				{
					DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
					return false;
				}
				
				ManagedObjectReference dstVm = taskInfo as ManagedObjectReference;

				// Change tracking on the source is switched on before the snapshot, so the
				// snapshot's disks carry change ids that Increment later queries from. The result
				// of this task is not checked.
				if (needContext)
				{
					// change changeTracking
					VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();
					vmConfigSpec.changeTrackingEnabled = true;
					vmConfigSpec.changeTrackingEnabledSpecified = true;

					vmFolderTask = _srcService.ReconfigVM_Task(src, vmConfigSpec);
					taskInfo = null;
					taskState = CESXiUtils.WaitForTaskCompletion(_srcService, _srcServiceContent, vmFolderTask, ref taskInfo);
				}

				// This layout is taken before the snapshot, so its disk chains end at the files
				// the running VM uses now. Those file names are reused for the destination disks
				// below.
				var srcVmLayoutProperties = CESXiUtils.GetProperties(_srcService, _srcServiceContent, src,
							new string[] { "layoutEx" });
				var srcVmLayoutEx = srcVmLayoutProperties["layoutEx"] as VirtualMachineFileLayoutEx;

				// make snapshot
				mutex = NamedMutex.GetMutex(srcVmId);
				// The snapshot is created while holding the mutex returned for this VM id, and
				// every later snapshot create or remove on this VM does the same. The first
				// attempt asks for a quiesced snapshot without memory.
				mutex.WaitOne();
				vmFolderTask = _srcService.CreateSnapshot_Task(src, "ReplicaSnapshot", "ReplicaSnapshot", false, true);
				taskInfo = null;
				taskState = CESXiUtils.WaitForTaskCompletion(_srcService, _srcServiceContent, vmFolderTask, ref taskInfo);
				mutex.ReleaseMutex();

				// If the quiesced snapshot fails, one retry without quiescing is made. If that
				// also fails, the registered VM is unregistered and its folder deleted.
				if (taskState == TaskInfoState.error)
				{
					mutex = NamedMutex.GetMutex(srcVmId);
					mutex.WaitOne();
					vmFolderTask = _srcService.CreateSnapshot_Task(src, "ReplicaSnapshot", "ReplicaSnapshot", false, false);
					taskInfo = null;
					taskState = CESXiUtils.WaitForTaskCompletion(_srcService, _srcServiceContent, vmFolderTask, ref taskInfo);
					mutex.ReleaseMutex();

					if (taskState == TaskInfoState.error)
					{
						_dstService.UnregisterVM(dstVm);
						DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
						return false;
					}
				}
				ManagedObjectReference snapshot = taskInfo as ManagedObjectReference;

				// copy disks
				// create tables with necessary data
				var srcFilePaths = new List<string>();
				var dstFilePaths = new List<string>();

				// Context collected for the optional returned block: the source and destination VM
				// ids, plus for each disk the source device key, the destination device key
				// (filled in later) and the change id at snapshot time.
				IncrementationContext incInfo = new IncrementationContext();
				incInfo.targets = new ReplicationTargets();
				incInfo.targets.srcVmId = srcVmId;
				incInfo.targets.dstVmId = dstVm.Value;

				PerformanceInfo performance = new PerformanceInfo();
				performance.SourceInfo = new IOInfo();
				performance.TargetInfo = new IOInfo();
				performance.SourceInfo.ullTotalBytes = 0;
				performance.SourceInfo.ulReadBytes = 0;
				performance.TargetInfo.ullTotalBytes = 0;
				performance.TargetInfo.ulWrittenBytes = 0;

				// copy disk, starting from parents to childs
				// based on created snapshot
				srcVmLayoutProperties = CESXiUtils.GetProperties(_srcService, _srcServiceContent, src,
							new string[] { "layoutEx" });
				// The layout is read again after the snapshot so that its snapshot list includes
				// the new one. Only that snapshot's disks are copied; they stay frozen while the
				// VM keeps writing to new delta files.
				srcVmLayout = srcVmLayoutProperties["layoutEx"] as VirtualMachineFileLayoutEx;
				
				foreach (VirtualMachineFileLayoutExSnapshotLayout snap in srcVmLayout.snapshot)
				{
					if (snap.key.Value == snapshot.Value)
					{
						int i = 0;
						if (snap.disk == null)
							break;

						foreach (VirtualMachineFileLayoutExDiskLayout disk in snap.disk)
						{
							// Disk sizes and change ids are gathered when a context is wanted or
							// progress is reported. disksInfo is sized to the snapshot's disk
							// count and filled by position i, in the same order in which paths are
							// added, so index k of srcFilePaths and of disksInfo refer to the same
							// disk.
							if (needContext || perfInfo != IntPtr.Zero)
							{
								if (incInfo.disksInfo == null)
									incInfo.disksInfo = new DiskIncrementationContext[snap.disk.Length];

								// get disk size
								var SrcVmInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, snapshot,
									new string[] { "config.hardware" });
								// Hardware is read from the snapshot object so that the change id
								// matches the frozen state. A device is matched to this disk by
								// key, and its capacity in KB times 1024 is added to the total;
								// for example, 20971520 KB adds 21474836480 bytes.
								var virtualHardware = SrcVmInfo["config.hardware"] as Vim25Api.VirtualHardware;
								string dstChangeId = "";
								foreach (VirtualDevice tmpDevice in virtualHardware.device)
								{
									VirtualDevice virtualDevice = tmpDevice;
									if (virtualDevice.key == disk.key)
									{
										var virtualDiskInfo = (VirtualDiskFlatVer2BackingInfo)virtualDevice.backing;
										dstChangeId = virtualDiskInfo.changeId;
										VirtualDisk virtualDiskDevice = (VirtualDisk)virtualDevice;
										performance.SourceInfo.ullTotalBytes += (ulong)(virtualDiskDevice.capacityInKB * 1024);
										break;
									}
								}
								DiskIncrementationContext diskInfo = new DiskIncrementationContext();
								diskInfo.srcKey = disk.key;
								diskInfo.dstKey = 0;
								diskInfo.changeId = dstChangeId;

								incInfo.disksInfo[i] = diskInfo;
							}
							
							// The last link in a disk's chain is the topmost file at snapshot
							// time. Its first file key is used as an index into the layout's file
							// list, giving a full "[datastore] path" name that the disk library
							// opens read-only.
							string srcFilePath = srcVmLayout.file[disk.chain[disk.chain.Length - 1].fileKey[0]].name;
							srcFilePaths.Add(srcFilePath);

							// The destination name is the pre-snapshot file name of the same disk,
							// moved into the destination folder. With dstVmPath "copy/vm1.vmx",
							// "[ds1] vm1/vm1.vmdk" becomes "copy/vm1.vmdk".
							foreach (VirtualMachineFileLayoutExDiskLayout dstDisk in srcVmLayoutEx.disk)
							{
								if (disk.key == dstDisk.key)
								{
									string dstFilePath = srcVmLayoutEx.file[dstDisk.chain[dstDisk.chain.Length - 1].fileKey[0]].name;
									var dstVmFolder = dstVmPath.Remove(dstVmPath.LastIndexOf('/'));
									var diskFileName = dstFilePath.Substring(dstFilePath.LastIndexOf('/') + 1);
									dstFilePaths.Add(dstVmFolder + "/" + diskFileName);
								}
							}
							i++;
						}
						break;
					}
				}

				// A snapshot that lists no disks yields no paths. The snapshot is then removed
				// without waiting for the task, and the new VM is dropped.
				if (srcFilePaths.Count <= 0)
				{
					mutex = NamedMutex.GetMutex(srcVmId);
					mutex.WaitOne();
					_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
					mutex.ReleaseMutex();
					_dstService.UnregisterVM(dstVm);
					DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
					return false;
				}

				// The target total mirrors the source total, because the full copy writes as many
				// bytes as it reads.
				performance.TargetInfo.ullTotalBytes = performance.SourceInfo.ullTotalBytes;

				// perfInfo is a native block owned by the caller, and the six counters go to fixed
				// byte offsets inside it, source counters first and target counters after.
				// SourceInfo.ulWrittenBytes and TargetInfo.ulReadBytes are never changed in this
				// method.
				if (perfInfo != IntPtr.Zero)
				{
					Marshal.WriteInt64(perfInfo, 861, (long)performance.SourceInfo.ulReadBytes);
					Marshal.WriteInt64(perfInfo, 869, (long)performance.SourceInfo.ulWrittenBytes);
					Marshal.WriteInt64(perfInfo, 877, (long)performance.SourceInfo.ullTotalBytes);
					Marshal.WriteInt64(perfInfo, 974, (long)performance.TargetInfo.ulReadBytes);
					Marshal.WriteInt64(perfInfo, 982, (long)performance.TargetInfo.ulWrittenBytes);
					Marshal.WriteInt64(perfInfo, 990, (long)performance.TargetInfo.ullTotalBytes);
				}

				// copy disks
				VixError diskLibErr;

				VixDiskLibConnectParams srcConnParams;
				VixDiskLibConnectParams dstConnParams;

				srcConnParams = new VixDiskLibConnectParams();
				dstConnParams = new VixDiskLibConnectParams();

				// connect to vmdk source
				srcConnParams.serverName = _srcIp;
				// The source disk-library connection uses user-and-password credentials. Its
				// vmxSpec is the source .vmx path with the datacenter and datastore names as query
				// values, which binds the connection to that VM.
				srcConnParams.creds.uid.userName = _srcLogin;
				srcConnParams.creds.uid.password = _srcPassword;
				srcConnParams.port = 902;
				srcConnParams.credType = (uint) VixDiskLibCredType.VIXDISKLIB_CRED_UID;
				srcConnParams.vmxSpec = vmxPath + "?dcPath=" + _srcDatacenterName + "&dsName=" + _srcDatastoreName;
				// Nonzero connections are released in the finally block, so every return below,
				// and every exception, disconnects both.
				diskLibErr = vixDisk.vixDisk.ConnectEx(ref srcConnParams, false, null, null, ref srcDiskLibConnection);
				if (diskLibErr != 0)
				{
					mutex = NamedMutex.GetMutex(srcVmId);
					mutex.WaitOne();
					_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
					mutex.ReleaseMutex();
					_dstService.UnregisterVM(dstVm);
					DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
					return false;
				}

				// connect to vmdk destination
				dstConnParams.serverName = _dstIp;
				// The same setup is used for the destination, bound to the newly registered VM's
				// .vmx.
				dstConnParams.creds.uid.userName = _dstLogin;
				dstConnParams.creds.uid.password = _dstPassword;
				dstConnParams.port = 902;
				dstConnParams.credType = (uint)VixDiskLibCredType.VIXDISKLIB_CRED_UID;
				dstConnParams.vmxSpec = dstVmPath + "?dcPath=" + _dstDatacenterName + "&dsName=" + _dstDatastoreName;
				diskLibErr = vixDisk.vixDisk.ConnectEx(ref dstConnParams, false, null, null, ref dstDiskLibConnection);
				if (diskLibErr != 0)
				{
					mutex = NamedMutex.GetMutex(srcVmId);
					mutex.WaitOne();
					_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
					mutex.ReleaseMutex();
					_dstService.UnregisterVM(dstVm);
					DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
					return false;
				}

				// copy contents of vmdk
				for (int index = 0; index < srcFilePaths.Count; index++)
				{
					IntPtr srcHandle = IntPtr.Zero;
					IntPtr dstHandle = IntPtr.Zero;

					// The source disk is opened read-only from the snapshot's frozen file. From
					// here on, each failure closes the handles opened so far, removes the snapshot
					// and drops the destination VM.
					diskLibErr = vixDisk.vixDisk.Open(srcDiskLibConnection, srcFilePaths[index],
						(uint)VixDiskLibFlag.VIXDISKLIB_FLAG_OPEN_READ_ONLY, ref srcHandle);
					if (diskLibErr != 0)
					{
						mutex = NamedMutex.GetMutex(srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
						mutex.ReleaseMutex();
						_dstService.UnregisterVM(dstVm);
						DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
						return false;
					}

					IntPtr srcInfoPtr = IntPtr.Zero;
					diskLibErr = vixDisk.vixDisk.GetInfo(srcHandle, ref srcInfoPtr);
					if (diskLibErr != 0)
					{
						vixDisk.vixDisk.Close(srcHandle);
						mutex = NamedMutex.GetMutex(srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
						mutex.ReleaseMutex();
						_dstService.UnregisterVM(dstVm);
						DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
						return false;
					}
					// The library reports capacity in 512-byte sectors, so multiplying gives
					// bytes. For example, 41943040 sectors is 21474836480 bytes, and capacityKb
					// for the new disk is that value divided by 1024.
					VixDiskLibInfo srcInfo = (VixDiskLibInfo)Marshal.PtrToStructure(srcInfoPtr, typeof(VixDiskLibInfo));
					ulong capacity = srcInfo.capacity * 512;

					// create disk
					var vdspec = new FileBackedVirtualDiskSpec
					                  {
					                  	adapterType = VirtualDiskAdapterType.lsiLogic.ToString(),
					                  	diskType = VirtualDiskType.preallocated.ToString(),
					                  	capacityKb = (long) (capacity/1024)
					                  };

					// The destination disk is always created preallocated with an LSI Logic
					// adapter type, whatever the source disk's format. If creating it throws, the
					// destination session is renewed with the stored credentials and the call is
					// tried once more.
					try
					{
						vmFolderTask =
							_dstService.CreateVirtualDisk_Task(_dstServiceContent.virtualDiskManager,
						                                       "[" + _dstDatastoreName + "] " + dstFilePaths[index],
						                                       _dstDatacenter, vdspec);
					}
					catch (Exception ex)
					{
						if (_dstService.Login(_dstServiceContent.sessionManager, _dstLogin, _dstPassword, null) != null)
						{
							vmFolderTask =
								_dstService.CreateVirtualDisk_Task(_dstServiceContent.virtualDiskManager,
							                                       "[" + _dstDatastoreName + "] " + dstFilePaths[index],
							                                       _dstDatacenter, vdspec);
						}
					}

					taskInfo = null;
					taskState = CESXiUtils.WaitForTaskCompletion(_dstService, _dstServiceContent, vmFolderTask, ref taskInfo);
					if (taskState == TaskInfoState.error)
					{
						vixDisk.vixDisk.Close(srcHandle);
						mutex = NamedMutex.GetMutex(srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
						mutex.ReleaseMutex();
						_dstService.UnregisterVM(dstVm);
						DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
						return false;
					}

					// Storage info is refreshed so that the destination VM's layout lists the
					// newly created file before its disk key is looked up.
					_dstService.RefreshStorageInfo(dstVm);

					// The destination device key is found by matching a disk whose top file name
					// contains the destination path; if several match, the last one wins. No match
					// rolls everything back, because Increment needs this key to locate the
					// destination disk.
					if (needContext)
					{
						var dstVmLayoutProperties = CESXiUtils.GetProperties(_dstService, _dstServiceContent, dstVm,
							new string[] { "layoutEx" });
						var dstVmLayout = dstVmLayoutProperties["layoutEx"] as VirtualMachineFileLayoutEx;
						int dstKey = -1;
						foreach (VirtualMachineFileLayoutExDiskLayout dstDisk in dstVmLayout.disk)
						{
							if (dstDisk.chain != null)
							{
								if (dstVmLayout.file[dstDisk.chain[dstDisk.chain.Length - 1].fileKey[0]].name.Contains(dstFilePaths[index]))
									dstKey = dstDisk.key;
							}
						}

						if (dstKey == -1)
						{
							vixDisk.vixDisk.Close(srcHandle);
							_dstService.UnregisterVM(dstVm);
							mutex = NamedMutex.GetMutex(srcVmId);
							mutex.WaitOne();
							_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
							mutex.ReleaseMutex();
							DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
							return false;
						}

						DiskIncrementationContext diskInfo = incInfo.disksInfo[index];
						diskInfo.dstKey = dstKey;
						incInfo.disksInfo[index] = diskInfo;
					}

					// Flag 0 opens the destination disk for writing, addressed as "[datastore]
					// path" on the destination connection.
					diskLibErr = vixDisk.vixDisk.Open(dstDiskLibConnection, "[" + _dstDatastoreName + "] " + 
						dstFilePaths[index], 0, ref dstHandle);
					if (diskLibErr != 0)
					{
						vixDisk.vixDisk.Close(srcHandle);
						_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
						_dstService.UnregisterVM(dstVm);
						DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
						return false;
					}

					// The copy buffer holds 1 MiB, which is 2048 sectors, plus 512 spare bytes;
					// each read fills at most 1 MiB.
					var bufferSize = (ulong)1048576;
					var buffer = new byte[bufferSize + 512];
					if (buffer == null)
					{
						vixDisk.vixDisk.Close(srcHandle);
						vixDisk.vixDisk.Close(dstHandle);
						mutex = NamedMutex.GetMutex(srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
						mutex.ReleaseMutex();
						_dstService.UnregisterVM(dstVm);
						DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
						return false;
					}

					// Whole 1 MiB chunks are copied first, then the remainder. For a capacity of
					// 2621440 bytes this loop runs twice, at sectors 0 and 2048 with 2048 sectors
					// each, and the tail step copies 524288 bytes, 1024 sectors starting at sector
					// 4096.
					for (ulong offset = 0; offset < capacity / bufferSize; offset++)
					{
						// check if aborted
						if (aborted != IntPtr.Zero)
						{
							// The caller can stop the copy by setting a nonzero int32 at aborted,
							// which is polled before each chunk. An abort removes the snapshot and
							// the destination VM and still returns true.
							var isAborted = Marshal.ReadInt32(aborted);
							if (isAborted != 0)
							{
								vixDisk.vixDisk.Close(srcHandle);
								vixDisk.vixDisk.Close(dstHandle);
								mutex = NamedMutex.GetMutex(srcVmId);
								mutex.WaitOne();
								_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
								mutex.ReleaseMutex();
								_dstService.UnregisterVM(dstVm);
								DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
								return true;
							}
						}

						var startSector = offset * (bufferSize / 512);
						var numSectors = bufferSize / 512;
						diskLibErr = vixDisk.vixDisk.Read(srcHandle, startSector, numSectors, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(srcHandle);
							vixDisk.vixDisk.Close(dstHandle);
							mutex = NamedMutex.GetMutex(srcVmId);
							mutex.WaitOne();
							_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
							mutex.ReleaseMutex();
							_dstService.UnregisterVM(dstVm);
							DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
							return false;
						}

						diskLibErr = vixDisk.vixDisk.Write(dstHandle, startSector, numSectors, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(srcHandle);
							vixDisk.vixDisk.Close(dstHandle);
							mutex = NamedMutex.GetMutex(srcVmId);
							mutex.WaitOne();
							_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
							mutex.ReleaseMutex();
							_dstService.UnregisterVM(dstVm);
							DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
							return false;
						}

						// Progress advances by a full chunk after each write, and the target
						// written count is kept equal to the source read count.
						performance.SourceInfo.ulReadBytes += bufferSize;
						performance.TargetInfo.ulWrittenBytes = performance.SourceInfo.ulReadBytes;

						if (perfInfo != IntPtr.Zero)
						{
							Marshal.WriteInt64(perfInfo, 861, (long)performance.SourceInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 869, (long)performance.SourceInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 877, (long)performance.SourceInfo.ullTotalBytes);
							Marshal.WriteInt64(perfInfo, 974, (long)performance.TargetInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 982, (long)performance.TargetInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 990, (long)performance.TargetInfo.ullTotalBytes);
						}
					}

					// Tail copy. The start sector is the byte offset of the first uncovered byte
					// divided by 512, and the length is the remainder in sectors. A remainder
					// below 512 bytes gives zero sectors.
					if (capacity % bufferSize > 0)
					{
						var startSector = (capacity - capacity % bufferSize) / 512;
						var numSectors = (capacity % bufferSize)/512;
						diskLibErr = vixDisk.vixDisk.Read(srcHandle, startSector, numSectors, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(srcHandle);
							vixDisk.vixDisk.Close(dstHandle);
							mutex = NamedMutex.GetMutex(srcVmId);
							mutex.WaitOne();
							_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
							mutex.ReleaseMutex();
							_dstService.UnregisterVM(dstVm);
							DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
							return false;
						}

						diskLibErr = vixDisk.vixDisk.Write(dstHandle, (capacity - capacity % bufferSize) / 512, (capacity % bufferSize)/512, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(srcHandle);
							vixDisk.vixDisk.Close(dstHandle);
							mutex = NamedMutex.GetMutex(srcVmId);
							mutex.WaitOne();
							_srcService.RemoveSnapshot_Task(snapshot, false, false, false);
							mutex.ReleaseMutex();
							_dstService.UnregisterVM(dstVm);
							DatastoreDeleteFolder(_dstService, _dstServiceContent, _dstDatastore, dstVmFolderPath);
							return false;
						}

						performance.SourceInfo.ulReadBytes += capacity % bufferSize;
						performance.TargetInfo.ulWrittenBytes = performance.SourceInfo.ulReadBytes;

						if (perfInfo != IntPtr.Zero)
						{
							Marshal.WriteInt64(perfInfo, 861, (long)performance.SourceInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 869, (long)performance.SourceInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 877, (long)performance.SourceInfo.ullTotalBytes);
							Marshal.WriteInt64(perfInfo, 974, (long)performance.TargetInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 982, (long)performance.TargetInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 990, (long)performance.TargetInfo.ullTotalBytes);
						}
					}

					// Both disk handles are closed after each disk, so only one pair is open at a
					// time.
					vixDisk.vixDisk.Close(srcHandle);
					vixDisk.vixDisk.Close(dstHandle);
				}

				// snapshot remove_snapshot
				mutex = NamedMutex.GetMutex(srcVmId);
				// Once every disk is copied, the snapshot is removed under the VM's mutex. If the
				// call throws, it is retried once after a fresh login, and the task is awaited
				// before the mutex is released.
				mutex.WaitOne();
				try
				{
					vmFolderTask = _srcService.RemoveSnapshot_Task(snapshot, false, false, false);
				}
				catch (Exception ex)
				{
					if (_srcService.Login(_srcServiceContent.sessionManager, _srcLogin, _srcPassword, null) != null)
					{
						vmFolderTask = _srcService.RemoveSnapshot_Task(snapshot, false, false, false);
					}
				}
				taskInfo = null;
				taskState = CESXiUtils.WaitForTaskCompletion(_srcService, _srcServiceContent, vmFolderTask, ref taskInfo);
				mutex.ReleaseMutex();

				// The context block is allocated with AllocHGlobal and handed out through the ref
				// parameter; this method never frees it. Its layout is a 4-byte disk count, one
				// ReplicationTargets, then one DiskIncrementationContext per disk. For 2 disks its
				// size is 4 + SizeOf(ReplicationTargets) + 2 × SizeOf(DiskIncrementationContext).
				// Increment later reads it and rewrites it in place.
				if (needContext)
				{
					// write ChangeIds and ReplicaInfo
					context =
						Marshal.AllocHGlobal(4 + Marshal.SizeOf(typeof (ReplicationTargets)) +
						                     Marshal.SizeOf(typeof (DiskIncrementationContext))*
						                     incInfo.disksInfo.Length);
					Marshal.WriteInt32(context, incInfo.disksInfo.Length);
					var contextCursor = new IntPtr(context.ToInt64() + 4);
					Marshal.StructureToPtr(incInfo.targets, contextCursor, false);
					contextCursor = new IntPtr(contextCursor.ToInt64() +
					                         Marshal.SizeOf(incInfo.targets));
					foreach (var diskInfo in incInfo.disksInfo)
					{
						Marshal.StructureToPtr(diskInfo, contextCursor, false);
						contextCursor = new IntPtr(contextCursor.ToInt64() + Marshal.SizeOf(diskInfo));
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				// On any exception a held mutex is released. ReleaseMutex on a mutex the thread
				// does not own throws, and that exception is swallowed here.
				try
				{
					if (mutex != null)
						mutex.ReleaseMutex();
				}
				catch (Exception)
				{
				}

				return false;
			}
			finally
			{
				// These disconnects run after every return path, including success and exceptions.
				if (srcDiskLibConnection != IntPtr.Zero)
					vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
				if (dstDiskLibConnection != IntPtr.Zero)
					vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
			}
		}

		/// <summary>
		/// Incremental update of a VM copied by Replicate. context must be the block Replicate
		/// returned with needContext; its change ids mark where the last copy left off. With
		/// createSnapshot, the destination gets a snapshot before new data is applied, and at most
		/// snapshotMaxCount are kept; a value of zero or less disables pruning. On success the
		/// block holds the change ids of the new source snapshot.
		/// </summary>
		public bool Increment(bool createSnapshot, int snapshotMaxCount, ref IntPtr context, IntPtr perfInfo)
		{
			if (!_srcConnected || !_dstConnected || context == IntPtr.Zero)
				return false;
			Mutex mutex = null;
			try
			{
				// Both logins are repeated because sessions may have expired since the last run.
				// Failures are ignored here and surface later as errors from the calls that need a
				// session.
				try
				{
					_srcService.Login(_srcServiceContent.sessionManager, _srcLogin, _srcPassword, null);
				}
				catch (Exception ex)
				{

				}

				try
				{
					_dstService.Login(_dstServiceContent.sessionManager, _dstLogin, _dstPassword, null);
				}
				catch (Exception ex)
				{

				}

				// get ChangeIds and ReplicaInfo
				var incInfo = new IncrementationContext();
				// Reads the block in the layout Replicate wrote: the count at offset 0,
				// ReplicationTargets at offset 4, then disk entries packed back to back, each step
				// advanced by Marshal.SizeOf.
				var contextCursor = context;

				var disksCount = Marshal.ReadInt32(contextCursor);
				contextCursor = new IntPtr(context.ToInt64() + 4);
				incInfo.targets = (ReplicationTargets)Marshal.PtrToStructure(contextCursor, typeof(ReplicationTargets));
				contextCursor = new IntPtr(contextCursor.ToInt64() + Marshal.SizeOf(incInfo.targets));
				incInfo.disksInfo = new DiskIncrementationContext[disksCount];

				for (int i = 0; i < disksCount; i++)
				{
					var diskInfo = (DiskIncrementationContext)Marshal.PtrToStructure(contextCursor, typeof(DiskIncrementationContext));
					incInfo.disksInfo[i] = diskInfo;
					contextCursor = new IntPtr(contextCursor.ToInt64() + Marshal.SizeOf(diskInfo));
				}

				// get VM's objects
				ManagedObjectReference srcVmMor = new ManagedObjectReference();
				srcVmMor.type = "VirtualMachine";
				srcVmMor.Value = incInfo.targets.srcVmId;
				ManagedObjectReference dstVmMor = new ManagedObjectReference();
				dstVmMor.type = "VirtualMachine";
				dstVmMor.Value = incInfo.targets.dstVmId;

				// Here the datastore is the VM's first "datastore" entry, and the datacenter is
				// the parent's parent, one level only. These names are stored in the fields that
				// ApplyDiskChangeInfo uses to build disk paths.
				var srcVmInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, srcVmMor, new string[] { "datastore" });
				var srcDatastoreRef = srcVmInfo["datastore"] as ManagedObjectReference[];
				_srcDatastore = srcDatastoreRef[0];
				var parentInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, srcVmMor, new string[] { "parent" });
				var parent = parentInfo["parent"] as ManagedObjectReference;
				var dataInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, parent, new string[] { "parent" });
				_srcDatacenter = dataInfo["parent"] as ManagedObjectReference;
				var datastoreInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, _srcDatastore, new string[] { "name" });
				_srcDatastoreName = datastoreInfo["name"] as string;
				var datacenterInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, _srcDatacenter, new string[] { "name" });
				_srcDatacenterName = datacenterInfo["name"] as string;
				var dstVmInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, dstVmMor, new string[] { "datastore" });
				var dstDatastoreRef = dstVmInfo["datastore"] as ManagedObjectReference[];
				_dstDatastore = dstDatastoreRef[0];
				var dstParentInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, dstVmMor, new string[] { "parent" });
				var dstParent = dstParentInfo["parent"] as ManagedObjectReference;
				dataInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, dstParent, new string[] { "parent" });
				_dstDatacenter = dataInfo["parent"] as ManagedObjectReference;
				datastoreInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, _dstDatastore, new string[] { "name" });
				_dstDatastoreName = datastoreInfo["name"] as string;
				datacenterInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, _dstDatacenter, new string[] { "name" });
				_dstDatacenterName = datacenterInfo["name"] as string;

				// make snapshots
				mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
				mutex.WaitOne();
				// Same quiesced-then-plain snapshot attempt as in Replicate. A second failure
				// returns false with nothing else changed.
				var vmTask = _srcService.CreateSnapshot_Task(srcVmMor, "ReplicaSnapshot", "ReplicaSnapshot", false, true);
				object res = null;
				TaskInfoState taskState = CESXiUtils.WaitForTaskCompletion(_srcService, _srcServiceContent, vmTask, ref res);
				mutex.ReleaseMutex();

				if (taskState == TaskInfoState.error)
				{
					mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
					mutex.WaitOne();
					vmTask = _srcService.CreateSnapshot_Task(srcVmMor, "ReplicaSnapshot", "ReplicaSnapshot", false, false);
					res = null;
					taskState = CESXiUtils.WaitForTaskCompletion(_srcService, _srcServiceContent, vmTask, ref res);
					mutex.ReleaseMutex();

					if (taskState == TaskInfoState.error)
						return false;
				}

				ManagedObjectReference srcVmSnapMor = res as ManagedObjectReference;

				// The optional destination snapshot makes each increment a restore point on the
				// replica. A missing destination layout removes the source snapshot and returns
				// false.
				if (createSnapshot)
				{
					var dstPropertiesInfo = CESXiUtils.GetProperties(_dstService, _dstServiceContent, dstVmMor, 
						new string[]{"layoutEx"});
					var dstVmLayout = dstPropertiesInfo["layoutEx"] as VirtualMachineFileLayoutEx;

					if (dstVmLayout == null)
					{
						mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
						mutex.ReleaseMutex();
						return false;
					}

					// remove old snapshots
					if (dstVmLayout.snapshot != null && dstVmLayout.snapshot.Length >= snapshotMaxCount && snapshotMaxCount > 0)
					{
						// Pruning removes the oldest entries of the destination's top-level
						// snapshot list until one slot is free. With snapshotMaxCount 3 and 5
						// snapshots, indices 0 to 2 are removed, leaving 2 before the new one
						// makes 3. The results of the removals are not checked, and the mutex here
						// is keyed by the destination VM id.
						for (int i = 0; i < dstVmLayout.snapshot.Length - snapshotMaxCount + 1; i++)
						{
							mutex = NamedMutex.GetMutex(incInfo.targets.dstVmId);
							mutex.WaitOne();
							vmTask = _dstService.RemoveSnapshot_Task(dstVmLayout.snapshot[i].key, false, false, false);
							res = null;
							taskState = CESXiUtils.WaitForTaskCompletion(_dstService, _dstServiceContent, vmTask, ref res);
							mutex.ReleaseMutex();
						}
					}

					try
					{
						_srcService.Login(_srcServiceContent.sessionManager, _srcLogin, _srcPassword, null);
					}
					catch (Exception ex)
					{

					}

					try
					{
						_dstService.Login(_dstServiceContent.sessionManager, _dstLogin, _dstPassword, null);
					}
					catch (Exception ex)
					{

					}

					// make snapshot
					mutex = NamedMutex.GetMutex(incInfo.targets.dstVmId);
					mutex.WaitOne();
					vmTask = _dstService.CreateSnapshot_Task(dstVmMor, "ReplicaSnapshot", "ReplicaSnapshot", false, true);
					res = null;
					taskState = CESXiUtils.WaitForTaskCompletion(_dstService, _dstServiceContent, vmTask, ref res);
					mutex.ReleaseMutex();

					// A failed destination snapshot stops the increment before any data is
					// written, and only the source snapshot is removed.
					if (taskState == TaskInfoState.error)
					{
						mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
						mutex.ReleaseMutex();
						return false;
					}
				}

				var performance = new PerformanceInfo();
				performance.SourceInfo = new IOInfo();
				performance.TargetInfo = new IOInfo();
				performance.SourceInfo.ullTotalBytes = 0;
				performance.SourceInfo.ulReadBytes = 0;
				performance.TargetInfo.ullTotalBytes = 0;
				performance.TargetInfo.ulWrittenBytes = 0;

				// find changed areas and calculate total bytes to send
				foreach (DiskIncrementationContext diskInfo in incInfo.disksInfo)
				{
					// First pass: the lengths of all changed areas across all disks are summed, so
					// the progress total is known before copying starts. A disk with no changed
					// areas is skipped. A null result removes the snapshot and returns true, so
					// nothing is copied and the stored change ids stay as they were.
					DiskChangeInfo diskChange = CESXiUtils.QueryAllChangedDiskAreas(_srcService, _srcServiceContent, srcVmMor, srcVmSnapMor, diskInfo.srcKey, diskInfo.changeId);

					if (diskChange != null && diskChange.changedArea == null)
						continue;
					if (diskChange == null)
					{
						mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
						mutex.ReleaseMutex();
						return true;
					}

					for (int j = 0; j < diskChange.changedArea.Length; j++)
					{
						performance.SourceInfo.ullTotalBytes += (ulong)diskChange.changedArea[j].length;
					}
				}
				performance.TargetInfo.ullTotalBytes = performance.SourceInfo.ullTotalBytes;

				// sending disk changes
				foreach (DiskIncrementationContext diskInfo in incInfo.disksInfo)
				{
					// Second pass: the same areas are queried again, then both disk files are
					// resolved and the changes are copied.
					var diskChange = CESXiUtils.QueryAllChangedDiskAreas(_srcService, _srcServiceContent, srcVmMor, srcVmSnapMor, diskInfo.srcKey, diskInfo.changeId);

					if (diskChange != null && diskChange.changedArea == null)
						continue;
					if (diskChange == null)
					{
						mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
						mutex.ReleaseMutex();
						return true;
					}

					// get source disk path
					var srcVmLayoutProperties = CESXiUtils.GetProperties(_srcService, _srcServiceContent, srcVmMor, 
						new string[]{"layoutEx"});
					var srcVmLayout = srcVmLayoutProperties["layoutEx"] as VirtualMachineFileLayoutEx;
					string srcDiskPath = "";
					// The source path comes from the new snapshot's layout, for the disk with the
					// stored source key, so reads see the frozen state that matches the changed
					// areas.
					foreach (VirtualMachineFileLayoutExSnapshotLayout snap in srcVmLayout.snapshot)
					{
						if (snap.key.Value == srcVmSnapMor.Value)
						{
							foreach (VirtualMachineFileLayoutExDiskLayout srcDisk in snap.disk)
							{
								if (srcDisk.key == diskInfo.srcKey)
								{
									srcDiskPath = srcVmLayout.file[srcDisk.chain[srcDisk.chain.Length - 1].fileKey[0]].name;
									break;
								}
							}
							break;
						}
					}
					// An empty path means the snapshot or the source disk key was not found in the
					// layout, and the increment stops with false.
					if (srcDiskPath == "")
					{
						mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
						mutex.ReleaseMutex();
						return false;
					}

					// get destination disk path
					var dstVmLayoutProperties = CESXiUtils.GetProperties(_dstService, _dstServiceContent, dstVmMor,
						new string[] { "layoutEx" });
					var dstVmLayout = dstVmLayoutProperties["layoutEx"] as VirtualMachineFileLayoutEx;
					string dstDiskPath = "";
					// The destination path comes from the disk with the stored destination key.
					// Its current top file is the one written, which after a destination snapshot
					// is the new delta file.
					foreach (VirtualMachineFileLayoutExDiskLayout dstDisk in dstVmLayout.disk)
					{
						if (dstDisk.key == diskInfo.dstKey)
						{
							dstDiskPath = dstVmLayout.file[dstDisk.chain[dstDisk.chain.Length - 1].fileKey[0]].name;
							break;
						}
					}
					if (dstDiskPath == "")
					{
						mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
						mutex.ReleaseMutex();
						return false;
					}

					// The "[datastore] " prefix is stripped from both paths here, and
					// ApplyDiskChangeInfo adds it back from the member datastore names. For
					// example, "[ds1] vm1/vm1.vmdk" becomes "vm1/vm1.vmdk".
					srcDiskPath = srcDiskPath.Substring(srcDiskPath.LastIndexOf("] ") + 2);
					dstDiskPath = dstDiskPath.Substring(dstDiskPath.LastIndexOf("] ") + 2);

					// send disk changes
					var changesApplied = ApplyDiskChangeInfo(srcDiskPath, dstDiskPath, diskChange, ref performance, perfInfo);

					// A failure on any disk stops the increment at once. Disks already copied keep
					// their new data, but the stored change ids are not advanced.
					if (!changesApplied)
					{
						mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
						mutex.WaitOne();
						_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
						mutex.ReleaseMutex();
						return false;
					}
				}

				try
				{
					_srcService.Login(_srcServiceContent.sessionManager, _srcLogin, _srcPassword, null);
				}
				catch (Exception ex)
				{

				}

				try
				{
					_dstService.Login(_dstServiceContent.sessionManager, _dstLogin, _dstPassword, null);
				}
				catch (Exception ex)
				{

				}

				// find changeIds for source disks
				var newSrcVmLayoutProperties = CESXiUtils.GetProperties(_srcService, _srcServiceContent, srcVmMor,
					new string[] { "layoutEx" });
				// After copying, change ids are read again from the snapshot's hardware and
				// written into each disk entry with a matching source key; an empty id leaves the
				// old one. These ids become the starting point of the next Increment.
				var newSrcVmLayout = newSrcVmLayoutProperties["layoutEx"] as VirtualMachineFileLayoutEx;
				if (newSrcVmLayout.snapshot != null)
				{
					foreach (VirtualMachineFileLayoutExSnapshotLayout snap in newSrcVmLayout.snapshot)
					{
						if (snap.key.Value == srcVmSnapMor.Value)
						{
							foreach (VirtualMachineFileLayoutExDiskLayout disk in snap.disk)
							{
								var vmInfo = CESXiUtils.GetProperties(_srcService, _srcServiceContent, srcVmSnapMor,
									new string[] { "config.hardware" });
								VirtualHardware virtualHardware = vmInfo["config.hardware"] as VirtualHardware;
								if (virtualHardware == null)
								{
									mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
									mutex.WaitOne();
									_srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
									mutex.ReleaseMutex();
									return false;
								}
								string dstChangeId = "";
								foreach (var tmpDevice in virtualHardware.device)
								{
									VirtualDevice virtualDevice = tmpDevice;
									if (virtualDevice.key == disk.key)
									{
										var virtualDiskInfo = (VirtualDiskFlatVer2BackingInfo) virtualDevice.backing;
										dstChangeId = virtualDiskInfo.changeId;
										break;
									}
								}

								if (dstChangeId != "")
								{
									for (int i = 0; i < incInfo.disksInfo.Length; i++)
									{
										if (incInfo.disksInfo[i].srcKey == disk.key)
										{
											incInfo.disksInfo[i].changeId = dstChangeId;
										}
									}
								}
							}
							break;
						}
					}
				}

				// delete snapshot
				mutex = NamedMutex.GetMutex(incInfo.targets.srcVmId);
				// The source snapshot is removed and the task awaited; its result is not checked.
				mutex.WaitOne();
				vmTask = _srcService.RemoveSnapshot_Task(srcVmSnapMor, false, false, false);
				res = null;
				taskState = CESXiUtils.WaitForTaskCompletion(_srcService, _srcServiceContent, vmTask, ref res);
				mutex.ReleaseMutex();

				// write ChangeIds and ReplicaInfo
				Marshal.WriteInt32(context, incInfo.disksInfo.Length);
				// The block is rewritten in place with the same layout and disk count it was read
				// with, so it fits the allocation Replicate made.
				contextCursor = new IntPtr(context.ToInt64() + 4);
				Marshal.StructureToPtr(incInfo.targets, contextCursor, false);
				contextCursor = new IntPtr(contextCursor.ToInt64() + Marshal.SizeOf(incInfo.targets));
				foreach (var diskInfo in incInfo.disksInfo)
				{
					Marshal.StructureToPtr(diskInfo, contextCursor, false);
					contextCursor = new IntPtr(contextCursor.ToInt64() + Marshal.SizeOf(diskInfo));
				}

				return true;
			}
			catch (Exception ex)
			{
				try
				{
					if (mutex != null)
						mutex.ReleaseMutex();
				}
				catch (Exception)
				{
				}

				return false;
			}
		}

		#region Private helpers

		/// <summary>
		/// Copies a list of changed byte ranges from one disk file to another over two fresh
		/// disk-library connections that are not bound to a VM, since vmxSpec is null. Paths arrive
		/// without the datastore prefix, which is rebuilt from _srcDatastoreName and
		/// _dstDatastoreName, so Increment must set those fields first. The counters in performance
		/// are added to, not reset. Each early return closes the handles and connections opened so
		/// far.
		/// </summary>
		protected bool ApplyDiskChangeInfo(string srcDiskPath, string dstDiskPath, DiskChangeInfo changeInfo, ref PerformanceInfo performance, IntPtr perfInfo)
		{
			VixError diskLibErr;

			IntPtr srcDiskLibConnection = IntPtr.Zero;
			IntPtr dstDiskLibConnection = IntPtr.Zero;

			VixDiskLibConnectParams srcConnParams;
			VixDiskLibConnectParams dstConnParams;

			srcConnParams = new VixDiskLibConnectParams();
			dstConnParams = new VixDiskLibConnectParams();

			// connect to vmdk source
			srcConnParams.serverName = _srcIp;
			srcConnParams.creds.uid.userName = _srcLogin;
			srcConnParams.creds.uid.password = _srcPassword;
			srcConnParams.port = 902;
			srcConnParams.credType = (uint)VixDiskLibCredType.VIXDISKLIB_CRED_UID;
			srcConnParams.vmxSpec = null;
			diskLibErr = vixDisk.vixDisk.ConnectEx(ref srcConnParams, false, null, null, ref srcDiskLibConnection);
			if (diskLibErr != 0)
				return false;
			
			// connect to vmdk destination
			dstConnParams.serverName = _dstIp;
			dstConnParams.creds.uid.userName = _dstLogin;
			dstConnParams.creds.uid.password = _dstPassword;
			dstConnParams.port = 902;
			dstConnParams.credType = (uint)VixDiskLibCredType.VIXDISKLIB_CRED_UID;
			dstConnParams.vmxSpec = null;
			diskLibErr = vixDisk.vixDisk.ConnectEx(ref dstConnParams, false, null, null, ref dstDiskLibConnection);
			if (diskLibErr != 0)
			{
				vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
				return false;
			}

			IntPtr src = IntPtr.Zero;
			IntPtr dst = IntPtr.Zero;

			string srcPath = "[" + _srcDatastoreName + "] " + srcDiskPath;

			diskLibErr = vixDisk.vixDisk.Open(srcDiskLibConnection, srcPath, (uint)VixDiskLibFlag.VIXDISKLIB_FLAG_OPEN_READ_ONLY, ref src);
			if (diskLibErr != 0)
			{
				vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
				vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
				return false;
			}

			string dstPath = "[" + _dstDatastoreName + "] " + dstDiskPath;
			diskLibErr = vixDisk.vixDisk.Open(dstDiskLibConnection, dstPath, 0, ref dst);
			if (diskLibErr != 0)
			{
				vixDisk.vixDisk.Close(src);
				vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
				vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
				return false;
			}
			
			// A null changedArea copies nothing, and the method still returns true.
			if (changeInfo.changedArea != null)
			{
				for (int j = 0; j < changeInfo.changedArea.Length; j++)
				{
					// Each area is copied in 1 MiB chunks, then a tail. With start 1048576 and
					// length 1572864, one chunk is copied from sector 2048 for 2048 sectors, then
					// the tail from sector (1048576 + 1048576) / 512 = 4096 for 524288 / 512 =
					// 1024 sectors. Start and length are divided down to whole sectors, so any
					// part of an area not aligned to 512 bytes is dropped.
					var areaLength = (ulong)changeInfo.changedArea[j].length;
					var start = (ulong)changeInfo.changedArea[j].start;
					var bufferSize = (ulong) 1048576;
					var buffer = new byte[bufferSize + 512];
					if (buffer == null)
					{
						vixDisk.vixDisk.Close(src);
						vixDisk.vixDisk.Close(dst);
						vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
						vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
						return false;
					}
					for (ulong i = 0; i < areaLength /bufferSize; i++)
					{
						var startSector = (start + (i*bufferSize))/512;
						var numSectors = bufferSize/512;
						diskLibErr = vixDisk.vixDisk.Read(src, startSector, numSectors, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(src);
							vixDisk.vixDisk.Close(dst);
							vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
							vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
							return false;
						}

						diskLibErr = vixDisk.vixDisk.Write(dst, startSector, numSectors, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(src);
							vixDisk.vixDisk.Close(dst);
							vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
							vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
							return false;
						}

						// Unlike in Replicate, both counters are incremented separately here, so
						// across several disks in one increment they continue from the earlier
						// disks' totals.
						performance.SourceInfo.ulReadBytes += bufferSize;
						performance.TargetInfo.ulWrittenBytes += bufferSize;
						if (perfInfo != IntPtr.Zero)
						{
							Marshal.WriteInt64(perfInfo, 861, (long)performance.SourceInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 869, (long)performance.SourceInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 877, (long)performance.SourceInfo.ullTotalBytes);
							Marshal.WriteInt64(perfInfo, 974, (long)performance.TargetInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 982, (long)performance.TargetInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 990, (long)performance.TargetInfo.ullTotalBytes);
						}
					}

					if (areaLength % bufferSize != 0)
					{
						var startSector = (start + (areaLength - areaLength%bufferSize))/512;
						var numSectors = (areaLength%bufferSize)/512;
						diskLibErr = vixDisk.vixDisk.Read(src, startSector, numSectors, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(src);
							vixDisk.vixDisk.Close(dst);
							vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
							vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
							return false;
						}

						diskLibErr = vixDisk.vixDisk.Write(dst, startSector, numSectors, buffer);
						if (diskLibErr != 0)
						{
							vixDisk.vixDisk.Close(src);
							vixDisk.vixDisk.Close(dst);
							vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
							vixDisk.vixDisk.Disconnect(dstDiskLibConnection);
							return false;
						}

						performance.SourceInfo.ulReadBytes += areaLength % bufferSize;
						performance.TargetInfo.ulWrittenBytes += areaLength % bufferSize;
						if (perfInfo != IntPtr.Zero)
						{
							Marshal.WriteInt64(perfInfo, 861, (long)performance.SourceInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 869, (long)performance.SourceInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 877, (long)performance.SourceInfo.ullTotalBytes);
							Marshal.WriteInt64(perfInfo, 974, (long)performance.TargetInfo.ulReadBytes);
							Marshal.WriteInt64(perfInfo, 982, (long)performance.TargetInfo.ulWrittenBytes);
							Marshal.WriteInt64(perfInfo, 990, (long)performance.TargetInfo.ullTotalBytes);
						}
					}
				}
			}
			vixDisk.vixDisk.Close(src);
			vixDisk.vixDisk.Close(dst);
			vixDisk.vixDisk.Disconnect(srcDiskLibConnection);
			vixDisk.vixDisk.Disconnect(dstDiskLibConnection);

			return true;
		}

		/// <summary>
		/// Predicate for RemoveAll, where true means the line is dropped. "uuid" matches any key
		/// beginning with that prefix, and "vc.uuid" is tested separately because it does not start
		/// with "uuid". Matching is case-sensitive and anchored at the first character, so indented
		/// lines are kept.
		/// </summary>
		private static bool TestConfigLine(string line)
		{
			if (line.StartsWith("uuid"))
				return true;
			if (line.StartsWith("cleanShutdown"))
				return true;
			if (line.StartsWith("vc.uuid"))
				return true;
			return false;
		}

		/// <summary>
		/// Deletes a destination VM folder. It searches the folder with the datastore browser,
		/// deletes each file found by its path relative to the folder, then deletes the folder
		/// itself. Returns false on a failed search or on any exception; the callers ignore the
		/// result.
		/// </summary>
		private static bool DatastoreDeleteFolder(VimService service, ServiceContent serviceContent, ManagedObjectReference datastore, string path)
		{
			try
			{
				var datastoreInfo = CESXiUtils.GetProperties(service, serviceContent, datastore,
					new string[]{"name"});
				string dstDatastoreName = datastoreInfo["name"] as string;
				var datastorePropertiesInfo = CESXiUtils.GetProperties(service, serviceContent, datastore,
					new string[] { "browser" });
				ManagedObjectReference dstDatastoreBrowser = datastorePropertiesInfo["browser"] as ManagedObjectReference;
				ManagedObjectReference searchTask = service.SearchDatastore_Task(dstDatastoreBrowser,
				                                                          "[" + dstDatastoreName + "] " + path, null);

				object taskInfo = null;
				var taskState = CESXiUtils.WaitForTaskCompletion(service, serviceContent, searchTask, ref taskInfo);
				if (taskState == TaskInfoState.error)
					return false;

				HostDatastoreBrowserSearchResults dstSearchResult = taskInfo as HostDatastoreBrowserSearchResults;
				foreach (FileInfo file in dstSearchResult.file)
				{
					service.DeleteFile(dstDatastoreBrowser, "[" + dstDatastoreName + "] " + path + "/" + file.path);
				}

				service.DeleteFile(dstDatastoreBrowser, "[" + dstDatastoreName + "] " + path);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Credentials and address for each side, set by the connect methods or by the public
		/// properties, and read by the HTTPS transfer and the disk-library connections.
		/// </summary>
		protected string _srcLogin = "";
		protected string _srcPassword = "";
		protected string _srcIp = "";
		protected string _srcUrl = "";

		protected VimService _srcService;
		protected ServiceContent _srcServiceContent;
		/// <summary>
		/// Set to true only after a successful login, and never reset to false in this class.
		/// </summary>
		protected bool _srcConnected;

		/// <summary>
		/// The location fields are overwritten by each Replicate or Increment and read by
		/// ApplyDiskChangeInfo and by the cleanup calls.
		/// </summary>
		protected ManagedObjectReference _srcDatacenter;
		protected string _srcDatacenterName = "";

		protected ManagedObjectReference _srcDatastore;
		protected string _srcDatastoreName = "";

		protected string _dstLogin = "";
		protected string _dstPassword = "";
		protected string _dstIp = "";
		protected string _dstUrl = "";

		protected VimService _dstService;
		protected ServiceContent _dstServiceContent;
		protected bool _dstConnected;

		protected ManagedObjectReference _dstDatacenter;
		protected string _dstDatacenterName = "";

		protected ManagedObjectReference _dstDatastore;
		protected string _dstDatastoreName = "";

		#endregion
	}
}

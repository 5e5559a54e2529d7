/*
 * Wraps one vSphere SOAP session for callers that want simple return values. Init points a
 * VimService at the /sdk endpoint of the given address, fetches the ServiceContent and builds the
 * shared snapshot and VM helpers. Connect then logs in, and the query methods read the inventory
 * through CESXiUtils property-collector calls. The service, sc and the stored credentials are
 * shared by every method, so Init must run before Connect and before any query. Most public
 * methods catch failures, keep the exception text for LastError and return false, an empty string
 * or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using Vim25Api;

namespace Managed {
    public class CESXiAPI_sharp {
        /// <summary>
        /// SOAP proxy created in Init; its cookie container keeps the session cookie from Login so
        /// later calls run inside that session.
        /// </summary>
        private VimService service;
        /// <summary>
        /// Root content from Init: its sessionManager, propertyCollector, viewManager and
        /// rootFolder references feed the other calls, and its about block answers the version and
        /// API type queries.
        /// </summary>
        private ServiceContent sc;
        private CESXiSnapshotMgr SnapshotMgr;
        private CESXiVM_sharp VM;
        /// <summary>
        /// Address and credentials are kept for Reconnect and for retargeting the VM helper.
        /// </summary>
        private string server = null;
        private string username = null;
        private string password = null;
        /// <summary>
        /// Only the latest failure text; each caught exception overwrites it and success never
        /// clears it.
        /// </summary>
        private string lastErrorMsg = null;

        public CESXiAPI_sharp() {
            // Each construction adds another subscription to the process-wide event, whose handler
            // writes the crash log file.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CESXiUtils.UnhandledExceptionsHandler);
        }

        // Service and session setup
        public bool Init(string ip) {
            try {
                service = new VimService();
                // The callback is process-wide, so it also governs other HTTPS requests in the
                // process, and each Init call adds it once more.
                ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(CertPolicy.ValidateRemoteCertificate);
                ManagedObjectReference svcRef = new ManagedObjectReference();
                server = ip;
                // ServiceInstance is the fixed root object of the API and can be read before any
                // login.
                svcRef.type = "ServiceInstance";
                svcRef.Value = "ServiceInstance";
                service.Url = string.Format("https://{0}/sdk", ip);
                service.CookieContainer = new System.Net.CookieContainer();
                sc = service.RetrieveServiceContent(svcRef);
                // The helpers are built before the null check below, so they exist even when sc is
                // null.
                SnapshotMgr = new CESXiSnapshotMgr(service, sc);
                VM = new CESXiVM_sharp(service, sc);
                if (sc != null) {
                    return true;
                }
                return false;
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return false;
            }
        }

        public bool Connect(string name, string pass) {
            try {
                username = name;
                password = pass;
                // Uses the session manager from Init, so calling this before Init throws here and
                // returns false with the message.
                if (service.Login(sc.sessionManager, username, password, null) != null) {
                    return true;
                } else {
                    return false;
                }
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Logout failures such as an expired session are swallowed, so Reconnect always goes on to
        /// a fresh Login.
        /// </summary>
        public void Disconnect() {
            try {
                service.Logout(sc.sessionManager);
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return;
            }
        }

        public bool Reconnect() {
            Disconnect();
            // Reuses the credentials from the last Connect; without one they are null and the
            // login fails.
            return Connect(username, password);
        }

        // Get ESXi GUID
        public string ESXiGUID() {
            try {
                // On a single host the UUID comes from its HostSystem; vCenter reports its own
                // instance UUID instead.
                if (isHost()) {
                    Dictionary<ManagedObjectReference, Dictionary<string, object>> props =
                        CESXiUtils.EnumObjectsWithProperties(service, sc, "HostSystem", new string[] { "hardware.systemInfo.uuid" });
                    foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> kvpair in props) {
                        foreach (KeyValuePair<string, object> pair in kvpair.Value) {
                            // Returns the value of the first property of the first HostSystem;
                            // only one property was requested.
                            return pair.Value as string;
                        }
                    }
                    // No HostSystem yields null, while an exception yields an empty string.
                    return null;
                } else {
                    return sc.about.instanceUuid;
                }
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return "";
            }
        }

        public string ESXiVer() {
            try {
                return sc.about.version;
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return "";
            }
        }

        // Can be virtual center or host
        public string ApiType() {
            try {
                return sc.about.apiType;
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return "";
            }
        }

        public bool isVCenter() {
            // On an error ApiType returns "", so isVCenter and isHost are then both false.
            return (ApiType() == "VirtualCenter");
        }

        public bool isHost() {
            return (ApiType() == "HostAgent");
        }

        // Returns the VirtualCenter Managing the Host
        public string managementServerIp() {
            try {
                string[] hostProps = new string[] { "summary.managementServerIp" };
                Dictionary<ManagedObjectReference, Dictionary<string, object>> hosts =
                    CESXiUtils.EnumObjectsWithProperties(service, sc, "HostSystem", hostProps);
                string ip = "";
                // Every host overwrites ip, so with several hosts the last one enumerated wins.
                foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> host in hosts) {
                    ip = (host.Value.ContainsKey("summary.managementServerIp")) ? host.Value["summary.managementServerIp"] as string : "";
                }
                // Also true when hosts were found but none reports a management address.
                if (ip == "") {
                    lastErrorMsg = "No HostSystems found";
                }
                return ip;
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return "";
            }
        }

        // Get datastore information for this host
        // Returns a dictionary of datacenters with associated datastores
        public Dictionary<string, List<DatastoreSummary>> enumDataStores() {
            Dictionary<string, List<DatastoreSummary>> results = new Dictionary<string, List<DatastoreSummary>>();
            try {
                string[] dataCenterProps = new string[] { "name", "datastore" };
                Dictionary<ManagedObjectReference, Dictionary<string, object>> dataCenters =
                    CESXiUtils.EnumObjectsWithProperties(service, sc, "Datacenter", dataCenterProps);
                foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> dataCenter in dataCenters) {
                    if (dataCenter.Value.ContainsKey("name")) {
                        string dataCenterName = dataCenter.Value["name"] as string;
                        // A repeated datacenter name makes Add throw, and the catch then returns
                        // null for the whole call.
                        results.Add(dataCenterName, new List<DatastoreSummary>());
                        if (dataCenter.Value.ContainsKey("datastore")) {
                            ManagedObjectReference[] dataStoreMoRefs = dataCenter.Value["datastore"] as ManagedObjectReference[];
                            foreach (ManagedObjectReference dataStoreMoRef in dataStoreMoRefs) {
                                // One property-collector round trip per datastore.
                                Dictionary<string, object> dataStoreProps =
                                    CESXiUtils.GetProperties(service, sc, dataStoreMoRef, new string[] { "summary" });
                                // If GetProperties failed it returns an empty dictionary, this
                                // indexer throws, and the method returns null.
                                DatastoreSummary dataStoreSummary = dataStoreProps["summary"] as DatastoreSummary;
                                if (dataStoreSummary != null) {
                                    results[dataCenterName].Add(dataStoreSummary);
                                }
                            }
                        }
                    }
                }
                return results;
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return null;
            }
        }

        // Enumerate all hosts associated with a VirtualCenter
        public Dictionary<string, string> enumHostsWithVMs() {
            try {
                string[] hostProps = new string[] { "vm" };
                Dictionary<ManagedObjectReference, Dictionary<string, object>> hosts =
                    CESXiUtils.EnumObjectsWithProperties(service, sc, "HostSystem", hostProps);
                Dictionary<string, string> results = new Dictionary<string, string>(hosts.Count);
                foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> host in hosts) {
                    // Hosts without a vm property contribute nothing.
                    ManagedObjectReference[] vms = (host.Value.ContainsKey("vm")) ? host.Value["vm"] as ManagedObjectReference[] : new ManagedObjectReference[] { };
                    foreach (ManagedObjectReference vm in vms) {
                        // The key is the host, so a later VM on the same host replaces the earlier
                        // one; each host keeps a single VM in this shape.
                        results[host.Key.Value] = vm.Value;
                    }
                }
                return results;
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return null;
            }
        }

        // Enumerate all VMs, also grab runtime info including state
        public Dictionary<string, VmInfo> EnumVMs() {
            // The ContainsKey checks below rely on these exact paths being the keys of each VM's
            // property map.
            string[] vmProps = new string[] { "config.name",
                                              "guest.ipAddress",
                                              "guest.guestFullName",
                                              "runtime.powerState",
                                              "config.hardware.memoryMB",
                                              "summary.quickStats.overallCpuUsage",
                                              "summary.storage.committed",
                                              "config.version"}
            ;
            try {
                // First pass maps each VM moref value to its host's UUID, vCenter address, name
                // and cluster; the second pass reads the VMs and joins on that moref.
                Dictionary<ManagedObjectReference, Dictionary<string, object>> hosts = CESXiUtils.EnumObjectsWithProperties(service,
                    sc, "HostSystem", new string[] { "name", "vm", "parent", "hardware.systemInfo.uuid", "summary.managementServerIp" });
                // Gather Host Info
                Dictionary<string, Dictionary<string, string>> vmHostMos = new Dictionary<string, Dictionary<string, string>>();
                foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> host in hosts) {
                    ManagedObjectReference[] vms = ((host.Value.ContainsKey("vm")) ? host.Value["vm"] as ManagedObjectReference[] : new ManagedObjectReference[] { });
                    string hostGuid = ((host.Value.ContainsKey("hardware.systemInfo.uuid")) ? host.Value["hardware.systemInfo.uuid"] as string : "");
                    string hostName = ((host.Value.ContainsKey("name")) ? host.Value["name"] as string : "");
                    string vcip = ((host.Value.ContainsKey("summary.managementServerIp")) ? host.Value["summary.managementServerIp"] as string : "");
                    string cluster = "";
                    if (host.Value.ContainsKey("parent")) {
                        ManagedObjectReference parent = host.Value["parent"] as ManagedObjectReference;
                        // Only a cluster parent gives a name; any other parent type leaves cluster
                        // empty.
                        if (parent.type == "ClusterComputeResource") {
                            Dictionary<string, object> clusterProps = CESXiUtils.GetProperties(service, sc, parent, new string[] { "name" });
                            cluster = (clusterProps.ContainsKey("name")) ? clusterProps["name"] as string : "";
                        }
                    }
                    foreach (ManagedObjectReference vm in vms) {
                        if (!vmHostMos.ContainsKey(vm.Value)) {
                            vmHostMos.Add(vm.Value, new Dictionary<string, string>());
                        }
                        // A VM listed under two hosts makes these Add calls throw, and the method
                        // returns null.
                        vmHostMos[vm.Value].Add("GUID", hostGuid);
                        vmHostMos[vm.Value].Add("VCIP", vcip);
                        vmHostMos[vm.Value].Add("NAME", hostName);
                        vmHostMos[vm.Value].Add("CLUS", cluster);
                    }
                }
                // Gather VMs and their runtime info
                Dictionary<ManagedObjectReference, Dictionary<string, object>> vmsRef = CESXiUtils.EnumObjectsWithProperties(service, sc, "VirtualMachine", vmProps);
                Dictionary<string, VmInfo> results = new Dictionary<string, VmInfo>(vmsRef.Count);
                foreach (KeyValuePair<ManagedObjectReference, Dictionary<string, object>> vm in vmsRef) {
                    string mo = vm.Key.Value;
                    // VMs missing from the host map get empty host fields below.
                    VmInfo vmInfo = default(VmInfo);
                    vmInfo.name = ((vm.Value.ContainsKey("config.name")) ? vm.Value["config.name"] as string : "");
                    vmInfo.os = ((vm.Value.ContainsKey("guest.guestFullName")) ? vm.Value["guest.guestFullName"] as string : "");
                    vmInfo.ip = ((vm.Value.ContainsKey("guest.ipAddress")) ? vm.Value["guest.ipAddress"] as string : "");
                    vmInfo.host_guid = ((vmHostMos.ContainsKey(mo)) ? vmHostMos[mo]["GUID"] : "");
                    vmInfo.vcip = ((vmHostMos.ContainsKey(mo)) ? vmHostMos[mo]["VCIP"] : "");
                    vmInfo.host_name = ((vmHostMos.ContainsKey(mo)) ? vmHostMos[mo]["NAME"] : "");
                    vmInfo.cluster = ((vmHostMos.ContainsKey(mo)) ? vmHostMos[mo]["CLUS"] : "");
                    // An absent property gives -1; a present value that is not a boxed int gives
                    // null through the as cast.
                    vmInfo.memory = ((vm.Value.ContainsKey("config.hardware.memoryMB")) ? vm.Value["config.hardware.memoryMB"] as int? : -1);
                    vmInfo.cpu = ((vm.Value.ContainsKey("summary.quickStats.overallCpuUsage")) ? vm.Value["summary.quickStats.overallCpuUsage"] as int? : -1);
                    // An absent power state is reported as poweredOff.
                    vmInfo.state_power = ((vm.Value.ContainsKey("runtime.powerState")) ? vm.Value["runtime.powerState"] as VirtualMachinePowerState? : VirtualMachinePowerState.poweredOff);
                    vmInfo.version = ((vm.Value.ContainsKey("config.version")) ? vm.Value["config.version"] as string : "");
                    vmInfo.storage = ((vm.Value.ContainsKey("summary.storage.committed")) ? vm.Value["summary.storage.committed"] as long? : -1);
                    // Keyed by moref value, the same string vm and snapshotMgr accept as vmID.
                    results.Add(vm.Key.Value, vmInfo);
                }
                return results;
            } catch (Exception e) {
                lastErrorMsg = e.Message;
                return null;
            }
        }

        public string CurrentSnapshot(string vmID) {
            // No catch here: errors from the snapshot helper reach the caller.
            return snapshotMgr(vmID).Current();
        }

        public CESXiVM_sharp vm(string vmID) {
            // Retargets the single shared helper, so a reference returned by an earlier call now
            // points at this VM too.
            VM.SetMoref(vmID, server, username, password);
            return VM;
        }

        public CESXiSnapshotMgr snapshotMgr(string vmID) {
            // Same sharing as vm: each call retargets the one snapshot helper.
            SnapshotMgr.SetMoref(vmID);
            return SnapshotMgr;
        }

        // Get the last error
        public string LastError() {
            // Null until the first failure; CESXiUtils keeps its own static lastError, which is
            // not copied here.
            return lastErrorMsg;
        }
    }
}

/*
 * Lets a COM client add, remove and rescan raw-device-mapped disks on the virtual machine it runs
 * in, through the Vim25Api web service of an ESX host. ConnectToESX must succeed first: it logs
 * in, finds this machine's VM by its local IP address, walks up to the datacenter and finds the
 * host by the given address, keeping all of these references in fields. Every other public method
 * calls IsSessionActive and reconnects with the same arguments when needed, and CreateRDM and
 * RemoveRDM log out after success, so the next call always reconnects. Property reads go through
 * GetObjectProps and GetDynamicProp. VM reconfigurations go through ReconfigVM_Task and
 * WaitForTask, which waits on a property filter in WaitForValues. Results are returned as integer
 * codes from the output enum.
 */
using System;
using System.Net;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Net.NetworkInformation;

using Vim25Api;

namespace RDMDisk
{
    /// <summary>
    /// Exposes the class to COM only through the IRDMDisk interface, with no class interface, and
    /// raises events through RDMDisk_Events; the Guid is the class identifier that COM clients use
    /// to create it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AEAAD077-D57A-4E68-9BFC-34D82E2548CA")]
    [ComSourceInterfaces(typeof(RDMDisk.RDMDisk_Events))]
    public class VmRdm : RDMDisk.IRDMDisk
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Sends trace text to an attached debugger or debug-output viewer through the Win32
        /// OutputDebugString call; it writes nothing to files or the event log.
        /// </summary>
        private void PrintTrace(String message)
        {
            VmRdm.OutputDebugString(message);
        }

        /// <summary>
        /// Unit number that the unit-number search in CreateRDM skips on every controller, so a new
        /// disk is never placed at unit 7.
        /// </summary>
        private const Int64 adapterSlot = 7;
        /// <summary>
        /// Upper bound on unit numbers per SCSI controller: a free unit is accepted only while it
        /// is below 16, so units 0 to 15 minus unit 7 give 15 usable slots.
        /// </summary>
        private const Int64 maxDisk = 16;
        /// <summary>
        /// Number of controller labels searched, "scsi controller 0" through "scsi controller 3".
        /// </summary>
        private const Int64 maxSCSIAdapter = 4;

        /// <summary>
        /// Connection state set by Connect and cleared by Disconnect; a null mVimSvc or mSvcCon
        /// makes the next property read throw, which IsSessionActive treats as an inactive session.
        /// </summary>
        private VimService mVimSvc = null;
        private ServiceContent mSvcCon = null;
        private ManagedObjectReference mSvcRef = null;
        private ManagedObjectReference mPropColRef = null;
        private ManagedObjectReference mRootFolRef;

        /// <summary>
        /// References found by ConnectToESX and reused by every later call: this VM, its parent,
        /// the parent's parent taken as datacenter, the search index and the host.
        /// </summary>
        private ManagedObjectReference mVMObjectRef;
        private ManagedObjectReference mVMParentRef;
        private ManagedObjectReference mDataCenterRef;
        private ManagedObjectReference mSearchIndexRef;
        private ManagedObjectReference mHostRef;

        /// <summary>
        /// LUN found by the last CreateRDM or RemoveRDM lookup; later steps of the same call read
        /// its deviceName and uuid, so the lookup must run before the device spec is built.
        /// </summary>
        ScsiLun scsiNewLun = null;
        /// <summary>
        /// Capacity in KB of the LUN found by CreateRDM, later copied into the new disk's
        /// capacityInKB.
        /// </summary>
        Int64 lSize = 0;

        /// <summary>
        /// Copies one property change into every slot whose name occurs anywhere in the change
        /// name, matched by substring. For example, the change "info.state" fills the slot for
        /// "state". A remove operation stores an empty string instead of the value.
        /// </summary>
        private void UpdateValues(String[] properties, Object[] values, PropertyChange propChangeArr)
        {
            int i;
            int propertyLength = properties.Length;

            for (i = 0; i < propertyLength; ++i)
            {
                if (propChangeArr.name.LastIndexOf(properties[i]) >= 0)
                {
                    if (propChangeArr.op == PropertyChangeOp.remove)
                    {
                        values[i] = "";
                    }
                    else
                    {
                        values[i] = propChangeArr.val;
                    }
                }
            }
        }
        /// <summary>
        /// Blocks until one of the strEndWaitProps properties of mObjRef equals one of the values
        /// listed for it in objExpVals. objExpVals[i] holds the accepted values for
        /// strEndWaitProps[i], and any single match ends the wait. The method returns the latest
        /// values of strFilterProps, in the same order as that array. The filter it creates is
        /// destroyed only after the wait loop ends.
        /// </summary>
        private Object[] WaitForValues(ManagedObjectReference mObjRef, String[] strFilterProps, String[] strEndWaitProps, Object[][] objExpVals)
        {
            // An empty version asks the property collector for the full current state on the first
            // WaitForUpdates call, so a task that has already finished still produces an update
            // and ends the wait.
            String strVersion = "";
            Object[] endWaitProps = new Object[strEndWaitProps.Length];
            Object[] filterProps = new Object[strFilterProps.Length];

            PropertyFilterSpec propertyFilterSpec = new PropertyFilterSpec();
            propertyFilterSpec.objectSet = new ObjectSpec[1] { new ObjectSpec() };
            propertyFilterSpec.objectSet[0].obj = mObjRef;
            propertyFilterSpec.propSet = new PropertySpec[1] { new PropertySpec() };
            propertyFilterSpec.propSet[0].pathSet = strFilterProps;
            propertyFilterSpec.propSet[0].type = mObjRef.type;
            propertyFilterSpec.objectSet[0].selectSet = null;
            propertyFilterSpec.objectSet[0].skip = false;
            propertyFilterSpec.objectSet[0].skipSpecified = true;

            // The filter is created on the shared property collector with partial updates, so each
            // update lists only the properties that changed since the previous version.
            ManagedObjectReference filterSpecRef = mVimSvc.CreateFilter(mPropColRef, propertyFilterSpec, true);

            bool reached = false;
            UpdateSet updateSet = null;
            PropertyFilterUpdate[] filterUpdateArr = null;
            PropertyFilterUpdate filterUpdate = null;
            ObjectUpdate[] objUpdateArr = null;
            ObjectUpdate objUpdate = null;
            PropertyChange[] propChangeArrSetArr = null;
            PropertyChange propChange = null;
            int propChangeArrSetArrLen;
            int j;

            while (!reached)
            {
                // Each call passes the version from the previous update, so only changes after it
                // are returned; the loop keeps the merged values in endWaitProps and filterProps
                // across iterations.
                updateSet = mVimSvc.WaitForUpdates(mPropColRef, strVersion);
                strVersion = updateSet.version;

                if (updateSet == null || updateSet.filterSet == null)
                {
                    continue;
                }

                filterUpdateArr = updateSet.filterSet;
                filterUpdate = null;

                for (int fi = 0; fi < filterUpdateArr.GetLength(0); ++fi)
                {
                    filterUpdate = filterUpdateArr[fi];
                    objUpdateArr = filterUpdate.objectSet;
                    objUpdate = null;
                    propChangeArrSetArr = null;
                    int objUpdateArrLen = objUpdateArr.Length;

                    for (int oi = 0; oi < objUpdateArrLen; ++oi)
                    {
                        objUpdate = objUpdateArr[oi];

                        // Enter, modify and leave updates all carry a changeSet, and every change
                        // in it is merged into both value arrays.
                        if (objUpdate.kind == ObjectUpdateKind.enter ||
                                    objUpdate.kind == ObjectUpdateKind.modify ||
                                    objUpdate.kind == ObjectUpdateKind.leave)
                        {
                            propChangeArrSetArr = objUpdate.changeSet;
                            propChangeArrSetArrLen = propChangeArrSetArr.Length;

                            for (j = 0; j < propChangeArrSetArrLen; ++j)
                            {
                                propChange = propChangeArrSetArr[j];
                                UpdateValues(strEndWaitProps, endWaitProps, propChange);
                                UpdateValues(strFilterProps, filterProps, propChange);
                            }
                        }
                    }
                }
                Object expctdVal = null;

                // Checks each end property against its own list of accepted values. A property
                // that has not arrived yet is still null, so Equals returns false and waiting
                // continues.
                for (int chkObj = 0; chkObj < endWaitProps.Length && !reached; ++chkObj)
                {
                    int objExpValLen = objExpVals[chkObj].Length;
                    for (int pi = 0; pi < objExpValLen && !reached; ++pi)
                    {
                        expctdVal = objExpVals[chkObj][pi];
                        reached = expctdVal.Equals(endWaitProps[chkObj]) ? true : reached;
                    }
                }
                if (reached)
                {
                    break;
                }
            }

            mVimSvc.DestroyPropertyFilter(filterSpecRef);

            return filterProps;
        }

        /// <summary>
        /// Waits for a reconfiguration task to finish and returns "success" or an error message.
        /// The first array, "info.state" and "info.error", goes in as the returned properties, and
        /// "state" is the end property. Because UpdateValues matches by substring, the change
        /// "info.state" fills both the end slot and result[0], and the wait ends when it is success
        /// or error. Callers compare the result with the literal "success".
        /// </summary>
        private String WaitForTask(ManagedObjectReference mTaskObject)
        {
            PrintTrace("Contoso ENTERING: RDM::WaitForTask()");
            ManagedObjectReference taskMor = mTaskObject;
            Object[] result;
            String stateVal;
            String errorVal;

            String[] endPropStr = { "info.state", "info.error" };
            String[] filterPropStr = { "state" };
            result = WaitForValues(taskMor, endPropStr, filterPropStr, new Object[][] { new Object[] { TaskInfoState.success, TaskInfoState.error } });

            if (result[0].Equals(TaskInfoState.success))
            {
                PrintTrace("Contoso EXITING: RDM::WaitForTask(" + (int)output.PASSED + ")");
                return "success";
            }
            // On failure the task's info is read again, so the fault message reflects the server's
            // final TaskInfo; when the task carries no fault, the generic text is returned.
            TaskInfo info = (TaskInfo)GetDynamicProp(mTaskObject, "info");
            LocalizedMethodFault errorFault = info.error;
            String error = "Error Occured";

            if (errorFault != null)
            {
                error = errorFault.localizedMessage;
            }
            PrintTrace("Contoso EXITING: RDM::WaitForTask(" + (int)output.FAILED + ")");
            return error;
        }

        /// <summary>
        /// Writes the message as an Error entry to the Application log under the source
        /// SmProvider_RDM, creating that source first when it does not exist.
        /// </summary>
        private void EventLogEntry(String message)
        {
            String source = "SmProvider_RDM";
            String logType = "Application";
            if (!EventLog.SourceExists(source)) EventLog.CreateEventSource(source, logType);
            EventLog.WriteEntry(source, message, EventLogEntryType.Error);
        }
        /// <summary>
        /// Reads a single property, which may be a dotted path, of one managed object. It returns
        /// the value of the first property of the first object, or null when the reference is null
        /// or the server returns no object or property set.
        /// </summary>
        private Object GetDynamicProp(ManagedObjectReference mObjectRef, String propertyName)
        {
            ManagedObjectReference objmor = mObjectRef;

            ObjectContent[] objContent = GetObjectProps(null, objmor, new String[] { propertyName });
            Object propertyVal = null;

            if (objContent != null)
            {
                DynamicProperty[] dynPro = objContent[0].propSet;
                if (dynPro != null)
                {
                    Object dynPropVal = dynPro[0].val;

                    String dynPropValString = dynPropVal.GetType().FullName;
                    propertyVal = dynPropVal;
                }
            }
            return propertyVal;
        }
        /// <summary>
        /// Builds a one-object, one-type property filter and retrieves it in a single
        /// RetrieveProperties call. A null collector falls back to the service's property
        /// collector, which throws when no session is connected. A null or empty property list sets
        /// all to true, so every property of the object is retrieved.
        /// </summary>
        private ObjectContent[] GetObjectProps(ManagedObjectReference collector, ManagedObjectReference mObjectRef, String[] properties)
        {
            ManagedObjectReference pc = collector;

            if (mObjectRef == null)
            {
                return null;
            }

            if (pc == null)
            {
                pc = mSvcCon.propertyCollector;
            }

            PropertyFilterSpec spec = new PropertyFilterSpec();
            spec.propSet = new PropertySpec[1] { new PropertySpec () };
            spec.propSet[0].all = (properties == null || properties.Length == 0);
            spec.propSet[0].allSpecified = spec.propSet[0].all;
            spec.propSet[0].type = mObjectRef.type;
            spec.propSet[0].pathSet = properties;
            spec.objectSet = new ObjectSpec[1] { new ObjectSpec() };
            spec.objectSet[0].obj = mObjectRef;
            spec.objectSet[0].skip = false;

            PropertyFilterSpec[] fSpecArr = { spec };
            return mVimSvc.RetrieveProperties(pc, fSpecArr);
        }

        /// <summary>
        /// Like GetDynamicProp but returns the whole property set of the first object, which the
        /// callers index as element 0; it assumes the server returns at least one object.
        /// </summary>
        private DynamicProperty[] getDynamicProArray(ManagedObjectReference mObjectRef, String pName)
        {
            ManagedObjectReference mORef = mObjectRef;

            ObjectContent[] objContent = GetObjectProps(null, mORef, new String[] { pName });
            ObjectContent objContentVal = objContent[0];

            return objContentVal.propSet;
        }
        /// <summary>
        /// Installs CertPolicy as the process-wide certificate policy for ServicePointManager
        /// before any HTTPS request is made, and builds the ServiceInstance reference that
        /// RetrieveServiceContent needs.
        /// </summary>
        private void CreateServiceRef(String serviceRefValue)
        {
            System.Net.ServicePointManager.CertificatePolicy = new CertPolicy();
            mSvcRef = new ManagedObjectReference();
            mSvcRef.type = "ServiceInstance";
            mSvcRef.Value = serviceRefValue;
        }
        /// <summary>
        /// Replaces any existing session. The cookie container keeps the session cookie from Login,
        /// so later calls on mVimSvc are authenticated. Login is attempted only when the service
        /// content reports a session manager.
        /// </summary>
        private void Connect(String url, String username, String password)
        {
            if (mVimSvc != null)
            {
                Disconnect();
            }

            mVimSvc = new VimService();
            mVimSvc.Url = url;
            mVimSvc.CookieContainer = new System.Net.CookieContainer();
            mSvcCon = mVimSvc.RetrieveServiceContent(mSvcRef);
            mPropColRef = mSvcCon.propertyCollector;
            mRootFolRef = mSvcCon.rootFolder;
            if (mSvcCon.sessionManager != null)
            {
                mVimSvc.Login(mSvcCon.sessionManager, username, password, null);
            }
        }

        /// <summary>
        /// Logs out and drops the service and its content; afterwards every property read throws
        /// until Connect runs again.
        /// </summary>
        private void Disconnect()
        {
            if (mVimSvc != null)
            {
                mVimSvc.Logout(mSvcCon.sessionManager);
                mVimSvc.Dispose();
                mVimSvc = null;
                mSvcCon = null;
            }
        }

        /// <summary>
        /// Treats the session as live only if the host's parent can be read. Before ConnectToESX,
        /// mHostRef is null and the read returns null; after Disconnect the read throws. Both cases
        /// give false.
        /// </summary>
        private bool IsSessionActive()
        {
            bool isActive = true;
            try
            {
                ManagedObjectReference host = (ManagedObjectReference)GetDynamicProp(mHostRef, "parent");
                if (host == null)
                {
                    isActive = false;
                }
            }
            catch (System.Exception)
            {
                isActive = false;
            }
            return isActive;
        }

        // Return codes
        private enum output
        {
            PASSED,
            FAILED,
            INCORRECT_PARAMETERS,
            CONNECTION_FAILED,
            GETTING_VIRTUAL_MACHINE_OBJECT_FAILED,
            GETTING_VIRTUAL_MACHINE_PARENT_OBJECT_FAILED,
            DATACENTER_OBJECT_NULL,
            HOST_IS_NULL,
            GETTING_LUN_INFORMATION_FAILED,
            UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS,
            UNABLE_TO_GET_THE_DISK_PATH_INFORMATION,
            GETTING_STORAGESYSTEM_OBJECT_FAILED,
            GETTING_DISK_INFORMATION_FAILED,
            UNKNOWN_EXCEPTION,
			GETTING_UNIT_NUMBER_FAILED,
        }

        /// <summary>
        /// This method connects to the host.
        /// This method will be invoked ahead of all the other methods.
        /// </summary>
        public int ConnectToESX(String ipAddress, String port, String protocol, String userName, String password)
        {
            PrintTrace("Contoso ENTERING: RDM::ConnectToESX()");
            try
            {
                protocol = ((protocol != null) && !protocol.Equals(string.Empty)) ? protocol.ToLower() : "https";
                if (!(protocol.Equals("http") || protocol.Equals("https")))
                    protocol = "https";

                port = (port != null && !port.Trim().Equals(string.Empty)) ? port : "443";

                String urlString = protocol + "://" + ipAddress + ":" + port + "/sdk";

                CreateServiceRef("ServiceInstance");

                try
                {
                    Connect(urlString, userName, password);
                }
                catch (SoapException)
                {
                    PrintTrace("Contoso ERROR: ESX parameters are incorect");
                    PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + output.INCORRECT_PARAMETERS + ")");
                    return (int)output.INCORRECT_PARAMETERS;
                }
                catch (Exception e)
                {
                    EventLogEntry(e.Message);
                    PrintTrace("Contoso ERROR: Connection failed to establish");
                    PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + output.CONNECTION_FAILED + ")");
                    return (int)output.CONNECTION_FAILED;
                }

                // Finds this machine's own VM by searching virtual machines for the first IPv4 or
                // IPv6 address that the local host name resolves to, across the whole inventory
                // because the datacenter argument is null.
                String hostName = System.Net.Dns.GetHostName();
                String IPAddr = System.Net.Dns.GetHostByName(hostName).AddressList[0].ToString();
                mVMObjectRef = mVimSvc.FindByIp(mSvcCon.searchIndex, null, IPAddr, true);

                if (mVMObjectRef == null)
                {
                    PrintTrace("Contoso ERROR: Failed to get virtual machine object");
                    PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + (int)output.GETTING_VIRTUAL_MACHINE_OBJECT_FAILED + ")");
                    return (int)output.GETTING_VIRTUAL_MACHINE_OBJECT_FAILED;
                }

                // Walks two levels up from the VM: its parent, then that object's parent, which is
                // kept as the datacenter used to scope the host search below.
                mVMParentRef = (ManagedObjectReference)GetDynamicProp(mVMObjectRef, "parent");
                if (mVMParentRef == null)
                {
                    PrintTrace("Contoso ERROR: Failed to get virtual machine object");
                    PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + (int)output.GETTING_VIRTUAL_MACHINE_PARENT_OBJECT_FAILED + ")");
                    return (int)output.GETTING_VIRTUAL_MACHINE_PARENT_OBJECT_FAILED;
                }

                mDataCenterRef = (ManagedObjectReference)GetDynamicProp(mVMParentRef, "parent");
                if (mDataCenterRef == null)
                {
                    PrintTrace("Contoso ERROR: Failed to get dataCenter objects");
                    PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + (int)output.DATACENTER_OBJECT_NULL + ")");
                    return (int)output.DATACENTER_OBJECT_NULL;
                }

                mSearchIndexRef = new ManagedObjectReference();
                mSearchIndexRef = mSvcCon.searchIndex;
                DatastoreEvent eventObj = new DatastoreEvent();

                // Looks up the host by the address the caller passed, searching hosts rather than
                // VMs within the datacenter.
                mHostRef = mVimSvc.FindByIp(mSearchIndexRef, mDataCenterRef, ipAddress, false);

                if (mHostRef == null)
                {
                    PrintTrace("Contoso ERROR: Host object reference is NULL");
                    PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + (int)output.HOST_IS_NULL + ")");
                    return (int)output.HOST_IS_NULL;
                }

                PrintTrace("Contoso INFORM: Connection establish successfully");
                PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + (int)output.PASSED + ")");
                return (int)output.PASSED;
            }
            catch (Exception e)
            {
                EventLogEntry(e.Message);

                PrintTrace("Contoso EXITING: RDM::ConnectToESX(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }
        }

        /// <summary>
        /// This method provides the host name of a vmware host.
        /// </summary>
        public String GetHostName(String ipAddress, String port, String protocol, String userName, String password)
        {
            PrintTrace("Contoso ENTERING: RDM::GetHostName()");
            try
            {
                if (!IsSessionActive())
                {
                    int rc = ConnectToESX(ipAddress, port, protocol, userName, password);
                    if (rc != (int)output.PASSED)
                    {
                        EventLogEntry("Reconnection failed to establish. Restart the provider and retry the operation");
                        PrintTrace("Contoso INFORM: Reconnection failed to establish");
                        PrintTrace("Contoso EXITING: RDM::GetHostName(" + (int)output.FAILED + ")");
                        return null;
                    }
                }

                ManagedObjectReference server = (ManagedObjectReference)GetDynamicProp(mHostRef, "parent");
                if (server == null)
                {
                    PrintTrace("Contoso ERROR: Server object reference not found");
                    PrintTrace("Contoso EXITING: RDM::GetHostName(" + (int)output.FAILED + ")");
                    return null;
                }

                String serverName = (String)GetDynamicProp(server, "name");
                if (serverName == null)
                {
                    PrintTrace("Contoso INFORM: Host name is NULL");
                    PrintTrace("Contoso EXITING: RDM::GetHostName(" + (int)output.FAILED + ")");
                    return null;
                }

                PrintTrace("Contoso INFORM: Host name  is" + serverName);
                PrintTrace("Contoso EXITING: RDM::GetHostName(" + (int)output.PASSED + ")");

                return serverName;
            }
            catch (Exception e)
            {
                EventLogEntry(e.Message);

                PrintTrace("Contoso EXITING: RDM::GetHostName(" + (int)output.FAILED + ")");
                return null;
            }
        }

        /// <summary>
        /// This method performs the rescan operation
        /// </summary>
        public int ReScan(String ipAddress, String port, String protocol, String userName, String password)
        {
            PrintTrace("Contoso ENTERING: RDM::ReScan()");
            try
            {
                if (!IsSessionActive())
                {
                    int rc = ConnectToESX(ipAddress, port, protocol, userName, password);
                    if (rc != (int)output.PASSED)
                    {
                        PrintTrace("Contoso INFORM: Connection failed to establish");
                        PrintTrace("Contoso EXITING: RDM::ReScan(" + rc + ")");
                        return rc;
                    }
                }

                ManagedObjectReference mObject = (ManagedObjectReference)GetDynamicProp(mHostRef, "configManager.storageSystem");
                if (mObject == null)
                {
                    PrintTrace("Contoso ERROR: Storage subsystem  object reference not found");
                    PrintTrace("Contoso EXITING: RDM::ReScan(" + (int)output.GETTING_STORAGESYSTEM_OBJECT_FAILED + ")");
                    return (int)output.GETTING_STORAGESYSTEM_OBJECT_FAILED;
                }

                mVimSvc.RescanAllHba(mObject);

                PrintTrace("Contoso INFORM: ReScan successfull");
                PrintTrace("Contoso EXITING: RDM::ReScan(" + (int)output.PASSED + ")");

                return (int)output.PASSED;
            }
            catch (Exception e)
            {
                EventLogEntry(e.Message);

                PrintTrace("Contoso EXITING: RDM::ReScan(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }
        }

        /// <summary>
        /// This method create a new RDM disk.
        /// </summary>
        public int CreateRDM(String ipAddress, String port, String protocol, String userName, String password, String lunID)
        {
            PrintTrace("Contoso ENTERING: RDM::CreateRDM()");
            int rc;

            try
            {
            if (!IsSessionActive())
            {
                rc = ConnectToESX(ipAddress, port, protocol, userName, password);
                if (rc != (int)output.PASSED)
                {
                    EventLogEntry("Reconnection failed to establish. Restart the provider and retry the operation");
                    PrintTrace("Contoso INFORM: Reconnection failed to establish");
                    PrintTrace("Contoso EXITING: RDM::CreateRDM(" + rc + ")");
                    return rc;
                }
            }

            // Reads the host's full SCSI LUN list; element 0 of the property set holds the ScsiLun
            // array.
            DynamicProperty[] dynPropArr = getDynamicProArray(mHostRef, "config.storageDevice.scsiLun");
            if (dynPropArr == null)
            {
                PrintTrace("Contoso ERROR: Storage Device object reference not found");
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.GETTING_LUN_INFORMATION_FAILED + ")");
                return (int)output.GETTING_LUN_INFORMATION_FAILED;
            }
            try
            {
                ScsiLun[] hsdArr = (ScsiLun[])dynPropArr[0].val;
                int hsdLen = hsdArr.Length;
                scsiNewLun = null;

                if (hsdArr != null && hsdLen > 0)
                {
                    for (int lc = 0; lc < hsdLen; ++lc)
                    {
                        string str = hsdArr[lc].canonicalName;
                        // Matches case-insensitively on the canonical name with an "naa." prefix,
                        // so lunID "ABC" matches canonicalName "naa.abc".
                        if (hsdArr[lc].canonicalName.ToLower().Equals("naa." + lunID.ToLower()))
                        {
                            scsiNewLun = hsdArr[lc];
                            // Converts the capacity to KB: 1024 / blockSize gives blocks per KB.
                            // With blockSize 512 the divisor is 2, so 2,097,152 blocks give
                            // 1,048,576 KB.
                            lSize = ((HostScsiDisk)scsiNewLun).capacity.block / (1024 / ((HostScsiDisk)scsiNewLun).capacity.blockSize);
                            break;
                        }
                    }
                }
                // A LUN without a device name cannot be used for the mapping backing, so it counts
                // as not found.
                if (scsiNewLun == null || scsiNewLun.deviceName == null)
                {
                    PrintTrace("Contoso ERROR: Unable to get LUN information");
                    PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.GETTING_LUN_INFORMATION_FAILED + ")");
                    return (int)output.GETTING_LUN_INFORMATION_FAILED;
                }
            }
            catch (Exception e)
            {
                EventLogEntry(e.Message);
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }

            VirtualMachineConfigInfo vmConfig = (VirtualMachineConfigInfo)GetDynamicProp(mVMObjectRef, "config");
            if (vmConfig == null)
            {
                PrintTrace("Contoso ERROR: Unable to get Config virtual machine");
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS + ")");
                return (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS;
            }

            VirtualDevice[] vmDevices = vmConfig.hardware.device;
            if (vmDevices == null)
            {
                PrintTrace("Contoso ERROR:  Drice object reference not found");
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS + ")");
                return (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS;
            }

            Int32 busNum = 0;
            Int32[] virDev = null;
            int virLen = -1;
            int vmDevicesLen = vmDevices.Length;
            Int64 unitPath = 0;
            int curVal = 0;

            List<int> listLsiController = new List<int>();
            List<int> freeLsiController = new List<int>();

            bool isSAS = false;
            int reqSCSIController = -1; // -1 indicates need to create new      
            String scsiLun = null;

            //Get the free controller
            for (int i = 0; i < maxSCSIAdapter; ++i)
            {
                bool isFree = false;
                for (int j = 0; j < vmDevicesLen; ++j)
                {
                    if (vmDevices[j].deviceInfo.label.ToLower().Equals("scsi controller " + i))
                    {
                        // If any existing controller reports the summary "lsi logic sas", a
                        // controller added later will also be a SAS controller.
                        if (vmDevices[j].deviceInfo.summary.ToLower().Equals("lsi logic sas"))
                        {
                            PrintTrace("Contoso INFO: the SCSI controller type is SAS");
                            isSAS = true;
                        }
                       
                        listLsiController.Add(i);
                        isFree = true;
                        break;
                    }
                }
                if (!isFree)
                    freeLsiController.Add(i);
            }

            //Get the next free position
            
            foreach (Int32 lscont in listLsiController)
            {
                for (int i = 0; i < vmDevicesLen; ++i)
                {
                    if (vmDevices[i].deviceInfo.label.ToLower().Equals("scsi controller " + lscont))
                    {
                        busNum = vmDevices[i].key;
                        virDev = ((VirtualController)vmDevices[i]).device;

                        if (virDev == null)
                        {
                            virLen = 0;
                            break;
                        }

                        virLen = virDev.Length;
                        break;
                    }
                }

                // These counters start again for each controller; reqSCSIController ends as -1 if
                // the last controller visited has no free unit.
                List<int> usedUnitNumbers = new List<int>();

                reqSCSIController = -1;
                unitPath = 0;
                int curUnitVal = 0;
                int incVal = 0;

                try
                {
                    reqSCSIController = -1;
                    if (virDev != null)
                    {
                        for (int i = 0; i < vmDevicesLen; ++i)
                        {
                            for (int j = 0; j < virLen; ++j)
                            {
                                // Collects the unit numbers of the devices attached to this
                                // controller. scsiLun keeps the backing file name of the last such
                                // device, which later provides the folder and base name for the
                                // mapping file.
                                if (vmDevices[i].key.Equals(virDev[j]))
                                {
                                    usedUnitNumbers.Add(vmDevices[i].unitNumber);
                                    scsiLun = ((VirtualDeviceFileBackingInfo)vmDevices[i].backing).fileName;
                                    break;
                                }
                            }
                        }
                        usedUnitNumbers.Sort();
                        curUnitVal = 0;
                        incVal = 0;
                        // Walks the sorted unit numbers for the lowest gap, stepping over unit 7.
                        // For used units 0 to 6 and 8: unitPath reaches 7 after 6; at 8 the first
                        // test moves it to 8, and the match moves it to 9, so unit 9 is chosen.
                        // For used units 0 and 2 the walk stops at 1. incVal counts the numbers
                        // examined, including the one that ended the walk.
                        foreach (Int32 num in usedUnitNumbers)
                        {
                            incVal += 1;
                            if (num == 8 && unitPath == adapterSlot)
                            {
                                unitPath += 1;
                            }
                            if (unitPath == num || unitPath == adapterSlot)
                            {
                                unitPath += 1;
                            }
                            else
                            {
                                break;
                            }

                        }
                    }
                    // Covers a walk that stopped exactly at unit 7. For used units 0 to 6, the
                    // loop ends with unitPath at 7, and this moves it to 8.
                    if (unitPath == adapterSlot)
                        unitPath += 1;
                    // Despite its name, reqSCSIController holds the chosen unit number; a
                    // controller whose walk reaches 16 has no free unit, and the search moves to
                    // the next controller.
                    if (unitPath < maxDisk)
                    {
                        reqSCSIController = (int)unitPath;
                        curVal += incVal;
                        break;
                    }
                    curVal += incVal;
                }
                catch (Exception e)
                {
                    EventLogEntry(e.Message);
                    PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNKNOWN_EXCEPTION + ")");
                    return (int)output.UNKNOWN_EXCEPTION;
                }
            }
            // A new controller is added when curVal, the total of numbers examined, is at least 15
            // per existing controller and at most 60. For one full controller with units 0 to 6
            // and 8 to 15, the walk examines 15 numbers and reaches 16, so curVal is 15 and a
            // controller is added. With 14 disks, unit 15 is found, curVal is 14, and none is
            // added.
            if (!(curVal < (listLsiController.Count * (maxDisk - 1)) || curVal > (maxDisk * maxSCSIAdapter - 4)))
            {
            // Create New Adaptor
			// Get the Bus Number for the adapter
			VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();
			VirtualDeviceConfigSpec[] vmDevceConfgSpecArr = new VirtualDeviceConfigSpec[1];
			// Temporary key for the controller being added. The server assigns the real key, so
			// the controller's key is read back by its label after the task completes.
			Int32 newBusKey = 999;
			
			VirtualDeviceConfigSpec virDevConfigSpec = new VirtualDeviceConfigSpec();
			virDevConfigSpec.operation = VirtualDeviceConfigSpecOperation.add;
			virDevConfigSpec.operationSpecified = true;
			if (isSAS)
			{
				VirtualLsiLogicSASController virLsiSAS = new VirtualLsiLogicSASController();
				virLsiSAS.key = newBusKey;
				// Uses the lowest unused controller number as the bus number, so the new
				// controller gets the label "scsi controller N" that the lookup below searches
				// for.
				virLsiSAS.busNumber = freeLsiController[0];
				virLsiSAS.sharedBus = VirtualSCSISharing.noSharing;
				
				virDevConfigSpec.device = virLsiSAS;
				vmDevceConfgSpecArr[0] = virDevConfigSpec;
				vmConfigSpec.deviceChange = vmDevceConfgSpecArr;
			} else
			{
				VirtualLsiLogicController virLsiLogic = new VirtualLsiLogicController();
				virLsiLogic.key = newBusKey;
				virLsiLogic.busNumber = freeLsiController[0]; 
				virLsiLogic.sharedBus = VirtualSCSISharing.noSharing;
				
				virDevConfigSpec.device = virLsiLogic;
				vmDevceConfgSpecArr[0] = virDevConfigSpec;
				vmConfigSpec.deviceChange = vmDevceConfgSpecArr;
			}
			String reConfigRC = null;
			ManagedObjectReference addAdapterTask;
			addAdapterTask = mVimSvc.ReconfigVM_Task(mVMObjectRef, vmConfigSpec);
			// The controller must exist before the disk is added, since the disk's controllerKey
			// has to be the server-assigned key.
			reConfigRC = WaitForTask(addAdapterTask);
			if (!reConfigRC.Equals("success"))
			{
				PrintTrace("Contoso ERROR: Unable to reconfigure virtual machine");
				PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.FAILED + ")");
				return (int)output.FAILED;
			}

			// Get the Virtual Device
			VirtualMachineConfigInfo newVMConfig = (VirtualMachineConfigInfo)GetDynamicProp(mVMObjectRef, "config");
			if (newVMConfig == null)
			{
				PrintTrace("Contoso ERROR: Unable to get Config virtual machine");
				PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS + ")");
				return (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS;
			}

			VirtualDevice[] newVmDevices = newVMConfig.hardware.device;
			if (newVmDevices == null)
			{
				PrintTrace("Contoso ERROR:  Drice object reference not found");
				PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS + ")");
				return (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS;
			}
			
			// Re-reads the configuration to find the new controller's real key, matching the label
			// for the bus number just used.
			for (int i = 0; i < newVmDevices.Length; ++i)
			{
				if(newVmDevices[i].deviceInfo.label.ToLower().Equals("scsi controller " + freeLsiController[0]))
				{
					busNum = newVmDevices[i].key;
					break;
				}
			}
			
			// A freshly added controller has no devices, so the disk takes unit 0.
			reqSCSIController = 0;
			}
            if (reqSCSIController == -1)
            {
                EventLogEntry("Unable to create any new SCSI Controller adapter, as the maximum value is reached.");
                PrintTrace("Contoso ERROR: Unable to create any new SCSI Controller adapter, as the maximum value is reached.");
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.GETTING_UNIT_NUMBER_FAILED + ")");
                return (int)output.GETTING_UNIT_NUMBER_FAILED;
            }

            //Construct name
            if (scsiLun == null)
                scsiLun = (String)GetDynamicProp(mVMObjectRef, "config.files.vmPathName");
            // Builds the mapping file name from the part after the last "/", cut at its first ".",
            // plus the unit number. For "[ds1] vm1/vm1.vmx" and unit 9, diskName is "vm1_9.vmdk"
            // and the file becomes "[ds1] vm1/vm1_9.vmdk".
            String diskName = scsiLun.Substring(scsiLun.LastIndexOf("/") + 1);
            diskName = diskName.Substring(0, diskName.IndexOf(".")) + "_" + reqSCSIController + ".vmdk";

            VirtualDisk vDisk = new VirtualDisk();
            VirtualDiskRawDiskMappingVer1BackingInfo rawMapInfo = new VirtualDiskRawDiskMappingVer1BackingInfo();

            VirtualMachineConfigSpec vmConfigSpec2 = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec[] vmDevceConfgSpecArr2 = new VirtualDeviceConfigSpec[1];
            VirtualDeviceConfigSpec virDevConfigSpec2 = new VirtualDeviceConfigSpec();
            virDevConfigSpec2.operation = VirtualDeviceConfigSpecOperation.add;
            // The create file operation makes the server write the mapping file named in the
            // backing; the backing's device name ties the file to the found LUN.
            virDevConfigSpec2.fileOperation = VirtualDeviceConfigSpecFileOperation.create;
            virDevConfigSpec2.fileOperationSpecified = true;
            virDevConfigSpec2.operationSpecified = true;
            // The mapping uses physical compatibility mode with the independent-persistent disk
            // mode, both given as the string values the service accepts.
            rawMapInfo.compatibilityMode = "physicalMode";
            rawMapInfo.deviceName = scsiNewLun.deviceName;
            rawMapInfo.diskMode = "independent_persistent";
            rawMapInfo.fileName = scsiLun.Split('/')[0] + "/" + diskName;
            vDisk.backing = rawMapInfo;

            VirtualDeviceConnectInfo vInfo = new VirtualDeviceConnectInfo();
            vInfo.allowGuestControl = true;
            vInfo.connected = true;
            vInfo.startConnected = true;

            vDisk.controllerKey = busNum;
            vDisk.controllerKeySpecified = true;
            // Negative temporary key for the new disk; the server replaces it when the device is
            // added.
            vDisk.key = -999;
            vDisk.unitNumber = reqSCSIController;
            vDisk.unitNumberSpecified = true;
            vDisk.capacityInKB = lSize;

            virDevConfigSpec2.device = vDisk;
            vmDevceConfgSpecArr2[0] = virDevConfigSpec2;
            vmConfigSpec2.deviceChange = vmDevceConfgSpecArr2;

            String reConfigRC1 = null;
            ManagedObjectReference addDiskTask;

            addDiskTask = mVimSvc.ReconfigVM_Task(mVMObjectRef, vmConfigSpec2);
            reConfigRC1 = WaitForTask(addDiskTask);
            if (!reConfigRC1.Equals("success"))
            {
                EventLogEntry("Unable to reconfigure virtual machine");
                PrintTrace("Contoso ERROR: Unable to reconfigure virtual machine");
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.FAILED + ")");
                return (int)output.FAILED;
            }

            // Logs out after success, so the next call fails IsSessionActive and reconnects. The
            // early returns above skip this and leave the session open.
            Disconnect();
            }
            catch (SoapException e)
            {
                EventLogEntry(e.Message);
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }
            catch (Exception e)
            {
                EventLogEntry(e.Message);
                PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }
            PrintTrace("Contoso EXITING: RDM::CreateRDM(" + (int)output.PASSED + ")");
            return (int)output.PASSED;
        }

        /// <summary>
        /// This method removes a RDM Disk
        /// </summary>
        public int RemoveRDM(String ipAddress, String port, String protocol, String userName, String password, String lunID)
        {
            PrintTrace("Contoso ENTERING: RDM::RemoveRDM()");
            int rc;

            try
            {
            if (!IsSessionActive())
            {
                rc = ConnectToESX(ipAddress, port, protocol, userName, password);
                if (rc != (int)output.PASSED)
                {
                    EventLogEntry("Reconnection failed to establish. Restart the provider and retry the operation");
                    PrintTrace("Contoso INFORM: Connection failed to establish");
                    PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + rc + ")");
                    return rc;
                }
            }

            DynamicProperty[] dynPropArr = getDynamicProArray(mHostRef, "config.storageDevice.scsiLun");
            if (dynPropArr == null)
            {
                PrintTrace("Contoso ERROR: LUN object reference not found");
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.GETTING_LUN_INFORMATION_FAILED + ")");
                return (int)output.GETTING_LUN_INFORMATION_FAILED;
            }
            try
            {
                ScsiLun[] hsdArr = (ScsiLun[])dynPropArr[0].val;
                int hsdLen = hsdArr.Length;
                scsiNewLun = null;

                if (hsdArr != null && hsdLen > 0)
                {
                    for (int lc = 0; lc < hsdLen; ++lc)
                    {
                        string str = hsdArr[lc].canonicalName;
                        if (hsdArr[lc].canonicalName.ToLower().Equals("naa." + lunID.ToLower()))
                        {
                            scsiNewLun = hsdArr[lc];
                            break;
                        }
                    }
                }
                if (scsiNewLun == null || scsiNewLun.deviceName == null)
                {
                    PrintTrace("Contoso ERROR: Unable to get LUN Information");
                    PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.GETTING_LUN_INFORMATION_FAILED + ")");
                    return (int)output.GETTING_LUN_INFORMATION_FAILED;
                }
            }
            catch (Exception e)
            {
                EventLogEntry(e.Message);
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }

            VirtualMachineConfigInfo vmConfig = (VirtualMachineConfigInfo)GetDynamicProp(mVMObjectRef, "config");
            if (vmConfig == null)
            {
                PrintTrace("Contoso ERROR: Unable to get Config virtual machine");
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS + ")");
                return (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS;
            }

            VirtualDevice[] vmDevices = vmConfig.hardware.device;
            if (vmDevices == null)
            {
                PrintTrace("Contoso ERROR:  Drice object reference not found");
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS + ")");
                return (int)output.UNABLE_TO_GET_THE_HARD_DRIVE_DETAILS;
            }

            bool busEmpty = false;
            Int32 busNum = 0;
            Int32[] virDev = null;
            int virLen = 2;
            int vmDevicesLen = vmDevices.Length;
            bool found = false;
            VirtualDisk virtualDisk = null;

            // Searches controllers 0 to 3 for an attached device whose backing is a raw disk
            // mapping with the LUN's uuid. Empty controllers are skipped. The inner break leaves
            // only the device loop, so when several disks match, the last one scanned is removed.
            for (int vmc = 0; vmc < maxSCSIAdapter; ++vmc)
            {
                busEmpty = false;
                for (int i = 0; i < vmDevicesLen; ++i)
                {
                    if (vmDevices[i].deviceInfo.label.ToLower().Equals("scsi controller " + vmc))
                    {
                        busNum = vmDevices[i].key;
                        virDev = ((VirtualController)vmDevices[i]).device;

                        if (virDev == null)
                        {
                            virLen = 0;
                            busEmpty = true;
                            break;
                        }
                        found = true;
                        virLen = virDev.Length;
                        break;
                    }
                }
                if (busEmpty)
                {
                    continue;
                }

                if (found && !busEmpty)
                {
                    for (int i = 0; i < vmDevicesLen; ++i)
                    {
                        for (int vd = 0; vd < virLen; ++vd)
                        {
                            if (vmDevices[i].key.Equals(virDev[vd]))
                            {
                                object backingObj = new Object();
                                backingObj = vmDevices[i].backing;

                                // Checks the backing type by its type name before the cast;
                                // ToString on these data objects yields the full type name, so a
                                // non-mapping backing is never cast.
                                if (backingObj.ToString().Equals("Vim25Api.VirtualDiskRawDiskMappingVer1BackingInfo"))
                                {
                                    if (((VirtualDiskRawDiskMappingVer1BackingInfo)vmDevices[i].backing).lunUuid.Equals(scsiNewLun.uuid))
                                    {
                                        virtualDisk = (VirtualDisk)vmDevices[i];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (virtualDisk == null)
            {
                PrintTrace("Contoso ERROR: Unable to get Virtual disk information");
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.GETTING_DISK_INFORMATION_FAILED + ")");
                return (int)output.GETTING_DISK_INFORMATION_FAILED;
            }

            VirtualDeviceConfigSpec virDevConfigSpec = new VirtualDeviceConfigSpec();
            VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec[] vmDevceConfgSpecArr = new VirtualDeviceConfigSpec[1];
            virDevConfigSpec.operation = VirtualDeviceConfigSpecOperation.remove;
            virDevConfigSpec.operationSpecified = true;
            // The destroy file operation deletes the mapping file as well as detaching the disk;
            // the LUN itself is only unmapped.
            virDevConfigSpec.fileOperation = VirtualDeviceConfigSpecFileOperation.destroy;
            virDevConfigSpec.fileOperationSpecified = true;
            virDevConfigSpec.device = virtualDisk;
            vmDevceConfgSpecArr[0] = virDevConfigSpec;
            vmConfigSpec.deviceChange = vmDevceConfgSpecArr;

            String reConfigValue = null;
            ManagedObjectReference removeDiskTask;

            removeDiskTask = mVimSvc.ReconfigVM_Task(mVMObjectRef, vmConfigSpec);
            reConfigValue = WaitForTask(removeDiskTask);
            if (!reConfigValue.Equals("success"))
            {
                PrintTrace("Contoso ERROR: Unable to reconfigure Virtual machine");
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.FAILED + ")");
                return (int)output.FAILED;
            }

            // As in CreateRDM, logs out on success only, forcing a reconnect on the next call.
            Disconnect();
            }
            catch (SoapException e)
            {
                EventLogEntry(e.Message);
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }
            catch (Exception e)
            {
                EventLogEntry(e.Message);
                PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.UNKNOWN_EXCEPTION + ")");
                return (int)output.UNKNOWN_EXCEPTION;
            }
            PrintTrace("Contoso EXITING: RDM::RemoveRDM(" + (int)output.PASSED + ")");
            return (int)output.PASSED;
        }
        /// <summary>
        /// Empty entry point; all work happens through the COM-exposed instance methods.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
        }
    }
}

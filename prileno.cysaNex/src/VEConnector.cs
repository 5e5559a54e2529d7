/*
 * Abstract base for connectors that drive a virtualization environment, with MyType choosing
 * between VMware, Microsoft or a default. Subclasses implement the abstract members that connect,
 * read inventory and run power operations. The base supplies connect wrappers that store the
 * connected VirtualEnvironment, lazily built string resources, disposal that disconnects, and
 * protected helpers that raise events. The expected order is construct, ConnectEnvironment, run
 * operations, then Dispose, which calls DisconnectEnvironment once. Some events are instance
 * events and some are static: a static event has one subscriber list shared by every connector.
 */
namespace prileno.cysaNex
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Resources;
    using System.Threading;

    public abstract class VEConnector : IDisposable
    {
        /// <summary>
        /// Instance event: a handler added here hears only this connector, and
        /// EventCancelTaskComplete raises it.
        /// </summary>
        public event CancelTaskCompleteEventHandler CancelTaskComplete;

        /// <summary>
        /// Static event: a handler added once hears every connector of every subclass, so the raise
        /// helpers pass a VirtualEnvironmentType to tell the sources apart.
        /// </summary>
        public static event CancelTaskErrorOccurredEventHandler CancelTaskErrorOccurred;

        public static event CloneVMTaskCompleteEventHandler CloneVMTaskComplete;

        public static event CloneVMTaskIdentifierEventHandler CloneVMTaskIdentifier;

        public static event CreateVMTaskCompleteEventHandler CreateVMTaskComplete;

        public event CreateVMTaskIdentifierEventHandler CreateVMTaskIdentifier;

        public static event ObjectChildCountEventHandler ObjectChildCount;

        public static event ObjectChildDeletedEventHandler ObjectChildDeleted;

        public event PermissionMissingEventHandler PermissionMissing;

        public static event RefreshChildPropertiesEventHandler RefreshChildProperties;

        public static event RefreshVMPowerStatusEventHandler RefreshVMPowerStatus;

        public event StepReadObjectChildsEventHandler StepReadObjectChilds;

        public static event TaskErrorOccurredEventHandler TaskErrorOccurred;

        public static event TaskMonitoringTimeoutOccurredEventHandler TaskMonitoringTimeoutOccurred;

        protected bool m_bSendEvents;
        /// <summary>
        /// The three resource managers are created on first use by EnvironmentSpecificStrings, one
        /// per environment kind, and then reused for the life of the connector.
        /// </summary>
        private ResourceManager m_resMain;
        private ResourceManager m_resESX;
        private ResourceManager m_resMSH;
        public string ConnectedAddress;
        /// <summary>
        /// Backing field for ConnectedVersion; the base only reads and writes it through that
        /// property.
        /// </summary>
        protected VirtualEnvironmentVersion m_intVersion;
        protected bool m_disposedValue;
        /// <summary>
        /// The environment this connector treats as current: the parameterless ConnectEnvironment
        /// reads its ServerAddress, and the connect overloads replace it as described on each.
        /// </summary>
        protected VirtualEnvironment m_clsEnvironment;
        protected List<string> m_lstNoSupProps;
        /// <summary>
        /// Created lazily by NotSupportedVEFunctions; it stays null until that getter runs or a
        /// subclass assigns it.
        /// </summary>
        protected List<VEFunctions> m_lstNoSupFunctions;
        protected Dictionary<string, VirtualMachine> m_ChildList;
        /// <summary>
        /// Captured from the constructing thread, so it keeps that thread's UI culture even when
        /// later work runs on another thread.
        /// </summary>
        protected CultureInfo m_UICulture;
        protected static bool s_bSendEvents = true;
        /// <summary>
        /// Static, so one value is shared by all connectors, and each write overwrites what any
        /// other connector stored.
        /// </summary>
        public static string LastErrorDescription = string.Empty;

        /// <summary>
        /// Subclasses return their kind here; EnvironmentSpecificStrings switches on it to pick a
        /// resource set.
        /// </summary>
        public abstract VirtualEnvironmentType MyType { get; }

        public VirtualEnvironmentVersion ConnectedVersion
        {
            get { return this.m_intVersion; }
            set { this.m_intVersion = value; }
        }

        /// <summary>
        /// Each resource base name is loaded from the assembly named cysaNexResources when its
        /// manager is first created. For example, a VMware connector builds m_resESX on the first
        /// call and returns that same instance afterwards. Any MyType other than VMware or
        /// Microsoft falls to the default branch and gets the main string resources.
        /// </summary>
        protected ResourceManager EnvironmentSpecificStrings
        {
            get
            {
                switch (MyType)
                {
                    case VirtualEnvironmentType.VMware:
                        if (m_resESX == null)
                        {
                            m_resESX = new ResourceManager("prileno.cysaNexResources.ESXStringResources", System.Reflection.Assembly.Load("cysaNexResources"));
                        }
                        return m_resESX;

                    case VirtualEnvironmentType.Microsoft:
                        if (m_resMSH == null)
                        {
                            m_resMSH = new ResourceManager("prileno.cysaNexResources.MSHStringResources", System.Reflection.Assembly.Load("cysaNexResources"));
                        }
                        return m_resMSH;

                    default:
                        if (m_resMain == null)
                        {
                            m_resMain = new ResourceManager("prileno.cysaNexResources.MainStringResources", System.Reflection.Assembly.Load("cysaNexResources"));
                        }
                        return m_resMain;
                }
            }
        }

        /// <summary>
        /// Returns the same list instance on every call, so a caller that adds to the result
        /// changes what later callers see. It is empty until something adds to it, and subclasses
        /// may override the getter.
        /// </summary>
        public virtual List<VEFunctions> NotSupportedVEFunctions
        {
            get
            {
                if (m_lstNoSupFunctions == null)
                {
                    m_lstNoSupFunctions = new List<VEFunctions>();
                }
                return m_lstNoSupFunctions;
            }
        }

        public abstract bool CheckEnvironmentSettings(VirtualEnvironment environment);
        protected abstract bool CheckEntityPermissions(string PermissionName, VEStructureItem Entity);
        /// <summary>
        /// The real connection step that subclasses implement; the three public connect overloads
        /// call it, and the parameterless one reaches it through the overload taking a
        /// VirtualEnvironment.
        /// </summary>
        protected abstract bool ConnectTheEnvironment(VirtualEnvironment environment);
        public abstract void DisconnectEnvironment();
        public abstract SortedList<string, VEStructureItem> GetDatastores(string ParentIdentifier);
        public abstract List<string> GetDatastoreSubFolders(VEStructureItem host, string folderPath);
        /// <summary>
        /// The subclass that implements these decides the scope when StartObject is null, which is
        /// what GetVirtualMachines passes.
        /// </summary>
        protected abstract Dictionary<string, VirtualMachine> GetObjectChilds(VEStructureItem StartObject, ObjectTypes ChildType);
        protected abstract Dictionary<string, VirtualMachine> GetObjectChilds(VEStructureItem StartObject, ObjectTypes ChildType, bool AllProperties);
        public abstract VirtualMachine GetVirtualMachineOrTemplate(string VMIdentifier, bool AllProperties);
        public abstract VirtualMachine GetVirtualMachineOrTemplateByName(string VMName, bool AllProperties);
        public abstract SortedList<string, VEStructureItem> GetVMFolders(string ParentIdentifier);
        public abstract VEStructureItem GetVmAndTemplatesView(VEStructureItem StartObject, bool AllProperties);
        public abstract VEFunctionsResult GuestSystemReboot(VirtualMachine VMObject);
        public abstract VEFunctionsResult GuestSystemReboot(VirtualMachine VMObject, bool Asynchron);
        public abstract VEFunctionsResult GuestSystemShutdown(VirtualMachine VMObject);
        public abstract VEFunctionsResult GuestSystemShutdown(VirtualMachine VMObject, bool Asynchron);
        public abstract VEFunctionsResult PauseVM(VirtualMachine VMObject);
        public abstract VEFunctionsResult PauseVM(VirtualMachine VMObject, bool Asynchron);
        public abstract bool IsExistingItem(VEStructureItem item, ref string message);
        public abstract VEFunctionsResult ResetVM(VirtualMachine VMObject);
        public abstract VEFunctionsResult ResetVM(VirtualMachine VMObject, bool Asynchron);
        public abstract VEFunctionsResult StartVM(VirtualMachine VMObject, bool Asynchron);
        public abstract VEFunctionsResult StopVM(VirtualMachine VMObject);
        public abstract VEFunctionsResult StopVM(VirtualMachine VMObject, bool Asynchron);
        public abstract void StopThreads();

        /// <summary>
        /// Starts with a new VirtualEnvironment, so a connection attempt without arguments depends
        /// on that object's ServerAddress.
        /// </summary>
        protected VEConnector()
        {
            this.m_bSendEvents = true;
            this.ConnectedAddress = string.Empty;
            this.m_disposedValue = false;
            this.m_clsEnvironment = new VirtualEnvironment();
            this.m_UICulture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Keeps the caller's VirtualEnvironment reference as the current environment, so later
        /// changes the caller makes to that object are seen by the parameterless
        /// ConnectEnvironment.
        /// </summary>
        protected VEConnector(VirtualEnvironment EnvironmentClass)
        {
            this.m_bSendEvents = true;
            this.ConnectedAddress = string.Empty;
            this.m_disposedValue = false;
            this.m_clsEnvironment = EnvironmentClass;
            this.m_UICulture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Disconnects only on the first call and only when disposing is true. The flag is set
        /// after that step whether disposing is true or false, so a second Dispose does nothing. If
        /// DisconnectEnvironment throws, the flag line is not reached and a later Dispose tries
        /// again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_disposedValue)
            {
                if (disposing)
                {
                    this.DisconnectEnvironment();
                }
            }
            this.m_disposedValue = true;
        }

        /// <summary>
        /// Returns false with no attempt when the stored environment has a null or empty
        /// ServerAddress. Otherwise it passes the stored object back through the public overload,
        /// which assigns it to itself on success.
        /// </summary>
        protected bool ConnectEnvironment()
        {
            if (string.IsNullOrEmpty(this.m_clsEnvironment.ServerAddress))
            {
                return false;
            }
            return this.ConnectEnvironment(this.m_clsEnvironment);
        }

        /// <summary>
        /// A null argument returns false without calling the subclass.
        /// </summary>
        public bool ConnectEnvironment(VirtualEnvironment EnvironmentClass)
        {
            bool connected = false;
            if (EnvironmentClass != null)
            {
                try
                {
                    connected = this.ConnectTheEnvironment(EnvironmentClass);
                }
                catch (Exception exception)
                {
                    // Records the exception in the Visual Basic runtime error state, then rethrows
                    // it unchanged, so callers still see the original exception and
                    // m_clsEnvironment is left as it was.
                    ProjectData.SetProjectError(exception);
                    throw;
                }
                // Replacing the current environment only on success means a failed attempt keeps
                // the previously connected settings.
                if (connected)
                {
                    this.m_clsEnvironment = EnvironmentClass;
                }
            }
            return connected;
        }

        /// <summary>
        /// Builds a fresh VirtualEnvironment from the four values and never stores it in
        /// m_clsEnvironment. A later parameterless ConnectEnvironment therefore still uses the
        /// older settings, not these credentials.
        /// </summary>
        public bool ConnectEnvironment(string EnvironmentAddress, string Username, string Password, int Port)
        {
            VirtualEnvironment client = new VirtualEnvironment {
                ServerAddress = EnvironmentAddress,
                Username = Username,
                Password = Password,
                Port = Port
            };
            return this.ConnectTheEnvironment(client);
        }

        /// <summary>
        /// Unlike the guarded overload, this stores the environment even when the connection
        /// returns false and does no null check, so the job's settings become current either way.
        /// </summary>
        public bool ConnectEnvironment4Job(VirtualEnvironment EnvironmentClass)
        {
            bool connected = this.ConnectTheEnvironment(EnvironmentClass);
            this.m_clsEnvironment = EnvironmentClass;
            return connected;
        }

        /// <summary>
        /// Convenience wrapper that asks the subclass for all virtual machine children with a null
        /// start object, leaving the scope to the implementation.
        /// </summary>
        public Dictionary<string, VirtualMachine> GetVirtualMachines(bool AllProperties)
        {
            return this.GetObjectChilds(null, ObjectTypes.VirtualMachines, AllProperties);
        }

        /// <summary>
        /// The one-argument StartVM defaults to asynchronous, while the one-argument forms of the
        /// other operations are left to subclasses.
        /// </summary>
        public VEFunctionsResult StartVM(VirtualMachine VMObject)
        {
            return this.StartVM(VMObject, true);
        }

        protected void EventCancelTaskComplete(string TaskIdentifier)
        {
            // The handler is copied to a local first so that an unsubscribe on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            CancelTaskCompleteEventHandler handler = this.CancelTaskComplete;
            if (handler != null)
            {
                handler(TaskIdentifier);
            }
        }

        /// <summary>
        /// The static raise helpers follow the same copy-then-check pattern on the static events,
        /// so any connector can signal all subscribers without a reference to a particular
        /// instance.
        /// </summary>
        protected static void EventCloneVMTaskComplete(VirtualMachine VMCreated, VirtualEnvironmentType veType)
        {
            CloneVMTaskCompleteEventHandler cloneVMTaskCompleteEvent = CloneVMTaskComplete;
            if (cloneVMTaskCompleteEvent != null)
            {
                cloneVMTaskCompleteEvent(VMCreated, veType);
            }
        }

        protected static void EventCloneVMTaskIdentifier(string TaskIdentifier, VirtualEnvironmentType veType)
        {
            CloneVMTaskIdentifierEventHandler cloneVMTaskIdentifierEvent = CloneVMTaskIdentifier;
            if (cloneVMTaskIdentifierEvent != null)
            {
                cloneVMTaskIdentifierEvent(TaskIdentifier, veType);
            }
        }

        /// <summary>
        /// Raises the instance event, so only handlers attached to this connector hear about the
        /// new task identifier, even though the completion event is static.
        /// </summary>
        protected void EventCreateVMTaskIdentifier(string VirtualMachineName, string TaskIdentifier, VirtualEnvironmentType veType)
        {
            CreateVMTaskIdentifierEventHandler createVMTaskIdentifierEvent = this.CreateVMTaskIdentifier;
            if (createVMTaskIdentifierEvent != null)
            {
                createVMTaskIdentifierEvent(VirtualMachineName, TaskIdentifier, veType);
            }
        }

        protected static void EventCreateVMTaskComplete(VirtualMachine VMCreated, VirtualEnvironmentType veType)
        {
            CreateVMTaskCompleteEventHandler createVMTaskCompleteEvent = CreateVMTaskComplete;
            if (createVMTaskCompleteEvent != null)
            {
                createVMTaskCompleteEvent(VMCreated, veType);
            }
        }

        protected void EventPermissionMissing(string PermissionName)
        {
            PermissionMissingEventHandler permissionMissingEvent = this.PermissionMissing;
            if (permissionMissingEvent != null)
            {
                permissionMissingEvent(PermissionName);
            }
        }

        /// <summary>
        /// Passes only a count and no VirtualEnvironmentType, so subscribers cannot tell from the
        /// arguments which connector sent it.
        /// </summary>
        protected static void EventObjectChildCount(int ChildCount)
        {
            ObjectChildCountEventHandler objectChildCountEvent = ObjectChildCount;
            if (objectChildCountEvent != null)
            {
                objectChildCountEvent(ChildCount);
            }
        }

        protected static void EventObjectChildDeleted(VirtualMachine VM, VirtualEnvironmentType veType)
        {
            ObjectChildDeletedEventHandler objectChildDeletedEvent = ObjectChildDeleted;
            if (objectChildDeletedEvent != null)
            {
                objectChildDeletedEvent(VM, veType);
            }
        }

        protected static void EventRefreshChildProperties(VirtualMachine VM, VirtualEnvironmentType veType)
        {
            RefreshChildPropertiesEventHandler refreshChildPropertiesEvent = RefreshChildProperties;
            if (refreshChildPropertiesEvent != null)
            {
                refreshChildPropertiesEvent(VM, veType);
            }
        }

        protected static void EventRefreshVMPowerStatus(VirtualMachine VM, VirtualEnvironmentType veType)
        {
            RefreshVMPowerStatusEventHandler refreshVMPowerStatusEvent = RefreshVMPowerStatus;
            if (refreshVMPowerStatusEvent != null)
            {
                refreshVMPowerStatusEvent(VM, veType);
            }
        }

        /// <summary>
        /// Carries no arguments.
        /// </summary>
        protected void EventStepReadObjectChilds()
        {
            StepReadObjectChildsEventHandler stepReadObjectChildsEvent = this.StepReadObjectChilds;
            if (stepReadObjectChildsEvent != null)
            {
                stepReadObjectChildsEvent();
            }
        }

        /// <summary>
        /// The three error helpers share one argument list: a title and message, the VM's name,
        /// database index and identifier, the task identifier, the environment's server address and
        /// database index, and the environment type.
        /// </summary>
        protected static void EventCancelTaskErrorOccurred(string ErrorTitle, string ErrorMessage, string vmName, int vmDBIndex, string vmIdentifier, string taskIdentifier, string environmentServerAddress, int environmentDBIndex, VirtualEnvironmentType veType)
        {
            CancelTaskErrorOccurredEventHandler cancelTaskErrorOccurredEvent = CancelTaskErrorOccurred;
            if (cancelTaskErrorOccurredEvent != null)
            {
                cancelTaskErrorOccurredEvent(ErrorTitle, ErrorMessage, vmName, vmDBIndex, vmIdentifier, taskIdentifier, environmentServerAddress, environmentDBIndex, veType);
            }
        }

        protected static void EventTaskErrorOccurred(string ErrorTitle, string ErrorMessage, string vmName, int vmDBIndex, string vmIdentifier, string taskIdentifier, string environmentServerAddress, int environmentDBIndex, VirtualEnvironmentType veType)
        {
            TaskErrorOccurredEventHandler taskErrorOccurredEvent = TaskErrorOccurred;
            if (taskErrorOccurredEvent != null)
            {
                taskErrorOccurredEvent(ErrorTitle, ErrorMessage, vmName, vmDBIndex, vmIdentifier, taskIdentifier, environmentServerAddress, environmentDBIndex, veType);
            }
        }

        protected static void EventTaskMonitoringTimeoutOccurred(string ErrorTitle, string ErrorMessage, string vmName, int vmDBIndex, string vmIdentifier, string taskIdentifier, string environmentServerAddress, int environmentDBIndex, VirtualEnvironmentType veType)
        {
            TaskMonitoringTimeoutOccurredEventHandler taskMonitoringTimeoutOccurredEvent = TaskMonitoringTimeoutOccurred;
            if (taskMonitoringTimeoutOccurredEvent != null)
            {
                taskMonitoringTimeoutOccurredEvent(ErrorTitle, ErrorMessage, vmName, vmDBIndex, vmIdentifier, taskIdentifier, environmentServerAddress, environmentDBIndex, veType);
            }
        }


        /// <summary>
        /// The base version ignores RefreshFromHost and forwards to the two-argument abstract
        /// overload; subclasses can override it to honour the flag.
        /// </summary>
        public virtual VirtualMachine GetVirtualMachineOrTemplate(string VMIdentifier, bool AllProperties, bool RefreshFromHost)
        {
            return this.GetVirtualMachineOrTemplate(VMIdentifier, AllProperties);
        }

        public void Dispose()
        {
            // Passing true makes the protected Dispose also disconnect; SuppressFinalize then
            // tells the garbage collector not to run a finalizer for this object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nested delegate types give each event above its signature; subscribers reference them
        /// through VEConnector.
        /// </summary>
        public delegate void CancelTaskCompleteEventHandler(string TaskIdentifier);

        public delegate void CancelTaskErrorOccurredEventHandler(string ErrorTitle, string ErrorMessage, string vmName, int vmDBIndex, string vmIdentifier, string taskIdentifier, string environmentServerAddress, int environmentDBIndex, VirtualEnvironmentType veType);

        public delegate void CloneVMTaskCompleteEventHandler(VirtualMachine CreatedVM, VirtualEnvironmentType veType);

        public delegate void CloneVMTaskIdentifierEventHandler(string TaskIdentifier, VirtualEnvironmentType veType);

        public delegate void CreateVMTaskCompleteEventHandler(VirtualMachine CreatedVM, VirtualEnvironmentType veType);

        public delegate void CreateVMTaskIdentifierEventHandler(string VirtualMachineName, string TaskIdentifier, VirtualEnvironmentType veType);

        public delegate void ObjectChildCountEventHandler(int ChildCount);

        public delegate void ObjectChildDeletedEventHandler(VirtualMachine VM, VirtualEnvironmentType veType);

        public delegate void PermissionMissingEventHandler(string PermissionName);

        public delegate void RefreshChildPropertiesEventHandler(VirtualMachine VM, VirtualEnvironmentType veType);

        public delegate void RefreshVMPowerStatusEventHandler(VirtualMachine VM, VirtualEnvironmentType veType);

        /// <summary>
        /// Matches StepReadObjectChilds, which is raised with no arguments.
        /// </summary>
        public delegate void StepReadObjectChildsEventHandler();

        public delegate void TaskErrorOccurredEventHandler(string ErrorTitle, string ErrorMessage, string vmName, int vmDBIndex, string vmIdentifier, string taskIdentifier, string environmentServerAddress, int environmentDBIndex, VirtualEnvironmentType veType);

        public delegate void TaskMonitoringTimeoutOccurredEventHandler(string ErrorTitle, string ErrorMessage, string vmName, int vmDBIndex, string vmIdentifier, string taskIdentifier, string environmentServerAddress, int environmentDBIndex, VirtualEnvironmentType veType);
    }
}

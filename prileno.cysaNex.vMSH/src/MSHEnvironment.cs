/*
 * Connects the virtual-environment layer to a System Center Virtual Machine Manager server through
 * PowerShell and turns the returned PSObjects into VirtualMachine objects.
 * CheckEnvironmentSettings and ConnectTheEnvironment create the single CPowershellHelper kept in
 * m_PowerShellHelper, or reinitialize it when the connection settings differ. Each query fills a
 * command template from the project resources with a comma-separated property list, runs it
 * through that helper and hands each result to SetVMProperties. Lookups by ID or by name first try
 * the VM query and then the template query, and some remote errors from the first stage are
 * swallowed so that the second stage can run. The resource managers and the task list are static,
 * so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.ComponentModel;
using System.Management;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using prileno.My;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Authentication;
using prileno.My.Resources;
using prileno.cysaNex;

namespace prileno.cysaNex.vMSH
{
	public partial class MSHEnvironment : VEConnector
	{
		private const string HOST_IDENTIFIER = "MICROSOFT HOSTING COMPUTER SYSTEM";
		private const bool IGNORE_CASE = true;
		/// <summary>
		/// Select list for VM queries. The Base list is an exact prefix of the Extended list, so
		/// asking for all properties only adds columns and never removes one.
		/// </summary>
		private const string c_VmPropertyNamesBase = "ComputerName,CPUCount,Description,Generation,HasVMAdditions,HostId,HostName,HostType,ID,Location,Memory,Name,ObjectType,OperatingSystem,PerfCPUUtilization,PerfMemory,Status,StatusString,TotalSize,Owner,VirtualNetworkAdapters,VMAddition,VMId";
		/// <summary>
		/// Entries written as @{Name=...; Expression={...}} are PowerShell calculated properties.
		/// For example, VMNetwork is read from $_.VirtualNetworkAdapters.VMNetwork and VMMServer
		/// from $_.ServerConnection.Name, so these values come back as flat columns on the
		/// PSObject.
		/// </summary>
		private const string c_VmPropertyNamesExtended = "ComputerName,CPUCount,Description,Generation,HasVMAdditions,HostId,HostName,HostType,ID,Location,Memory,Name,ObjectType,OperatingSystem,PerfCPUUtilization,PerfMemory,Status,StatusString,TotalSize,Owner,VirtualNetworkAdapters,VMAddition,VMId,@{Name=\"VMNetwork\"; Expression = {$_.VirtualNetworkAdapters.VMNetwork}},VirtualHardDisks,@{Name=\"VMMServer\"; Expression = {$_.ServerConnection.Name}},BootOrder,CapabilityProfile,CPUMax,CPUPerVirtualNumaNodeMaximum,CPUReserve,CPUType,DiskIO,DynamicMemoryBufferPercentage,DynamicMemoryEnabled,DynamicMemoryMaximumMB,DynamicMemoryMinimumMB,ExpectedCPUUtilization,FirstBootDevice,HAVMPriority,IsDRProtectionRequired,IsHighlyAvailable,LimitCPUForMigration,LimitCPUFunctionality,MemoryPerVirtualNumaNodeMaximumMB,MemoryWeight,MonitorMaximumCount,MonitorResolutionMaximum,NetworkUtilization,NumaIsolationRequired,NumLockEnabled,RecoveryPointObjective,RelativeWeight,SecureBootEnabled,ServerConnection,UserRole,UserRoleID,VirtualNumaNodesPerSocketMaximum,VirtualVideoAdapterEnabled";
		/// <summary>
		/// Template select list. It is shorter than the VM list because it leaves out host,
		/// performance and owner columns. It is also an exact prefix of its Extended counterpart.
		/// </summary>
		private const string c_VMTemplatePropertyNamesBase = "ComputerName,CPUCount,Description,Generation,HasVMAdditions,ID,IsCustomizable,Memory,Name,ObjectType,OperatingSystem,Status,VirtualNetworkAdapters,VMAddition";
		/// <summary>
		/// Adds device collections, a calculated VirtualFloppyDisk taken from the floppy drive, and
		/// the guest-customization columns to the base template columns.
		/// </summary>
		private const string c_VMTemplatePropertyNamesExtended = "ComputerName,CPUCount,Description,Generation,HasVMAdditions,ID,IsCustomizable,Memory,Name,ObjectType,OperatingSystem,Status,VirtualNetworkAdapters,VMAddition,@{Name=\"VMNetwork\"; Expression = {$_.VirtualNetworkAdapters.VMNetwork}},VirtualHardDisks,VirtualDiskDrives,VirtualCOMPorts,VirtualSCSIAdapters,VirtualDVDDrives,VirtualFloppyDrive,@{Name=\"VirtualFloppyDisk\"; Expression = {$_.VirtualFloppyDrive.VirtualFloppyDisk}},@{Name=\"VMMServer\"; Expression = {$_.ServerConnection.Name}},Admin,AdminPasswordHasValue,AdminPasswordRunAsAccount,AutoLogonCount,AutoLogonCredential,DNSDomainName,DomainAdmin,DomainAdminPasswordHasValue,DomainJoinOrganizationalUnit,FullName,GuiRunOnceCommands,JoinDomain,JoinDomainRunAsAccount,JoinWorkgroup,KeyFile,KeyString,MergeAnswerFile,OrgName,OSType,ProductKey,ProductKeyHasValue,ServerFeatures,SysprepScript,TimeZone,UnattendSettings,BootOrder,CapabilityProfile,CPUMax,CPUPerVirtualNumaNodeMaximum,CPUReserve,CPUType,DiskIO,DynamicMemoryBufferPercentage,DynamicMemoryEnabled,DynamicMemoryMaximumMB,DynamicMemoryMinimumMB,ExpectedCPUUtilization,FirstBootDevice,IsDRProtectionRequired,IsHighlyAvailable,MemoryPerVirtualNumaNodeMaximumMB,MemoryWeight,MonitorMaximumCount,MonitorResolutionMaximum,NetworkUtilization,NumaIsolationRequired,NumLockEnabled,RecoveryPointObjective,RelativeWeight,SecureBootEnabled,ServerConnection,VirtualNumaNodesPerSocketMaximum,VirtualVideoAdapterEnabled";
		private const string c_HostPropertyNamesBase = "OverallState,Name,FullyQualifiedDomainName,ComputerName,VMPaths,VirtualizationPlatform,SupportsLiveMigration,VMHostGroup,HostCluster,VMs,DiskVolumes,RemoteStorageTotalCapacity,RemoteStorageAvailableCapacity,LocalStorageTotalCapacity,LocalStorageAvailableCapacity,TotalStorageCapacity,AvailableStorageCapacity,UsedStorageCapacity,ID,ObjectType,VirtualServerState,MinimumMemoryPerVM,MaximumMemoryPerVM,SuggestedMaximumMemoryPerVM";
		private const string c_HostPropertyNamesSort = "VirtualizationPlatform,Name";
		/// <summary>
		/// The job Base list is an exact prefix of the job Extended list, in the same way as the VM
		/// and template pairs.
		/// </summary>
		private const string c_JobPropertyNamesBase = "CmdletName,CurrentStep,Description,EndTime,ErrorInfo,ID,Name,ObjectType,Owner,OwnerIdentifier,Progress,ProgressValue,ResultName,ResultObjectID,ResultObjectType,ResultObjectTypeName,StartTime,Status,StatusString,Target,TargetObjectID,TargetObjectType";
		private const string c_JobPropertyNamesExtended = "CmdletName,CurrentStep,Description,EndTime,ErrorInfo,ID,Name,ObjectType,Owner,OwnerIdentifier,Progress,ProgressValue,ResultName,ResultObjectID,ResultObjectType,ResultObjectTypeName,StartTime,Status,StatusString,Target,TargetObjectID,TargetObjectType,AdditionalMessages,IsCompleted,IsFullyCached,IsRestartable,IsStoppable,IsViewOnly,IsVisible,MarkedForDeletion,RootStep,ServerConnection,SessionOwner,Source,Steps,StepsLoaded,WasNotifiedOfCancel";
		private const string c_HostGroupPropertyNamesAll = "AllChildGroups,AllChildHosts,AllowUnencryptedTransfers,ChildGroups,CreationDate,Creator,Description,Hosts,ID,InheritNetworkSettings,IsFullyCached,IsRoot,MarkedForDeletion,ModificationDate,ModifiedBy,Name,ObjectType,ParentHostGroup,Path,ServerConnection";
		private const string c_HostRatingPropertyNamesAll = "CapabilityProfile,Cloud,DeploymentErrorList,DeploymentPreference,Description,EstimatedHostDiskSpaceRemaining,EstimatedHostMemoryRemaining,EstimatedHostPerf,HasQueriedFabricInformation,ID,InfoReasonList,IsFullyCached,IsNicOptimizationAvailable,IsViewOnly,Name,ObjectType,PreferredStorage,PreferredVolume,Rating,SANErrorDescriptionList,ServerConnection,TransferType,VMHost,WarningReasonList,ZeroRatingReasonList";
		private readonly ManagementScope m_objScope;
		private readonly ManagementObjectSearcher m_objSearcher;
		private static BackgroundWorker bgwMonitoringJob;
		private static DateTime m_Heartbeat;
		private static System.Resources.ResourceManager m_resMSH;
		private static System.Resources.ResourceManager m_resMain;
		private static List<TaskEntry> m_lstTasks;
		/// <summary>
		/// Static and readonly, so every instance locks on the same object, matching the static
		/// m_lstTasks.
		/// </summary>
		private static readonly object m_lstTasksSyncObject = new object();
		/// <summary>
		/// Created by CheckEnvironmentSettings or ConnectTheEnvironment and reinitialized in place
		/// when the settings change. The name-based adapter queries below dereference it without a
		/// null check, so one of those two methods must have run first, otherwise they throw
		/// NullReferenceException.
		/// </summary>
		private CPowershellHelper m_PowerShellHelper;

		public override VirtualEnvironmentType MyType => VirtualEnvironmentType.MSH;

		/// <summary>
		/// Created on first read from the cysaNexResources assembly and then reused by all
		/// instances. The setter can replace it, and the next read returns the replacement.
		/// </summary>
		public static System.Resources.ResourceManager MSHResources
		{
			get
			{
				if (m_resMSH == null)
				{
					m_resMSH = new System.Resources.ResourceManager("prileno.cysaNexResources.MSHStringResources", System.Reflection.Assembly.Load("cysaNexResources"));
				}
				return m_resMSH;
			}
			set => m_resMSH = value;
		}

		/// <summary>
		/// Same lazy pattern as MSHResources, but it reads the MainStringResources base name.
		/// </summary>
		internal static System.Resources.ResourceManager MainResources
		{
			get
			{
				if (m_resMain == null)
				{
					m_resMain = new System.Resources.ResourceManager("prileno.cysaNexResources.MainStringResources", System.Reflection.Assembly.Load("cysaNexResources"));
				}
				return m_resMain;
			}
			set => m_resMain = value;
		}

		/// <summary>
		/// Built on first read and cached in m_lstNoSupFunctions. It holds nine functions covering
		/// snapshots, VM creation and deletion, restart, pause and resume, and NMI alarms.
		/// </summary>
		public override List<VEFunctions> NotSupportedVEFunctions
		{
			get
			{
				if (m_lstNoSupFunctions == null)
				{
					m_lstNoSupFunctions = new List<VEFunctions>() { VEFunctions.CreateSnapShot, VEFunctions.DeleteSnapShot, VEFunctions.ApplySnapShot, VEFunctions.CreateVM, VEFunctions.DeleteVM, VEFunctions.RestartVM, VEFunctions.Pause, VEFunctions.Resume, VEFunctions.TriggerNMIAlarm };
				}
				return m_lstNoSupFunctions;
			}
		}

		public MSHEnvironment()
		{
		}

		public MSHEnvironment(VirtualEnvironment HostClass) : base(HostClass)
		{
		}

		/// <summary>
		/// Returns false only when the environment is null or has no server address or username.
		/// Otherwise it prepares the helper and returns true, and any failure from the helper
		/// reaches the caller as an exception.
		/// </summary>
		public override bool CheckEnvironmentSettings(VirtualEnvironment environment)
		{
			bool result;
			if ((environment == null) || string.IsNullOrEmpty(environment.ServerAddress) || string.IsNullOrEmpty(environment.Username))
			{
				result = false;
			}
			else
			{
				bool PowerShellIsAvailable = false;
				bool ConnectionSettingsChanged = false;
				// The settings count as changed when m_clsEnvironment is null or when address,
				// username, password or port differ. The string comparisons are case-sensitive, so
				// "Admin" against "admin" counts as a change and triggers Init.
				if (m_clsEnvironment == null
					|| string.Compare(m_clsEnvironment.ServerAddress, environment.ServerAddress, false) != 0
					|| string.Compare(m_clsEnvironment.Username, environment.Username, false) != 0
					|| string.Compare(m_clsEnvironment.Password, environment.Password, false) != 0
					|| m_clsEnvironment.Port != environment.Port)
				{
					ConnectionSettingsChanged = true;
				}
				// A newly created helper leaves PowerShellIsAvailable false, so the runspace pool
				// is always opened right after construction. An existing helper opens it only when
				// IsPowerShellAvailable reports false.
				if (m_PowerShellHelper == null)
				{
					m_PowerShellHelper = new CPowershellHelper(environment);
				}
				else
				{
					if (ConnectionSettingsChanged)
					{
						m_PowerShellHelper.Init(environment);
					}
					if (m_PowerShellHelper.IsPowerShellAvailable())
					{
						PowerShellIsAvailable = true;
					}
				}
				if (!PowerShellIsAvailable)
				{
					m_PowerShellHelper.OpenRunspacePool();
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Uses the same input checks and change detection as CheckEnvironmentSettings. It then
		/// calls PrepareForSCVMM and does not open the runspace pool itself.
		/// </summary>
		protected override bool ConnectTheEnvironment(VirtualEnvironment environment)
		{
			bool result;
			if ((environment == null) || string.IsNullOrEmpty(environment.ServerAddress) || string.IsNullOrEmpty(environment.Username))
			{
				result = false;
			}
			else
			{
				bool ConnectionSettingsChanged = false;
				if (m_clsEnvironment == null
					|| string.Compare(m_clsEnvironment.ServerAddress, environment.ServerAddress, false) != 0
					|| string.Compare(m_clsEnvironment.Username, environment.Username, false) != 0
					|| string.Compare(m_clsEnvironment.Password, environment.Password, false) != 0
					|| m_clsEnvironment.Port != environment.Port)
				{
					ConnectionSettingsChanged = true;
				}
				if (m_PowerShellHelper == null)
				{
					m_PowerShellHelper = new CPowershellHelper(environment);
				}
				else if (ConnectionSettingsChanged)
				{
					m_PowerShellHelper.Init(environment);
				}
				try
				{
					// A false result becomes an exception whose message is the
					// ErrorPowerShellConnect resource formatted with the server address. The catch
					// below records it and throws it on to the caller.
					if (!m_PowerShellHelper.PrepareForSCVMM())
					{
						throw new Exception(string.Format(MSHResources.GetString("ErrorPowerShellConnect"), environment.ServerAddress));
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					throw ex;
				}
				// Any exception from setting ConnectedAddress is recorded and cleared, so it never
				// changes the true result.
				try
				{
					ConnectedAddress = environment.ServerAddress;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
				result = true;
			}
			return result;
		}

		public override void DisconnectEnvironment()
		{
		}

		/// <summary>
		/// Joins the enum's member names in declaration order. For example, an enum with A, B and C
		/// and the separator ',' gives "A,B,C".
		/// </summary>
		private string GetEnumNamesAsOneString(Type p_Enum, char p_Separator)
		{
			return string.Join(Conversions.ToString(p_Separator), Enum.GetNames(p_Enum));
		}

		/// <summary>
		/// Uses the Base property lists. Use the overload with AllInfos true for the extended
		/// columns.
		/// </summary>
		protected override Dictionary<string, VirtualMachine> GetObjectChilds(VEStructureItem StartObject, ObjectTypes ChildType)
		{
			return GetObjectChilds(StartObject, ChildType, false);
		}

		/// <summary>
		/// Fills a dictionary keyed by VirtualMachine.Identifier, with VMs added before templates.
		/// A second item with the same Identifier makes Dictionary.Add throw ArgumentException.
		/// </summary>
		protected override Dictionary<string, VirtualMachine> GetObjectChilds(VEStructureItem StartObject, ObjectTypes ChildType, bool AllInfos)
		{
			Dictionary<string, VirtualMachine> Childs = new Dictionary<string, VirtualMachine>();
			// If the helper is missing or reports PowerShell as unavailable, ConnectEnvironment is
			// tried first. If that returns false, the empty dictionary is returned.
			if (m_PowerShellHelper == null || !m_PowerShellHelper.IsPowerShellAvailable())
			{
				if (!ConnectEnvironment())
				{
					return Childs;
				}
			}

			// VM's and Templates are separated because fewer fields are needed for templates.
			Collection<PSObject> VMs = null;
			string PSCommand = null;

			// DefaultContent runs both the VM and the template query. Any ChildType other than
			// DefaultContent, VM or VMTemplate runs neither query and falls through to the null
			// return below.
			if (ChildType == ObjectTypes.DefaultContent /* Same as "0" */
				|| ChildType == ObjectTypes.VM)
			{
				if (AllInfos)
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_VM_Select, c_VmPropertyNamesExtended);
				}
				else
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_VM_Select, c_VmPropertyNamesBase);
				}
				VMs = m_PowerShellHelper.ExecuteCommand(PSCommand, false);
			}
			Collection<PSObject> Templates = null;

			if (ChildType == ObjectTypes.DefaultContent /* Same as "0" */
				|| ChildType == ObjectTypes.VMTemplate)
			{
				if (AllInfos)
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_Template_Select, c_VMTemplatePropertyNamesExtended);
				}
				else
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_Template_Select, c_VMTemplatePropertyNamesBase);
				}
				Templates = m_PowerShellHelper.ExecuteCommand(PSCommand, false);
			}

			// The count covers only non-empty result sets. For example, 3 VMs and 0 templates give
			// 3, and 3 VMs and 2 templates give 5.
			int ResultItemsCount;

			if (VMs != null && VMs.Count > 0 && Templates != null && Templates.Count > 0)
			{
				ResultItemsCount = VMs.Count + Templates.Count;
			}
			else if (VMs != null && VMs.Count > 0)
			{
				ResultItemsCount = VMs.Count;
			}
			else if (Templates != null && Templates.Count > 0)
			{
				ResultItemsCount = Templates.Count;
			}
			else
			{
				// When both queries return nothing, the caller gets null, not an empty dictionary.
				return null;
			}

			// An exception from the count event is recorded and cleared, so a failing listener
			// does not stop the read.
			try
			{
				EventObjectChildCount(ResultItemsCount);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}

			if (VMs != null && VMs.Count > 0)
			{
				foreach (PSObject curPSVMObj in VMs)
				{
					// EventStepReadObjectChilds fires once per returned object, even when
					// SetVMProperties later yields null for it. This keeps the step count equal to
					// the announced total.
					EventStepReadObjectChilds();

					VirtualMachine vmNew = SetVMProperties(curPSVMObj, ObjectTypes.VM, m_PowerShellHelper, AllInfos);
					if (vmNew != null)
						Childs.Add(vmNew.Identifier, vmNew);
				}
			}
			if (Templates != null && Templates.Count > 0)
			{
				foreach (PSObject curPSTemplObj in Templates)
				{
					EventStepReadObjectChilds();

					VirtualMachine vmNew = SetVMProperties(curPSTemplObj, ObjectTypes.VMTemplate, m_PowerShellHelper, AllInfos);
					if (vmNew != null)
						Childs.Add(vmNew.Identifier, vmNew);
				}
			}
			return Childs;
		}

		/// <summary>
		/// Runs the command and returns only the first PSObject, or null if the collection is null
		/// or empty. Exceptions from ExecuteCommand reach the caller, which filters them by error
		/// ID.
		/// </summary>
		static PSObject GetFirstPSObject(string Commandstring, ref CPowershellHelper p_PowerShellHelperPrepared)
		{
			bool HelperMissing = false;
			if (p_PowerShellHelperPrepared == null)
			{
				HelperMissing = true;
			}
			// Returns null only when no helper is passed. A helper that exists is used even when
			// IsPowerShellAvailable reports false.
			if (p_PowerShellHelperPrepared == null || !p_PowerShellHelperPrepared.IsPowerShellAvailable())
			{
				if (HelperMissing)
				{
					//environement not ready
					return null;
				}
			}

			Collection<PSObject> rtn = p_PowerShellHelperPrepared.ExecuteCommand(Commandstring, false);

			if (rtn != null && rtn.Count > 0)
			{
				try
				{
					// Reports the full result count, even though only the first element is
					// returned.
					EventObjectChildCount(rtn.Count);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}

				foreach (PSObject pSObject in rtn)
				{
					return pSObject;
				}
			}
			return null;
		}

		public override VirtualMachine GetVirtualMachineOrTemplate(string p_VMIdentifier, bool p_AllProperties)
		{
			return GetVirtualMachineOrTemplate(p_VMIdentifier, p_AllProperties, false);
		}
		public override VirtualMachine GetVirtualMachineOrTemplate(string p_VMIdentifier, bool p_AllProperties, bool p_RefreshFromHost)
		{
			return GetVirtualMachineOrTemplateViaPSHelper(m_PowerShellHelper, p_VMIdentifier, p_AllProperties, p_RefreshFromHost);
		}

		/// <summary>
		/// Tries the VM query by ID first and then the template query. Between the two stages, the
		/// error filters decide whether a failure means "not a VM, try as template" or goes up to
		/// the caller.
		/// </summary>
		static VirtualMachine GetVirtualMachineOrTemplateViaPSHelper(CPowershellHelper p_PowershellHelper, string p_VMIdentifier, bool p_AllProperties, bool p_RefreshFromHost)
		{
			PSObject rtnPSObj = null;

			// first try to get as VM
			string PSCommand = null;
			if (p_AllProperties)
			{
				PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_VM_ByID_Select, p_VMIdentifier, c_VmPropertyNamesExtended);
			}
			else
			{
				PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_VM_ByID_Select, p_VMIdentifier, c_VmPropertyNamesBase);
			}
			try
			{
				// If the ID belongs to a template, this query can fail with a remote error instead
				// of returning nothing. The catch blocks below turn those errors into a null
				// result so that the template stage runs.
				rtnPSObj = GetFirstPSObject(PSCommand, ref p_PowershellHelper);
			}
			catch (MSHPowerShellInvocationException ex) // MSHPowerShellInvocationException "wrong type" error also occurs when try to grab a VM as an template
			{
				ProjectData.SetProjectError(ex);
				// the following Exception means that Identifier was found as Template in SCVMM but could not be created as VirtualMachine-Object
				// since Templates has no "Status..." attributes. In this case this exception has to be ignored and will be handled by the next part of this function.
				if (ex.InnerException != null && ex.InnerException is RemoteException)
				{
					RemoteException remexInner = (RemoteException)ex.InnerException;
					// An inner RemoteException is tolerated when its FullyQualifiedErrorId
					// contains "System.InvalidCastException" or "2915". Any other ID is rethrown.
					if (!(remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("System.InvalidCastException") || remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("2915")))
					{
						throw;
					}

				}
				// An invocation exception whose InnerException is null or not a RemoteException
				// skips the check above and is also swallowed.
				ProjectData.ClearProjectError();
			}
			catch (RemoteException ex) // RemoteException "wrong type" or "host does not exist"
			{
				// A RemoteException thrown directly is swallowed whatever its error ID, and the
				// lookup continues with the template query.
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}

			if (rtnPSObj != null)
			{
				VirtualMachine VM = SetVMProperties(rtnPSObj, ObjectTypes.VM, p_PowershellHelper, p_AllProperties);
				// The refresh runs a second query, PSSC_Read_SCVirtualMachineByID. It replaces the
				// VM only if that query returns an object, so an empty refresh keeps the first
				// result. Exceptions from the refresh are not caught here.
				if (p_RefreshFromHost)
				{
					if (p_AllProperties)
					{
						PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Read_SCVirtualMachineByID, p_VMIdentifier, c_VmPropertyNamesExtended);
					}
					else
					{
						PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Read_SCVirtualMachineByID, p_VMIdentifier, c_VmPropertyNamesBase);
					}
					rtnPSObj = GetFirstPSObject(PSCommand, ref p_PowershellHelper);
					if (rtnPSObj != null)
						VM = SetVMProperties(rtnPSObj, ObjectTypes.VM, p_PowershellHelper, p_AllProperties);
				}

				return VM;
			}
			else
			{
				if (p_AllProperties)
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_Template_ByID_Select, p_VMIdentifier, c_VMTemplatePropertyNamesExtended);
				}
				else
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_Template_ByID_Select, p_VMIdentifier, c_VMTemplatePropertyNamesBase);
				}
				try
				{
					// In this stage, InvalidCastException is rethrown, although the VM stage
					// tolerated it. IDs containing "2915" or "801" are swallowed. Any other
					// RemoteException ID, and an invocation exception without an inner exception,
					// are rethrown.
					rtnPSObj = GetFirstPSObject(PSCommand, ref p_PowershellHelper);
				}
				catch (MSHPowerShellInvocationException ex) // MSHPowerShellInvocationException "wrong type" error also occurs when try to grab a Temlate as a VM
				{
					ProjectData.SetProjectError(ex);
					if (ex.InnerException != null)
					{
						if (ex.InnerException is RemoteException)
						{
							RemoteException remexInner = (RemoteException)ex.InnerException;
							if (remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("System.InvalidCastException"))
							{
								// throw exception here because it is not resolved by the execution itself.
								throw;
							}
							if (!(remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("2915") || remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("801")))
							{
								throw;
							}
						}
					}
					else
					{
						throw;
					}
					ProjectData.ClearProjectError();
				}
				catch (RemoteException ex) // RemoteException "wrong type" or "host does not exist" 
				{
					ProjectData.SetProjectError(ex);
					// A direct RemoteException is rethrown only for InvalidCastException. Any
					// other ID leaves rtnPSObj null, so the method returns null.
					if (ex.ErrorRecord.FullyQualifiedErrorId.Contains("System.InvalidCastException"))
					{
						// throw exception here because it is not resolved by the execution itself.
						throw;
					}
					ProjectData.ClearProjectError();
				}
				if (rtnPSObj != null)
				{
					// SetVMProperties receives false here, while the select list above still
					// follows p_AllProperties.
					return SetVMProperties(rtnPSObj, ObjectTypes.VMTemplate, p_PowershellHelper, false);
				}
				else
				{
					return null;
				}
			}
		}

		public override VirtualMachine GetVirtualMachineOrTemplateByName(string p_VMName, bool p_AllProperties)
		{
			return GetVirtualMachineOrTemplateByNameViaPSHelper(m_PowerShellHelper, p_VMName, p_AllProperties);
		}
		/// <summary>
		/// Name-based version of the ID lookup, with the same VM-then-template order. The outer
		/// catch turns any exception, including those rethrown by the inner filters, into a null
		/// return.
		/// </summary>
		public static VirtualMachine GetVirtualMachineOrTemplateByNameViaPSHelper(CPowershellHelper p_PowershellHelper, string VMName, bool AllProperties)
		{
			try
			{
				PSObject rtnPSObj = null;

				// Erst mal nach VM suchen
				string PSCommand = null;

				if (AllProperties)
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_VM_ByName_Select, VMName, c_VmPropertyNamesExtended);
				}
				else
				{
					PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_VM_ByName_Select, VMName, c_VmPropertyNamesBase);
				}
				try
				{
					// No separate RemoteException catch in this stage. A direct RemoteException
					// goes to the outer catch and gives null without trying templates.
					rtnPSObj = GetFirstPSObject(PSCommand, ref p_PowershellHelper);
				}
				catch (MSHPowerShellInvocationException ex) // MSHPowerShellInvocationException "wrong type" error also occurs when try to grab a VM as an template
				{
					ProjectData.SetProjectError(ex);
					// the following Exception means that Identifier was found as Template in SCVMM but could not be created as VirtualMachine-Object
					// since Templates has no "Status..." attributes. In this case this exception has to be ignored and will be handled by the next part of this function.
					if (ex.InnerException != null && ex.InnerException is RemoteException)
					{
						RemoteException remexInner = (RemoteException)ex.InnerException;
						if (!(remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("System.InvalidCastException") || remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("2915")))
						{
							throw;
						}
					}
					ProjectData.ClearProjectError();
				}

				if (rtnPSObj != null)
				{
					// Built with false for the all-properties flag, whatever AllProperties
					// selected for the query.
					return SetVMProperties(rtnPSObj, ObjectTypes.VM, p_PowershellHelper, false);
				}
				else
				{
					// Wenn keine VM mit dem gefunden wurde, 
					// dann doch noch nach Templates suchen. 
					// Das ist notwendig, weil es in Hyper-V keine Unterscheidung zwischen VM und Template gibt. 
					// In SCVMM aber schont. 
					if (AllProperties)
					{
						// Reached only when the VM query returned nothing or was tolerated. The
						// template error filter matches the one in the ID lookup.
						PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_Template_ByName_Select, VMName, c_VMTemplatePropertyNamesExtended);
					}
					else
					{
						PSCommand = string.Format(prileno.My.Resources.Resources.PSSC_Get_Template_ByName_Select, VMName, c_VMTemplatePropertyNamesBase);
					}
					try
					{
						rtnPSObj = GetFirstPSObject(PSCommand, ref p_PowershellHelper);
					}
					catch (MSHPowerShellInvocationException ex) // MSHPowerShellInvocationException "wrong type" error also occurs when try to grab a Temlate as a VM
					{
						ProjectData.SetProjectError(ex);
						if (ex.InnerException != null)
						{
							if (ex.InnerException is RemoteException)
							{
								RemoteException remexInner = (RemoteException)ex.InnerException;
								if (remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("System.InvalidCastException"))
								{
									// throw exception here because it is not resolved by the execution itself.
									throw;
								}
								if (!(remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("2915") || remexInner.ErrorRecord.FullyQualifiedErrorId.Contains("801")))
								{
									throw;
								}
							}
						}
						else
						{
							throw;
						}
						ProjectData.ClearProjectError();
					}

					if (rtnPSObj != null)
					{
						return SetVMProperties(rtnPSObj, ObjectTypes.VMTemplate, p_PowershellHelper, false);
					}
					else
					{
						return null;
					}
				}
			}
			catch (Exception ex)
			{
				// Every failure of either stage ends here, so callers cannot tell "not found" from
				// "query failed": both give null.
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
				return null;
			}
		}

		/// <summary>
		/// Static and takes the helper as a parameter, so it can be used without an instance.
		/// IsTemplate only chooses which resource template the ID is formatted into.
		/// </summary>
		static Collection<PSObject> GetVirtualNetworkAdaptersByID(CPowershellHelper p_PowerShellHelper, string VMorTemplateID, bool IsTemplate)
		{
			string Commandstring;
			if (IsTemplate)
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_NetworkAdaptersOfTemplate_ByID, VMorTemplateID);
			}
			else
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_NetworkAdaptersOfVM_ByID, VMorTemplateID);
			}

			return p_PowerShellHelper.ExecuteCommand(Commandstring, false);
		}

		/// <summary>
		/// Like the methods below, it looks items up by name through the instance helper and
		/// returns the raw PSObject collection from ExecuteCommand, whatever that holds.
		/// </summary>
		Collection<PSObject> GetVirtualSCSIAdaptersByVMName(string VMorTemplateName, bool IsTemplate)
		{
			string Commandstring;
			if (IsTemplate)
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_SCSIAdaptersOfTemplate_ByName, VMorTemplateName);
			}
			else
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_SCSIAdaptersOfVM_ByName, VMorTemplateName);
			}

			return m_PowerShellHelper.ExecuteCommand(Commandstring, false);
		}

		/// <summary>
		/// Same pattern as the SCSI adapter query, using the DVD drive templates.
		/// </summary>
		Collection<PSObject> GetVirtualDVDDrivesByVMName(string VMorTemplateName, bool IsTemplate)
		{
			string Commandstring;
			if (IsTemplate)
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_DVDDrivesOfTemplate_ByName, VMorTemplateName);
			}
			else
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_DVDDrivesOfVM_ByName, VMorTemplateName);
			}

			return m_PowerShellHelper.ExecuteCommand(Commandstring, false);
		}

		/// <summary>
		/// Same pattern as the SCSI adapter query, using the COM port templates.
		/// </summary>
		Collection<PSObject> GetVirtualCOMPortsByVMName(string VMorTemplateName, bool IsTemplate)
		{
			string Commandstring;
			if (IsTemplate)
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_COMPortsOfTemplate_ByName, VMorTemplateName);
			}
			else
			{
				Commandstring = string.Format(prileno.My.Resources.Resources.PSSC_Get_COMPortsOfVM_ByName, VMorTemplateName);
			}

			return m_PowerShellHelper.ExecuteCommand(Commandstring, false);
		}
	}
}

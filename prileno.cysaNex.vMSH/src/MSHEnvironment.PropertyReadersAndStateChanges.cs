/*
 * Turns PowerShell property values into typed fields and asks a hypervisor, through a
 * CPowershellHelper, to change a virtual machine's power state. The Set...FromPSPropertyInfo
 * helpers copy a value into a ref target only when one is present, so a field keeps its earlier
 * value when the property is missing. StartVM and StopVM go through RequestStateChange, which
 * reconnects if needed and then calls RequestStateChangeViaPSHelper. That method builds the
 * commands, runs them, and then either starts job monitoring or polls until the expected state is
 * reached. A static task list, guarded by m_lstTasksSyncObject, holds the jobs being monitored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using Microsoft.VisualBasic.CompilerServices;

namespace prileno.cysaNex.vMSH;

public partial class MSHEnvironment : VEConnector
{

    /// <summary>
    /// Leaves stringToSet untouched when the property or its value is null. A caller can therefore
    /// preset defaults and read many properties in a row.
    /// </summary>
    private static void SetStringFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref string stringToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            stringToSet = propertyInfo.Value.ToString();
        }
    }

    /// <summary>
    /// Only a boxed bool is taken. A string such as "True" or a number is ignored and the target
    /// keeps its value, unlike the numeric setters below, which convert.
    /// </summary>
    private static void SetBooleanFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref bool booleanToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is bool value)
        {
            booleanToSet = value;
        }
    }

    /// <summary>
    /// Requires a boxed Guid. Guid.Empty is skipped too, so an all-zero identifier never overwrites
    /// the string.
    /// </summary>
    private static void SetGuidStringFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref string guidStringToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is Guid value)
        {
            if (value != Guid.Empty)
            {
                guidStringToSet = value.ToString();
            }
        }
    }

    /// <summary>
    /// Convert.ToInt32 accepts any IConvertible, so a long 42 or the string "42" both give 42. A
    /// value outside the int range throws OverflowException and a non-numeric string throws
    /// FormatException; neither is caught here.
    /// </summary>
    private static void SetIntegerFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref int integerToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            integerToSet = Convert.ToInt32(propertyInfo.Value);
        }
    }
    /// <summary>
    /// Follows the same pattern as the integer setter, and conversion errors also reach the caller.
    /// </summary>
    private static void SetLongFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref long longToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            longToSet = Convert.ToInt64(propertyInfo.Value);
        }
    }

    private static void SetULongFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref ulong ulongToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            ulongToSet = Convert.ToUInt64(propertyInfo.Value);
        }
    }

    private static void SetUIntegerFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref uint uintegerToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            uintegerToSet = Convert.ToUInt32(propertyInfo.Value);
        }
    }

    private static void SetDecimalFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref decimal decimalToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            decimalToSet = Convert.ToDecimal(propertyInfo.Value);
        }
    }

    private static void SetDoubleFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref double doubleToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            doubleToSet = Convert.ToDouble(propertyInfo.Value);
        }
    }

    /// <summary>
    /// A non-null value always gives the nullable a value, while a null value leaves it as it was
    /// rather than resetting it to null. Convert.ToByte throws for anything above 255, for example
    /// 300.
    /// </summary>
    private static void SetNullableByteFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<Byte> byteToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            byteToSet = Convert.ToByte(propertyInfo.Value);
        }
    }

    /// <summary>
    /// Like the non-nullable bool setter, this accepts only a boxed bool and ignores text or
    /// numbers.
    /// </summary>
    private static void SetNullableBooleanFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<bool> booleanToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is bool value)
        {
            booleanToSet = value;
        }
    }

    private static void SetNullableLongFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<long> longToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            longToSet = Convert.ToInt64(propertyInfo.Value);
        }
    }

    private static void SetNullableIntegerFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<int> integerToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            integerToSet = Convert.ToInt32(propertyInfo.Value);
        }
    }

    private static void SetNullableSingleFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<float> singleToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            singleToSet = Convert.ToSingle(propertyInfo.Value);
        }
    }

    private static void SetNullableUShortFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<ushort> ushortToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            ushortToSet = Convert.ToUInt16(propertyInfo.Value);
        }
    }

    private static void SetNullableUIntegerFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<uint> uintegerToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            uintegerToSet = Convert.ToUInt32(propertyInfo.Value);
        }
    }

    private static void SetNullableULongFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<ulong> ulongToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is not null)
        {
            ulongToSet = Convert.ToUInt64(propertyInfo.Value);
        }
    }

    /// <summary>
    /// Takes only a boxed DateTime, so a date held as text leaves the target unchanged.
    /// </summary>
    private static void SetNullableDateTimeFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Nullable<DateTime> dateTimeToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is DateTime value)
        {
            dateTimeToSet = value;
        }
    }

    /// <summary>
    /// Expects the value wrapped in a PSObject whose BaseObject is an ArrayList. Any other shape,
    /// or an empty list, leaves the target unchanged.
    /// </summary>
    private static void SetStringArrayFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref string[] stringArrayToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is PSObject value)
        {
            object baseObject = value.BaseObject;

            if (baseObject is ArrayList alExtendedConfiguration)
            {
                if (alExtendedConfiguration.Count > 0)
                {
                    // Count - 1 + 1 equals Count. For example, three items give an array of length
                    // 3, filled at indexes 0 to 2.
                    string[] stringArray = new string[alExtendedConfiguration.Count - 1 + 1];
                    for (int i = 0; i <= alExtendedConfiguration.Count - 1; i++)
                    {
                        stringArray[i] = alExtendedConfiguration[i].ToString();
                    }

                    // The target is replaced by a new array only after every element has been
                    // converted; it is never merged with the old one.
                    stringArrayToSet = stringArray;
                }
            }
        }
    }

    /// <summary>
    /// Expects a PSObject wrapping a Hashtable. The new dictionary replaces any earlier one, while
    /// an empty Hashtable leaves the target as it was.
    /// </summary>
    private static void SetHashtableFromPSPropertyInfo(PSPropertyInfo propertyInfo, ref Dictionary<string, string> dictionaryToSet)
    {
        if (propertyInfo is not null && propertyInfo.Value is PSObject value)
        {
            object baseObject = value.BaseObject;
            if (baseObject is Hashtable htExtendedConfig)
            {
                if (htExtendedConfig.Count > 0)
                {
                    dictionaryToSet = new Dictionary<string, string>();
                    foreach (var htKey in htExtendedConfig.Keys)
                    {
                        // Keys are turned into strings with Conversions.ToString, and the value is
                        // then looked up again using that string key.
                        string key = Conversions.ToString(htKey);
                        // Entries with a null value are left out, so the dictionary can hold fewer
                        // entries than the Hashtable.
                        if (htExtendedConfig[key] is object)
                        {
                            dictionaryToSet.Add(key, htExtendedConfig[key].ToString());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts a virtual machine
    /// </summary>
    /// <param name="VMObject">VM to start</param>
    /// <param name="Asynchron">Indicates whether the function is a synchron or asynchron request</param>
    public override VEFunctionsResult StartVM(VirtualMachine VMObject, bool Asynchron)
    {
        // Uses the shared state-change path. PowerOnVM also covers a VM that is suspended or
        // turning off, as shown in the switch below.
        return RequestStateChange(VMObject, VMRequestedStateChange.PowerOnVM, Asynchron);
    }

    private static VEFunctionsResult StartVMViaPSHelper(CPowershellHelper p_PowershellHelper, VirtualMachine VMObject, bool Asynchron)
    {
        // Static variant for callers that already hold a helper. It skips the reconnect attempt
        // made by RequestStateChange.
        return RequestStateChangeViaPSHelper(p_PowershellHelper, VMObject, VMRequestedStateChange.PowerOnVM, Asynchron);
    }

    /// <summary>
    /// Stops a virtual machine
    /// </summary>
    /// <param name="VMObject">VM to stop</param>
    public override VEFunctionsResult StopVM(VirtualMachine VMObject)
    {
        // Passes no Asynchron argument, so the default of true applies and the call returns once
        // the command has been sent.
        return RequestStateChange(VMObject, VMRequestedStateChange.PowerOffVM);
    }

    /// <summary>
    /// Stops a virtual machine
    /// </summary>
    /// <param name="VMObject">VM to stop</param>
    /// <param name="Asynchron">Indicates whether the function is a synchron or asynchron request</param>
    public override VEFunctionsResult StopVM(VirtualMachine VMObject, bool Asynchron)
    {
        return RequestStateChange(VMObject, VMRequestedStateChange.PowerOffVM, Asynchron);
    }

    /// <summary>
    /// Reconnects when there is no helper or its PowerShell is not available. If ConnectEnvironment
    /// returns false, no state change is attempted at all.
    /// </summary>
    private VEFunctionsResult RequestStateChange(VirtualMachine VMObject, VMRequestedStateChange RequestedChange, bool Asynchron = true)
    {
        if (m_PowerShellHelper is null || !m_PowerShellHelper.IsPowerShellAvailable())
        {
            if (!ConnectEnvironment())
            {
                return VEFunctionsResult.ConnectionFailed;
            }
        }

        return RequestStateChangeViaPSHelper(m_PowerShellHelper, VMObject, RequestedChange, Asynchron);
    }

    private static VEFunctionsResult RequestStateChangeViaPSHelper(CPowershellHelper p_PowershellHelper, VirtualMachine VMObject, VMRequestedStateChange RequestedChange, bool Asynchron = true)
    {
        // A null helper returns ConnectionFailed before VMObject is touched.
        if (p_PowershellHelper is null)
        {
            return VEFunctionsResult.ConnectionFailed;
        }

        string strVMIdentifierPSCommand;
        string[] psCommandsStateChange = null;
        string strJobID, strVMSearchPSCommand;
        PowerState psExpectedState = default;
        VirtualMachine ExistingVM;
        Collection<PSObject> colPowerShellResult = null;
        int intWaitCntr;
        // The Identifier is preferred over the Name. With neither set there is nothing to address
        // the VM by, so ErrorOccurred is returned. Both command strings are built here, but the
        // second is only used by the RebootVM case.
        if (string.IsNullOrEmpty(VMObject.Identifier) == false)
        {
            strVMSearchPSCommand = string.Format(My.Resources.Resources.PSSC_Get_VM_ByID, VMObject.Identifier);
            // Replace substitutes only the literal {0}; unlike string.Format, it treats any other
            // braces in the template as plain text.
            strVMIdentifierPSCommand = My.Resources.Resources.PSSC_Reboot_VM_ByID_Asynchron.Replace("{0}", VMObject.Identifier);
        }
        else if (string.IsNullOrEmpty(VMObject.Name) == false)
        {
            strVMSearchPSCommand = string.Format(My.Resources.Resources.PSSC_Get_VM_ByName, VMObject.Name);
            strVMIdentifierPSCommand = My.Resources.Resources.PSSC_Reboot_VM_ByName_Asynchron.Replace("{0}", VMObject.Name);
        }
        else
        {
            return VEFunctionsResult.ErrorOccurred;
        }

        // Reboot and shutdown depend on the tools status, so the VM is fetched again and its
        // ToolsStatus checked. The status is copied onto VMObject even when the check then fails.
        if (RequestedChange == VMRequestedStateChange.RebootVM || RequestedChange == VMRequestedStateChange.ShutdownVM)
        {
            if (string.IsNullOrEmpty(VMObject.Identifier) == false)
            {
                ExistingVM = GetVirtualMachineOrTemplateViaPSHelper(p_PowershellHelper: p_PowershellHelper, p_VMIdentifier: VMObject.Identifier, p_AllProperties: true, p_RefreshFromHost: false);
            }
            else
            {
                ExistingVM = GetVirtualMachineOrTemplateByNameViaPSHelper(p_PowershellHelper: p_PowershellHelper, VMName: VMObject.Name, AllProperties: true);
            }

            if (ExistingVM is object)
            {
                VMObject.ToolsStatus = ExistingVM.ToolsStatus;
                // ToolsOk, ToolsOld and NotInstalled let the request go on; any other status
                // returns VMToolsFailed.
                switch (ExistingVM.ToolsStatus)
                {
                    case VMToolsStatus.ToolsOk:
                    case VMToolsStatus.ToolsOld:
                    case VMToolsStatus.NotInstalled:
                        {
                            break;
                        }

                    default:
                        {
                            return VEFunctionsResult.VMToolsFailed;
                        }
                }
            }
            else
            {
                // A VM that cannot be found again returns ErrorOccurred before any command runs.
                return VEFunctionsResult.ErrorOccurred;
            }
        }

        // Each case checks VMObject.PowerStatus as the caller holds it, not a freshly read value.
        // It then picks the commands and sets the state that the synchronous wait below polls for.
        switch (RequestedChange)
        {
            case VMRequestedStateChange.RebootVM:
                {
                    if (VMObject.PowerStatus != PowerState.PoweredOn)
                    {
                        return VEFunctionsResult.PowerStateFailed;
                    }

                    // Reboot sends a single command that addresses the VM directly. Every other
                    // case sends the VM search command followed by the action command.
                    psCommandsStateChange = new[] { strVMIdentifierPSCommand };
                    psExpectedState = PowerState.PoweredOn;
                    break;
                }

            case VMRequestedStateChange.ShutdownVM:
                {
                    if (VMObject.PowerStatus != PowerState.PoweredOn)
                    {
                        return VEFunctionsResult.PowerStateFailed;
                    }

                    psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_Shutdown_VM_Asynchron };
                    psExpectedState = PowerState.PoweredOff;
                    break;
                }

            case VMRequestedStateChange.PowerOnVM:
            case VMRequestedStateChange.ResumeVM:
                {
                    // PoweredOff or Suspended sends the start command, and TurningOff sends the
                    // resume command. A Paused VM, for example, falls into default and gets
                    // PowerStateFailed.
                    switch (VMObject.PowerStatus)
                    {
                        case PowerState.PoweredOff:
                        case PowerState.Suspended:
                            {
                                psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_Start_VM_Asynchron };
                                break;
                            }

                        case PowerState.TurningOff:
                            {
                                psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_Resume_VM_Asynchron };
                                break;
                            }

                        default:
                            {
                                return VEFunctionsResult.PowerStateFailed;
                            }
                    }

                    psExpectedState = PowerState.PoweredOn;
                    break;
                }

            case VMRequestedStateChange.PowerOffVM:
                {
                    if (VMObject.PowerStatus != PowerState.PoweredOn)
                    {
                        return VEFunctionsResult.PowerStateFailed;
                    }

                    psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_Stop_VM_Asynchron };
                    psExpectedState = PowerState.PoweredOff;
                    break;
                }

            case VMRequestedStateChange.PauseVM:
                {
                    if (VMObject.PowerStatus != PowerState.PoweredOn)
                    {
                        return VEFunctionsResult.PowerStateFailed;
                    }

                    psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_Suspend_VM_Asynchron };
                    // PauseVM waits for Paused, whereas SaveStateVM below waits for Suspended.
                    psExpectedState = PowerState.Paused;
                    break;
                }

            case VMRequestedStateChange.ResetVM:
                {
                    // the Reset action is only valid for Virtual Machines that are powered on
                    if (VMObject.PowerStatus != PowerState.PoweredOn)
                    {
                        return VEFunctionsResult.PowerStateFailed;
                    }

                    psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_Reset_VM_Asynchron };
                    psExpectedState = PowerState.PoweredOn;
                    break;
                }

            case VMRequestedStateChange.SaveStateVM:
                {
                    // save state is only valid for Virtual Machines that are powered on
                    if (VMObject.PowerStatus != PowerState.PoweredOn)
                    {
                        return VEFunctionsResult.PowerStateFailed;
                    }

                    psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_SaveState_VM_Asynchron };
                    psExpectedState = PowerState.Suspended;
                    break;
                }

            case VMRequestedStateChange.DiscardSavedStateVM:
                {
                    // DiscardSavedStateVM is the only case with no power state precondition.
                    psCommandsStateChange = new[] { strVMSearchPSCommand, My.Resources.Resources.PSSC_DiscardSavedState_VM_Asynchron };
                    psExpectedState = PowerState.PoweredOff;
                    break;
                }
        }

        // Do the state change on the VM
        try
        {
            // A RequestedChange value that no case handles leaves the array null, so no command is
            // run.
            if (psCommandsStateChange is object)
            {

                // Run the state change on the hypervisor
                colPowerShellResult = p_PowershellHelper.ExecuteCommands(psCommandsStateChange);
            }

            // Track the task of the state change
            if (Asynchron)
            {
                if (colPowerShellResult is object)
                {
                    {
                        if (colPowerShellResult.Count > 0)
                        {
                            // The job ID is read from the ID property of the last returned object.
                            // If that property is missing, the resulting exception is caught below
                            // and ErrorOccurred is returned.
                            strJobID = colPowerShellResult[colPowerShellResult.Count - 1].Properties["ID"].Value.ToString();
                            // Monitoring only starts when s_bSendEvents is set; otherwise the
                            // method still reports Complete without watching the job.
                            if (string.IsNullOrEmpty(strJobID) == false && s_bSendEvents)
                            {
                                // The job ID is reported through EventCloneVMTaskIdentifier with
                                // the HyperV type before monitoring begins.
                                EventCloneVMTaskIdentifier(TaskIdentifier: strJobID, VirtualEnvironmentType.HyperV);
                                // The TaskEntry ties the job to the VM's identifier, name and
                                // DBIndex and asks for a power state refresh on success.
                                StartMonitoringJob(new TaskEntry(IdentifierTask: strJobID, IdentifierVM: VMObject.Identifier, Name: VMObject.Name, DBIndex: VMObject.DBIndex, p_VirtualEnvironment: p_PowershellHelper.VirtualEnvironment, EventBySuccess: TaskSuccessEvent.PowerStateRefresh));
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The exception text is kept in LastErrorDescription so the caller can read why the
            // command failed.
            LastErrorDescription = ex.Message;
            return VEFunctionsResult.ErrorOccurred;
        }

        // if the action was done asynchronously, return the success code
        // the monitoring of the task will take care of determining if it was
        // a success
        if (Asynchron)
        {
            return VEFunctionsResult.Complete;
        }

        // if the action was performed synchronously, wait until the VM reaches the expected power state
        intWaitCntr = 0;
        // Each pass fetches the VM again and compares its PowerStatus with psExpectedState; a VM
        // that cannot be found counts as not there yet. Tracing the counter: after the 31st miss
        // it becomes 31, which is above 30. The loop therefore fetches up to 31 times, sleeping
        // one second after each miss.
        while (true)
        {
            try
            {
                if (string.IsNullOrEmpty(VMObject.Identifier) == false)
                {
                    ExistingVM = GetVirtualMachineOrTemplateViaPSHelper(p_PowershellHelper: p_PowershellHelper, p_VMIdentifier: VMObject.Identifier, p_AllProperties: true, p_RefreshFromHost: false);
                }
                else
                {
                    ExistingVM = GetVirtualMachineOrTemplateByNameViaPSHelper(p_PowershellHelper: p_PowershellHelper, VMName: VMObject.Name, AllProperties: true);
                }

                if (ExistingVM is object && ExistingVM.PowerStatus == psExpectedState)
                {
                    return VEFunctionsResult.Complete;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                    intWaitCntr += 1;
                    if (intWaitCntr > 30)
                    {
                        // 30 seconds have expired and the VM has not reached
                        // the expected power state, meaning that the state change
                        // did not succeed
                        return VEFunctionsResult.ErrorOccurred;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while polling ends the wait with ErrorOccurred. Unlike the catch
                // above, no error text is stored here.
                return VEFunctionsResult.ErrorOccurred;
            }
        }
    }

    /// <summary>
    /// List creation and the duplicate check both run inside the lock, so two threads adding the
    /// same TaskIdentifier produce one entry. The match uses string.Equals, which is ordinal and
    /// case-sensitive. A null task is ignored.
    /// </summary>
    private static void AddToTasklist(TaskEntry task)
    {
        lock (m_lstTasksSyncObject)
        {
            if (task is object)
            {
                if (m_lstTasks is null)
                    m_lstTasks = new List<TaskEntry>();
                bool blnAdd = true;
                foreach (var tEntry in m_lstTasks)
                {
                    if (string.Equals(tEntry.TaskIdentifier, task.TaskIdentifier))
                    {
                        // the entry is already in the task list
                        blnAdd = false;
                    }
                }

                if (blnAdd)
                {
                    m_lstTasks.Add(task);
                }
            }
        }
    }

    private static void RemoveFromTaskList(TaskEntry task)
    {
        if (task is object)
        {
            lock (m_lstTasksSyncObject)
            {
                if (m_lstTasks is null)
                    return;
                // List.Remove uses TaskEntry's equality and removes only the first match. A task
                // that was never added, like a null list, changes nothing.
                m_lstTasks.Remove(task);
            }
        }
    }

    /// <summary>
    /// Returns a snapshot so callers can walk it without holding the lock while other threads add
    /// or remove tasks. The list is created empty if it does not exist yet.
    /// </summary>
    private static List<TaskEntry> CopyTaskList()
    {
        List<TaskEntry> copy;
        lock (m_lstTasksSyncObject)
        {
            if (m_lstTasks is null)
                m_lstTasks = new List<TaskEntry>();
            copy = new List<TaskEntry>(m_lstTasks);
        }

        return copy;
    }

    /// <summary>
    /// The null check is repeated inside the lock before Count is read, and a list that does not
    /// exist gives 0.
    /// </summary>
    public static int TaskListCount
    {
        get
        {
            int count;
            if (m_lstTasks is object)
            {
                lock (m_lstTasksSyncObject)
                {
                    if (m_lstTasks is object)
                    {
                        count = m_lstTasks.Count;
                    }
                    else
                    {
                        count = 0;
                    }
                }
            }
            else
            {
                count = 0;
            }

            return count;
        }
    }
}

/*
 * Polls the SCVMM jobs behind the entries on the shared task list and turns their outcomes into
 * events. BgwMonitoringjob_DoWork runs on the worker thread. Every five seconds it walks a copy of
 * the list, queries each job through a CPowershellHelper and removes entries that finished,
 * failed, were cancelled, went missing or stalled. It passes what it finds to ReportProgress as a
 * numeric code and a user state. BgwMonitoringJob_ProgressChanged decodes the codes (10 power
 * refresh, 20 stall, 30 error, 40 cancel, 50 removal with an optional result) into events, and
 * every report refreshes m_Heartbeat. BgwMonitoringjob_RunWorkerCompleted starts the job again
 * when entries remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using prileno.cysaNex;
using prileno.cysaNex.vMSH;

namespace prileno.cysaNex.vMSH
{
  public partial class MSHEnvironment : VEConnector
  {
    // ============================================================================
    // PRIVATE
    // ============================================================================
    // --------------------------------------------------------
    // Method: BgwMonitoringjob_DoWork
    // Purpose: The primary purpose of this method is to monitor the tasks and notify the owning entities
    // when they have changed status.
    // NOTES: using e provides a useful way to return something, event.
    //
    // --------------------------------------------------------
    private static void BgwMonitoringjob_DoWork(object sender, DoWorkEventArgs e)
    {
      // An exception thrown while polling ends the loop. The catch below records it through
      // ProjectData and then clears it, so the worker completes with no Error set.
      // RunWorkerCompleted then restarts it only if entries remain, as after a normal end.
      try
      {
        var monitor = (BackgroundWorker)sender;
        // One helper is kept across tasks and passes, so consecutive tasks on the same server and
        // account share one prepared session. It is replaced only when a task's environment
        // differs in address, username or password, and it is disposed after the loop.
        CPowershellHelper previousPSHelper = null;
        // A break inside the foreach only leaves the current pass. This flag carries the
        // cancellation out to the while loop so that it can set e.Cancel and stop.
        bool cancelled = false;

        // The count is read again before each pass, so entries added by other code while the
        // worker runs are picked up. An empty list ends the worker normally with a final report of
        // 100.
        while (TaskListCount != 0)
        {
          // Code 1 carries no state. ProgressChanged only refreshes m_Heartbeat for it, so these
          // reports, spread between the slow PowerShell calls, show that the worker is still
          // alive.
          monitor.ReportProgress(1);
          if (monitor.CancellationPending)
          {
            e.Cancel = true;
            break;
          }

          // The pass walks the list returned by CopyTaskList, while RemoveTaskEntry removes
          // entries from the task list itself.
          var tasklistCopy = CopyTaskList();

          foreach (var taskEntry in tasklistCopy)
          {
            monitor.ReportProgress(1);

            if (taskEntry != null)
            {
              // Try to find the CPowershelpHelper that is needed to communicate with the task through Powershell
              var environment = taskEntry.VirtualEnvironment;
              // Without an environment or server address no query can be made. The entry is
              // dropped with code 50 and a null state, for which ProgressChanged raises nothing.
              if (environment == null || string.IsNullOrEmpty(environment.ServerAddress))
              {
                RemoveTaskEntry(monitor, taskEntry, 50, null);
                if (monitor.CancellationPending)
                {
                  cancelled = true;
                  break;
                }
                continue;
              }

              // If we don't have a PS helper, then this is the first time through the loop. Create one!
              if (previousPSHelper == null || 
                Operators.CompareString(previousPSHelper.ConnectedAddress, environment.ServerAddress, false) != 0 ||
                Operators.CompareString(previousPSHelper.Username, environment.Username, false) != 0 ||
                Operators.CompareString(previousPSHelper.Password, environment.Password, false) != 0)
              {
                // Reached when there is no helper yet or the task belongs to another server or
                // account. CompareString with false compares ordinally and case-sensitively, so a
                // username differing only in case also forces a new connection. The old helper is
                // disposed before the new one is created and prepared for SCVMM.
                monitor.ReportProgress(1);
                if (previousPSHelper != null)
                  previousPSHelper.Dispose();
                previousPSHelper = new CPowershellHelper(environment);
                monitor.ReportProgress(1);
                previousPSHelper.PrepareForSCVMM();
              }
              monitor.ReportProgress(1);

              // Use Powersell to retrieve the status of task
              TaskItemComplete taskItem = (TaskItemComplete)GetTaskStatusViaPSHelper(previousPSHelper, taskEntry.TaskIdentifier);
              monitor.ReportProgress(1);


              // GetTaskStatusViaPSHelper always builds a TaskItemComplete, which is what lets the
              // cast above hold. It leaves TaskIdentifier empty only when the id passed in was
              // empty, and such entries are dropped without any event.
              if (taskItem == null || string.IsNullOrEmpty(taskItem.TaskIdentifier))
              {
                // If we do not have can not communicate with the Powershell Helper then something is wrong.
                RemoveTaskEntry(monitor, taskEntry, 50, null);
                if (monitor.CancellationPending)
                {
                  cancelled = true;
                  break;
                }
                continue;
              }

              // This holds the machine that travels with the result. Each finished-task branch
              // below fills it; in the success path it stays null when the lookup finds nothing.
              VirtualMachine vm = null;

              // ---------------------------------------------------------------------------------
              if (taskItem.State == TaskStatus.ErrorOccurred || taskItem.State == TaskStatus.Cancelled)
              {
                // For a failed or cancelled job, the entry takes the job's result object id if it
                // had none. The failure is reported with code 30, or the cancel with 40, carrying
                // both the job status and the entry. The entry is then removed with a result, so
                // the owner still receives the machine's current properties.
                if (string.IsNullOrEmpty(taskEntry.VMIdentifier))
                {
                  taskEntry.VMIdentifier = taskItem.EntityIdentifier;
                }
                object[] userState = new object[] { taskItem, taskEntry };
                if (taskItem.State == TaskStatus.ErrorOccurred)
                {
                  monitor.ReportProgress(30, userState);
                }
                else
                {
                  if (taskItem.State == TaskStatus.Cancelled)
                    monitor.ReportProgress(40, userState);
                }

                monitor.ReportProgress(1);

                // The job's result object id is preferred over the id stored on the entry. If the
                // lookup finds no machine, one is built from the entry's name and id, so code 50
                // on this path always carries a non-null machine.
                if (!String.IsNullOrEmpty(taskItem.EntityIdentifier))
                {
                  vm = GetVirtualMachineOrTemplateViaPSHelper(previousPSHelper, taskItem.EntityIdentifier, true, false);
                }
                else
                {
                  vm = GetVirtualMachineOrTemplateViaPSHelper(previousPSHelper, taskEntry.VMIdentifier, true, false);
                }

                if (vm == null)
                {
                  vm = new VirtualMachine(taskEntry.VMName, false) { Identifier = taskEntry.VMIdentifier };
                }
                vm.DBIndex = taskEntry.VMDBIndex;
                // A failed or cancelled StartFollowUp task is re-keyed as
                // SendVMPropertiesAfterClone. ProgressChanged therefore sends the machine as a
                // finished clone instead of running follow-up commands.
                if (taskEntry.SuccessEvent == TaskSuccessEvent.StartFollowUp)
                {
                  e.Result = new KeyValuePair<TaskSuccessEvent, VirtualMachine>(TaskSuccessEvent.SendVMPropertiesAfterClone, vm);
                }
                else
                {
                  e.Result = new KeyValuePair<TaskSuccessEvent, VirtualMachine>(taskEntry.SuccessEvent, vm);
                }

                // The result goes into e.Result and is also passed as the user state, which is the
                // only copy ProgressChanged reads. Each finished task overwrites e.Result, so it
                // holds only the latest result.
                RemoveTaskEntry(monitor, taskEntry, 50, RuntimeHelpers.GetObjectValue(e.Result));

                if (monitor.CancellationPending)
                {
                  cancelled = true;
                  break;
                }
                continue;
              }

              // ---------------------------------------------------------------------------------
              if (taskItem.State == TaskStatus.TaskNotFound)
              {
                // A job that cannot be found is given ten minutes (600,000 ms of TickCount) after
                // the entry's last timestamp before it is reported and dropped, and only once
                // TimeStamp has been set. Example: with TimeStamp 1,000,000 and TickCount
                // 1,700,000, the check is 1,000,000 < 1,100,000, so the error is raised. The event
                // is raised directly from the worker rather than through ProgressChanged.
                if (taskEntry.TimeStamp > 0 && taskEntry.TimeStamp < (Environment.TickCount - 10 * 60 * 1000))
                {
                  // Error
                  EventTaskErrorOccurred(taskEntry.VMName, taskItem.ErrorMessage, taskEntry.VMName, taskEntry.VMDBIndex,
                    taskEntry.VMIdentifier, null, taskEntry.VirtualEnvironment.ServerAddress,
                    taskEntry.VirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);

                  RemoveTaskEntry(monitor, taskEntry, 50, null);
                  if (monitor.CancellationPending)
                  {
                    cancelled = true;
                    break;
                  }
                  continue;
                }

                // Until then the entry stays on the list and is queried again on the next pass.
                monitor.ReportProgress(1);
                if (monitor.CancellationPending)
                {
                  cancelled = true;
                  break;
                }
                continue;
              }
              // ---------------------------------------------------------------------------------
              if (taskItem.State == TaskStatus.Success)
              {
                // SCVMM does not guarantee that the id that is returned before executing the 
                // complete task is actually the id for the object that was created.  So make a copy of this
                // object.
                switch (taskEntry.SuccessEvent)
                {
                  // For clone, create and follow-up tasks, the machine is looked up by the job's
                  // result object id. When the job gave none, it is looked up by the entry's name
                  // rather than by the id stored when the task was queued.
                  case TaskSuccessEvent.SendVMPropertiesAfterClone:
                  case TaskSuccessEvent.SendVMPropertiesAfterCreate:
                  case TaskSuccessEvent.StartFollowUp:
                    {
                      if (taskItem.EntityIdentifier != null)
                      {
                        vm = GetVirtualMachineOrTemplateViaPSHelper(previousPSHelper, taskItem.EntityIdentifier, true, false);
                      }
                      else
                      {
                        vm = GetVirtualMachineOrTemplateByNameViaPSHelper(previousPSHelper, taskEntry.VMName, true);
                      }
                      break;
                    }
                  // Power-on tasks look the machine up by name only.
                  case TaskSuccessEvent.PowerOnAndRefreshProperties:
                    {
                      vm = GetVirtualMachineOrTemplateByNameViaPSHelper(previousPSHelper, taskEntry.VMName, true);
                      break;
                    }
                  // A deleted machine cannot be queried, so a VirtualMachine is built from the
                  // entry's name and id.
                  case TaskSuccessEvent.NotifyDeleted:
                    {
                      vm = new VirtualMachine(taskEntry.VMName, false) { Identifier = taskEntry.VMIdentifier };
                      break;
                    }
                  // All other events reload the machine by the id stored on the entry.
                  default:
                    {
                      vm = GetVirtualMachineOrTemplateViaPSHelper(previousPSHelper, taskEntry.VMIdentifier, true, false);
                      break;
                    }
                }
                // The result is sent even when the lookup returned null. ProgressChanged skips
                // pairs whose machine is null, so no success event is raised in that case.
                if (vm != null)
                {
                  vm.DBIndex = taskEntry.VMDBIndex;
                  vm.VMVirtualEnvironment = environment;
                }
                e.Result = new KeyValuePair<TaskSuccessEvent, VirtualMachine>(taskEntry.SuccessEvent, vm);

                RemoveTaskEntry(monitor, taskEntry, 50, RuntimeHelpers.GetObjectValue(e.Result));


                if (monitor.CancellationPending)
                {
                  cancelled = true;
                  break;
                }
                continue;
              }
              // ---------------------------------------------------------------------------------
              if (taskEntry.TimeStamp == 0)
              {
                // This runs the first time a job is seen that has not finished. The timestamp
                // starts the stall clock, and progress is reset to 0 so the comparison below takes
                // the job's own value. If the machine is already known, its current state is sent
                // with code 10 for a power status refresh.
                taskEntry.TimeStamp = Environment.TickCount;
                taskEntry.Progress = 0;
                if (String.IsNullOrEmpty(taskEntry.VMIdentifier) == false)
                {
                  var machine = GetVirtualMachineOrTemplateViaPSHelper(previousPSHelper, taskEntry.VMIdentifier, true, false);
                  if (machine != null)
                  {
                    monitor.ReportProgress(10, machine);
                  }
                }
              }
              // Any change in reported progress restarts the stall clock, so only a job whose
              // progress stays the same for more than 60 minutes (3,600,000 ms) is given up.
              // Example: progress 40 stamped at TickCount 5,000,000 and still 40 at 8,700,000
              // gives 5,000,000 < 5,100,000. The stall is then reported with code 20, and the
              // entry is removed with a machine result, as for a failed job.
              if (taskItem.Progress != taskEntry.Progress)
              {
                taskEntry.Progress = taskItem.Progress;
                taskEntry.TimeStamp = Environment.TickCount;
              }
              else
              {
                if (taskEntry.TimeStamp < (Environment.TickCount - 60 * 60 * 1000))
                {
                  object[] userState = new object[] { taskItem, taskEntry };
                  taskItem.ErrorMessage = "The task with id " + taskEntry.TaskIdentifier + " has not changed progress in 60 minutes.";
                  monitor.ReportProgress(20, userState);
                  monitor.ReportProgress(1);

                  if (!string.IsNullOrEmpty(taskItem.EntityIdentifier))
                  {
                    vm = GetVirtualMachineOrTemplateViaPSHelper(previousPSHelper, taskItem.EntityIdentifier, true, false);
                  }
                  else
                  {
                    vm = GetVirtualMachineOrTemplateViaPSHelper(previousPSHelper, taskEntry.VMIdentifier, true, false);
                  }

                  // Unlike the error path, the machine built here is given no Identifier.
                  if (vm == null)
                  {
                    vm = new VirtualMachine(taskEntry.VMName, false);
                  }
                  vm.DBIndex = taskEntry.VMDBIndex;
                  if (taskEntry.SuccessEvent == TaskSuccessEvent.StartFollowUp)
                  {
                    e.Result = new KeyValuePair<TaskSuccessEvent, VirtualMachine>(TaskSuccessEvent.SendVMPropertiesAfterClone, vm);
                  }
                  else
                  {
                    e.Result = new KeyValuePair<TaskSuccessEvent, VirtualMachine>(taskEntry.SuccessEvent, vm);
                  }

                  RemoveTaskEntry(monitor, taskEntry, 50, RuntimeHelpers.GetObjectValue(e.Result));

                  if (monitor.CancellationPending)
                  {
                    cancelled = true;
                    break;
                  }

                  continue;
                }
              }

              monitor.ReportProgress(1);

              if (monitor.CancellationPending)
              {
                cancelled = true;
                break;
              }
            }
          }

          // Set when cancellation was seen inside the pass. The worker then stops without the
          // final report of 100.
          if (cancelled)
          {
            e.Cancel = true;
            break;
          }

          monitor.ReportProgress(1);
          // The next pass starts five seconds after the previous one ends, however long the
          // queries took.
          Thread.Sleep(5000);
        }

        if (previousPSHelper != null)
          previousPSHelper.Dispose();
        // 100 marks a normal end of monitoring. ProgressChanged does nothing for it beyond
        // refreshing the heartbeat.
        monitor.ReportProgress(100);
      }
      catch (Exception ex)
      {
        ProjectData.SetProjectError(ex);
        ProjectData.ClearProjectError();
      }
    }

    /// <summary>
    /// The entry is removed before the report is made, so by the time ProgressChanged handles the
    /// result, the task is already off the list and TaskListCount reflects that. Every caller
    /// passes 50, with either null or the KeyValuePair result as the state.
    /// </summary>
    private static void RemoveTaskEntry(BackgroundWorker worker, TaskEntry taskEntry, int progress, object userState)
    {
      RemoveFromTaskList(taskEntry);
      worker.ReportProgress(progress, RuntimeHelpers.GetObjectValue(userState));
    }

    // --------------------------------------------------------
    // Method: BgwMonitoringJob_ProgressChanged
    //
    // --------------------------------------------------------
    private static void BgwMonitoringJob_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // Runs once for each ReportProgress call from the worker and first records the heartbeat
      // time. The user state is type-checked before any cast, so a report with a missing or
      // unexpected state raises nothing. Exceptions from the event handlers are caught and
      // discarded at the end.
      try
      {
        // Set a heartbeat to check if vMSH is still removing tasks.
        m_Heartbeat = DateTime.Now;

        if (e.ProgressPercentage == 10)
        {
          // Code 10 carries a machine whose running task was first seen by the worker; its state
          // is sent for a power status refresh.
          if (e.UserState is VirtualMachine)
          {
            EventRefreshVMPowerStatus((VirtualMachine)e.UserState, VirtualEnvironmentType.MSH);
          }
        }
        else if (e.ProgressPercentage == 20)
        {
          if (e.UserState is object[])
          {
            // Codes 20, 30 and 40 carry object[]{TaskItemComplete, TaskEntry}. The job's
            // description and result name fill the resource format used as the event title, and
            // the job's message plus the entry's machine and server data fill the remaining
            // arguments.
            object[] subState = (object[])e.UserState;
            if (subState.Length == 2)
            {
              var tiErrorTimeout = (TaskItemComplete)subState[0];
              var teErrorTimeout = (TaskEntry)subState[1];
              // For a stall, the entity id comes from the job, whereas the error and cancel
              // branches pass the entry's VMIdentifier.
              EventTaskMonitoringTimeoutOccurred(String.Format(MSHResources.GetString("TaskErrorDescription"), tiErrorTimeout.TaskDescription, tiErrorTimeout.EntityName), tiErrorTimeout.ErrorMessage, teErrorTimeout.VMName,
                teErrorTimeout.VMDBIndex, tiErrorTimeout.EntityIdentifier, teErrorTimeout.TaskIdentifier, teErrorTimeout.VirtualEnvironment.ServerAddress, teErrorTimeout.VirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);
            }
          }
        }
        else if (e.ProgressPercentage == 30)
        {
          if (e.UserState is object[])
          {
            object[] subState = (object[])e.UserState;
            if (subState.Length == 2)
            {
              var tiError = (TaskItemComplete)subState[0];
              var teError = (TaskEntry)subState[1];
              EventTaskErrorOccurred(String.Format(MSHResources.GetString("TaskErrorDescription"), tiError.TaskDescription, tiError.EntityName), tiError.ErrorMessage, teError.VMName, teError.VMDBIndex, 
                teError.VMIdentifier, teError.TaskIdentifier, teError.VirtualEnvironment.ServerAddress, teError.VirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);
            }

          }
        }

        else if (e.ProgressPercentage == 40)
        {
          if (e.UserState is object[])
          {
            object[] subState = (object[])e.UserState;
            if (subState.Length == 2)
            {
              var tiCancel = (TaskItemComplete)subState[0];
              var teCancel = (TaskEntry)subState[1];
              EventCancelTaskErrorOccurred(String.Format(MSHResources.GetString("TaskCancelDescription"), tiCancel.TaskDescription, tiCancel.EntityName), tiCancel.ErrorMessage, teCancel.VMName, 
                teCancel.VMDBIndex, teCancel.VMIdentifier, teCancel.TaskIdentifier, teCancel.VirtualEnvironment.ServerAddress, teCancel.VirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);
            }
          }
        }

        else if (e.ProgressPercentage == 50)
        {
          if (e.UserState != null)
          {
            // Code 50 with a KeyValuePair is a finished task. Removals with a null state raise
            // nothing here.
            if (e.UserState is KeyValuePair<TaskSuccessEvent, VirtualMachine>)
            {
              var eventPair = (KeyValuePair<TaskSuccessEvent, VirtualMachine>)e.UserState;
              if (eventPair.Value != null)
              {
                VirtualMachine vm = eventPair.Value.Copy();
                // The key selects the notification. A StartFollowUp key only arrives here for
                // successful tasks, because failed and stalled ones were re-keyed on the worker.
                switch (eventPair.Key)
                {
                  case TaskSuccessEvent.StartFollowUp:
                    string followupJobIdentifier = null;
                    string cloneJobIdentifier = null;
                    string logDescription = null;
                    List<string> followupCommands = null;
                    TaskSuccessEvent followupJobSuccessEvent = TaskSuccessEvent.SendVMPropertiesAfterClone;
                    if (!string.IsNullOrEmpty(logDescription))
                    {
                      try
                      {
                        followupCommands = VELogicHelperClass.StringToList<string>(logDescription);
                      }
                      catch (Exception ex)
                      {
                        ProjectData.SetProjectError(ex);
                        string errorDescription = String.Format(MSHResources.GetString("ErrorRetrievingFollowUpJob"), ex.Message);
                        EventTaskErrorOccurred(vm.Name, errorDescription, vm.Name, vm.DBIndex, vm.Identifier, followupJobIdentifier, vm.VMVirtualEnvironment.ServerAddress, vm.VMVirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);
                        ProjectData.ClearProjectError();
                      }
                    }

                    if (followupCommands == null || followupCommands.Count == 0)
                    {
                      if (!string.IsNullOrEmpty(followupJobIdentifier))
                      {
                        // Fix up the power status after the clone, which occurs most frequently because a user
                        // typically does not want their new VM to be running after creating it.
                        AddToTasklist(new TaskEntry(followupJobIdentifier, vm.Identifier, vm.Name, vm.DBIndex, vm.VMVirtualEnvironment, followupJobSuccessEvent));
                      }
                    }
                    else
                    {
                      if (vm.PowerStatus == PowerState.VMStateUNKNOWN || string.IsNullOrEmpty(vm.Identifier))
                      {
                        if (!string.IsNullOrEmpty(followupJobIdentifier))
                        {
                          // Fix up the power status after the clone, which occurs most frequently because a user
                          // typically does not want their new VM to be running after creating it.
                          AddToTasklist(new TaskEntry(followupJobIdentifier, vm.Identifier, vm.Name, vm.DBIndex, vm.VMVirtualEnvironment, followupJobSuccessEvent));
                        }
                      }
                      else
                      {
                        Collection<PSObject> psReturnString = null;
                        try
                        {
                          string followupCommand = string.Format(followupCommands[0], vm.Identifier);
                          followupCommands.RemoveAt(0);

                          using (CPowershellHelper psHelper = new CPowershellHelper(vm.VMVirtualEnvironment))
                          {
                            psHelper.PrepareForSCVMM();
                            psReturnString = psHelper.ExecuteCommand(followupCommand, false);
                          }
                        }
                        catch (MSHPowerShellInvocationException ex)
                        {
                          ProjectData.SetProjectError(ex);
                          EventTaskErrorOccurred(vm.Name, ex.Message, vm.Name, vm.DBIndex, vm.Identifier, null, vm.VMVirtualEnvironment.ServerAddress, vm.VMVirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);
                          ProjectData.ClearProjectError();
                        }
                        catch (Exception ex)
                        {
                          ProjectData.SetProjectError(ex);
                          EventTaskErrorOccurred(vm.Name, GetReadableSCVMMError(ex.Message), vm.Name, vm.DBIndex, vm.Identifier, null, vm.VMVirtualEnvironment.ServerAddress, vm.VMVirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);
                          ProjectData.ClearProjectError();
                        }

                        if (psReturnString != null && psReturnString.Count > 0)
                        {
                          try
                          {
                            string followupJobDescription = string.Empty;
                            foreach (var result in psReturnString)
                            {
                              string objectType = null;
                              SetStringFromPSPropertyInfo(result.Properties["ObjectType"], ref objectType);
                              if (string.Equals(objectType, "Job", StringComparison.InvariantCultureIgnoreCase))
                              {
                                SetGuidStringFromPSPropertyInfo(result.Properties["ID"], ref cloneJobIdentifier);
                                SetStringFromPSPropertyInfo(result.Properties["Description"], ref followupJobDescription);
                                if (string.IsNullOrEmpty(followupJobDescription))
                                  SetStringFromPSPropertyInfo(result.Properties["Name"], ref followupJobDescription);
                              }
                            }

                            if (string.IsNullOrEmpty(cloneJobIdentifier))
                            {
                              cloneJobIdentifier = psReturnString[psReturnString.Count - 1].Properties["ID"].Value.ToString();
                            }

                            if (!string.IsNullOrEmpty(cloneJobIdentifier))
                            {
                              TaskSuccessEvent jobSuccessEvent;
                              if (followupCommands != null && followupCommands.Count > 0)
                              {
                                logDescription = VELogicHelperClass.ListToString<string>(followupCommands);
                                jobSuccessEvent = TaskSuccessEvent.StartFollowUp;
                              }
                              else
                              {
                                logDescription = string.Empty;
                                jobSuccessEvent = followupJobSuccessEvent;
                              }
                              EventCloneVMTaskIdentifier(cloneJobIdentifier, VirtualEnvironmentType.MSH);

                              AddToTasklist(new TaskEntry(cloneJobIdentifier, vm.Identifier, vm.Name, vm.DBIndex, vm.VMVirtualEnvironment, jobSuccessEvent));
                            }
                          }
                          catch (Exception ex)
                          {
                            ProjectData.SetProjectError(ex);
                            EventTaskErrorOccurred(vm.Name, ex.Message, vm.Name, vm.DBIndex, vm.Identifier, cloneJobIdentifier, vm.VMVirtualEnvironment.ServerAddress, vm.VMVirtualEnvironment.DBIndex, VirtualEnvironmentType.MSH);
                            ProjectData.ClearProjectError();
                          }
                        }
                      }
                    }

                    break;
                  case TaskSuccessEvent.SendVMPropertiesAfterClone:
                    EventCloneVMTaskComplete(vm, VirtualEnvironmentType.MSH);
                    break;
                  case TaskSuccessEvent.SendVMPropertiesAfterCreate:
                    EventCreateVMTaskComplete(vm, VirtualEnvironmentType.MSH);
                    break;
                  case TaskSuccessEvent.PowerOnAndRefreshProperties:
                    // Power-on tasks open their own helper for the machine's environment inside
                    // this handler rather than on the worker, start the machine through it, and
                    // dispose it when the call returns.
                    using (CPowershellHelper psHelper = new CPowershellHelper(vm.VMVirtualEnvironment))
                    {
                      psHelper.PrepareForSCVMM();
                      StartVMViaPSHelper(psHelper, vm, true);
                    }

                    break;
                  case TaskSuccessEvent.PowerStateRefresh:
                    EventRefreshVMPowerStatus(vm, VirtualEnvironmentType.MSH);
                    break;
                  case TaskSuccessEvent.RefreshVMProperties:
                    EventRefreshChildProperties(vm, VirtualEnvironmentType.MSH);
                    break;
                  case TaskSuccessEvent.NotifyDeleted:
                    EventObjectChildDeleted(vm, VirtualEnvironmentType.MSH);
                    break;
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception from a handler is recorded and cleared here, so one bad report does not
        // affect later ones.
        ProjectData.SetProjectError(ex);
        ProjectData.ClearProjectError();
      }
    }

    // --------------------------------------------------------
    // Method: BgwMonitoringjob_RunWorkerCompleted
    // Purpose: Used to look for tasks that need to be monitored but the BackgroundWorker has completed.
    //          Restarting the BackgroundWorker when finished makes it check for new tasks to monitor.
    //
    // --------------------------------------------------------
    private static void BgwMonitoringjob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // The background worker was told to stop because no tasks are being monitored.  
      // Since we're closing down, don't start it up again.  
      // This is done to prevent too much processing, since this background worker monitors tasks using powershell.
      // But if there are tasks left to monitor after it has been stopped, this will restart it.
      if (TaskListCount > 0)
      {
        // Restarts after an error, or after a run that was not cancelled, whenever entries remain.
        // A cancelled run is not restarted even with entries left, and a run that ended with an
        // empty list is not restarted either.
        if (e.Error != null)
        {
          StartMonitoringJob(null);
        }
        else
        {
          if (!e.Cancelled)
          {
            StartMonitoringJob(null);
          }
        }
      }
    }


  }
}

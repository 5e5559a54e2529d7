/*
 * Carries out guest power actions and reads guest key/value data for a virtual machine on this
 * connector. Reboot, shutdown, pause and reset each delegate to RequestStateChange with a
 * requested state and an asynchronous flag, which defaults to true. ReadGuestInfo builds a
 * PowerShell hashtable of the requested keys, runs a formatted resource command and collects the
 * returned KvpMap into a dictionary. StartMonitoringJob queues a task and keeps one shared
 * BackgroundWorker, bgwMonitoringJob, running, replacing it when its heartbeat is stale.
 */
#define trace

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using prileno.My.Resources;
using System.ComponentModel;
using System.Threading;
using System.Collections;

namespace prileno.cysaNex.vMSH
{
    public partial class MSHEnvironment : VEConnector
    {
        #region GuestInfo Helperfunctions
        /// <summary>
        /// Returns an empty dictionary unless vmName is non-empty and at least one key is given;
        /// otherwise the dictionary holds whatever KvpMap entries the command returned, not only
        /// the requested keys.
        /// </summary>
        private static Dictionary<string, string> ReadGuestInfo(CPowershellHelper p_PowerShellHelper, string vmName, string[] keys)
        {
            var outParams = new Dictionary<string, string>();
            string PS_KeyList;
            PS_KeyList = string.Empty;

            if ((string.IsNullOrEmpty(vmName) == false) && keys != null && keys.Length > 0)
            {
                PS_KeyList = string.Empty;

                foreach (var key in keys)
                {
                    if (string.IsNullOrEmpty(PS_KeyList))
                    {
                        PS_KeyList = "\"" + key + "\"=$null";
                    }
                    else
                    {
                        PS_KeyList = PS_KeyList + ";\"" + key + "\"=$null";
                    }
                }
                PS_KeyList = "@{" + PS_KeyList + "}";
                string PS_Command_CustomizationDetails;
                // The resource format string receives the VM name as argument 0 and the key
                // hashtable as argument 1.
                PS_Command_CustomizationDetails = string.Format(Resources.PSSC_Read_GuestInfo, vmName, PS_KeyList);
                Collection<PSObject> objCustomInfoResult;
                objCustomInfoResult = p_PowerShellHelper.ExecuteCommand(PS_Command_CustomizationDetails, false);
                // Only results whose KvpMap property wraps a Hashtable contribute; any other shape
                // is skipped without error.
                foreach (var objPSResult in objCustomInfoResult)
                {
                    if (objPSResult.Properties["KvpMap"] != null)
                    {
                        if (objPSResult.Properties["KvpMap"].Value is PSObject)
                        {
                            var objResult = ((PSObject)(objPSResult.Properties["KvpMap"].Value)).BaseObject;
                            if (objResult is Hashtable)
                            {
                                Hashtable kvpMap = (Hashtable)(objResult);
                                // Entries from several result objects merge by key, so a later
                                // result overwrites an earlier value for the same key.
                                foreach (var item in kvpMap.Keys)
                                {
                                    // A null value is kept as a null entry rather than dropped, so
                                    // callers can tell a key that came back empty from one that is
                                    // absent.
                                    if (kvpMap[item] != null)
                                    {
                                        outParams[item.ToString()] = kvpMap[item].ToString();
                                    }
                                    else
                                    {
                                        outParams[item.ToString()] = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return outParams;
        }
        #endregion
        #region vMotion functions

        /// <summary>
        /// Without the Asynchron argument, the reboot is requested asynchronously.
        /// </summary>
        public override VEFunctionsResult GuestSystemReboot(VirtualMachine VMObject)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.RebootVM, true);
        }

        public override VEFunctionsResult GuestSystemReboot(VirtualMachine VMObject, bool Asynchron)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.RebootVM, Asynchron);
        }

        public override VEFunctionsResult GuestSystemShutdown(VirtualMachine VMObject)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.ShutdownVM, true);
        }

        public override VEFunctionsResult GuestSystemShutdown(VirtualMachine VMObject, bool Asynchron)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.ShutdownVM, Asynchron);
        }

        /// <summary>
        /// A null TaskItem only skips queuing, so the call can still start or restart the worker
        /// for tasks already in the list.
        /// </summary>
        public static void StartMonitoringJob(TaskEntry TaskItem)
        {
            if (TaskItem != null)
            {
                AddToTasklist(TaskItem);
            }
            int Taskcount = TaskListCount;
            // Both conditions are evaluated; on a background thread, or with an empty task list,
            // the task stays queued but no worker is started.
            if (!Thread.CurrentThread.IsBackground & Taskcount != 0)
            {
                if (bgwMonitoringJob != null && bgwMonitoringJob.IsBusy)
                {
                    DateTime now = DateTime.Now;
                    var sinceHeartbeat = now.Subtract(m_Heartbeat);
                    // m_Heartbeat is set just before each start, so a busy worker with no newer
                    // heartbeat after 30 seconds is abandoned and replaced.
                    if (sinceHeartbeat.TotalSeconds > 30)
                    {
                        // Background Worker stalled
                        bgwMonitoringJob.CancelAsync();
                        // Handlers are detached before the reference is dropped so the cancelled
                        // worker can no longer raise events into this class.
                        bgwMonitoringJob.DoWork -= BgwMonitoringjob_DoWork;
                        bgwMonitoringJob.ProgressChanged -= BgwMonitoringJob_ProgressChanged;
                        bgwMonitoringJob.RunWorkerCompleted -= BgwMonitoringjob_RunWorkerCompleted;
                        bgwMonitoringJob = null;
                    }
                }
                if (bgwMonitoringJob == null)
                {
                    bgwMonitoringJob = new BackgroundWorker();
                    bgwMonitoringJob.WorkerReportsProgress = true;
                    bgwMonitoringJob.WorkerSupportsCancellation = true;
                    bgwMonitoringJob.DoWork += BgwMonitoringjob_DoWork;
                    bgwMonitoringJob.ProgressChanged += BgwMonitoringJob_ProgressChanged;
                    bgwMonitoringJob.RunWorkerCompleted += BgwMonitoringjob_RunWorkerCompleted;
                }
                var bgwMonitoring = bgwMonitoringJob;
                bgwMonitoring.WorkerReportsProgress = true;
                bgwMonitoring.WorkerSupportsCancellation = true;
                // A worker that is still busy and not stale keeps running, and the newly queued
                // task is left to it.
                if (!bgwMonitoring.IsBusy)
                {
                    m_Heartbeat = DateTime.Now;
                    bgwMonitoring.RunWorkerAsync();
                }
                bgwMonitoring = null;
            }
        }


        /// <summary>
        /// As with the other power actions, the single-argument form requests the pause
        /// asynchronously.
        /// </summary>
        public override VEFunctionsResult PauseVM(VirtualMachine VMObject)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.PauseVM, true);
        }

        public override VEFunctionsResult PauseVM(VirtualMachine VMObject, bool Asynchron)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.PauseVM, Asynchron);
        }

        public override VEFunctionsResult ResetVM(VirtualMachine VMObject)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.ResetVM, true);
        }

        public override VEFunctionsResult ResetVM(VirtualMachine VMObject, bool Asynchron)
        {
            return RequestStateChange(VMObject, VMRequestedStateChange.ResetVM, Asynchron);
        }

        #endregion


    }
}

/*
 * Queries SCVMM for one job's status through a given PowerShell helper and folds the reply into a
 * TaskItemComplete, which the monitoring worker uses to decide whether to keep, report or drop the
 * task. The job id becomes a Get-SCJob command. Each returned row is mapped by SetJobProperties,
 * and its times, names, result object, owner, status, progress and error details are copied into
 * the item.
 */
using System;
using System.ComponentModel;
using System.Management.Automation;
using System.Text;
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
    // Method: GetTaskStatusViaPSHelper
    //
    // --------------------------------------------------------
    private static TaskItem GetTaskStatusViaPSHelper(CPowershellHelper p_PowershellHelper, string p_TaskIdentifier)
    {
      // A TaskItemComplete is returned on every path, never null. For an empty id it comes back
      // without a TaskIdentifier, which the monitor treats as a task to drop.
      var t_TaskItem = new TaskItemComplete();
      if (String.IsNullOrEmpty(p_TaskIdentifier))
      {
        return t_TaskItem;
      }

      // NOTE: Why haven't I used VELogicHelperClass.SetVirtualEntryValuesPowerShellHelper here?
      // This would require handling several different properties and exceptions which sse get specific here.
      // This would require the helper method to have a ton of arguments and special cases.
      //
      var commandText = new StringBuilder();

      // The id goes into a single-quoted PowerShell string with each ' doubled, so a'b becomes
      // 'a''b'. The selected properties come from c_JobPropertyNamesExtended.
      try
      {
        // The id is set before the query so that a failure below still returns it with
        // ErrorOccurred. The monitor then reports a failed task instead of dropping it silently.
        t_TaskItem.TaskIdentifier = p_TaskIdentifier;

        //Get-SCJob -ID 19fac35f-edaa-4918-90d7-7098b225d6c0 | Select-Object -Property..."
        commandText.AppendFormat("Get-SCJob -ID '{0}' | Select-Object -Property {1}", p_TaskIdentifier.Replace("'", "''"), c_JobPropertyNamesExtended);

        if (p_PowershellHelper != null)
        {
          var t_psReturnMessage = p_PowershellHelper.ExecuteCommand(commandText.ToString(), false);

          // An empty reply, or a null last row, makes the job TaskNotFound. The monitor then waits
          // up to ten minutes before giving up.
          if (t_psReturnMessage == null || t_psReturnMessage.Count == 0 || t_psReturnMessage[t_psReturnMessage.Count - 1] == null)
          {
            t_TaskItem.State = TaskStatus.TaskNotFound;
          }
          else
          {
            // Rows are applied in order, and each non-empty field overwrites the earlier value, so
            // the last row wins. Within a row, Description replaces Name as the task description.
            foreach (var t_psResult in t_psReturnMessage)
            {
              // We need to return only the most recent transaction for this job.
              var t_Job = SetJobProperties(t_psResult);

              //  [System.Management.Automation.PSObject] get any values like DateStarted and ProgressValue

              if (t_Job != null)
              {
                if (t_Job.StartTime.HasValue)
                {
                  t_TaskItem.StartTime = t_Job.StartTime.Value;
                }
                if (t_Job.EndTime.HasValue)
                {
                  t_TaskItem.EndTime = t_Job.EndTime.Value;
                }

                // These are all strings
                if (!string.IsNullOrEmpty(t_Job.Name))
                  t_TaskItem.TaskDescription = t_Job.Name;
                if (!string.IsNullOrEmpty(t_Job.Description))
                  t_TaskItem.TaskDescription = t_Job.Description;

                if (!string.IsNullOrEmpty(t_Job.ResultName))
                  t_TaskItem.EntityName = t_Job.ResultName;
                if (!string.IsNullOrEmpty(t_Job.ResultObjectID))
                  t_TaskItem.EntityIdentifier = t_Job.ResultObjectID;

                if (!string.IsNullOrEmpty(t_Job.Owner))
                  t_TaskItem.ReasonUsername = t_Job.Owner;
                if (!string.IsNullOrEmpty(t_Job.Status))
                {
                  // Any status not listed becomes Unknown, as do Canceling and Running. The
                  // monitor treats all three as unfinished and keeps polling under the stall
                  // check.
                  switch (t_Job.Status ?? "")
                  {
                    case "Completed":
                    case "SucceedWithInfo": // this is used in some occassions
                      t_TaskItem.State = TaskStatus.Success;
                      break;
                    case "Failed":
                      t_TaskItem.State = TaskStatus.ErrorOccurred;
                      break;
                    case "Running":
                      t_TaskItem.State = TaskStatus.Running;
                      break;
                    case "Canceled":
                      t_TaskItem.State = TaskStatus.Cancelled;
                      break;
                    case "Canceling":
                      t_TaskItem.State = TaskStatus.Canceling;
                      break;
                    default:
                      t_TaskItem.State = TaskStatus.Unknown;
                      break;
                  }
                }

                if (t_Job.ProgressValue.HasValue)
                {
                  t_TaskItem.Progress = t_Job.ProgressValue.Value;
                }

                if (t_Job.ErrorInfo != null)
                {
                  string err = string.Empty;
                  // The error text takes the form "StatusString (code): Problem", followed by a
                  // blank line and the recommended action. The prefix is added only when both the
                  // status string and the code are present, so a bare Problem can stand alone.
                  if (!string.IsNullOrEmpty(t_Job.StatusString) && !string.IsNullOrEmpty(t_Job.ErrorInfo.ErrorCodeString))
                    err = string.Format("{0} ({1}): ", t_Job.StatusString, t_Job.ErrorInfo.ErrorCodeString);
                  if (!string.IsNullOrEmpty(t_Job.ErrorInfo.Problem))
                    err += t_Job.ErrorInfo.Problem;
                  if (!string.IsNullOrEmpty(t_Job.ErrorInfo.RecommendedAction))
                    err += string.Format("{0}{0}{1}", System.Environment.NewLine, t_Job.ErrorInfo.RecommendedAction);
                  t_TaskItem.ErrorMessage = err;
                }

                if (!string.IsNullOrEmpty(t_Job.StatusString))
                  t_TaskItem.StateDescription = t_Job.StatusString;
              }
            }
          }
        }
        else
        {
          // Without a helper no query can run, so the job is reported as failed with the
          // connection error message.
          t_TaskItem.ErrorMessage = string.Format(MainResources.GetString("ErrorConnectEnvironment"), string.Empty);
          t_TaskItem.State = TaskStatus.ErrorOccurred;
          return t_TaskItem;
        }
      }
      catch (Exception ex)
      {
        ProjectData.SetProjectError(ex);
        t_TaskItem.ErrorMessage = ex.Message;
        t_TaskItem.State = TaskStatus.ErrorOccurred;
        ProjectData.ClearProjectError();
      }

      return t_TaskItem;
    }

  }
}

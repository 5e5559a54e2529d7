/*
 * Shows one scheduled task on a local or remote machine in read-only boxes and lets the user run,
 * stop, enable, edit or refresh it. The caller sets the static Server and TaskName, and Load
 * normalises them in place before reading. Load then picks either the TaskSchedulerV1 wrapper or
 * the COM TaskScheduler interop, based on the local major OS version and whether TaskName starts
 * with a backslash. It fills the boxes, puts error icons on a non-zero result or a non-Ready
 * state, and enables either Run or Kill. The Run, Kill and Enable handlers apply the same choice,
 * act on the task, pause one second and call Load again to read back the new state.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SelviLix 
{
	/// <summary>
	/// Summary description for FormtaskScheduler.
	/// </summary>
	public class FormTaskScheduler : Form
	{
		/// <summary>
		/// Shown masked in the password box in place of the account's password. The task's real
		/// password is never read.
		/// </summary>
		public const string Password="123456781234567812345678";
		/// <summary>
		/// Set by the caller before the form is shown. Load rewrites both values in place, and
		/// because they are static every instance shares them.
		/// </summary>
		public static string Server=string.Empty;
		/// <summary>
		/// The handlers use this value as Load left it. With the older wrapper it may carry an
		/// added ".job". With the COM path it is split into folder and name at the last backslash.
		/// </summary>
		public static string TaskName=string.Empty;

		public enum Task_State
		{
			TASK_STATE_UNKNOWN=0,
			TASK_STATE_DISABLED=1,
			TASK_STATE_QUEUED=2,
			TASK_STATE_READY=3,
			TASK_STATE_RUNNING=4
		}
		public enum Task_Enum_Flags
		{
			TASK_ENUM_HIDDEN=1
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components=null;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelTaskname;
		private System.Windows.Forms.TextBox textBoxTaskname;
		private System.Windows.Forms.Label labelParameters;
		private System.Windows.Forms.TextBox textBoxParameters;
		private System.Windows.Forms.Label labelApplicaitonName;
		private System.Windows.Forms.TextBox textBoxApplicationName;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelExitcode;
		private System.Windows.Forms.TextBox textBoxExitCode;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.TextBox textBoxStatus;
		/// <summary>
		/// Load clears every icon before reading, so the icons shown come only from the latest
		/// read.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label labelWorkingDir;
		private System.Windows.Forms.TextBox textBoxWorkingDirectory;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelAccountname;
		private System.Windows.Forms.TextBox textBoxAccount;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button buttonRunTask;
		private System.Windows.Forms.Button buttonKillTask;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelTriggers;
		private System.Windows.Forms.TextBox textBoxTrigger;
		private System.Windows.Forms.Label labelNextRun;
		private System.Windows.Forms.TextBox textBoxNextRunTime;
		private System.Windows.Forms.Label labelLastrun;
		private System.Windows.Forms.TextBox textBoxLastRunTime;
		private System.Windows.Forms.Button buttonEnableTask;
		private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// The task is not read here. InitializeComponent hooks Load, which runs when the form is
		/// shown.
		/// </summary>
		public FormTaskScheduler()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Form Events
		/// <summary>
		/// Also called directly by the Run, Kill, Enable and Refresh handlers to re-read the task.
		/// It clears the icons and rebuilds the title, but it does not blank the boxes. If a read
		/// fails partway, boxes it had not reached yet keep the values from an earlier read.
		/// </summary>
		private void FormTaskScheduler_Load(object sender, System.EventArgs e)
		{
			errorProvider.Clear();
			// A bare machine name gets a UNC prefix, so "PC01" becomes "\\PC01". A name that
			// already holds a backslash is left as it is. Because of this, and the idempotent
			// edits below, Load can be run again on the same static values.
			if (!Server.Contains(@"\")) Server=@"\\" + Server;
			// A caller's "<" stands for a path separator, so "<Reports<Nightly" becomes
			// "\Reports\Nightly". The leading backslash then routes the task to the newer service
			// on major version 6 and above.
			TaskName=TaskName.Replace("<", @"\");
			// This shows the name after "<" is replaced but before any ".job" is added, so the
			// user sees "\Reports\Nightly" or "Nightly", not "Nightly.job".
			textBoxTaskname.Text=TaskName;
			try
			{
				Text="TaskScheduler on System:" + Server + " Task:" + TaskName; 
				int iOSVersion=GetOSVersion();
				// Below major version 6 only the older service exists, and its tasks are ".job"
				// files. From 6 upward, a name without a leading backslash still goes to the older
				// service and is not given ".job" here.
				if (iOSVersion<6)
				{
					// The check ignores case, so "Nightly" becomes "Nightly.job" while
					// "Nightly.JOB" is left unchanged on this and every later reload.
					if (!TaskName.ToLower().EndsWith(".job"))
					{
						TaskName+=".job";
					}
					GetTaskV1Info();
				}
				else
				{
					// For example, "\Reports\Nightly" takes the COM path, while "Nightly" on the
					// same machine goes to the older wrapper without a ".job" suffix.
					if (!TaskName.StartsWith(@"\"))
					{
						GetTaskV1Info();
					}
					else
					{
						GetTaskV2Info();
					}
				}
			}
			catch (Exception ex)
			{
				// Every failure while reading, including "Task doesn't exist" and a failed cast of
				// the first action, ends up here as an error icon on the task name.
				errorProvider.SetError(textBoxTaskname, string.Format("Error while opening task {0} on system {1}, reason: {2}", TaskName, Server, ex.Message));
			}
		}
		/// <summary>
		/// Only the major number is used. 6 and above selects the newer service for names with a
		/// leading backslash.
		/// </summary>
		private static int GetOSVersion()
		{
			OperatingSystem osVersionInfo=System.Environment.OSVersion;
			// Environment.OSVersion describes the machine running this form, not Server. The
			// choice of service therefore follows the local OS even when the task lives on a
			// remote system.
			return osVersionInfo.Version.Major;
		}
		#endregion
		#region GetTaskInfo
		/// <summary>
		/// Connects through COM, lists the tasks in the folder part of TaskName and fills the form
		/// from each task whose name matches. The loop does not stop at the first match, so if
		/// several tasks matched, the last one's values would remain.
		/// </summary>
		void GetTaskV2Info()
		{
			bool bTaskFound=false;
			// The class id is resolved to a COM type, instantiated and cast to the interop class.
			// A failure to create it or to cast it propagates to Load's catch.
			Type TaskSchedulerType = Type.GetTypeFromCLSID(new Guid("0F87369F-A4E5-4CFC-BD3E-73E6154572DD"));
			TaskScheduler.TaskScheduler ts=(TaskScheduler.TaskScheduler)Activator.CreateInstance(TaskSchedulerType);
			// The "\\" prefix is stripped so the local machine can be recognised and connected to
			// with null, the local service.
			if (Server.ToLower().Replace(@"\\","") == System.Environment.MachineName.ToLower())
			{
				// The null user, domain and password in both Connect calls use the caller's own
				// credentials. Only the server argument differs.
				ts.Connect(null, null, null, null);
			}
			else
			{
				ts.Connect(Server, null, null, null);
			}
			// For "\Reports\Nightly" this gives folder "\Reports" and name "Nightly". For
			// "\Nightly" the folder is the root "\".
			string strTaskfolder=Path.GetDirectoryName(TaskName);
			string strTaskname=Path.GetFileName(TaskName);
			// Any failure to open the folder, or later to enumerate it, propagates to Load and is
			// shown on the task name.
			TaskScheduler.ITaskFolder tf=ts.GetFolder(strTaskfolder);
			// Hidden tasks are included so they can be found by name as well.
			TaskScheduler.IRegisteredTaskCollection tc=tf.GetTasks((int)TaskScheduler._TASK_ENUM_FLAGS.TASK_ENUM_HIDDEN);
			foreach (TaskScheduler.IRegisteredTask tk in tc)
			{
				// The match ignores case and drops ".job" from the requested name, so
				// "Nightly.job" matches the registered task "Nightly".
				if (tk.Name.ToLower()==strTaskname.ToLower().Replace(".job",""))
				{
					bTaskFound=true;
					TaskScheduler.IActionCollection ac=tk.Definition.Actions;
					// The COM collection is 1-based. The cast to IExecAction throws when the first
					// action is not an exec action, and Load then reports it.
					TaskScheduler.IAction action=(TaskScheduler.IAction)ac[1];//Index starts at 1
					TaskScheduler.IExecAction execAction=(TaskScheduler.IExecAction)action;

					textBoxApplicationName.Text=execAction.Path;
					textBoxParameters.Text=execAction.Arguments;
					textBoxWorkingDirectory.Text=execAction.WorkingDirectory;
					textBoxExitCode.Text=tk.LastTaskResult.ToString();
					// A non-zero last result is read as a Win32 error code so its system message
					// can be shown next to the number.
					if (tk.LastTaskResult!=0)
					{
						// The Win32Exception is built only for its Message, which is the system
						// text for the code. Nothing is thrown here.
						Win32Exception w32ex=new Win32Exception(tk.LastTaskResult);
						textBoxExitCode.Text=tk.LastTaskResult.ToString() + "  description:" + w32ex.Message;
						errorProvider.SetError(textBoxExitCode, "Task has a exitcode of " + tk.LastTaskResult + Environment.NewLine + w32ex.Message);
					}
					textBoxStatus.Text=tk.State.ToString();
					// Any state other than Ready is flagged. The Enable button is made visible
					// only for Disabled.
					if (tk.State!=TaskScheduler._TASK_STATE.TASK_STATE_READY)
					{
						errorProvider.SetError(textBoxStatus, "Task has a status of " + tk.State.ToString());
						if (tk.State==TaskScheduler._TASK_STATE.TASK_STATE_DISABLED)
						{
							buttonEnableTask.Visible=true;
						}
					}
					// Run and Kill are kept mutually exclusive. Running enables only Kill. Every
					// other state, including Disabled, enables only Run.
					if (tk.State==TaskScheduler._TASK_STATE.TASK_STATE_RUNNING)
					{buttonKillTask.Enabled=true;buttonRunTask.Enabled=false;}
					else
					{
						buttonRunTask.Enabled=true;buttonKillTask.Enabled=false;
					}
					textBoxAccount.Text=tk.Definition.Principal.UserId;
					textBoxPassword.Text=Password; // Always displays a fixed placeholder

					//Show the next runtime. Display n/a for a datetime of 30-12-1899//
					IFormatProvider culture=new System.Globalization.CultureInfo("nl-NL", true);
					try
					{
						// Parsed with nl-NL so "30-12-1899" reads day first. This is OLE
						// Automation date zero, which the COM interface returns for a time that is
						// not set. It is shown as "n/a", and so is any failure while reading the
						// value.
						if (tk.NextRunTime.Date==DateTime.Parse("30-12-1899",culture))
						{
							textBoxNextRunTime.Text="n/a";
						}
						else
						{
							textBoxNextRunTime.Text=tk.NextRunTime.ToString();
						} 
					}
					catch
					{
						textBoxNextRunTime.Text="n/a";
					}

					//Show the last runtime. Display n/a for a datetime of 30-12-1899//
					try
					{
						if (tk.LastRunTime.Date==DateTime.Parse("30-12-1899",culture))
						{
							textBoxLastRunTime.Text="n/a";
						}
						else
						{
							textBoxLastRunTime.Text=tk.LastRunTime.ToString();
						}
					}
					catch
					{
						textBoxLastRunTime.Text="n/a";
					}
					TaskScheduler.ITriggerCollection tct=tk.Definition.Triggers;
					int iCount=0;
					// One line per trigger in the form "Interval:<type> Duration:<duration>
					// Ends:<bool>". The first line replaces the earlier text and later ones are
					// appended.
					foreach (TaskScheduler.ITrigger trigger in tct)
					{
						if (iCount==0)
						{
							// Type prints the trigger type by its enum name. Duration is the
							// scheduler's duration string, such as "PT1H" for one hour, and may be
							// empty when the trigger does not repeat. With no triggers at all, the
							// box keeps whatever text an earlier read left.
							textBoxTrigger.Text="Interval:" + trigger.Type + " Duration:" + trigger.Repetition.Duration + " Ends:" + trigger.Repetition.StopAtDurationEnd;
						}
						else
						{
							textBoxTrigger.Text=textBoxTrigger.Text + Environment.NewLine + "Interval:" + trigger.Type + " Duration:" + trigger.Repetition.Duration + " Ends:" + trigger.Repetition.StopAtDurationEnd;
						}
						iCount++;
					}
				}
			}
			// Reached when no registered task in the folder matches. The message is shown by Load.
			if (bTaskFound==false)
			{
				throw new Exception("Task doesn't exist");
			}
		}
		/// <summary>
		/// Reads the same fields through the older wrapper, with OpenTask looking up TaskName as
		/// Load left it. Unlike GetTaskV2Info, this path never makes the Enable button visible. It
		/// flags any status other than Ready.
		/// </summary>
		void GetTaskV1Info()
		{
			TaskSchedulerV1.ScheduledTasks ts=new TaskSchedulerV1.ScheduledTasks(Server);
			TaskSchedulerV1.Task tk=ts.OpenTask(TaskName);
			textBoxApplicationName.Text=tk.ApplicationName;
			textBoxParameters.Text=tk.Parameters;
			textBoxWorkingDirectory.Text=tk.WorkingDirectory;
			textBoxExitCode.Text=tk.ExitCode.ToString();
			if (tk.ExitCode!=0)
			{
				Win32Exception w32ex=new Win32Exception(tk.ExitCode);
				textBoxExitCode.Text=tk.ExitCode.ToString() + "  description:" + w32ex.Message;
				errorProvider.SetError(textBoxExitCode, "Task has a exitcode of " + tk.ExitCode + Environment.NewLine + w32ex.Message);
			}
			textBoxStatus.Text=tk.Status.ToString();
			if (tk.Status!=TaskSchedulerV1.TaskStatus.Ready)
			{
				errorProvider.SetError(textBoxStatus, "Task has a status of " + tk.Status.ToString());
			}
			if (tk.Status==TaskSchedulerV1.TaskStatus.Running)
			{buttonKillTask.Enabled=true;buttonRunTask.Enabled=false;}
			else
			{
				buttonRunTask.Enabled=true;buttonKillTask.Enabled=false;
			}
			// AccountName comes from the wrapper, while the COM path uses Principal.UserId.
			textBoxAccount.Text=tk.AccountName;
			textBoxPassword.Text=Password; // Always displays a fixed placeholder
			// The older interface reports a time that is not set as DateTime.MinValue.
			if (tk.NextRunTime==DateTime.MinValue)
			{
				textBoxNextRunTime.Text="n/a";
			}
			else
			{
				textBoxNextRunTime.Text=tk.NextRunTime.ToString();
			}
			if (tk.MostRecentRunTime==DateTime.MinValue)
			{
				textBoxLastRunTime.Text="n/a";
			}
			else
			{
				textBoxLastRunTime.Text=tk.MostRecentRunTime.ToString();
			}
			TaskSchedulerV1.TriggerList tct=tk.Triggers; 
			foreach (TaskSchedulerV1.Trigger trigger in tct)
			{
				// The first trigger is found by comparing references with tct[0]. It replaces the
				// earlier text.
				if (trigger==tct[0])
				{
					textBoxTrigger.Text=trigger.ToString();
				}
				else
				{
					textBoxTrigger.Text=textBoxTrigger.Text + Environment.NewLine + trigger.ToString();
				}
			}
			// Close and Dispose are reached only when every read above succeeded.
			tk.Close();
			ts.Dispose();
		}
		#endregion
		#region Button Event Handlers
		/// <summary>
		/// This button is captioned "Edit". Tasks handled by the newer service only get an
		/// information dialog.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			int iOSVersion=GetOSVersion();
			if (iOSVersion<6)
			{
				DisplayTaskForEdit();
			}
			else
			{
				// TaskName has already been rewritten by Load, so this test sees the same leading
				// backslash that Load used to choose the service.
				if (!TaskName.StartsWith(@"\"))
				{
					DisplayTaskForEdit();
				}
				else
				{
					// Only a dialog with a Close button is shown. The task is not opened or
					// changed.
					HandleiT.Dotnet.TaskDialog.Show("Not yet implemented for TaskScheduler V2", "TaskScheduler", "CyvaTroClient", HandleiT.Dotnet.TaskDialogButtons.Close, HandleiT.Dotnet.TaskDialogIcon.Information);
				}
			}
		}
		/// <summary>
		/// The property sheet is tried first. If it throws, the edit dialog is shown instead.
		/// </summary>
		private static void DisplayTaskForEdit()
		{
			// Static because it uses only the static Server and TaskName. It opens its own wrapper
			// instance, separate from the one used by GetTaskV1Info.
			TaskSchedulerV1.ScheduledTasks ts=new TaskSchedulerV1.ScheduledTasks(Server);
			TaskSchedulerV1.Task tk=ts.OpenTask(TaskName);
			try
			{
				tk.DisplayPropertySheet();
			}
			catch
			{
				tk.DisplayForEdit();
			}
			// Reached after whichever dialog was shown has returned.
			tk.Close();
			ts.Dispose();
		}

		/// <summary>
		/// This button becomes enabled only after a read that found the task not running. The
		/// service is chosen by the same rule Load uses.
		/// </summary>
		private void buttonRunTask_Click(object sender, System.EventArgs e)
		{
			int iOSVersion=GetOSVersion();
			if (iOSVersion<6)
			{
				RunTaskV1(sender,e);
			}
			else
			{
				if (!TaskName.StartsWith(@"\"))
				{
					RunTaskV1(sender,e);
				}
				else
				{
					RunTaskV2(sender,e);
				}
			}
		}
		/// <summary>
		/// Repeats the connection, folder split and case-insensitive, ".job"-stripped name match of
		/// GetTaskV2Info, then starts each matching task.
		/// </summary>
		private void RunTaskV2(object sender, System.EventArgs e)
		{
			Type TaskSchedulerType = Type.GetTypeFromCLSID(new Guid("0F87369F-A4E5-4CFC-BD3E-73E6154572DD"));
			TaskScheduler.TaskScheduler ts=(TaskScheduler.TaskScheduler)Activator.CreateInstance(TaskSchedulerType);
			if (Server.ToLower().Replace(@"\\","") == System.Environment.MachineName.ToLower())
			{
				ts.Connect(null, null, null, null);
			}
			else
			{
				ts.Connect(Server, null, null, null);
			}
			string strTaskfolder=Path.GetDirectoryName(TaskName);
			string strTaskname=Path.GetFileName(TaskName);
			TaskScheduler.ITaskFolder tf=ts.GetFolder(strTaskfolder);
			TaskScheduler.IRegisteredTaskCollection tc=tf.GetTasks((int)TaskScheduler._TASK_ENUM_FLAGS.TASK_ENUM_HIDDEN);
			foreach (TaskScheduler.IRegisteredTask tk in tc)
			{
				if (tk.Name.ToLower()==strTaskname.ToLower().Replace(".job",""))
				{
					// Passing null starts the task without parameters.
					tk.Run(null);
				}
			}
			// The one-second pause comes before the reload so the state read back has had time to
			// change. The UI thread is blocked meanwhile, and DoEvents then handles pending
			// messages.
			Thread.Sleep(1000);
			Application.DoEvents();
			FormTaskScheduler_Load(sender, e);
			FormTaskScheduler_Load(sender, e);
		}
		/// <summary>
		/// Runs the task, then closes the task and disposes the wrapper before the pause. The
		/// reload that follows opens the task through a new wrapper.
		/// </summary>
		private void RunTaskV1(object sender, System.EventArgs e)
		{
			TaskSchedulerV1.ScheduledTasks ts=new TaskSchedulerV1.ScheduledTasks(Server);
			TaskSchedulerV1.Task tk=ts.OpenTask(TaskName);
			tk.Run();
			tk.Close();
			ts.Dispose();
			Thread.Sleep(1000);
			Application.DoEvents();
			FormTaskScheduler_Load(sender, e);
			FormTaskScheduler_Load(sender, e);
		}

		/// <summary>
		/// Terminate stops the running instance. This handler is reached only when the last read
		/// reported Running and so enabled Kill.
		/// </summary>
		private void KillTaskV1(object sender, System.EventArgs e)
		{
			TaskSchedulerV1.ScheduledTasks ts=new TaskSchedulerV1.ScheduledTasks(Server);
			TaskSchedulerV1.Task tk=ts.OpenTask(TaskName);
			tk.Terminate();
			tk.Close();
			ts.Dispose();
			Thread.Sleep(1000);
			Application.DoEvents();
			FormTaskScheduler_Load(sender, e);
			FormTaskScheduler_Load(sender, e);
		}
		/// <summary>
		/// Uses the same lookup as RunTaskV2 and stops every matching task.
		/// </summary>
		private void KillTaskV2(object sender, System.EventArgs e)
		{
			Type TaskSchedulerType = Type.GetTypeFromCLSID(new Guid("0F87369F-A4E5-4CFC-BD3E-73E6154572DD"));
			TaskScheduler.TaskScheduler ts=(TaskScheduler.TaskScheduler)Activator.CreateInstance(TaskSchedulerType);
			if (Server.ToLower().Replace(@"\\","") == System.Environment.MachineName.ToLower())
			{
				ts.Connect(null, null, null, null);
			}
			else
			{
				ts.Connect(Server, null, null, null);
			}
			string strTaskfolder=Path.GetDirectoryName(TaskName);
			string strTaskname=Path.GetFileName(TaskName);
			TaskScheduler.ITaskFolder tf=ts.GetFolder(strTaskfolder);
			TaskScheduler.IRegisteredTaskCollection tc=tf.GetTasks((int)TaskScheduler._TASK_ENUM_FLAGS.TASK_ENUM_HIDDEN);
			foreach (TaskScheduler.IRegisteredTask tk in tc)
			{
				if (tk.Name.ToLower()==strTaskname.ToLower().Replace(".job",""))
				{
					// Stop the running instance
					tk.Stop(0);
				}
			}
			Thread.Sleep(1000);
			Application.DoEvents();
			FormTaskScheduler_Load(sender, e);
			FormTaskScheduler_Load(sender, e);
		}

		/// <summary>
		/// Uses the same dispatch rule as Load and the Run handler, so a task is stopped through
		/// the same service that reported it as running.
		/// </summary>
		private void buttonKillTask_Click(object sender, System.EventArgs e)
		{
			int iOSVersion=GetOSVersion();
			if (iOSVersion<6)
			{
				KillTaskV1(sender,e);
			}
			else
			{
				if (!TaskName.StartsWith(@"\"))
				{
					KillTaskV1(sender,e);
				}
				else
				{
					KillTaskV2(sender,e);
				}
			}
		}

		/// <summary>
		/// Always uses the newer service. The button is only made visible by GetTaskV2Info, so it
		/// is reached only for those tasks.
		/// </summary>
		private void buttonEnableTask_Click(object sender, System.EventArgs e)
		{
			Type TaskSchedulerType = Type.GetTypeFromCLSID(new Guid("0F87369F-A4E5-4CFC-BD3E-73E6154572DD"));
			TaskScheduler.TaskScheduler ts=(TaskScheduler.TaskScheduler)Activator.CreateInstance(TaskSchedulerType);
			if (Server.ToLower().Replace(@"\\","") == System.Environment.MachineName.ToLower())
			{
				ts.Connect(null, null, null, null);
			}
			else
			{
				ts.Connect(Server, null, null, null);
			}
			string strTaskfolder=Path.GetDirectoryName(TaskName);
			string strTaskname=Path.GetFileName(TaskName);
			TaskScheduler.ITaskFolder tf=ts.GetFolder(strTaskfolder);
			TaskScheduler.IRegisteredTaskCollection tc=tf.GetTasks((int)TaskScheduler._TASK_ENUM_FLAGS.TASK_ENUM_HIDDEN);
			foreach (TaskScheduler.IRegisteredTask tk in tc)
			{
				if (tk.Name.ToLower()==strTaskname.ToLower().Replace(".job",""))
				{
					//Enable the task
					tk.Enabled=true;
				}
			}
			Thread.Sleep(1000);
			Application.DoEvents();
			FormTaskScheduler_Load(sender, e);
			FormTaskScheduler_Load(sender, e);
		}
		/// <summary>
		/// Only re-reads the task. Nothing on the task is changed.
		/// </summary>
		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			FormTaskScheduler_Load(sender, e);
			FormTaskScheduler_Load(sender, e);
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the errorProvider and toolTip, which InitializeComponent creates
			// with it, so disposing it releases both. Child controls are released by base.Dispose
			// through the form's Controls collection.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Designer
		/// <summary>
		/// Lays out four bordered information panels over a button panel at the bottom. All eleven
		/// text boxes are read-only, and the password box masks its text. Run and Kill start
		/// disabled and Enable starts hidden until a read sets them. The Load handler is attached
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelTop = new System.Windows.Forms.Panel();
			this.labelWorkingDir = new System.Windows.Forms.Label();
			this.textBoxWorkingDirectory = new System.Windows.Forms.TextBox();
			this.labelParameters = new System.Windows.Forms.Label();
			this.textBoxParameters = new System.Windows.Forms.TextBox();
			this.labelApplicaitonName = new System.Windows.Forms.Label();
			this.textBoxApplicationName = new System.Windows.Forms.TextBox();
			this.labelTaskname = new System.Windows.Forms.Label();
			this.textBoxTaskname = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelExitcode = new System.Windows.Forms.Label();
			this.textBoxExitCode = new System.Windows.Forms.TextBox();
			this.labelStatus = new System.Windows.Forms.Label();
			this.textBoxStatus = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelAccountname = new System.Windows.Forms.Label();
			this.textBoxAccount = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.buttonEnableTask = new System.Windows.Forms.Button();
			this.buttonRunTask = new System.Windows.Forms.Button();
			this.buttonKillTask = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.labelLastrun = new System.Windows.Forms.Label();
			this.textBoxLastRunTime = new System.Windows.Forms.TextBox();
			this.labelTriggers = new System.Windows.Forms.Label();
			this.textBoxTrigger = new System.Windows.Forms.TextBox();
			this.labelNextRun = new System.Windows.Forms.Label();
			this.textBoxNextRunTime = new System.Windows.Forms.TextBox();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelTop.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelTop.Controls.Add(this.labelWorkingDir);
			this.panelTop.Controls.Add(this.textBoxWorkingDirectory);
			this.panelTop.Controls.Add(this.labelParameters);
			this.panelTop.Controls.Add(this.textBoxParameters);
			this.panelTop.Controls.Add(this.labelApplicaitonName);
			this.panelTop.Controls.Add(this.textBoxApplicationName);
			this.panelTop.Controls.Add(this.labelTaskname);
			this.panelTop.Controls.Add(this.textBoxTaskname);
			this.panelTop.Location = new System.Drawing.Point(12, 42);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(556, 120);
			this.panelTop.TabIndex = 1;
			// 
			// labelWorkingDir
			// 
			this.labelWorkingDir.AutoSize = true;
			this.labelWorkingDir.Location = new System.Drawing.Point(8, 94);
			this.labelWorkingDir.Name = "labelWorkingDir";
			this.labelWorkingDir.Size = new System.Drawing.Size(92, 13);
			this.labelWorkingDir.TabIndex = 7;
			this.labelWorkingDir.Text = "Working Directory";
			// 
			// textBoxWorkingDirectory
			// 
			this.textBoxWorkingDirectory.Location = new System.Drawing.Point(108, 91);
			this.textBoxWorkingDirectory.Name = "textBoxWorkingDirectory";
			this.textBoxWorkingDirectory.ReadOnly = true;
			this.textBoxWorkingDirectory.Size = new System.Drawing.Size(421, 20);
			this.textBoxWorkingDirectory.TabIndex = 6;
			// 
			// labelParameters
			// 
			this.labelParameters.AutoSize = true;
			this.labelParameters.Location = new System.Drawing.Point(8, 70);
			this.labelParameters.Name = "labelParameters";
			this.labelParameters.Size = new System.Drawing.Size(60, 13);
			this.labelParameters.TabIndex = 5;
			this.labelParameters.Text = "Parameters";
			// 
			// textBoxParameters
			// 
			this.textBoxParameters.Location = new System.Drawing.Point(108, 67);
			this.textBoxParameters.Name = "textBoxParameters";
			this.textBoxParameters.ReadOnly = true;
			this.textBoxParameters.Size = new System.Drawing.Size(421, 20);
			this.textBoxParameters.TabIndex = 4;
			// 
			// labelApplicaitonName
			// 
			this.labelApplicaitonName.AutoSize = true;
			this.labelApplicaitonName.Location = new System.Drawing.Point(8, 43);
			this.labelApplicaitonName.Name = "labelApplicaitonName";
			this.labelApplicaitonName.Size = new System.Drawing.Size(85, 13);
			this.labelApplicaitonName.TabIndex = 3;
			this.labelApplicaitonName.Text = "Applicationname";
			// 
			// textBoxApplicationName
			// 
			this.textBoxApplicationName.Location = new System.Drawing.Point(108, 40);
			this.textBoxApplicationName.Name = "textBoxApplicationName";
			this.textBoxApplicationName.ReadOnly = true;
			this.textBoxApplicationName.Size = new System.Drawing.Size(421, 20);
			this.textBoxApplicationName.TabIndex = 2;
			// 
			// labelTaskname
			// 
			this.labelTaskname.AutoSize = true;
			this.labelTaskname.Location = new System.Drawing.Point(36, 13);
			this.labelTaskname.Name = "labelTaskname";
			this.labelTaskname.Size = new System.Drawing.Size(57, 13);
			this.labelTaskname.TabIndex = 1;
			this.labelTaskname.Text = "Taskname";
			// 
			// textBoxTaskname
			// 
			this.textBoxTaskname.Location = new System.Drawing.Point(108, 10);
			this.textBoxTaskname.Name = "textBoxTaskname";
			this.textBoxTaskname.ReadOnly = true;
			this.textBoxTaskname.Size = new System.Drawing.Size(421, 20);
			this.textBoxTaskname.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.labelExitcode);
			this.panel1.Controls.Add(this.textBoxExitCode);
			this.panel1.Controls.Add(this.labelStatus);
			this.panel1.Controls.Add(this.textBoxStatus);
			this.panel1.Location = new System.Drawing.Point(12, 180);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(556, 79);
			this.panel1.TabIndex = 2;
			// 
			// labelExitcode
			// 
			this.labelExitcode.AutoSize = true;
			this.labelExitcode.Location = new System.Drawing.Point(20, 43);
			this.labelExitcode.Name = "labelExitcode";
			this.labelExitcode.Size = new System.Drawing.Size(48, 13);
			this.labelExitcode.TabIndex = 3;
			this.labelExitcode.Text = "Exitcode";
			// 
			// textBoxExitCode
			// 
			this.textBoxExitCode.Location = new System.Drawing.Point(108, 40);
			this.textBoxExitCode.Name = "textBoxExitCode";
			this.textBoxExitCode.ReadOnly = true;
			this.textBoxExitCode.Size = new System.Drawing.Size(421, 20);
			this.textBoxExitCode.TabIndex = 2;
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new System.Drawing.Point(36, 13);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(37, 13);
			this.labelStatus.TabIndex = 1;
			this.labelStatus.Text = "Status";
			// 
			// textBoxStatus
			// 
			this.textBoxStatus.Location = new System.Drawing.Point(108, 10);
			this.textBoxStatus.Name = "textBoxStatus";
			this.textBoxStatus.ReadOnly = true;
			this.textBoxStatus.Size = new System.Drawing.Size(421, 20);
			this.textBoxStatus.TabIndex = 0;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.labelPassword);
			this.panel2.Controls.Add(this.textBoxPassword);
			this.panel2.Controls.Add(this.labelAccountname);
			this.panel2.Controls.Add(this.textBoxAccount);
			this.panel2.Location = new System.Drawing.Point(12, 265);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(556, 84);
			this.panel2.TabIndex = 3;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(30, 43);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(53, 13);
			this.labelPassword.TabIndex = 3;
			this.labelPassword.Text = "Password";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(108, 40);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.ReadOnly = true;
			this.textBoxPassword.Size = new System.Drawing.Size(421, 20);
			this.textBoxPassword.TabIndex = 2;
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// labelAccountname
			// 
			this.labelAccountname.AutoSize = true;
			this.labelAccountname.Location = new System.Drawing.Point(36, 13);
			this.labelAccountname.Name = "labelAccountname";
			this.labelAccountname.Size = new System.Drawing.Size(47, 13);
			this.labelAccountname.TabIndex = 1;
			this.labelAccountname.Text = "Account";
			// 
			// textBoxAccount
			// 
			this.textBoxAccount.Location = new System.Drawing.Point(108, 10);
			this.textBoxAccount.Name = "textBoxAccount";
			this.textBoxAccount.ReadOnly = true;
			this.textBoxAccount.Size = new System.Drawing.Size(421, 20);
			this.textBoxAccount.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.buttonRefresh);
			this.panel3.Controls.Add(this.buttonEnableTask);
			this.panel3.Controls.Add(this.buttonRunTask);
			this.panel3.Controls.Add(this.buttonKillTask);
			this.panel3.Controls.Add(this.buttonSave);
			this.panel3.Location = new System.Drawing.Point(12, 522);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(556, 47);
			this.panel3.TabIndex = 4;
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Location = new System.Drawing.Point(132, 14);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonRefresh.TabIndex = 4;
			this.buttonRefresh.Text = "Refresh";
			this.toolTip.SetToolTip(this.buttonRefresh, "Refresh task information");
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// buttonEnableTask
			// 
			this.buttonEnableTask.Location = new System.Drawing.Point(41, 14);
			this.buttonEnableTask.Name = "buttonEnableTask";
			this.buttonEnableTask.Size = new System.Drawing.Size(75, 23);
			this.buttonEnableTask.TabIndex = 3;
			this.buttonEnableTask.Text = "Enable Task";
			this.toolTip.SetToolTip(this.buttonEnableTask, "Enable the selected task so it can be executed according to schedule");
			this.buttonEnableTask.UseVisualStyleBackColor = true;
			this.buttonEnableTask.Visible = false;
			this.buttonEnableTask.Click += new System.EventHandler(this.buttonEnableTask_Click);
			// 
			// buttonRunTask
			// 
			this.buttonRunTask.Enabled = false;
			this.buttonRunTask.Location = new System.Drawing.Point(329, 13);
			this.buttonRunTask.Name = "buttonRunTask";
			this.buttonRunTask.Size = new System.Drawing.Size(75, 23);
			this.buttonRunTask.TabIndex = 2;
			this.buttonRunTask.Text = "Run Task";
			this.toolTip.SetToolTip(this.buttonRunTask, "Run task immediately");
			this.buttonRunTask.UseVisualStyleBackColor = true;
			this.buttonRunTask.Click += new System.EventHandler(this.buttonRunTask_Click);
			// 
			// buttonKillTask
			// 
			this.buttonKillTask.Enabled = false;
			this.buttonKillTask.Location = new System.Drawing.Point(419, 13);
			this.buttonKillTask.Name = "buttonKillTask";
			this.buttonKillTask.Size = new System.Drawing.Size(75, 23);
			this.buttonKillTask.TabIndex = 1;
			this.buttonKillTask.Text = "Kill Task";
			this.toolTip.SetToolTip(this.buttonKillTask, "Terminate task immediately");
			this.buttonKillTask.UseVisualStyleBackColor = true;
			this.buttonKillTask.Click += new System.EventHandler(this.buttonKillTask_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(223, 13);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "Edit";
			this.toolTip.SetToolTip(this.buttonSave, "Edit Task properties");
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Controls.Add(this.labelLastrun);
			this.panel4.Controls.Add(this.textBoxLastRunTime);
			this.panel4.Controls.Add(this.labelTriggers);
			this.panel4.Controls.Add(this.textBoxTrigger);
			this.panel4.Controls.Add(this.labelNextRun);
			this.panel4.Controls.Add(this.textBoxNextRunTime);
			this.panel4.Location = new System.Drawing.Point(12, 355);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(556, 148);
			this.panel4.TabIndex = 5;
			// 
			// labelLastrun
			// 
			this.labelLastrun.AutoSize = true;
			this.labelLastrun.Location = new System.Drawing.Point(30, 39);
			this.labelLastrun.Name = "labelLastrun";
			this.labelLastrun.Size = new System.Drawing.Size(70, 13);
			this.labelLastrun.TabIndex = 5;
			this.labelLastrun.Text = "LastRunTime";
			// 
			// textBoxLastRunTime
			// 
			this.textBoxLastRunTime.Location = new System.Drawing.Point(108, 36);
			this.textBoxLastRunTime.Name = "textBoxLastRunTime";
			this.textBoxLastRunTime.ReadOnly = true;
			this.textBoxLastRunTime.Size = new System.Drawing.Size(421, 20);
			this.textBoxLastRunTime.TabIndex = 4;
			// 
			// labelTriggers
			// 
			this.labelTriggers.AutoSize = true;
			this.labelTriggers.Location = new System.Drawing.Point(30, 77);
			this.labelTriggers.Name = "labelTriggers";
			this.labelTriggers.Size = new System.Drawing.Size(52, 13);
			this.labelTriggers.TabIndex = 3;
			this.labelTriggers.Text = "Schedule";
			// 
			// textBoxTrigger
			// 
			this.textBoxTrigger.Location = new System.Drawing.Point(108, 74);
			this.textBoxTrigger.Multiline = true;
			this.textBoxTrigger.Name = "textBoxTrigger";
			this.textBoxTrigger.ReadOnly = true;
			this.textBoxTrigger.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxTrigger.Size = new System.Drawing.Size(421, 67);
			this.textBoxTrigger.TabIndex = 2;
			// 
			// labelNextRun
			// 
			this.labelNextRun.AutoSize = true;
			this.labelNextRun.Location = new System.Drawing.Point(30, 13);
			this.labelNextRun.Name = "labelNextRun";
			this.labelNextRun.Size = new System.Drawing.Size(72, 13);
			this.labelNextRun.TabIndex = 1;
			this.labelNextRun.Text = "NextRunTime";
			// 
			// textBoxNextRunTime
			// 
			this.textBoxNextRunTime.Location = new System.Drawing.Point(108, 10);
			this.textBoxNextRunTime.Name = "textBoxNextRunTime";
			this.textBoxNextRunTime.ReadOnly = true;
			this.textBoxNextRunTime.Size = new System.Drawing.Size(421, 20);
			this.textBoxNextRunTime.TabIndex = 0;
			// 
			// pictureBox
			// 
			this.pictureBox.Image = SelviLix.Properties.Resources.taskscheduler;
			this.pictureBox.Location = new System.Drawing.Point(-1, 1);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(39, 35);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox.TabIndex = 6;
			this.pictureBox.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBox, "Task Scheduler");
			this.toolTip.IsBalloon = true;
			this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip.ToolTipTitle = "Information:";
			// 
			// FormTaskScheduler
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(580, 618);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelTop);
			this.Name = "FormTaskScheduler";
			this.Text = "Task Scheduler";
			this.Load += new System.EventHandler(this.FormTaskScheduler_Load);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

// Stand-in for the Task Scheduler 1.0 wrapper (TaskSchedulerV1). The Windows service cannot run here:
// the tasks of this machine are files <name>.job in a local folder (LocalApplicationData/Tasks), one
// "key=value" line per setting (ApplicationName, Parameters, WorkingDirectory, AccountName,
// NextRunTime, Trigger lines). Run starts the application as a process and records its exit code and
// run time; Terminate ends it. Only the members SelviLix calls; another server is not reached.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TaskSchedulerV1
{
    public enum TaskStatus
    {
        Ready,
        Running,
        Disabled,
    }

    public class ScheduledTasks : IDisposable
    {
        private readonly string m_folder;

        public ScheduledTasks(string computer)
        {
            string host = computer.TrimStart('\\');
            if (!string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase) && host != "localhost" && host != ".")
                throw new ArgumentException("The computer " + computer + " cannot be reached.");
            m_folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tasks");
        }

        public Task OpenTask(string name)
        {
            if (!name.EndsWith(".job", StringComparison.OrdinalIgnoreCase))
                name += ".job";
            string file = Path.Combine(m_folder, name);
            if (!File.Exists(file))
                throw new ArgumentException("The task " + name + " does not exist.");
            return new Task(file);
        }

        public void Dispose()
        {
        }
    }

    public class Task
    {
        private readonly string m_file;
        private Dictionary<string, string> m_values;

        internal Task(string file)
        {
            m_file = file;
            m_values = Read();
            Triggers = new TriggerList(File.ReadAllLines(file).Where(l => l.StartsWith("Trigger=")).Select(l => new Trigger(l.Substring(8))).ToList());
        }

        private Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(m_file).Where(l => l.Contains("=") && !l.StartsWith("Trigger=")))
                values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return values;
        }

        private void Write()
        {
            File.WriteAllLines(m_file, m_values.Select(v => v.Key + "=" + v.Value).Concat(Triggers.Select(t => "Trigger=" + t)));
        }

        private string Get(string key) => m_values.TryGetValue(key, out string value) ? value : string.Empty;

        private DateTime GetTime(string key) => DateTime.TryParse(Get(key), out DateTime time) ? time : DateTime.MinValue;

        public string ApplicationName => Get("ApplicationName");

        public string Parameters => Get("Parameters");

        public string WorkingDirectory => Get("WorkingDirectory");

        public string AccountName => Get("AccountName");

        public int ExitCode => int.TryParse(Get("ExitCode"), out int code) ? code : 0;

        /// <summary>
        /// This value is returned exactly as stored in the file; nothing in this stub computes it
        /// from the triggers or starts the task at that time, as the Task Scheduler service does.
        /// </summary>
        public DateTime NextRunTime => GetTime("NextRunTime");

        public DateTime MostRecentRunTime => GetTime("MostRecentRunTime");

        public TriggerList Triggers { get; }

        public TaskStatus Status
        {
            get
            {
                if (Get("Disabled") == bool.TrueString)
                    return TaskStatus.Disabled;
                return RunningProcess() != null ? TaskStatus.Running : TaskStatus.Ready;
            }
        }

        private Process RunningProcess()
        {
            if (!int.TryParse(Get("ProcessId"), out int id))
                return null;
            try
            {
                Process process = Process.GetProcessById(id);
                return process.HasExited ? null : process;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public void Run()
        {
            // The process runs as the current user and AccountName is not used, while the Task
            // Scheduler runs a task under the task's own account.
            Process process = Process.Start(new ProcessStartInfo(ApplicationName, Parameters) { WorkingDirectory = WorkingDirectory, UseShellExecute = false });
            m_values["ProcessId"] = process.Id.ToString();
            m_values["MostRecentRunTime"] = DateTime.Now.ToString("o");
            Write();
            string file = m_file;
            process.EnableRaisingEvents = true;
            process.Exited += (sender, e) =>
            {
                Task task = new Task(file);
                task.m_values.Remove("ProcessId");
                task.m_values["ExitCode"] = process.ExitCode.ToString();
                task.Write();
            };
        }

        public void Terminate()
        {
            RunningProcess()?.Kill();
        }

        /// <summary>
        /// This method always throws in this stub, while the library opens the Task Scheduler's
        /// property sheet for the task.
        /// </summary>
        public void DisplayPropertySheet()
        {
            throw new PlatformNotSupportedException("The task scheduler's property sheet is a Windows dialog.");
        }

        /// <summary>Edits the application, parameters and working directory of the task; saved with OK.</summary>
        public void DisplayForEdit()
        {
            using (Form form = new Form { Text = Path.GetFileName(m_file), FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(420, 130) })
            {
                string[] keys = { "ApplicationName", "Parameters", "WorkingDirectory" };
                TextBox[] boxes = new TextBox[keys.Length];
                for (int i = 0; i < keys.Length; i++)
                {
                    form.Controls.Add(new Label { Text = keys[i], Location = new Point(8, 10 + 28 * i), AutoSize = true });
                    boxes[i] = new TextBox { Name = keys[i], Text = Get(keys[i]), Location = new Point(130, 8 + 28 * i), Width = 280 };
                    form.Controls.Add(boxes[i]);
                }
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 95) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 95) };
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                for (int i = 0; i < keys.Length; i++)
                    m_values[keys[i]] = boxes[i].Text;
                Write();
            }
        }

        public void Close()
        {
        }
    }

    public class TriggerList : IEnumerable<Trigger>
    {
        private readonly List<Trigger> m_triggers;

        internal TriggerList(List<Trigger> triggers)
        {
            m_triggers = triggers;
        }

        public Trigger this[int index] => m_triggers[index];

        public IEnumerator<Trigger> GetEnumerator() => m_triggers.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Trigger
    {
        private readonly string m_text;

        internal Trigger(string text)
        {
            m_text = text;
        }

        public override string ToString() => m_text;
    }
}

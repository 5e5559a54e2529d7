// Stands in for System.Management.Automation.PowerShell: a pipeline of commands and scripts run in a runspace,
// its output wrapped in PSObjects and its errors and warnings kept in Streams.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation.Runspaces;

namespace System.Management.Automation
{
    public sealed class PowerShell : IDisposable
    {
        private Runspace m_OwnRunspace;

        private PowerShell()
        {
        }

        public static PowerShell Create() => new PowerShell();

        public PSCommand Commands { get; } = new PSCommand();

        public PSDataStreams Streams { get; } = new PSDataStreams();

        /// <summary>
        /// Whether the last Invoke wrote to the error stream.
        /// </summary>
        public bool HadErrors { get; private set; }

        public Runspace Runspace { get; set; }

        public RunspacePool RunspacePool { get; set; }

        public PowerShell AddCommand(string cmdlet)
        {
            Commands.AddCommand(cmdlet);
            return this;
        }

        public PowerShell AddParameter(string parameterName, object value)
        {
            Commands.AddParameter(parameterName, value);
            return this;
        }

        public PowerShell AddScript(string script)
        {
            Commands.AddScript(script);
            return this;
        }

        /// <summary>
        /// Runs the commands as one pipeline, each handing its output to the next. A script's own errors go to
        /// the error stream; a command added with AddCommand that cannot run throws.
        /// </summary>
        public Collection<PSObject> Invoke()
        {
            Runspace runspace = RunspacePool != null ? RunspacePool.Runspace : Runspace;
            if (runspace == null)
            {
                if (m_OwnRunspace == null)
                {
                    m_OwnRunspace = RunspaceFactory.CreateRunspace();
                    m_OwnRunspace.Open();
                }

                runspace = m_OwnRunspace;
            }

            Runspace.DefaultRunspace = runspace;
            int errors = Streams.Error.Count;
            try
            {
                ScriptRunner runner = new ScriptRunner(runspace, Streams);
                List<object> input = null;
                // With no commands added the loop does nothing and Invoke returns an empty
                // collection, whereas the real Invoke throws when no commands are specified.
                foreach (PSCommand.Entry entry in Commands.Entries)
                {
                    input = entry.IsScript ? runner.RunScript(entry.Text) : runner.RunCommand(entry.Text, entry.Parameters, input);
                }

                Collection<PSObject> output = new Collection<PSObject>();
                foreach (object obj in input ?? new List<object>())
                {
                    output.Add(obj == null ? null : PSObject.AsPSObject(runspace.ConnectionInfo != null ? PSObject.Deserialize(obj, 0) : obj));
                }

                return output;
            }
            finally
            {
                HadErrors = Streams.Error.Count > errors;
            }
        }

        public void Dispose()
        {
            m_OwnRunspace?.Close();
        }
    }

    public sealed class PSCommand
    {
        internal sealed class Entry
        {
            internal string Text;
            internal bool IsScript;
            internal readonly List<KeyValuePair<string, object>> Parameters = new List<KeyValuePair<string, object>>();
        }

        internal readonly List<Entry> Entries = new List<Entry>();

        public PSCommand AddCommand(string command)
        {
            Entries.Add(new Entry { Text = command });
            return this;
        }

        public PSCommand AddParameter(string parameterName, object value)
        {
            // With no command added first, Entries[-1] throws ArgumentOutOfRangeException, whereas
            // the real PSCommand throws an invalid-operation error saying a command is required.
            Entries[Entries.Count - 1].Parameters.Add(new KeyValuePair<string, object>(parameterName, value));
            return this;
        }

        public PSCommand AddScript(string script)
        {
            Entries.Add(new Entry { Text = script, IsScript = true });
            return this;
        }

        public void Clear()
        {
            Entries.Clear();
        }
    }

    public sealed class PSDataStreams
    {
        internal PSDataStreams()
        {
        }

        public PSDataCollection<ErrorRecord> Error { get; } = new PSDataCollection<ErrorRecord>();

        public PSDataCollection<WarningRecord> Warning { get; } = new PSDataCollection<WarningRecord>();

        public void ClearStreams()
        {
            Error.Clear();
            Warning.Clear();
        }
    }

    public class PSDataCollection<T> : Collection<T>
    {
    }
}

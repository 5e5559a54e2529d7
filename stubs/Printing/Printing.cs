// Stand-in for System.Printing, which Mono does not have. The print queues of this machine are kept
// in a local folder (LocalApplicationData/PrintQueues): a folder per queue with queue.txt
// (Location, ShareName, Paused) and one file per job in jobs/ (Name, Submitter, Status). Only the
// members SelviLix calls; another server than this machine is not reached.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Printing
{
    public enum PrintSystemDesiredAccess
    {
        None = 0,
        AdministrateServer = 1,
        AdministratePrinter = 2,
    }

    [Flags]
    public enum PrintJobStatus
    {
        None = 0,
        Paused = 1,
        Printing = 16,
    }

    internal static class QueueFile
    {
        public static Dictionary<string, string> Read(string path)
        {
            return File.ReadAllLines(path).Where(l => l.Contains("=")).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }

        public static void Write(string path, Dictionary<string, string> values)
        {
            File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
        }

        public static string Get(Dictionary<string, string> values, string key)
        {
            return values.TryGetValue(key, out string value) ? value : string.Empty;
        }
    }

    public class PrintServer : IDisposable
    {
        internal readonly string Folder;

        public PrintServer(string path) : this(path, PrintSystemDesiredAccess.None)
        {
        }

        /// <summary>
        /// The desiredAccess argument is never read. Only this machine is accepted, named by its
        /// own name, "localhost" or ".". Any other host throws PrintServerException here, whereas
        /// System.Printing connects to the named remote print server.
        /// </summary>
        public PrintServer(string path, PrintSystemDesiredAccess desiredAccess)
        {
            string host = path.TrimStart('\\');
            if (!string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase) && host != "localhost" && host != ".")
                throw new PrintServerException("The print server " + path + " cannot be reached.");
            Name = path;
            Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PrintQueues");
        }

        public string Name { get; }

        public void Dispose()
        {
        }
    }

    public class PrintServerException : Exception
    {
        public PrintServerException(string message) : base(message)
        {
        }
    }

    public class PrintQueue : IDisposable
    {
        private readonly string m_folder;

        public PrintQueue(PrintServer printServer, string printQueueName) : this(printServer, printQueueName, PrintSystemDesiredAccess.None)
        {
        }

        /// <summary>
        /// The desiredAccess argument is not read here either, so Pause, Resume and Purge succeed
        /// whatever access was asked for.
        /// </summary>
        public PrintQueue(PrintServer printServer, string printQueueName, PrintSystemDesiredAccess desiredAccess)
        {
            m_folder = Path.Combine(printServer.Folder, printQueueName);
            if (!File.Exists(QueuePath))
                throw new PrintQueueException("The print queue " + printQueueName + " does not exist on " + printServer.Name + ".");
            Name = printQueueName;
        }

        private string QueuePath => Path.Combine(m_folder, "queue.txt");

        public string Name { get; }

        /// <summary>
        /// Location and the properties below it read queue.txt again on every access, so they
        /// always show the file as it is now. A System.Printing PrintQueue keeps the values it read
        /// until Refresh is called, and this stub has no Refresh.
        /// </summary>
        public string Location => QueueFile.Get(QueueFile.Read(QueuePath), "Location");

        public string ShareName => QueueFile.Get(QueueFile.Read(QueuePath), "ShareName");

        public bool IsPaused => QueueFile.Get(QueueFile.Read(QueuePath), "Paused") == bool.TrueString;

        public bool NeedUserIntervention => Flag("NeedUserIntervention");

        public bool IsOffline => Flag("Offline");

        public bool IsTonerLow => Flag("TonerLow");

        public bool IsOutOfMemory => Flag("OutOfMemory");

        public bool IsPaperJammed => Flag("PaperJammed");

        public bool IsInError => Flag("Error");

        private bool Flag(string name)
        {
            return QueueFile.Get(QueueFile.Read(QueuePath), name) == bool.TrueString;
        }

        private void SetPaused(bool paused)
        {
            Dictionary<string, string> values = QueueFile.Read(QueuePath);
            values["Paused"] = paused.ToString();
            QueueFile.Write(QueuePath, values);
        }

        public void Pause()
        {
            SetPaused(true);
        }

        public void Resume()
        {
            SetPaused(false);
        }

        public void Purge()
        {
            foreach (PrintSystemJobInfo job in GetPrintJobInfoCollection())
                job.Cancel();
        }

        public PrintJobInfoCollection GetPrintJobInfoCollection()
        {
            string jobs = Path.Combine(m_folder, "jobs");
            return new PrintJobInfoCollection(Directory.Exists(jobs)
                ? Directory.GetFiles(jobs).Select(f => new PrintSystemJobInfo(f)).OrderBy(j => j.JobIdentifier).ToList()
                : new List<PrintSystemJobInfo>());
        }

        public void Dispose()
        {
        }
    }

    public class PrintQueueException : Exception
    {
        public PrintQueueException(string message) : base(message)
        {
        }
    }

    public class PrintJobInfoCollection : IEnumerable<PrintSystemJobInfo>
    {
        private readonly List<PrintSystemJobInfo> m_jobs;

        internal PrintJobInfoCollection(List<PrintSystemJobInfo> jobs)
        {
            m_jobs = jobs;
        }

        public IEnumerator<PrintSystemJobInfo> GetEnumerator() => m_jobs.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PrintSystemJobInfo
    {
        private readonly string m_file;

        internal PrintSystemJobInfo(string file)
        {
            m_file = file;
            JobIdentifier = int.Parse(Path.GetFileNameWithoutExtension(file));
        }

        public int JobIdentifier { get; }

        public string Name => QueueFile.Get(QueueFile.Read(m_file), "Name");

        public string Submitter => QueueFile.Get(QueueFile.Read(m_file), "Submitter");

        public PrintJobStatus JobStatus => (PrintJobStatus)Enum.Parse(typeof(PrintJobStatus), QueueFile.Get(QueueFile.Read(m_file), "Status") is string s && s.Length > 0 ? s : "None");

        private void SetStatus(PrintJobStatus status)
        {
            Dictionary<string, string> values = QueueFile.Read(m_file);
            values["Status"] = status.ToString();
            QueueFile.Write(m_file, values);
        }

        public void Cancel()
        {
            File.Delete(m_file);
        }

        /// <summary>
        /// Pause overwrites the whole Status with Paused, and Resume overwrites it with None, so a
        /// Printing flag is lost. In System.Printing, pausing and resuming a job change only its
        /// Paused flag.
        /// </summary>
        public void Pause()
        {
            SetStatus(PrintJobStatus.Paused);
        }

        public void Resume()
        {
            SetStatus(PrintJobStatus.None);
        }

        public void Restart()
        {
            SetStatus(PrintJobStatus.Printing);
        }
    }
}

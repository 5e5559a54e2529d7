// Example: makes a print queue with two jobs and a scheduled task on this machine (in the local
// folders of the System.Printing and TaskSchedulerV1 stand-ins) and opens SelviLix's forms on them.
//   xvfb-run -a mono SelviLixExample.exe
using System;
using System.IO;
using System.Windows.Forms;
using SelviLix;

namespace SelviLixExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            MakeQueue("ExampleQueue", "report.pdf", "invoice.pdf");
            MakeTask("ExampleTask", "/bin/sleep", "30");
            FormPrinters.Server = Environment.MachineName;
            FormPrinters.queuename = "ExampleQueue";
            FormTaskScheduler.Server = Environment.MachineName;
            FormTaskScheduler.TaskName = "ExampleTask";
            new FormPrinters().Show();
            Application.Run(new FormTaskScheduler());
        }

        /// <summary>A queue of this machine with one job per document, submitted by the current user.</summary>
        public static void MakeQueue(string name, params string[] documents)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PrintQueues", name);
            Directory.CreateDirectory(Path.Combine(folder, "jobs"));
            File.WriteAllLines(Path.Combine(folder, "queue.txt"), new[] { "Location=Second floor", "ShareName=" + name });
            for (int i = 0; i < documents.Length; i++)
                File.WriteAllLines(Path.Combine(folder, "jobs", (i + 1) + ".txt"), new[] { "Name=" + documents[i], "Submitter=" + Environment.UserName, "Status=Printing" });
        }

        /// <summary>A task of this machine that runs the application daily at two.</summary>
        public static void MakeTask(string name, string application, string parameters)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tasks");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, name + ".job"), new[] { "ApplicationName=" + application, "Parameters=" + parameters,
                "WorkingDirectory=" + Path.GetTempPath(), "AccountName=" + Environment.UserName, "Trigger=Daily at 02:00" });
        }
    }
}

/*
 * Drives the example's printer and task forms through their own controls. The example Program's
 * helpers first create a print queue or a scheduled task. The server and name are handed to the
 * form through static fields before it is constructed, and showing the form makes it load. The
 * tests then click buttons and menu items and read back the text boxes and the job list. The
 * static fields stay set between tests, so each form is preceded by setting both of them.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SelviLix;
using SelviLixExample;
using Xunit;

namespace Examples.Tests
{
    public class SelviLixExampleTests
    {
        /// <summary>
        /// Controls are searched recursively through nested containers and the first match is
        /// taken; an unknown name throws on the empty array, and a wrong type fails the cast.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// The error provider is a non-public instance field, so it is read through reflection by
        /// its exact name on the form's runtime type.
        /// </summary>
        private static ErrorProvider Errors(Form form) => (ErrorProvider)form.GetType().GetField("errorProvider", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);

        [Fact]
        public void PrinterFormShowsTheQueueAndPausesCancelsAndPurges()
        {
            // A GUID suffix gives every run its own queue, holding two jobs with report.pdf first.
            string queue = "Queue" + Guid.NewGuid().ToString("N");
            Program.MakeQueue(queue, "report.pdf", "invoice.pdf");
            FormPrinters.Server = Environment.MachineName;
            FormPrinters.queuename = queue;
            using (FormPrinters form = new FormPrinters())
            {
                // Show runs the form's loading, which fills the boxes and the list that the
                // asserts below read.
                form.Show();
                ListBox jobs = Control<ListBox>(form, "listBoxQueue");
                Assert.Equal("Second floor", Control<TextBox>(form, "textBoxPrinterLocation").Text);
                Assert.Equal("Ready", Control<TextBox>(form, "textBoxStatus").Text);
                Assert.Equal(2, jobs.Items.Count);
                Assert.StartsWith("report.pdf from user " + Environment.UserName, jobs.Items[0].ToString());

                Control<Button>(form, "buttonPause").PerformClick();
                Assert.Equal("Printer is paused", Control<TextBox>(form, "textBoxStatus").Text);
                Control<Button>(form, "buttonResume").PerformClick();
                Assert.Equal("Ready", Control<TextBox>(form, "textBoxStatus").Text);

                // the job menu acts on the selected job, found by the id at the end of its line
                jobs.SelectedIndex = 1;
                ((ToolStripMenuItem)jobs.ContextMenuStrip.Items["pauseJobToolStripMenuItem"]).PerformClick();
                // The second line belongs to job id 2, and only its status changed to Paused.
                Assert.Contains("status:Paused jobid:2", jobs.Items[1].ToString());
                jobs.SelectedIndex = 0;
                ((ToolStripMenuItem)jobs.ContextMenuStrip.Items["cancelToolStripMenuItem"]).PerformClick();
                // Cancelling the first job leaves one line, the job with id 2.
                Assert.Single(jobs.Items);
                Assert.EndsWith("jobid:2", jobs.Items[0].ToString());

                // Purge clears the whole queue, so the list ends empty.
                Control<Button>(form, "buttonPurge").PerformClick();
                Assert.Empty(jobs.Items);
            }
        }

        [Fact]
        public void TaskFormShowsTheTaskRunsAndStopsItAndReportsAMissingOne()
        {
            string task = "Task" + Guid.NewGuid().ToString("N");
            // A 30-second sleep keeps the run alive long enough for the form to show it as Running
            // until Kill stops it.
            Program.MakeTask(task, "/bin/sleep", "30");
            FormTaskScheduler.Server = Environment.MachineName;
            FormTaskScheduler.TaskName = task;
            using (FormTaskScheduler form = new FormTaskScheduler())
            {
                form.Show();
                Assert.Equal("/bin/sleep", Control<TextBox>(form, "textBoxApplicationName").Text);
                Assert.Equal("Daily at 02:00", Control<TextBox>(form, "textBoxTrigger").Text);
                // n/a is shown while the task has never run; after Run the box must hold a time.
                Assert.Equal("n/a", Control<TextBox>(form, "textBoxLastRunTime").Text);
                Assert.Equal("Ready", Control<TextBox>(form, "textBoxStatus").Text);

                Control<Button>(form, "buttonRunTask").PerformClick();
                Assert.Equal("Running", Control<TextBox>(form, "textBoxStatus").Text);
                // The Kill button must be enabled once the task is running.
                Assert.True(Control<Button>(form, "buttonKillTask").Enabled);
                Assert.NotEqual("n/a", Control<TextBox>(form, "textBoxLastRunTime").Text);

                Control<Button>(form, "buttonKillTask").PerformClick();
                Assert.Equal("Ready", Control<TextBox>(form, "textBoxStatus").Text);
                // the stopped run's exit code is reported with its description
                Assert.Contains("description:", Control<TextBox>(form, "textBoxExitCode").Text);
            }

            // The second form is given a task name that was never created.
            FormTaskScheduler.Server = Environment.MachineName;
            FormTaskScheduler.TaskName = "NoSuchTask";
            using (FormTaskScheduler form = new FormTaskScheduler())
            {
                form.Show();
                // The failed open is reported as an error on the task name box instead of as an
                // exception.
                Assert.Contains("Error while opening task NoSuchTask", Errors(form).GetError(Control<TextBox>(form, "textBoxTaskname")));
            }
        }
    }
}

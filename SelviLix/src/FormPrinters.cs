/*
 * Shows one print queue on one print server and lets the user act on it, using System.Printing.
 * The static Server and queuename fields name the target; the Load handler and the Refresh button
 * both read them and call GetPrinterInfo, which fills the read-only text boxes, the job list and
 * the status line. Job actions from the list's context menu and queue actions from the buttons
 * each open their own PrintServer and PrintQueue with administrative access, run one call, dispose
 * both, and then run the Refresh handler so the display shows the new state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Printing;

namespace SelviLix
{
    public partial class FormPrinters : Form
    {
        public FormPrinters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refresh handler, also called at the end of every job and queue action: clearing the
        /// ErrorProvider first keeps a fault mark from a previous read from showing after the
        /// printer recovers.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            this.Text = "Printer queue " + queuename + " on server:" + Server;
            GetPrinterInfo(Server, queuename);
        }

        /// <summary>
        /// Opens the server and queue with default access, copies name, location and share into the
        /// text boxes, rebuilds the job list, and then derives one status line from the queue's
        /// condition flags.
        /// </summary>
        private void GetPrinterInfo(string Server, string Queue)
        {
            PrintServer ps=null;
            // A bare host name gets the two-backslash UNC prefix, so "srv" is opened as "\\srv",
            // while "\\srv" is used as given; every method that opens the server repeats this
            // test.
            if (!Server.StartsWith("\\\\"))
            {
                ps = new PrintServer("\\\\"+Server);
            }
            else
            {
                ps = new PrintServer(Server);
            }
            
            PrintQueue pq = new PrintQueue(ps, Queue);

            textBoxPrintServer.Text = ps.Name;
            textBoxPrintQueue.Text = pq.Name;
            textBoxPrinterLocation.Text = pq.Location;
            textBoxShare.Text = pq.ShareName;

            // The list is rebuilt from scratch on each read, so entries for jobs that have
            // finished or been cancelled disappear.
            listBoxQueue.Items.Clear();
            
            PrintJobInfoCollection jobcoll = pq.GetPrintJobInfoCollection();
            foreach (PrintSystemJobInfo job in jobcoll)
            {
                // The job id is kept at the very end after the last colon, because the job
                // handlers parse the selected text back into an id from that position.
                listBoxQueue.Items.Add(job.Name + " from user " + job.Submitter+" status:"+job.JobStatus+" jobid:"+job.JobIdentifier.ToString());
                
            }

            // The checks run in a fixed order and each true flag overwrites both the text and the
            // error mark, so the last matching condition wins: a queue that is both offline and
            // paused shows "Printer is paused", and "in error" overrides everything else; with no
            // flags set it stays "Ready".
            textBoxStatus.Text = "Ready";
            if (pq.NeedUserIntervention)
            {
                textBoxStatus.Text = "Printer needs user intervention";
                errorProvider.SetError(textBoxStatus, "Printer needs user intervention");
            }

            if (pq.IsOffline)
            {
                textBoxStatus.Text="Printer is offline";
                errorProvider.SetError(textBoxStatus, "Printer is offline");
            }
            if (pq.IsTonerLow)
            {
                textBoxStatus.Text = "Printer is toner low";
                errorProvider.SetError(textBoxStatus, "Printer is toner low");
            }
            if (pq.IsPaused)
            {
                textBoxStatus.Text = "Printer is paused";
                errorProvider.SetError(textBoxStatus, "Printer is paused");
            }
            if (pq.IsOutOfMemory)
            {
                textBoxStatus.Text = "Printer is out of memory";
                errorProvider.SetError(textBoxStatus, "Printer is out of memory");
            }
            if (pq.IsPaperJammed)
            {
                textBoxStatus.Text = "Printer is paper jammed";
                errorProvider.SetError(textBoxStatus, "Printer is paper jammed");
            }
            if (pq.IsInError)
            {
                textBoxStatus.Text = "Printer is in error";
                errorProvider.SetError(textBoxStatus, "Printer is in error");
            }


        }

        /// <summary>
        /// Static, so they are shared by every instance of the form, and they must be set before
        /// the form is shown because Load reads them at once.
        /// </summary>
        public static string Server=string.Empty;
        public static string queuename=string.Empty;



        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        private void deleteJobToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cancels the selected job; with nothing selected it returns without opening a connection.
        /// </summary>
        private void cancelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBoxQueue.SelectedItem == null)
            {
                return;
            }
            PrintServer ps = null;
            if (!Server.StartsWith("\\\\"))
            {
                // Job-level actions ask the server for AdministratePrinter access, unlike the
                // default access used when only reading the queue.
                ps = new PrintServer("\\\\" + Server,PrintSystemDesiredAccess.AdministratePrinter);
            }
            else
            {
                ps = new PrintServer(Server, PrintSystemDesiredAccess.AdministratePrinter);
            }

            PrintQueue pq = new PrintQueue(ps, queuename);
            PrintJobInfoCollection jobcoll = pq.GetPrintJobInfoCollection();
            // Takes the text after the last colon of the selected entry, so "doc from user u1
            // status:Printing jobid:12" gives "12"; the comparison below is on strings, which is
            // why the id is not parsed as a number.
            string jobid=listBoxQueue.SelectedItem.ToString().Substring(listBoxQueue.SelectedItem.ToString().LastIndexOf(":")+1);
            // The collection is read again here rather than reused from the display, so a job that
            // has already left the queue simply finds no match and nothing is cancelled.
            foreach (PrintSystemJobInfo job in jobcoll)
            {
                if (job.JobIdentifier.ToString() == jobid)
                {
                    job.Cancel();
                }
            }
            // Both objects are released before the refresh, which opens its own fresh connection.
            pq.Dispose();
            ps.Dispose();
            button1_Click(sender, e);
        }

        /// <summary>
        /// Same lookup as the cancel handler, but pauses the matching job.
        /// </summary>
        private void pauseJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBoxQueue.SelectedItem == null)
            {
                return;
            }
            PrintServer ps = null;
            if (!Server.StartsWith("\\\\"))
            {
                ps = new PrintServer("\\\\" + Server, PrintSystemDesiredAccess.AdministratePrinter);
            }
            else
            {
                ps = new PrintServer(Server, PrintSystemDesiredAccess.AdministratePrinter);
            }

            PrintQueue pq = new PrintQueue(ps, queuename);
            PrintJobInfoCollection jobcoll = pq.GetPrintJobInfoCollection();
            string jobid = listBoxQueue.SelectedItem.ToString().Substring(listBoxQueue.SelectedItem.ToString().LastIndexOf(":") + 1);
            foreach (PrintSystemJobInfo job in jobcoll)
            {
                if (job.JobIdentifier.ToString() == jobid)
                {
                    job.Pause();
                }
            }
            pq.Dispose();
            ps.Dispose();
            button1_Click(sender, e);
        }

        /// <summary>
        /// Same lookup as the cancel handler, but restarts the matching job.
        /// </summary>
        private void restartJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBoxQueue.SelectedItem == null)
            {
                return;
            }
            PrintServer ps = null;
            if (!Server.StartsWith("\\\\"))
            {
                ps = new PrintServer("\\\\" + Server, PrintSystemDesiredAccess.AdministratePrinter);
            }
            else
            {
                ps = new PrintServer(Server, PrintSystemDesiredAccess.AdministratePrinter);
            }

            PrintQueue pq = new PrintQueue(ps, queuename);
            PrintJobInfoCollection jobcoll = pq.GetPrintJobInfoCollection();
            string jobid = listBoxQueue.SelectedItem.ToString().Substring(listBoxQueue.SelectedItem.ToString().LastIndexOf(":") + 1);
            foreach (PrintSystemJobInfo job in jobcoll)
            {
                if (job.JobIdentifier.ToString() == jobid)
                {
                    job.Restart();
                }
            }
            pq.Dispose();
            ps.Dispose();
            button1_Click(sender, e);
        }

        /// <summary>
        /// Same lookup as the cancel handler, but resumes the matching job, as opposed to the
        /// Resume button, which resumes the whole queue.
        /// </summary>
        private void resumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBoxQueue.SelectedItem == null)
            {
                return;
            }
            PrintServer ps = null;
            if (!Server.StartsWith("\\\\"))
            {
                ps = new PrintServer("\\\\" + Server, PrintSystemDesiredAccess.AdministratePrinter);
            }
            else
            {
                ps = new PrintServer(Server, PrintSystemDesiredAccess.AdministratePrinter);
            }

            PrintQueue pq = new PrintQueue(ps, queuename);
            PrintJobInfoCollection jobcoll = pq.GetPrintJobInfoCollection();
            string jobid = listBoxQueue.SelectedItem.ToString().Substring(listBoxQueue.SelectedItem.ToString().LastIndexOf(":") + 1);
            foreach (PrintSystemJobInfo job in jobcoll)
            {
                if (job.JobIdentifier.ToString() == jobid)
                {
                    job.Resume();
                }
            }
            pq.Dispose();
            ps.Dispose();
            button1_Click(sender, e);
        }

        /// <summary>
        /// Resumes the whole queue; queue-level actions open the server with AdministrateServer and
        /// the queue itself with AdministratePrinter, and they need no list selection.
        /// </summary>
        private void buttonResetPrinter_Click(object sender, EventArgs e)
        {
            PrintServer ps = null;
            if (!Server.StartsWith("\\\\"))
            {
                ps = new PrintServer("\\\\" + Server, PrintSystemDesiredAccess.AdministrateServer);
            }
            else
            {
                ps = new PrintServer(Server, PrintSystemDesiredAccess.AdministrateServer);
            }
            PrintQueue pq = new PrintQueue(ps, queuename, PrintSystemDesiredAccess.AdministratePrinter);
            pq.Resume();
            pq.Dispose();
            ps.Dispose();
            button1_Click(sender, e);
        }

        /// <summary>
        /// Pauses the whole queue with the same access pattern as the Resume button; after the
        /// refresh the status line reads "Printer is paused" unless a later flag in GetPrinterInfo
        /// overrides it.
        /// </summary>
        private void buttonPause_Click(object sender, EventArgs e)
        {
            PrintServer ps = null;
            if (!Server.StartsWith("\\\\"))
            {
                ps = new PrintServer("\\\\" + Server, PrintSystemDesiredAccess.AdministrateServer);
            }
            else
            {
                ps = new PrintServer(Server, PrintSystemDesiredAccess.AdministrateServer);
            }
            PrintQueue pq = new PrintQueue(ps, queuename, PrintSystemDesiredAccess.AdministratePrinter);
            pq.Pause();
            pq.Dispose();
            ps.Dispose();
            button1_Click(sender, e);
        }

        /// <summary>
        /// Runs the same steps as the Refresh button when the form first opens, so the window title
        /// and display reflect the static fields as they are at that moment.
        /// </summary>
        private void FormPrinters_Load(object sender, EventArgs e)
        {
            errorProvider.Clear();
            this.Text = "Printer queue " + queuename + " on server:" + Server;
            GetPrinterInfo(Server, queuename);
        }

        /// <summary>
        /// Purges the queue, removing all of its jobs, then refreshes so the job list shows what
        /// remains.
        /// </summary>
        private void buttonPurge_Click(object sender, EventArgs e)
        {
            PrintServer ps = null;
            if (!Server.StartsWith("\\\\"))
            {
                ps = new PrintServer("\\\\" + Server, PrintSystemDesiredAccess.AdministrateServer);
            }
            else
            {
                ps = new PrintServer(Server, PrintSystemDesiredAccess.AdministrateServer);
            }
            PrintQueue pq = new PrintQueue(ps, queuename, PrintSystemDesiredAccess.AdministratePrinter);
            pq.Purge();
            pq.Dispose();
            ps.Dispose();
            button1_Click(sender, e);
        }
    }
}

/*
 * Progress window for a long action that runs elsewhere. The caller pushes status text and
 * percentage through SetProgress and, with details shown, each step through AddProgessItem. The
 * details list draws its own rows so that steps whose status is not Normal appear in red. Cancel
 * either asks AssignedBackgroundWorker to stop or, when no cancellable worker is assigned, closes
 * the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Shows the progress of a long action (text and percentage). With details on, every step
    /// added by AddProgessItem is listed, errors in red. Cancel asks the assigned background
    /// worker to stop.
    /// </summary>
    public class DialogProgress : XtraForm
    {
        private readonly LabelControl m_LabelStatus = new LabelControl();
        private readonly ProgressBarControl m_Progress = new ProgressBarControl();
        private readonly ListBox m_Details = new ListBox();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public DialogProgress(bool showDetails)
        {
            Text = CloudAdminAPI.Access.ProgramName.Fullname;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // The heights 300 and 110 match those used in ShowDetails. The Cancel button is placed
            // 35 pixels above the bottom of whichever height is chosen.
            ClientSize = new Size(420, showDetails ? 300 : 110);

            m_LabelStatus.AutoSizeMode = LabelAutoSizeMode.None;
            m_LabelStatus.SetBounds(12, 12, 396, 18);
            m_Progress.SetBounds(12, 36, 396, 20);
            Controls.Add(m_LabelStatus);
            Controls.Add(m_Progress);

            // The list exists either way, so AddProgessItem can always be called; it is only
            // visible when details are on.
            m_Details.Visible = showDetails;
            m_Details.DrawMode = DrawMode.OwnerDrawFixed;
            m_Details.DrawItem += Details_DrawItem;
            m_Details.SetBounds(12, 64, 396, 190);
            Controls.Add(m_Details);

            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.SetBounds(333, ClientSize.Height - 35, 75, 23);
            m_ButtonCancel.Click += ButtonCancel_Click;
            Controls.Add(m_ButtonCancel);
        }

        /// <summary>Whether the details list is shown; the dialog grows to hold it.</summary>
        public bool ShowDetails
        {
            get { return m_Details.Visible; }
            set
            {
                m_Details.Visible = value;
                ClientSize = new Size(420, value ? 300 : 110);
                m_ButtonCancel.Top = ClientSize.Height - 35;
            }
        }

        /// <summary>The worker that runs the action; Cancel asks it to stop.</summary>
        public BackgroundWorker AssignedBackgroundWorker { get; set; }

        public void SetProgress(string text, int percent)
        {
            m_LabelStatus.Text = text;
            // Clamped to the range 0 to 100: 150 shows as 100 and -5 as 0.
            m_Progress.Position = Math.Max(0, Math.Min(100, percent));
        }

        /// <summary>Adds a step to the details list and shows it.</summary>
        public void AddProgessItem(string text, ProgressStatus status)
        {
            int index = m_Details.Items.Add(new DetailItem { Text = text, Status = status });
            // Scrolls so that the newly added step is the top visible row.
            m_Details.TopIndex = index;
            // Repaints at once, so the step appears even while the UI thread is busy and not
            // handling paint messages.
            m_Details.Update();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets the worker's CancellationPending flag, so the dialog stays
            // open. The button is disabled so the request is not repeated.
            if (AssignedBackgroundWorker != null && AssignedBackgroundWorker.WorkerSupportsCancellation)
            {
                AssignedBackgroundWorker.CancelAsync();
                m_ButtonCancel.Enabled = false;
            }
            else
            {
                // Without a worker that supports cancellation, the window just closes.
                Close();
            }
        }

        private void Details_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list draws without an item, for example while it is empty.
            if (e.Index < 0)
                return;
            e.DrawBackground();
            DetailItem item = (DetailItem)m_Details.Items[e.Index];
            // Any status other than Normal, not only errors, is drawn in red.
            Color color = item.Status == ProgressStatus.Normal ? e.ForeColor : Color.Red;
            TextRenderer.DrawText(e.Graphics, item.Text, e.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        private class DetailItem
        {
            public string Text;
            public ProgressStatus Status;

            public override string ToString()
            {
                // The ListBox takes an item's text from ToString, so the step text stands for the
                // item outside the custom drawing.
                return Text;
            }
        }
    }
}

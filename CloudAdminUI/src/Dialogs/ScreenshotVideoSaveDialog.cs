/*
 * Confirms a saved screenshot or video. The caller sets ScreenshotVideoPath, IsVideo and, for
 * screenshots, ScreenshotImage, then shows the dialog. The path is kept only in its label, and the
 * buttons read it back from there when clicked. IsVideo switches every caption between video and
 * screenshot wording and hides the copy-image button for videos. When the dialog closes with the
 * check box set, the media settings are written back with the confirmation turned off.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.Config;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Tells where a screenshot or video of a session was saved and offers to open it, open its
    /// folder, or copy the path (a screenshot also as image) to the clipboard. "Don't show this
    /// again" turns the confirmation off in the media settings.
    /// </summary>
    public class ScreenshotVideoSaveDialog : XtraForm
    {
        private readonly LabelControl labelInfo;
        private readonly LabelControl labelPath;
        private readonly SimpleButton simpleButtonOpen;
        private readonly SimpleButton simpleButtonCopyPath;
        private readonly SimpleButton simpleButtonCopyImage;
        private readonly CheckEdit checkEditDontShowAgain;
        /// <summary>
        /// Backing field of IsVideo; the property setter also relabels the controls, so set it
        /// through the property.
        /// </summary>
        private bool m_IsVideo;

        public ScreenshotVideoSaveDialog()
        {
            this.Text = Properties.Resources.ScreenshotDialog_TheScreenshotHasBeenSaved_Text;

            this.labelInfo = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6) };
            this.labelPath = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6), AutoSizeMode = LabelAutoSizeMode.Vertical };

            this.simpleButtonOpen = new SimpleButton { Width = 150 };
            // The path is read at click time, so a path set after construction is the one used.
            this.simpleButtonOpen.Click += (s, e) => Process.Start(this.ScreenshotVideoPath);
            SimpleButton simpleButtonOpenFolder = new SimpleButton { Text = Properties.Resources.ScreenshotDialog_OpenFolder_Text, Width = 150 };
            // Opens the folder that contains the saved file.
            simpleButtonOpenFolder.Click += (s, e) => Process.Start(Path.GetDirectoryName(this.ScreenshotVideoPath));
            this.simpleButtonCopyPath = new SimpleButton { Width = 150 };
            this.simpleButtonCopyPath.Click += (s, e) => Clipboard.SetText(this.ScreenshotVideoPath);
            this.simpleButtonCopyImage = new SimpleButton { Text = Properties.Resources.ScreenshotDialog_CopyScreenshot_Text, Width = 150 };
            // Copies whatever ScreenshotImage holds when clicked; the button is hidden for videos.
            this.simpleButtonCopyImage.Click += (s, e) => Clipboard.SetImage(this.ScreenshotImage);

            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(4) };
            flow.Controls.Add(this.simpleButtonOpen);
            flow.Controls.Add(simpleButtonOpenFolder);
            flow.Controls.Add(this.simpleButtonCopyPath);
            flow.Controls.Add(this.simpleButtonCopyImage);

            this.checkEditDontShowAgain = new CheckEdit { Text = Properties.Resources.ScreenshotDialog_DontShowThisAgain_Text, Dock = DockStyle.Left, Width = 220 };
            SimpleButton simpleButtonClose = new SimpleButton { Text = CloudAdminResources.Resources.ButtonClose, DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
            // Closes explicitly as well as through the Cancel result; either way FormClosed runs
            // and applies the check box.
            simpleButtonClose.Click += (s, e) => this.Close();
            Panel panelBottom = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            panelBottom.Controls.Add(this.checkEditDontShowAgain);
            panelBottom.Controls.Add(simpleButtonClose);

            // The fill panel goes in first, then path, info and the bottom panel. Docking places
            // the last-added first, so info sits above path, path above the buttons, and the
            // bottom panel at the edge.
            this.Controls.Add(flow);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(panelBottom);
            this.CancelButton = simpleButtonClose;
            this.ClientSize = new Size(660, 170);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.FormClosed += this.ScreenshotVideoSaveDialog_FormClosed;

            // Goes through the setter so all captions and the image button's visibility are set
            // before the caller changes anything.
            this.IsVideo = false;
        }

        public string ScreenshotVideoPath
        {
            // No separate field: the label holds the path.
            get { return this.labelPath.Text; }
            set { this.labelPath.Text = value; }
        }

        /// <summary>
        /// The screenshot, for "copy to clipboard".
        /// </summary>
        public Image ScreenshotImage { get; set; }

        public bool IsVideo
        {
            get
            {
                return m_IsVideo;
            }
            set
            {
                m_IsVideo = value;
                this.labelInfo.Text = value ? Properties.Resources.ScreenshotDialog_TheVideoHasBeenSaved_Text : Properties.Resources.ScreenshotDialog_TheScreenshotHasBeenSaved_Text;
                // The window title follows the info text, so a video dialog is titled for video
                // too.
                this.Text = this.labelInfo.Text;
                this.simpleButtonOpen.Text = value ? Properties.Resources.ScreenshotDialog_OpenVideo_Text : Properties.Resources.ScreenshotDialog_OpenScreenshot_Text;
                // Line breaks in the copy-path caption become spaces, Environment.NewLine first
                // and then any remaining "\n", so the caption reads as one line on the button.
                this.simpleButtonCopyPath.Text = (value ? Properties.Resources.ScreenshotDialog_CopyVideoPath_Text : Properties.Resources.ScreenshotDialog_CopyScreenshotPath_Text).Replace(Environment.NewLine, " ").Replace("\n", " ");
                this.simpleButtonCopyImage.Visible = !value;
            }
        }

        private void ScreenshotVideoSaveDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the dialog is closed; leaving the box unchecked never turns the
            // confirmation back on.
            if (this.checkEditDontShowAgain.Checked)
            {
                // The changed settings are assigned back to ConfigDataAccessor.MediaSettings
                // rather than only changed on the local variable.
                MediaSettings settings = ConfigDataAccessor.MediaSettings;
                settings.ShowConfirmationDialog = false;
                ConfigDataAccessor.MediaSettings = settings;
            }
        }
    }
}

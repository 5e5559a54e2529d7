using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Shows the command line that runs a sync folder's sync without the user interface
    /// (e.g. from the task scheduler), ready to copy.
    /// </summary>
    public class SyncCommandLineInfo : XtraForm
    {
        private readonly MemoEdit m_CommandLine = new MemoEdit();
        private readonly SimpleButton m_ButtonCopy = new SimpleButton();
        private readonly SimpleButton m_ButtonClose = new SimpleButton();

        public SyncCommandLineInfo(string syncType, Guid syncId)
        {
            Text = CloudAdminResources.Resources.Button_CommandLineSync;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 140);

            m_CommandLine.Text = GetCommandLine(syncType, syncId);
            m_CommandLine.Properties.ReadOnly = true;
            m_CommandLine.SetBounds(12, 12, 496, 80);
            Controls.Add(m_CommandLine);

            m_ButtonCopy.Text = "Copy";
            m_ButtonCopy.SetBounds(352, 105, 75, 23);
            m_ButtonCopy.Click += (s, e) => Clipboard.SetText(m_CommandLine.Text);
            m_ButtonClose.Text = CloudAdminResources.Resources.ButtonClose;
            m_ButtonClose.DialogResult = DialogResult.OK;
            m_ButtonClose.SetBounds(433, 105, 75, 23);
            Controls.Add(m_ButtonCopy);
            Controls.Add(m_ButtonClose);
            AcceptButton = m_ButtonClose;
            CancelButton = m_ButtonClose;
        }

        /// <summary>
        /// The program with the switches read by CmdLineArguments (-SyncAction, -SyncId) and the
        /// silent log-in (-LoginSubmit) that Program.Main runs a sync behind.
        /// </summary>
        private static string GetCommandLine(string syncType, Guid syncId)
        {
            return "\"" + Application.ExecutablePath + "\" -SyncAction:" + syncType + " -SyncId:" + syncId.ToString() + " -LoginSubmit";
        }
    }
}

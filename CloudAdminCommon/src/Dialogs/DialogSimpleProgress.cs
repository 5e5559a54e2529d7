/*
 * Small status window that shows only the text of the current step of a long action. The caller
 * updates it through SetProgress and must close it itself, because it has no buttons and no
 * control box.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Shows the current step of a long action as text, without percentage or cancel.
    /// </summary>
    public class DialogSimpleProgress : XtraForm
    {
        private readonly LabelControl m_LabelStatus = new LabelControl();

        public DialogSimpleProgress()
        {
            Text = CloudAdminAPI.Access.ProgramName.Fullname;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 50);
            m_LabelStatus.AutoSizeMode = LabelAutoSizeMode.None;
            m_LabelStatus.SetBounds(12, 16, 396, 18);
            Controls.Add(m_LabelStatus);
        }

        public void SetProgress(string text)
        {
            m_LabelStatus.Text = text;
            // Repaints the label at once, so the new text is visible while the UI thread stays
            // busy with the action.
            m_LabelStatus.Update();
        }
    }
}

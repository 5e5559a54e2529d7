/*
 * Read-only window that lists five properties of a SessionItem as caption and value rows and
 * closes with a single button.
 */
using System.Drawing;
using System.Windows.Forms;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>Shows a user session of a remote desktop server: id, user, client, state and protocol.</summary>
    public class SessionInfoDialog : XtraForm
    {
        private readonly SimpleButton m_ButtonClose = new SimpleButton();

        public SessionInfoDialog(SessionItem session)
        {
            Text = "Session";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 175);

            // Rows are 24 pixels apart starting at y 15, so the fifth row sits at 111, above the
            // Close button at 140 in the 175-pixel form.
            AddRow(0, "Session id:", session.SessionID.ToString());
            AddRow(1, "User:", session.UserName);
            AddRow(2, "Client:", session.ClientName);
            AddRow(3, "State:", session.SessionState.ToString());
            AddRow(4, "Protocol:", session.ClientProtocolType.ToString());

            m_ButtonClose.Text = CloudAdminResources.Resources.ButtonClose;
            // Closing returns Cancel, and with CancelButton set, Escape does the same, since there
            // is nothing to confirm.
            m_ButtonClose.DialogResult = DialogResult.Cancel;
            m_ButtonClose.SetBounds(273, ClientSize.Height - 35, 75, 23);
            Controls.Add(m_ButtonClose);
            CancelButton = m_ButtonClose;
        }

        private void AddRow(int row, string caption, string value)
        {
            // Captions start at x 12 and values at x 120, both at the same height for a given row.
            Controls.Add(new LabelControl { Text = caption, Location = new Point(12, 15 + row * 24) });
            Controls.Add(new LabelControl { Text = value, Location = new Point(120, 15 + row * 24) });
        }
    }
}

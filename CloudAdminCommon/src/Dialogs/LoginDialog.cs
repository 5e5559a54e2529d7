using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Asks for the log-in of a connection: user name, password and domain, given ones filled in;
    /// only the active fields can be changed.
    /// </summary>
    public class LoginDialog : XtraForm
    {
        [Flags]
        public enum ActiveFields
        {
            Username = 1,
            Password = 2,
            Domain = 4
        }

        private readonly TextEdit m_Username = new TextEdit();
        private readonly TextEdit m_Password = new TextEdit();
        private readonly TextEdit m_Domain = new TextEdit();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public LoginDialog(string username, string password, string domain, ActiveFields activeFields)
        {
            Text = "Log-in";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 150);

            AddField("User name:", m_Username, username, (activeFields & ActiveFields.Username) != 0, 12);
            AddField("Password:", m_Password, password, (activeFields & ActiveFields.Password) != 0, 42);
            AddField("Domain:", m_Domain, domain, (activeFields & ActiveFields.Domain) != 0, 72);
            m_Password.Properties.UseSystemPasswordChar = true;

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            m_ButtonOK.DialogResult = DialogResult.OK;
            m_ButtonOK.SetBounds(192, 115, 75, 23);
            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.DialogResult = DialogResult.Cancel;
            m_ButtonCancel.SetBounds(273, 115, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(m_ButtonCancel);
            AcceptButton = m_ButtonOK;
            CancelButton = m_ButtonCancel;
        }

        private void AddField(string label, TextEdit edit, string value, bool active, int top)
        {
            Controls.Add(new LabelControl { Text = label, Location = new Point(12, top + 3) });
            edit.Text = value ?? string.Empty;
            edit.Properties.ReadOnly = !active;
            edit.SetBounds(100, top, 248, 20);
            Controls.Add(edit);
        }

        public string Username
        {
            get { return m_Username.Text; }
        }

        public string Password
        {
            get { return m_Password.Text; }
        }

        public string Domain
        {
            get { return m_Domain.Text; }
        }
    }
}

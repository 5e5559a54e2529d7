/*
 * Builds a fixed-size credential form in code: an explanatory label, a user name box, a masked
 * password box and OK and Cancel buttons. The caller may set the title and explanation with
 * SetLabels, shows the form modally, and after an OK result reads Username and Password, which
 * return whatever the two boxes hold at that moment.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>Asks for a user name and a password (e.g. to connect with other credentials).</summary>
    public class UsernamePwdDialog : XtraForm
    {
        private readonly LabelControl m_Info = new LabelControl();
        private readonly LabelControl m_LabelUsername = new LabelControl();
        private readonly TextEdit m_Username = new TextEdit();
        private readonly LabelControl m_LabelPassword = new LabelControl();
        private readonly TextEdit m_Password = new TextEdit();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public UsernamePwdDialog()
        {
            Text = "Credentials";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 150);

            // With automatic sizing off, the label keeps the 336 by 30 area set on the next line
            // instead of growing to fit a long explanation.
            m_Info.AutoSizeMode = LabelAutoSizeMode.None;
            m_Info.SetBounds(12, 10, 336, 30);
            m_LabelUsername.Text = "User name:";
            m_LabelUsername.Location = new Point(12, 51);
            m_Username.SetBounds(100, 48, 248, 20);
            m_LabelPassword.Text = "Password:";
            m_LabelPassword.Location = new Point(12, 81);
            // Typed characters are masked with the system password character, but the Password
            // property still returns the plain text.
            m_Password.Properties.UseSystemPasswordChar = true;
            m_Password.SetBounds(100, 78, 248, 20);
            Controls.Add(m_Info);
            Controls.Add(m_LabelUsername);
            Controls.Add(m_Username);
            Controls.Add(m_LabelPassword);
            Controls.Add(m_Password);

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            // Each button's DialogResult closes a modal form with that result, and AcceptButton
            // and CancelButton below also bind Enter and Esc to them.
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

        public string Username
        {
            get { return m_Username.Text; }
        }

        public string Password
        {
            get { return m_Password.Text; }
        }

        /// <summary>Sets the title and the explaining text above the fields.</summary>
        public void SetLabels(string title, string info)
        {
            Text = title;
            m_Info.Text = info;
        }
    }
}

/*
 * Asks for one password, or for the same password twice when created with confirm. CheckInput runs
 * on every change and enables OK only when the entries match. The caller may set CustomTitle and
 * CustomPWLabel before showing the dialog, and reads Password after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Asks for a password; with confirm set the password is typed twice and OK is only
    /// possible when both entries match.
    /// </summary>
    public class PasswordDialog : XtraForm
    {
        private readonly bool m_Confirm;
        private readonly LabelControl m_Label = new LabelControl();
        private readonly TextEdit m_Password = new TextEdit();
        private readonly LabelControl m_LabelConfirm = new LabelControl();
        /// <summary>
        /// Always created, but placed on the form only with confirm. Otherwise it stays empty and
        /// CheckInput ignores it.
        /// </summary>
        private readonly TextEdit m_PasswordConfirm = new TextEdit();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public PasswordDialog(bool confirm)
        {
            m_Confirm = confirm;
            Text = "Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, confirm ? 150 : 100);

            m_Label.Text = "Password:";
            m_Label.Location = new Point(12, 15);
            // Masks the typed characters with the system password character.
            m_Password.Properties.UseSystemPasswordChar = true;
            m_Password.SetBounds(120, 12, 228, 20);
            m_Password.TextChanged += (s, e) => CheckInput();
            Controls.Add(m_Label);
            Controls.Add(m_Password);

            if (confirm)
            {
                m_LabelConfirm.Text = "Confirm password:";
                m_LabelConfirm.Location = new Point(12, 47);
                m_PasswordConfirm.Properties.UseSystemPasswordChar = true;
                m_PasswordConfirm.SetBounds(120, 44, 228, 20);
                m_PasswordConfirm.TextChanged += (s, e) => CheckInput();
                Controls.Add(m_LabelConfirm);
                Controls.Add(m_PasswordConfirm);
            }

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            m_ButtonOK.DialogResult = DialogResult.OK;
            // The buttons sit 35 pixels above the bottom of whichever height was chosen, 100 or
            // 150.
            m_ButtonOK.SetBounds(192, ClientSize.Height - 35, 75, 23);
            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.DialogResult = DialogResult.Cancel;
            m_ButtonCancel.SetBounds(273, ClientSize.Height - 35, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(m_ButtonCancel);
            AcceptButton = m_ButtonOK;
            CancelButton = m_ButtonCancel;
            // Sets the initial state of OK before the dialog is shown.
            CheckInput();
        }

        /// <summary>Title of the dialog (e.g. which credential the password is for).</summary>
        public string CustomTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Text of the label in front of the password field.</summary>
        public string CustomPWLabel
        {
            get { return m_Label.Text; }
            set { m_Label.Text = value; }
        }

        public string Password
        {
            // Returned exactly as typed, without trimming; OK can be pressed with an empty field,
            // so the value may be empty.
            get { return m_Password.Text; }
        }

        private void CheckInput()
        {
            // Compares ordinally, so case and every character count: "abc" against "abC" disables
            // OK. Two empty fields match, so OK starts enabled even with confirm.
            m_ButtonOK.Enabled = !m_Confirm || string.Equals(m_Password.Text, m_PasswordConfirm.Text, StringComparison.Ordinal);
        }
    }
}

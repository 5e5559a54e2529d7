/*
 * Provides a small fixed dialog that asks for a password twice and exposes the first entry as
 * NewPassword. VerifyInput is the single rule for the OK button: it runs from the constructor,
 * from each text change and from the AllowEmptyPwd setter, so the button always reflects the
 * current texts and setting.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Asks for a new password twice; OK is enabled when both entries match (and are not empty,
    /// unless AllowEmptyPwd).
    /// </summary>
    public class DialogChangePwd : XtraForm
    {
        private readonly TextEdit textEditPassword;
        private readonly TextEdit textEditConfirm;
        private readonly SimpleButton simpleButtonOK;
        /// <summary>
        /// Defaults to true, so two empty boxes count as a valid match until AllowEmptyPwd is set
        /// to false.
        /// </summary>
        private bool m_AllowEmptyPwd = true;

        public DialogChangePwd()
        {
            this.Text = Properties.Resources.FileEnvironment_SetPassword;

            this.textEditPassword = new TextEdit { Location = new Point(130, 12), Width = 220 };
            // Both boxes mask their input and re-run VerifyInput on every keystroke.
            this.textEditPassword.Properties.UseSystemPasswordChar = true;
            this.textEditPassword.TextChanged += (s, e) => this.VerifyInput();
            this.textEditConfirm = new TextEdit { Location = new Point(130, 40), Width = 220 };
            this.textEditConfirm.Properties.UseSystemPasswordChar = true;
            this.textEditConfirm.TextChanged += (s, e) => this.VerifyInput();

            this.simpleButtonOK = new SimpleButton { Text = CloudAdminResources.Resources.ButtonOK, DialogResult = DialogResult.OK, Location = new Point(194, 76), Width = 75 };
            SimpleButton simpleButtonCancel = new SimpleButton { Text = CloudAdminResources.Resources.ButtonCancel, DialogResult = DialogResult.Cancel, Location = new Point(275, 76), Width = 75 };

            this.Controls.Add(new LabelControl { Text = Properties.Resources.Login_Password, Location = new Point(12, 15) });
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(new LabelControl { Text = Properties.Resources.DatabaseWizard_ConfirmPassword, Location = new Point(12, 43) });
            this.Controls.Add(this.textEditConfirm);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(simpleButtonCancel);

            this.AcceptButton = this.simpleButtonOK;
            this.CancelButton = simpleButtonCancel;
            this.ClientSize = new Size(364, 112);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;

            // Called once here so OK starts in the right state before any typing; with both boxes
            // empty and the default setting it starts enabled.
            this.VerifyInput();
        }

        /// <summary>
        /// Whether an empty password may be confirmed (default: true).
        /// </summary>
        public bool AllowEmptyPwd
        {
            get
            {
                return m_AllowEmptyPwd;
            }
            set
            {
                m_AllowEmptyPwd = value;
                // Re-checks at once, so turning the setting off while both boxes are empty
                // disables OK immediately.
                this.VerifyInput();
            }
        }

        /// <summary>
        /// The password entered.
        /// </summary>
        public string NewPassword
        {
            // Reads the first box; VerifyInput keeps OK enabled only while it equals the
            // confirmation.
            get { return this.textEditPassword.Text; }
        }

        private void VerifyInput()
        {
            // Example: "abc" and "abc" enable OK; "abc" and "abd" disable it; two empty boxes
            // enable it only while m_AllowEmptyPwd is true. The == comparison is ordinal and
            // case-sensitive.
            this.simpleButtonOK.Enabled = this.textEditPassword.Text == this.textEditConfirm.Text
                                          && (m_AllowEmptyPwd || this.textEditPassword.Text.Length > 0);
        }
    }
}

// Stands in for the Okta sign-in (the organisation's sign-in page in a browser window): the
// Okta service is not reachable here, so the dialog says so and the second factor is not passed.
using System.Drawing;
using System.Windows.Forms;
using CloudAdminCommon.Config;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Second log-in factor with Okta: OK only after the user has signed in at the Okta
    /// organisation. Here the sign-in page cannot be reached and the dialog can only be cancelled.
    /// </summary>
    public class OktaLoginDialog : XtraForm
    {
        public OktaLoginDialog(OktaSettings settings)
        {
            Text = "Okta";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 110);

            LabelControl label = new LabelControl();
            label.Text = "The Okta sign-in at " + settings.Domain + " cannot be reached from this computer.";
            label.SetBounds(12, 15, 376, 50);
            Controls.Add(label);

            SimpleButton buttonCancel = new SimpleButton();
            buttonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(313, 75, 75, 23);
            Controls.Add(buttonCancel);
            CancelButton = buttonCancel;
        }
    }
}

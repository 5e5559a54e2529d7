/*
 * Dialog built in code that stores a typed user name and password as a new credentials item. Save
 * creates a BaseItem under the credentials root, then serializes a CredentialsProperties with the
 * name split into user and domain and the password passed through vSecureIT2.SetClearTextPassword,
 * and writes both through DataAccessor. Only when both writes succeed does the dialog close with
 * OK; otherwise a warning appears and it stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.XtraEditors;
using prileno.vSIT2;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Saves a user name and password typed for a quick connect as a new credentials item in
    /// the credentials root, under a name the user gives.
    /// </summary>
    public class AddCredentialsForm : XtraForm
    {
        private readonly string m_Username;
        private readonly string m_Password;
        private readonly TextEdit m_Name = new TextEdit();
        private readonly CheckEdit m_Private = new CheckEdit();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();

        public AddCredentialsForm(string username, string password)
        {
            // Null arguments become empty strings, so Trim and the user helpers always get a
            // string.
            m_Username = username ?? string.Empty;
            m_Password = password ?? string.Empty;
            Text = "Save credentials";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            LabelControl label = new LabelControl();
            label.Text = "Name:";
            label.Location = new Point(12, 15);
            m_Name.SetBounds(120, 12, 228, 20);
            m_Name.Text = m_Username;
            // Save is enabled only while the trimmed name is not empty.
            m_Name.TextChanged += (s, e) => m_ButtonOK.Enabled = m_Name.Text.Trim().Length > 0;
            m_Private.Text = "Personal";
            m_Private.SetBounds(120, 40, 228, 20);
            Controls.Add(label);
            Controls.Add(m_Name);
            Controls.Add(m_Private);

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonSave;
            // The handler is attached after the name is filled in, so the starting state is set
            // here; a user name of only spaces leaves Save off until a name is typed.
            m_ButtonOK.Enabled = m_Username.Trim().Length > 0;
            m_ButtonOK.SetBounds(192, 75, 75, 23);
            // Save has no DialogResult of its own, so the form stays open until the click handler
            // sets one.
            m_ButtonOK.Click += ButtonOK_Click;
            SimpleButton buttonCancel = new SimpleButton();
            buttonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(273, 75, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(buttonCancel);
            AcceptButton = m_ButtonOK;
            CancelButton = buttonCancel;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // A personal item carries the current user's id; a shared one gets Guid.Empty.
            BaseItem item = new BaseItem
            {
                ItemId = Guid.NewGuid(),
                ParentItemId = ConnectionManager.ID_CREDENTIALS_ROOT,
                NodeTypeId = NodeTypeIds.Credential,
                Text = m_Name.Text.Trim(),
                Private = m_Private.Checked,
                UserId = m_Private.Checked ? DataAccessor.UserId : Guid.Empty
            };
            bool localComputer;
            CredentialsProperties props = new CredentialsProperties
            {
                Username = HelperUser.GetUserWithoutDomain(m_Username),
                Domain = HelperUser.GetDomainWithoutUser(m_Username, out localComputer),
                Password = vSecureIT2.SetClearTextPassword(m_Password)
            };
            // The out value from splitting off the domain is stored as the local-computer flag.
            props.UseLocalComputer = localComputer;
            // The || stops at the first failure, so the properties are written only after the item
            // is stored; either failure shows the warning.
            if (!DataAccessor.BaseItemSet(item) ||
                !DataAccessor.PropertiesSet(item, new PropertiesItemData { ItemId = item.ItemId, PropertiesId = NodeRolePropertyIds.CredentialProperties, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CredentialsProperties), props) }))
            {
                XtraMessageBox.Show(this, "The credentials could not be saved.", CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
